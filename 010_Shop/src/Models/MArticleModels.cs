/*
 * Reads and writes rows of [tb_mc_article] through the OleDb helper, each method making its own
 * helper and sharing only the str_files column list. Paging follows the Jet pattern of "top N"
 * rows whose ids are not among the "top skip" ids under the same conditions. Paged and filtered
 * reads splice the caller's condition text into the SQL as given. Add, update, delete, single-row
 * and home-page reads bind their values to positional ? markers. Results come back as a DataTable
 * or bool, or as JSON (AllArticle through ArticleJson, GetArticleById) or HTML list items (the
 * three home-page methods through GetIndexList). Exceptions from the database calls are caught, so
 * callers see an empty table, false or empty JSON rather than an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Text;
using System.Data;
using System.Data.OleDb;
using Library.SqlProvider;
using COMM;
using MODEL;
using BLL;

namespace Shop.Models
{
    /// <summary>
    /// 文章 ([tb_mc_article]): announcements, news, specials and help pages, told apart by class id.
    /// </summary>
    public class MArticleModels
    {
        /// <summary>
        /// 公告、新闻、特惠的分类ID
        /// </summary>
        private const int GonggaoClassId = 10;
        private const int NewsClassId = 11;
        private const int TehuiClassId = 12;

        /// <summary>
        /// 首页公告
        /// </summary>
        /// <returns></returns>
        public string GetIndexGonggao()
        {
            return GetIndexList(GonggaoClassId);
        }

        /// <summary>
        /// 首页新闻
        /// </summary>
        /// <returns></returns>
        public string GetIndexNews()
        {
            return GetIndexList(NewsClassId);
        }

        /// <summary>
        /// 首页特惠
        /// </summary>
        /// <returns></returns>
        public string GetIndexTehui()
        {
            return GetIndexList(TehuiClassId);
        }

        /// <summary>
        /// 文章分页列表
        /// </summary>
        /// <param name="start">跳过的条数</param>
        /// <param name="tcout">总条数</param>
        /// <param name="fiter">" and ..." conditions, may end with "order by ..."</param>
        /// <param name="pagesize"></param>
        /// <returns></returns>
        public DataTable GetArticleAll(string start, ref string tcout, string fiter, string pagesize)
        {
            DataTable dt = new DataTable();
            // Both start and pagesize must be non-negative integers by IsNumber; otherwise an
            // empty table comes back and tcout keeps whatever value the caller passed in.
            if (!IsNumber(start) || !IsNumber(pagesize))
            {
                return dt;
            }
            fiter = fiter ?? string.Empty;
            // The count takes the conditions without the ordering; the page keeps the caller's
            // ordering, or the newest first.
            int orderAt = fiter.IndexOf("order by", StringComparison.OrdinalIgnoreCase);
            // Example: fiter " and classid=11 order by name" gives where " and classid=11 " and
            // sorder " order by name". The search ignores case and splits at the first "order by"
            // it finds.
            string where = orderAt < 0 ? fiter : fiter.Substring(0, orderAt);
            string sorder = orderAt < 0 ? " order by id desc" : " " + fiter.Substring(orderAt);

            // Skips the first start rows by excluding the ids of the top start rows under the same
            // conditions and ordering, then takes pagesize more: start "20" and pagesize "10" give
            // rows 21 to 30.
            string sql = "select top " + pagesize + " * from tb_mc_article where id not in(select top "
                + start + " id from tb_mc_article where 1=1 " + where + sorder + ") and 1=1 " + where + sorder;
            // The first page needs no exclusion sub-query; the test compares text, so only the
            // exact string "0" takes this shorter form.
            if (start == "0")
            {
                sql = "select top " + pagesize + " * from tb_mc_article where 1=1 " + where + sorder;
            }
            string sqlout = " select count(id) from tb_mc_article where 1=1 " + where;
            OleDb db = new OleDb();
            try
            {
                dt = db.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, sql).Tables[0];
                // Any exception from either call is caught; a page already read is still returned,
                // and tcout keeps its old value if the count did not finish.
                tcout = db.ExecuteScalar(ZenderenConfig.ConnectionStringA, CommandType.Text, sqlout).ToString();
            }
            catch (Exception)
            {
            }
            return dt;
        }

        /// <summary>
        /// 按条件获取文章
        /// </summary>
        /// <param name="tops">" top N " or ""</param>
        /// <param name="fiter"></param>
        /// <returns></returns>
        public DataTable GetArticleByFiter(string tops, string fiter)
        {
            DataTable dt = new DataTable();
            OleDb db = new OleDb();
            // tops and fiter go into the text unchanged, so fiter must be a whole condition with
            // no leading "and", and tops must be empty or of the form " top N ".
            string sql = "select " + tops + " * from [tb_mc_article] where " + fiter;
            try
            {
                dt = db.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, sql).Tables[0];
            }
            catch (Exception)
            {
            }
            // An empty table comes back when the query throws.
            return dt;
        }

        /// <summary>
        /// 添加文章
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool AddArticle(MArticle model)
        {
            bool b = false;
            string sql = "insert into [tb_mc_article] (Name, Classid, Content, Flag, Istj, AddDate) values (?, ?, ?, ?, ?, ?)";
            OleDb db = new OleDb();
            try
            {
                // The ? markers are positional: Name, Classid, Content, Flag, Istj, AddDate.
                db.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, sql,
                    Param("@Name", model.Name),
                    new OleDbParameter("@Classid", model.Classid),
                    Param("@Content", model.Content),
                    new OleDbParameter("@Flag", model.Flag),
                    new OleDbParameter("@Istj", model.Istj),
                    Param("@AddDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
                // True as soon as ExecuteNonQuery returns without throwing; the affected-row count
                // is not checked. AddDate comes from the server's local clock as yyyy-MM-dd
                // HH:mm:ss text, not from the model.
                b = true;
            }
            catch (Exception)
            {
            }
            return b;
        }

        /// <summary>
        /// 修改文章
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool UpdateArticle(MArticle model)
        {
            bool b = false;
            string sql = "update [tb_mc_article] set Name=?, Classid=?, Content=?, Flag=?, Istj=? where id=?";
            OleDb db = new OleDb();
            try
            {
                // The ? markers are positional: Name, Classid, Content, Flag, Istj, id.
                b = db.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, sql,
                    Param("@Name", model.Name),
                    new OleDbParameter("@Classid", model.Classid),
                    Param("@Content", model.Content),
                    new OleDbParameter("@Flag", model.Flag),
                    new OleDbParameter("@Istj", model.Istj),
                    new OleDbParameter("@id", model.ID)) > 0;
            }
            catch (Exception)
            {
            }
            return b;
        }

        /// <summary>
        /// 删除文章
        /// </summary>
        /// <param name="id">one id or a comma list</param>
        /// <returns></returns>
        public bool DelArticle(string id)
        {
            bool b = false;
            List<OleDbParameter> ps = new List<OleDbParameter>();
            // Example: "3,5,9" gives parameters @id0, @id1 and @id2 and the text "where id
            // in(?,?,?)". A null or empty id splits into one empty item, which fails to parse.
            foreach (string item in (id ?? string.Empty).Split(','))
            {
                int number;
                if (!int.TryParse(item, out number))
                {
                    // One item that is not an integer aborts the whole delete with false before
                    // the database is reached.
                    return b;
                }
                ps.Add(new OleDbParameter("@id" + ps.Count, number));
            }
            string sql = "delete from [tb_mc_article] where id in(" + string.Join(",", ps.Select(p => "?").ToArray()) + ")";
            OleDb db = new OleDb();
            try
            {
                db.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, sql, ps.ToArray());
                // True means the statement ran; ids that match no row still give true.
                b = true;
            }
            catch (Exception)
            {
            }
            return b;
        }

        /// <summary>
        /// 文章列表
        /// </summary>
        /// <param name="start"></param>
        /// <param name="limit"></param>
        /// <param name="fiter"></param>
        /// <returns></returns>
        public string AllArticle(string start, string limit, string fiter)
        {
            int skip, top;
            DataTable dt = new DataTable();
            string iCount = "0";
            // Both start and limit must parse as non-negative integers; otherwise no query runs
            // and the JSON lists no rows with a total of 0.
            if (int.TryParse(start, out skip) && int.TryParse(limit, out top) && skip >= 0 && top >= 0)
            {
                // Rows are ordered newest id first: start "20" and limit "10" exclude the ids of
                // the 20 newest rows and return the next 10.
                string sql = "select top " + top + " * from [tb_mc_article] where id not in( select top " + skip + " id from [tb_mc_article] order by id desc ) order by id desc";
                if (skip == 0)
                {
                    sql = "select top " + top + " * from [tb_mc_article] order by id desc";
                }
                OleDb db = new OleDb();
                try
                {
                    dt = db.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, sql).Tables[0];
                    // The total counts the whole table, not only the returned page.
                    iCount = db.ExecuteScalar(ZenderenConfig.ConnectionStringA, CommandType.Text, "select count(*) from [tb_mc_article]").ToString();
                }
                catch (Exception)
                {
                }
            }

            // iCount stays "0" when the count does not run or throws.
            return ArticleJson(dt, Convert.ToInt32(iCount));
        }

        /// <summary>
        /// 文章列表JSON: the grid leaves out the article text; the edit form loads it by id.
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="count">总记录数</param>
        /// <returns></returns>
        public string ArticleJson(DataTable dt, int count)
        {
            JSONHelper myjson = new JSONHelper();
            foreach (DataRow dr in dt.Rows)
            {
                foreach (string s in str_files)
                {
                    if (s == "Content")
                    {
                        continue;
                    }
                    myjson.AddItem(s, dr[s].ToString());
                }
                myjson.ItemOk();
            }
            myjson.totlalCount = count;
            return myjson.ToString();
        }

        /// <summary>
        /// 文章表单数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetArticleById(string id)
        {
            DataTable dt = new DataTable();
            int articleId;
            // A non-integer id skips the query. The form JSON then carries success true with no
            // fields, as it also does when the id matches no row.
            if (int.TryParse(id, out articleId))
            {
                OleDb db = new OleDb();
                try
                {
                    dt = db.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, "select * from [tb_mc_article] where id=?",
                        new OleDbParameter("@id", articleId)).Tables[0];
                }
                catch (Exception)
                {
                }
            }

            FormJSONHelper myjson = new FormJSONHelper();
            myjson.success = true;
            foreach (DataRow dr in dt.Rows)
            {
                foreach (string s in str_files)
                {
                    // Unlike the grid JSON, the form JSON includes Content.
                    myjson.AddItem(s, dr[s].ToString());
                }
                myjson.ItemOk();
            }
            return myjson.ToString();
        }

        /// <summary>
        /// 首页文章列表: the newest 8 of a class as &lt;li&gt; links.
        /// </summary>
        /// <param name="classId"></param>
        /// <returns></returns>
        private string GetIndexList(int classId)
        {
            DataTable dt = new DataTable();
            OleDb db = new OleDb();
            try
            {
                dt = db.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text,
                    "select top 8 * from [tb_mc_article] where classid=? order by id desc",
                    new OleDbParameter("@classid", classId)).Tables[0];
            }
            catch (Exception)
            {
            }

            StringBuilder sb = new StringBuilder();
            foreach (DataRow dr in dt.Rows)
            {
                // The name is HTML-encoded once and used both as the title attribute and as the
                // link text; the id is written as read.
                string name = HttpUtility.HtmlEncode(dr["name"].ToString());
                sb.Append("<LI><a href='/index/newsmcviews?id=");
                sb.Append(dr["id"].ToString());
                sb.Append("' target=_blank title='");
                sb.Append(name);
                sb.Append("'>");
                sb.Append(name);
                sb.Append("</a></LI>");
            }
            return sb.ToString();
        }

        private static bool IsNumber(string value)
        {
            int number;
            // Example: "12" gives true, and "-1", "abc", "" and null give false.
            return int.TryParse(value, out number) && number >= 0;
        }

        private static OleDbParameter Param(string name, string value)
        {
            // Null text is sent as an empty string, so a null Name or Content is stored as empty
            // text.
            return new OleDbParameter(name, value ?? string.Empty);
        }

        /// <summary>
        /// AllArticle and GetArticleById emit these columns of [tb_mc_article].
        /// </summary>
        private string[] str_files = new string[] { "ID", "Name", "Classid", "Content", "Flag", "Istj", "AddDate" };
    }
}
