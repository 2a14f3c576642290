/*
 * Receives image uploads and reports back by writing a script that calls window.parent.Finish with
 * a message and the uploaded URLs. Each file gets a new name from the current time, a random
 * five-digit number and an extension limited to jpg, jpeg, gif or png. It is saved through
 * MapPath, and its /content/upload/fiels/ URL is added to a list in which each URL is preceded by
 * a comma. The _msg field starts as the success text and is replaced when no files arrive or the
 * limit is passed.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using System.IO;

namespace Shop.Content.upload.fiels
{
    public class up : IHttpHandler
    {
        private const int UploadFileLimit = 3;

        public void ProcessRequest(HttpContext context)
        {
            StringBuilder nameStr = new StringBuilder();

            string url = Convert.ToString(context.Request.UrlReferrer);

            int uploadCount = context.Request.Files.Count;
            if (uploadCount == 0)
            {
                _msg = "没有数据";
            }
            else
            {
                int cCount = 0;

                for (int i = 0; i < uploadCount; i++)
                {
                    //文件体
                    HttpPostedFile fileBody = context.Request.Files[i];

                    //3命名准则
                    StringBuilder fileNmae = new StringBuilder();

                    //3-1 time
                    string ticks = System.DateTime.Now.ToString();
                    // DateTime.Now.ToString() is formatted by the current culture. Removing -, :,
                    // spaces and / leaves a compact time string.
                    ticks = ticks.Replace("-", "").Replace(":", "").Replace(" ", "").Replace("/", "");

                    //3-2 random
                    Random rnd = new Random(Guid.NewGuid().GetHashCode());
                    // Each file seeds its own Random from a new Guid's hash, so files named in the
                    // same tick still get different numbers. Next(10000, 99999) yields values from
                    // 10000 to 99998.
                    string rndV = rnd.Next(10000, 99999).ToString();

                    //3-3 extends name
                    
                    string fname = fileBody.FileName;
                    string[] nlist = fname.Split('.');
                    string n = nlist[nlist.Length - 1].ToString();
                    n = n.ToLower();
                    
                    string exName = string.Empty;

                    // Any other extension, or a name with no dot, is saved as jpg, so the stored
                    // name always ends in one of these four extensions.
                    switch (n)
                    {

                        case "jpg":
                            exName = "jpg";
                            break;
                        case "jpeg":
                            exName = "jpeg";
                            break;
                        case "gif":
                            exName = "gif";
                            break;
                        case "png":
                            exName = "png";
                            break;

                        default:
                            exName = "jpg";
                            break;
                    }

                    fileNmae.Append(ticks);
                    fileNmae.Append(rndV);
                    fileNmae.Append(".");
                    fileNmae.Append(exName);


                    if (fileBody.ContentLength > 0 || !string.IsNullOrEmpty(fileBody.FileName))
                    {
                        fileBody.SaveAs(HttpContext.Current.Server.MapPath("fiels/" + Path.GetFileName(fileNmae.ToString())));
                        nameStr.Append(",");
                        nameStr.Append("/content/upload/fiels/");
                        nameStr.Append(fileNmae.ToString());
                        // cCount counts saved files. With UploadFileLimit at 3, the fourth saved
                        // file is still listed, then _msg becomes the limit message and the loop
                        // stops.
                        if ((++cCount) > UploadFileLimit)
                        {
                            _msg = "超过上传限制：" + UploadFileLimit;
                            break;
                        }

                    }

                }
            }
            
            context.Response.Write("<script>window.parent.Finish('" + _msg + "','" + nameStr.ToString()+ "');</script>");

        }

        /// <summary>
        /// Kept as an instance field. Because IsReusable returns false, each request gets a fresh
        /// handler and so starts with this message.
        /// </summary>
        private string _msg = "上传成功！";


        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
