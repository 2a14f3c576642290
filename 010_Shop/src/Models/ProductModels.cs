/*
 * Reads, writes and renders shop products from the tb_mc_product table, building each SQL
 * statement as text and running it through an OleDb helper with one connection string. Query
 * methods return DataTables, JSON strings or success flags. The display methods call
 * GetProductByFiter with a top count and a where-clause tail, then turn each row into HTML list
 * markup whose image comes from GetLogoInfo. Where arguments are checked, IsNumber and IsIdList
 * guard the text spliced into SQL, and SqlText quote-doubles string values. The query methods
 * catch database errors, so callers get an empty table, false or default values instead of an
 * exception.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.Text;
using Library.SqlProvider;
using IMODELS;
using COMM;
using BLL;

namespace Shop.Models
{
    /// <summary>
    /// Holds no state besides the files column list; each method creates its own OleDb helper.
    /// </summary>
    public class ProductModels:IProduct
    {
        /// <summary>
        /// Returns a model for the product with the given id. A non-numeric id or a failed query
        /// leaves the table empty, and the model then comes back with its default values rather
        /// than null.
        /// </summary>
        public MODEL.MProduct GetProductById(string id)
        {
            MODEL.MProduct model = new MODEL.MProduct();

            OleDb db = new OleDb();
            string sql = "select * from tb_mc_product where id=" + id;
            DataTable dtr = new DataTable();
            try
            {
                // The id is spliced into the SQL, so the query runs only when the id parses as an
                // int.
                if (IsNumber(id))
                {
                    dtr = db.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, sql).Tables[0];
                }
            }
            catch (Exception)
            { } if (dtr.Rows.Count > 0)
            {



                // The logo URL is taken from img_big, not img_logo; it overwrites Img_Logo at the
                // end.
                string logourl = string.Empty;
                GetLogoInfo(dtr.Rows[0], ref logourl);

                // Each column maps DBNull to a neutral default (MinValue, 0 or an empty string)
                // and otherwise converts through its string form.
                model.AddDate = Convert.IsDBNull(dtr.Rows[0]["adddate"]) ? DateTime.MinValue : Convert.ToDateTime(dtr.Rows[0]["adddate"].ToString());
                model.Brand = Convert.IsDBNull(dtr.Rows[0]["brand"]) ? 0 : Convert.ToInt32(dtr.Rows[0]["brand"].ToString());
                model.BuyCount = Convert.IsDBNull(dtr.Rows[0]["buycount"]) ? 0 : Convert.ToInt32(dtr.Rows[0]["buycount"].ToString());
                model.Classid = Convert.IsDBNull(dtr.Rows[0]["classid"]) ? 0 : Convert.ToInt32(dtr.Rows[0]["classid"].ToString());
                model.ClickCount = Convert.IsDBNull(dtr.Rows[0]["clickcount"]) ? 0 : Convert.ToInt32(dtr.Rows[0]["clickcount"].ToString());
                model.Content = Convert.IsDBNull(dtr.Rows[0]["content"]) ? "" : dtr.Rows[0]["content"].ToString();
                model.Id = Convert.IsDBNull(dtr.Rows[0]["id"]) ? 0 : Convert.ToInt32(dtr.Rows[0]["id"].ToString());
                model.Img_Big = Convert.IsDBNull(dtr.Rows[0]["img_big"]) ? "" : dtr.Rows[0]["img_big"].ToString();
                model.Img_Logo = Convert.IsDBNull(dtr.Rows[0]["img_logo"]) ? "" : dtr.Rows[0]["img_logo"].ToString();
                model.Intro = Convert.IsDBNull(dtr.Rows[0]["intro"]) ? "" : dtr.Rows[0]["intro"].ToString();
                // IsHtml is true only when the column text is exactly "1"; DBNull or any other
                // value gives false.
                model.IsHtml = (Convert.IsDBNull(dtr.Rows[0]["ishtml"]) ? 0 : dtr.Rows[0]["ishtml"].ToString() == "1" ? 1 : 0) == 1;

                model.Point = Convert.IsDBNull(dtr.Rows[0]["point"]) ? 0 : Convert.ToDecimal(dtr.Rows[0]["point"].ToString());
                model.Price = Convert.IsDBNull(dtr.Rows[0]["price"]) ? 0 : Convert.ToDecimal(dtr.Rows[0]["price"].ToString());
                model.ProductName = Convert.IsDBNull(dtr.Rows[0]["productname"]) ? "" : dtr.Rows[0]["productname"].ToString();
                model.State = Convert.IsDBNull(dtr.Rows[0]["state"]) ? 0 : Convert.ToInt32(dtr.Rows[0]["state"].ToString());
                model.Stock = Convert.IsDBNull(dtr.Rows[0]["stock"]) ? 0 : Convert.ToInt32(dtr.Rows[0]["stock"].ToString());
                model.Url = Convert.IsDBNull(dtr.Rows[0]["url"]) ? "" : dtr.Rows[0]["url"].ToString();
                model.UserName = Convert.IsDBNull(dtr.Rows[0]["username"]) ? 0 : Convert.ToInt32(dtr.Rows[0]["username"].ToString());
                model.IntroMore = Convert.IsDBNull(dtr.Rows[0]["IntroMore"]) ? "" : dtr.Rows[0]["IntroMore"].ToString();
                // Replaces the img_logo value read above with the URL picked from img_big; it
                // stays empty when img_big holds no comma.
                model.Img_Logo = logourl;

            }

            return model;
        }

        /// <summary>
        /// Returns one page of products and, through tcout, the total count under the same filter.
        /// fiter must start with its own connector, for example " and classid=3", and sorder must
        /// start with " order by", because both are appended raw after "1=1". A non-numeric start
        /// or pagesize returns an empty table and leaves tcout untouched.
        /// </summary>
        public DataTable GetProductList(string start, ref string tcout, string sorder
           , string fiter, string pagesize
            )
        {
            DataTable dt = new DataTable();
            if (!IsNumber(start) || !IsNumber(pagesize))
            {
                return dt;
            }
            // Skips rows by excluding the ids of the first start rows in the same order. For
            // example, start=20 and pagesize=10 gives rows 21 to 30.
            string sql = "select top  " + pagesize + " * from tb_mc_product where id not in(select top "
                + start + " id from tb_mc_product where 1=1 " + fiter + sorder + ") and 1=1 " + fiter + sorder + "";

            // With no rows to skip, the not-in subquery is dropped.
            if (start == "0")
            {
                sql = "select top  " + pagesize + " * from tb_mc_product where  1=1 " + fiter + sorder;
            }
            OleDb db = new OleDb();
            // The count ignores sorder and covers every matching row, not just the page.
            string sqlout = " select count(id) from tb_mc_product where 1=1 " + fiter;

            try
            {
                dt = db.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, sql).Tables[0];

                // If either query throws, dt keeps whatever it was last assigned and tcout keeps
                // its incoming value.
                tcout = db.ExecuteScalar(ZenderenConfig.ConnectionStringA, CommandType.Text, sqlout).ToString();
            }
            catch (Exception)
            {
            }
            return dt;
        }
        /// <summary>
        /// Inserts one product by writing every field as a literal. Text fields are quoted after
        /// SqlText doubles their apostrophes, and numbers go through ToString. AddDate is quoted in
        /// the current culture's date format, and IsHtml is written as True or False. Returns true
        /// only when the statement runs without throwing.
        /// </summary>
        public bool AddProduct(MODEL.MProduct model)
        {
            bool isok = false;

            string sql = " insert into [tb_mc_product]( ProductName, ClassId, Price, State, Stock, Brand, Img_Logo, Img_Big, Intro, Content, AddDate, ClickCount, BuyCount, " +
                 "UserName, Point, IsHtml, Url,IntroMore)" +
        "values ( '" + SqlText(model.ProductName) + "'," + model.Classid.ToString() + "," + model.Price.ToString() + " ," + model.State.ToString() + "," + model.Stock.ToString() +
        ", " + model.Brand.ToString() + ",'" + SqlText(model.Img_Logo) + "','" + SqlText(model.Img_Big) + "','" + SqlText(model.Intro) + "','" + SqlText(model.Content) + "', '"
         + model.AddDate.ToString() + "'," + model.ClickCount.ToString() + "," + model.BuyCount.ToString() + "," + model.UserName.ToString() + "," + model.Point.ToString()
         + "," + model.IsHtml.ToString() + ",'" + SqlText(model.Url.ToString()) + "','" + SqlText(model.IntroMore) + "') ";



            OleDb db = new OleDb();
            try
            {
                db.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, sql);
                isok = true;
            }
            catch (Exception)
            {
            }

            return isok;
        }

        /// <summary>
        /// Rewrites every column except AddDate for the row whose id is model.Id. Like AddProduct,
        /// it returns true whenever the statement runs without an exception, even if no row has
        /// that id.
        /// </summary>
        public bool UpdateProduct(MODEL.MProduct model)
        {
            bool isok = false;

            string sql = " update  [tb_mc_product] set ProductName='" + SqlText(model.ProductName) + "',Classid=" + model.Classid.ToString() + ",Price="
                + model.Price.ToString() + " ,State=" + model.State.ToString() + ",Stock=" + model.Stock.ToString() + ", Brand=" + model.Brand.ToString() + ","
                + "Img_Logo='" + SqlText(model.Img_Logo) + "',Img_Big='" + SqlText(model.Img_Big) + "',Intro='" + SqlText(model.Intro) + "',Content='" + SqlText(model.Content) + "', ClickCount="
                + model.ClickCount.ToString() + ",BuyCount=" + model.BuyCount.ToString() + ",UserName=" + model.UserName.ToString() + ",Point="
                + model.Point.ToString() + ",IsHtml=" + model.IsHtml.ToString() + ",Url='" + SqlText(model.Url.ToString()) + "',IntroMore='" + SqlText(model.IntroMore) + "' where  id=" + model.Id.ToString();


            OleDb db = new OleDb();
            try
            {
                db.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, sql);
                isok = true;
            }
            catch (Exception)
            {
            }

            return isok;
        }
        /// <summary>
        /// Deletes all products whose ids appear in a comma-separated list such as "3,7,12". If any
        /// piece of the list is not an integer, nothing runs and false is returned.
        /// </summary>
        public bool DelProduct(string id)
        {
            bool isok = false;

            string sql = "delete from [tb_mc_product] where id in(" + id + ")";

            OleDb db = new OleDb();
            try
            {
                if (IsIdList(id))
                {
                    db.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, sql);
                    isok = true;
                }
            }
            catch (Exception)
            {
            }

            return isok;
        }
        /// <summary>
        /// Returns the product as a form-style JSON object with one item per name in files. In each
        /// value, CRLF becomes a line-break tag and any remaining CR or LF is removed, so
        /// "a\r\nb\nc" becomes "a&lt;/br&gt;bc".
        /// </summary>
        public string GetProductByid(string id, bool isjson)
        {
            string str = string.Empty;
            OleDb oledb = new OleDb();
            string strSql = "  select  * from [tb_mc_product] where id=" + id;
            DataTable dt = new DataTable();
            string tc = "0";
            try
            {
                if (IsNumber(id))
                {
                    dt = oledb.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, strSql).Tables[0];
                }



            }
            catch (Exception)
            { }
            FormJSONHelper jh = new FormJSONHelper();
            // success is set true even when no row was found; the object then has no items.
            jh.success = true;

            foreach (string file in files)
            {
                // Guards the row access for a missing product; a non-numeric id also leaves dt
                // empty.
                if (dt.Rows.Count == 0) break;
                jh.AddItem(file, dt.Rows[0][file].ToString().Replace("\r\n", "</br>").Replace("\r", "").Replace("\n", ""));
            }
            jh.ItemOk();
            str = jh.ToString();
            return str;
        }

        /// <summary>
        /// Returns one page of products, newest id first, as JSON together with the table's total
        /// row count. For example, start=40 and limit=20 yields rows 41 to 60.
        /// </summary>
        public string AllProduct(string start, string limit, string fiter)
        {
            string str = string.Empty;
            OleDb oledb = new OleDb();
            string strSql = "  select top " + limit + " * from [tb_mc_product] where id not in ( select top "
                + start + " id from [tb_mc_product] order by id desc ) order by id desc  ";

            strSql = start == "0" ? "  select top " + limit + " * from [tb_mc_product] order by id desc" : strSql;

            DataTable dt = new DataTable();
            string tc = "0";
            try
            {
                // Both paging values go into the SQL text, so the queries run only when both parse
                // as ints. Otherwise the JSON has no rows and a count of 0.
                if (IsNumber(start) && IsNumber(limit))
                {
                    dt = oledb.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, strSql).Tables[0];

                    tc = oledb.ExecuteScalar(ZenderenConfig.ConnectionStringA, CommandType.Text, "select count(*) from [tb_mc_product]").ToString();
                }
            }
            catch (Exception)
            {
            }
            JSONHelper jh = new JSONHelper();
            foreach (DataRow drr in dt.Rows)
            {



                foreach (string s in files)
                {
                    // The long text columns are left out of the list JSON; GetProductByid returns
                    // them.
                    if (s == "Intro" || s == "Content" || s == "IntroMore")
                    {
                        continue;
                    }
                    jh.AddItem(s, drr[s].ToString());
                }
                jh.ItemOk();
            }
            jh.totlalCount = Convert.ToInt32(tc);
            str = jh.ToString();
            return str;
        }



        /// <summary>
        /// Runs a select on the product table with an optional top clause and a caller-supplied
        /// where tail, which may include an order by. Errors give an empty table.
        /// </summary>
        public DataTable GetProductByFiter(string tops, string fiter)
        {

            OleDb oledb = new OleDb();

            // tops can be "0" for no limit, or a bare number such as "5", which becomes " top 5".
            // It can also be text that already holds "top" after its first character, such as "
            // top 10 ", which is used as is.
            string topsstr = tops == "0" ? " " : tops.IndexOf("top") > 0 ? tops : " top  " + tops;
            

            string strSql = "  select " + topsstr + " * from [tb_mc_product] where " + fiter;
            DataTable dtout = new DataTable();
            try
            {
                dtout = oledb.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, strSql).Tables[0];
            }
            catch (Exception)
            {
        

            }

            return dtout;
        }

        /// <summary>
        /// Renders the five highest ids as list items linking to the product view page. The name is
        /// HTML-encoded in both the alt text and the caption, and the price is written raw after a
        /// currency sign.
        /// </summary>
        public string GetProductNew()
        {

           

            string fiter = " 1=1 order by id desc ";

            DataTable dt = GetProductByFiter("5", fiter);

            StringBuilder sb = new StringBuilder();

            string str = string.Empty;

            foreach (DataRow dr in dt.Rows)
            {

                string dw = string.Empty;
                GetLogoInfo(dr, ref dw);

                sb.Append("<LI style='width:121px; float:left; overflow:hidden' ><a href='/index/views?Productid=");
                sb.Append(dr["id"].ToString());
                sb.Append("'><IMG  width='121' height='155'  alt='");
                sb.Append(HttpUtility.HtmlEncode(dr["productname"].ToString()));
                sb.Append("' src='");
                sb.Append(dw);
                sb.Append("'><span  style='width:500px;  text-align:left;  float:left;  display:block;'>");
                sb.Append(HttpUtility.HtmlEncode(dr["productname"].ToString()));
                sb.Append("</span><SPAN   class=price>￥");
                sb.Append(dr["price"].ToString());
                sb.Append("</SPAN></A> </LI>");





            }
            str = sb.ToString();
            return str;
        }

        /// <summary>
        /// Same markup as GetProductNew, but for the five products with the highest buycount.
        /// </summary>
        public string GetProductHot()
        {
            string str = string.Empty;

           

            string fiter = " 1=1 order by buycount desc ";

            DataTable dt = GetProductByFiter("5", fiter);

            StringBuilder sb = new StringBuilder();

            int i = 0;
            foreach (DataRow dr in dt.Rows)
            {

                i++;
                if (i == 6)
                {
                    break;

                }
                string dw = string.Empty;
                GetLogoInfo(dr, ref dw);





                sb.Append("<LI  style='width:121px; float:left; overflow:hidden'  ><a href='/index/views?Productid=");
                sb.Append(dr["id"].ToString());
                sb.Append("'><IMG  width='121' height='155' alt='");
                sb.Append(HttpUtility.HtmlEncode(dr["productname"].ToString()));
                sb.Append("' src='");
                sb.Append(dw);
                sb.Append("'><span  style='width:500px;  text-align:left;  float:left;  display:block;'>");
                sb.Append(HttpUtility.HtmlEncode(dr["productname"].ToString()));
                sb.Append("</span><SPAN   class=price>￥");
                sb.Append(dr["price"].ToString());
                sb.Append("</SPAN></A> </LI>");

            }
            str = sb.ToString();
            return str;
        }

        /// <summary>
        /// Renders best-selling products as DD entries for a side column; count sets how many rows
        /// are fetched.
        /// </summary>
        public string GetProductHotLeft(int count)
        {
            string str = string.Empty;



            string fiter = " 1=1 order by buycount desc ";

            DataTable dt = GetProductByFiter(count.ToString(), fiter);

            StringBuilder sb = new StringBuilder();

            int i = 0;
            foreach (DataRow dr in dt.Rows)
            {

                i++;
                // Caps output at five items whatever count is: count=8 fetches eight rows but
                // renders only the first five.
                if (i == 6)
                {
                    break;

                }
                string dw = string.Empty;
                GetLogoInfo(dr, ref dw);



               
                sb.Append("<DD><a href='/index/views?Productid=");

                sb.Append(dr["id"].ToString());
                sb.Append("'   hm-31  target=_blank><IMG  style='margin-left:0px' width='160' alt='");
                sb.Append(HttpUtility.HtmlEncode(dr["productname"].ToString()));
                sb.Append("' src='");
                sb.Append(dw);
                sb.Append("'><SPAN >");
                sb.Append(HttpUtility.HtmlEncode(dr["productname"].ToString()));
                sb.Append("</SPAN></A>");

            }
            str = sb.ToString();
            return str;
        }

        /// <summary>
        /// Lists best sellers from the given class for the product view page; a non-numeric classid
        /// returns an empty string.
        /// </summary>
        public string GetProductListForViewDown(string classid)
        {

            string str = string.Empty;

            if (!IsNumber(classid))
            {
                return str;
            }

            // classid was checked as numeric above before it enters the filter.
            string fiter = " classid=" + classid + " order by buycount desc ";

            DataTable dt = GetProductByFiter("5", fiter);

            StringBuilder sb = new StringBuilder();

            int i = 0;
            foreach (DataRow dr in dt.Rows)
            {

                i++;
                // Breaks on the fifth row, so at most four items are written from the five
                // fetched.
                if (i == 5)
                {
                    break;

                }
                string dw = string.Empty;
                GetLogoInfo(dr, ref dw);




                sb.Append("<LI><a  target=_blank href='/index/views?Productid=");



                sb.Append(dr["id"].ToString());
                sb.Append("'><IMG alt='");
                sb.Append(HttpUtility.HtmlEncode(dr["productname"].ToString()));
                sb.Append("' src='");
                sb.Append(dw);
                sb.Append("'> <SPAN class=title>");
                sb.Append(HttpUtility.HtmlEncode(dr["productname"].ToString()));
                sb.Append("</SPAN> </A><P>现价：<SPAN   class=hl2>￥");
                sb.Append(dr["price"].ToString());
                sb.Append("</SPAN></P></LI>");



            }
            str = sb.ToString();
            return str;

        }



        /// <summary>
        /// Side-column DD entries for the newest products, fetched count deep and capped at five
        /// rendered.
        /// </summary>
        public string GetProductnewLeft(int count)
        {
            string str = string.Empty;



            string fiter = " 1=1 order by id desc ";

            DataTable dt = GetProductByFiter(count.ToString(), fiter);

            StringBuilder sb = new StringBuilder();

            int i = 0;
            foreach (DataRow dr in dt.Rows)
            {

                i++;
                if (i == 6)
                {
                    break;

                }
                string dw = string.Empty;
                GetLogoInfo(dr, ref dw);




                sb.Append("<DD><a href='/index/views?Productid=");
                sb.Append(dr["id"].ToString());
                sb.Append("'   hm-31  target=_blank><IMG  style='margin-left:0px' width='160' alt='");
                sb.Append(HttpUtility.HtmlEncode(dr["productname"].ToString()));
                sb.Append("' src='");
                sb.Append(dw);
                sb.Append("'><SPAN >");
                sb.Append(HttpUtility.HtmlEncode(dr["productname"].ToString()));
                sb.Append("</SPAN></A>");

            }
            str = sb.ToString();
            return str;
        }

        /// <summary>
        /// Side-column DD entries for the products whose ids are in ids, ordered by buycount. ids
        /// must pass IsIdList, as "4,9,15" does, or an empty string is returned.
        /// </summary>
        public string GetProductHisLeft(int count,string ids)
        {
            string str = string.Empty;

            if (!IsIdList(ids))
            {
                return str;
            }


            string fiter = " id in (" + ids + ") order by buycount desc ";

            DataTable dt = GetProductByFiter(count.ToString(), fiter);

            StringBuilder sb = new StringBuilder();

            int i = 0;
            foreach (DataRow dr in dt.Rows)
            {

                i++;
                if (i == 6)
                {
                    break;

                }
                string dw = string.Empty;
                GetLogoInfo(dr, ref dw);




                sb.Append("<DD><a href='/index/views?Productid=");
                sb.Append(dr["id"].ToString());
                sb.Append("'   hm-31  target=_blank><IMG  style='margin-left:0px' width='160' alt='");
                sb.Append(HttpUtility.HtmlEncode(dr["productname"].ToString()));
                sb.Append("' src='");
                sb.Append(dw);
                sb.Append("'><SPAN >");
                sb.Append(HttpUtility.HtmlEncode(dr["productname"].ToString()));
                sb.Append("</SPAN></A>");

            }
            str = sb.ToString();
            return str;
        }



        /// <summary>
        /// Builds the home page's per-category blocks. For each class with parent 0, it writes the
        /// class logo, three list links, the child class map and that class's ad. It then adds up
        /// to ten products whose classid is among the ids GetIdList returns for the class.
        /// </summary>
        public string GetIndexPrductlist()
        {
            string str = string.Empty;
            StringBuilder sb = new StringBuilder();
            DataTable dt = new DataTable();
            MClassModels cmodel = new MClassModels();
            MAdModels ad = new MAdModels();
            dt = cmodel.GetClassinfoByparentid(0, true);
            foreach (DataRow drr in dt.Rows)
            {

                MODEL.MAD model = new global::MODEL.MAD();
                // The ad is looked up by the top-level class id; its url, title and picture fill
                // the hot block below.
                model = ad.GetAdByClassId(drr["id"].ToString());

                sb.Append("<DIV class='mainboxc clearfix'><DIV class=clearfix><div  style='background:url(/");
                sb.Append(drr["logo"].ToString());
                sb.Append("); width:180px; float:left; height:55px;'></div><div style='float:left; width:700px;overflow:hidden;'><UL class='catalist mt10'  style=' display:block;width:1000px;'><LI class=bornone><A class=morelink   href='");

                sb.Append("/index/list?action=tejia&id=");
                sb.Append(drr["id"]);
                sb.Append("  ' target=_blank>特卖</A> </LI> <LI><A href='");

                sb.Append("/index/list?action=new&id=");
                sb.Append(drr["id"]);
                sb.Append("' target=_blank>新品</A> </LI> <LI><A href='");

                sb.Append("/index/list?action=tejia&id=");
                sb.Append(drr["id"]);

                sb.Append("'  target=_blank>热卖</A> </LI>");


                DataTable dtrlist = new DataTable();


                dtrlist = cmodel.GetClassinfoByparentid(Convert.ToInt32(drr["id"].ToString()), true);

                // sb is passed by reference together with the child classes fetched just above,
                // and the link list is closed right after.
                cmodel.GetClassMap(ref sb, dtrlist);

                sb.Append("</UL></div><div style='clear:both; height:1px;'></div></DIV><DIV class=hot>");



                sb.Append("<a href='");

                sb.Append(model.Adurl);
                sb.Append("'><IMG width='195' height='406' alt='");
                sb.Append(model.Adtitle);

                sb.Append("'  src='");
                sb.Append(model.Adpic);
                sb.Append("'></A>");

                sb.Append("   </DIV>");
                DataTable dtProductlist = new DataTable();
                // The top text contains "top" after its first character, so GetProductByFiter uses
                // it unchanged.
                dtProductlist = GetProductByFiter(" top 10 ", " classid in(" + GetIdList(drr["id"].ToString()) + " ) ");
                sb.Append("<UL class='item hotbox'>");


                foreach (DataRow product in dtProductlist.Rows)
                {


                    string dw = string.Empty;
                    GetLogoInfo(product, ref dw);

                    string dwshow = string.Empty;
                    GetPriceShow(product, ref dwshow);

                    sb.Append("<LI style='width:121px; float:left; overflow:hidden'><a href='/index/views?Productid=");


                    sb.Append(product["id"].ToString());
                    sb.Append("'><IMG width='121' height='155' alt='");
                    sb.Append(HttpUtility.HtmlEncode(product["productname"].ToString()));
                    sb.Append("' src='");
                    sb.Append(dw);
                    sb.Append("'><span  style='width:500px;  text-align:left;  float:left;  display:block;'>");
                    sb.Append(HttpUtility.HtmlEncode(product["productname"].ToString()));
                    sb.Append("</span><SPAN   class='price'>￥");
                    sb.Append(product["price"].ToString());

                    sb.Append("</SPAN></A> </LI>");




                }

                sb.Append("</UL><div style='clear:both; height:1px;'></div></DIV>");


            }

            str = sb.ToString();
            return str;


        }



        /// <summary>
        /// Renders the 17 highest-priced products as narrow list items; unlike the other lists, it
        /// shows no price.
        /// </summary>
        public string GetIndexTproduct()
        {
            string str = string.Empty;
            StringBuilder sb = new StringBuilder();
            DataTable dt = new DataTable();
            dt = GetProductByFiter(" top 17 ", " 1=1 order by price desc ");
            foreach (DataRow dr in dt.Rows)
            {

               
                string dw = string.Empty;
                GetLogoInfo(dr, ref dw);



                sb.Append("<li class='fl '  style=' list-style-type:none;width:109px; float:left; overflow:hidden' ><A href='/index/views?productid=");
                sb.Append(dr["id"].ToString());
                sb.Append("'   target=_blank><IMG width='108' height='115' border='0' alt='");
                sb.Append(HttpUtility.HtmlEncode(dr["productname"].ToString()));
                sb.Append("'   src='");
                sb.Append(dw);
                sb.Append("'>");
                sb.Append("<span  style='width:500px;  text-align:left;  float:left;  display:block;'>");
                sb.Append(HttpUtility.HtmlEncode(dr["productname"].ToString()));
                sb.Append("</span></A></li>");

            }

            str = sb.ToString();
            return str;
        }
        /// <summary>
        /// Picks the image URL from img_big, read as a comma-separated list: the first piece of two
        /// or more characters wins, so "a,/p/1.jpg,/p/2.jpg" gives "/p/1.jpg". logourl is left
        /// unchanged when img_big is empty, holds no comma or has no piece long enough. A single
        /// URL with no comma therefore yields the caller's empty string.
        /// </summary>
        private void GetLogoInfo(DataRow dr, ref string logourl)
        {

            string Img_Big = dr["img_big"].ToString();


            if (!string.IsNullOrEmpty(Img_Big) && Img_Big.IndexOf(",") > -1)
            {

                foreach (string sl in Img_Big.Split(','))
                {

                    if (sl.Length < 2)
                    {
                        continue;
                    }
                    logourl = sl;
                    break;
                }

            }




        }
        /// <summary>
        /// Writes the row's price times 1.3 into price as text; a price of 100 gives 130.0.
        /// </summary>
        private void GetPriceShow(DataRow dr, ref string price)
        {
            decimal pirce = Convert.ToDecimal(dr["price"].ToString());

            price = (Convert.ToDecimal("1.3") * pirce).ToString();
        }

        /// <summary>
        /// Delegates to MClassModels.GetIdList; callers splice the result into a SQL in-list of
        /// class ids.
        /// </summary>
        public string GetIdList(string id)
        {
            string str = string.Empty;
            MClassModels model = new MClassModels();

            str=model.GetIdList(id);


            return str;
        }

        /// <summary>
        /// True only for text that int.TryParse accepts: "-5" passes, while null, "", "1.5" and
        /// "2147483648" (beyond int range) fail.
        /// </summary>
        private static bool IsNumber(string value)
        {
            int number;
            return int.TryParse(value, out number);
        }

        /// <summary>
        /// Requires every comma-separated piece to parse as an int. "1,2,3" passes, and "1,,2"
        /// fails on the empty piece. Spaces around a number, as in "1, 2", are accepted.
        /// </summary>
        private static bool IsIdList(string ids)
        {
            if (string.IsNullOrEmpty(ids))
            {
                return false;
            }
            foreach (string s in ids.Split(','))
            {
                int number;
                if (!int.TryParse(s, out number))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Doubles each apostrophe so the text fits in a single-quoted SQL literal: O'Neil becomes
        /// O''Neil. null stays null, which string concatenation then writes as nothing between the
        /// quotes.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }


        /// <summary>
        /// The 19 column names used as JSON keys and row lookups, in output order. DataRow lookup
        /// ignores case when there is no exact match, so "ID" finds the id column.
        /// </summary>
        public string[] files = new string[] {"ID",
         "ProductName",
         "ClassId",
        "Price",
        "State",
        "Stock",
        "Brand",
        "Img_Logo",
        "Img_Big",
        "Intro",
        "Content",
        "AddDate",
        "ClickCount",
        "BuyCount",
        "UserName",
        "Point",
        "IsHtml",
        "Url","IntroMore" 

                
                };


    }
}
