/*
 * Reads and updates the ad slots of an Access table through OleDb, turning them into HTML
 * fragments, MAD objects, or JSON for a grid and a form. GetAd and GetAdTable form the single-slot
 * path that most public methods share. GetIndexAD and AllMad query the table themselves. Every
 * database call swallows its exception, so a failed query looks the same as an empty result: no
 * markup, an empty list, a blank MAD, a zero count or false.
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
    /// 广告位: every ad is a fixed slot in [tb_mc_ad], found by its id.
    /// 1-4 home slides, 5 home middle banner, 6 home middle text link, 7 list page top, 23 member centre,
    /// 100 + class id the banner of each top-level product class.
    /// </summary>
    public class MAdModels
    {
        private const int IndexMidAdId = 5;
        private const int IndexMidAdtxtId = 6;
        private const int ListAdId = 7;
        /// <summary>
        /// A class ad's id is this base plus the class id. For example, class 12 maps to slot 112.
        /// </summary>
        private const int ClassAdBase = 100;

        /// <summary>
        /// 首页中部广告图片
        /// </summary>
        /// <returns></returns>
        public string GetIndexMidAd()
        {
            MAD model = GetAd(IndexMidAdId);
            StringBuilder sb = new StringBuilder();
            // Markup is written only when the row's id is positive. Otherwise the method returns
            // an empty string.
            if (model.Id > 0)
            {
                sb.Append("<a href='");
                // Each stored value is HTML-encoded before it goes into the tag.
                sb.Append(HttpUtility.HtmlEncode(model.Adurl));
                sb.Append("' target=_blank><IMG border='0' alt='");
                sb.Append(HttpUtility.HtmlEncode(model.Adtitle));
                sb.Append("' src='");
                sb.Append(HttpUtility.HtmlEncode(model.Adpic));
                sb.Append("'></a>");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 首页中部文字广告
        /// </summary>
        /// <returns></returns>
        public string GetIndexMidAdtxt()
        {
            MAD model = GetAd(IndexMidAdtxtId);
            StringBuilder sb = new StringBuilder();
            if (model.Id > 0)
            {
                sb.Append("<a href='");
                sb.Append(HttpUtility.HtmlEncode(model.Adurl));
                sb.Append("' target=_blank>");
                sb.Append(HttpUtility.HtmlEncode(model.Adtitle));
                sb.Append("</a>");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 首页轮换广告 (slots 1-4 that are shown, Flag 1)
        /// </summary>
        /// <returns></returns>
        public List<MAD> GetIndexAD()
        {
            List<MAD> list = new List<MAD>();
            // OleDb binds ? markers by position and ignores the parameter names. The three values
            // fill id from, id to and flag in that order, here 1, 4 and 1.
            string sql = "select * from [tb_mc_ad] where id between ? and ? and flag=? order by id";
            OleDb db = new OleDb();
            DataTable dt = new DataTable();
            try
            {
                // A SELECT always returns columns, so Fill gives it a table at index 0. On any
                // exception, dt stays the empty table and the method returns an empty list.
                dt = db.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, sql,
                    new OleDbParameter("@from", 1),
                    new OleDbParameter("@to", 4),
                    new OleDbParameter("@flag", 1)).Tables[0];
            }
            catch (Exception)
            {
            }
            foreach (DataRow dr in dt.Rows)
            {
                list.Add(ToModel(dr));
            }
            return list;
        }

        /// <summary>
        /// 列表页顶部广告
        /// </summary>
        /// <returns></returns>
        public MAD GetListAd()
        {
            return GetAd(ListAdId);
        }

        /// <summary>
        /// 顶级商品分类的广告: the ad with id 100 + class id (an empty ad when there is none).
        /// </summary>
        /// <param name="classId"></param>
        /// <returns></returns>
        public MAD GetAdByClassId(string classId)
        {
            int id;
            // Text that is not an integer gives a new MAD without querying. For example, "12"
            // reads slot 112 and "abc" reads nothing.
            return int.TryParse(classId, out id) ? GetAd(ClassAdBase + id) : new MAD();
        }

        /// <summary>
        /// 根据ID获得广告 (23 = member centre)
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public MAD GetAdById(string id)
        {
            int adId;
            // Same pattern as GetAdByClassId, but the id is used directly with no offset.
            return int.TryParse(id, out adId) ? GetAd(adId) : new MAD();
        }

        /// <summary>
        /// 广告列表
        /// </summary>
        /// <param name="start"></param>
        /// <param name="limit"></param>
        /// <param name="fiter"></param>
        /// <returns></returns>
        public string AllMad(string start, string limit, string fiter)
        {
            int skip, top;
            DataTable dt = new DataTable();
            // It stays "0" when start or limit is not a non-negative integer, or when either query
            // throws. The grid then gets totalCount 0.
            string iCount = "0";
            if (int.TryParse(start, out skip) && int.TryParse(limit, out top) && skip >= 0 && top >= 0)
            {
                // Pages by id: the rows whose ids are not among the first skip ids, limited to
                // top. For example, start 20 and limit 10 gives the 21st to 30th ads in id order.
                string sql = "select top " + top + " * from [tb_mc_ad] where id not in( select top " + skip + " id from [tb_mc_ad] order by id ) order by id";
                // With nothing to skip, the plain top query is used instead.
                if (skip == 0)
                {
                    sql = "select top " + top + " * from [tb_mc_ad] order by id";
                }
                OleDb db = new OleDb();
                try
                {
                    dt = db.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, sql).Tables[0];
                    // The count covers the whole table, not the page. For example, with 37 ads and
                    // a page of 10, totalCount is 37.
                    iCount = db.ExecuteScalar(ZenderenConfig.ConnectionStringA, CommandType.Text, "select count(*) from [tb_mc_ad]").ToString();
                }
                catch (Exception)
                {
                }
            }

            JSONHelper myjson = new JSONHelper();
            foreach (DataRow dr in dt.Rows)
            {
                foreach (string s in str_files)
                {
                    // The DataRow lookup matches names without regard to case, so "ID" finds an id
                    // column. A name with no column throws here, outside the try.
                    myjson.AddItem(s, dr[s].ToString());
                }
                myjson.ItemOk();
            }
            // Setting the count replaces JSONHelper's default of the number of records written.
            myjson.totlalCount = Convert.ToInt32(iCount);
            return myjson.ToString();
        }

        /// <summary>
        /// 修改广告 (name, link, picture and title; the slot keeps its id and Flag)
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool UpdateMad(MAD model)
        {
            // It stays false when no row matched the id or the update threw. It becomes true only
            // when at least one row was changed.
            bool b = false;
            string sql = "update [tb_mc_ad] set Adname=?, Adurl=?, Adpic=?, Adtitle=? where id=?";
            OleDb db = new OleDb();
            try
            {
                // The ? markers are positional: Adname, Adurl, Adpic, Adtitle, id.
                b = db.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, sql,
                    Param("@Adname", model.Adname),
                    Param("@Adurl", model.Adurl),
                    Param("@Adpic", model.Adpic),
                    Param("@Adtitle", model.Adtitle),
                    new OleDbParameter("@id", model.Id)) > 0;
            }
            catch (Exception)
            {
            }
            return b;
        }

        /// <summary>
        /// 广告表单数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetMadByid(string id)
        {
            int adId;
            // An unparsable id gives an empty table. The result is then
            // {"success":true,"data":{}}, which still reports success.
            DataTable dt = int.TryParse(id, out adId) ? GetAdTable(adId) : new DataTable();
            FormJSONHelper myjson = new FormJSONHelper();
            myjson.success = true;
            foreach (DataRow dr in dt.Rows)
            {
                foreach (string s in str_files)
                {
                    myjson.AddItem(s, dr[s].ToString());
                }
                myjson.ItemOk();
            }
            return myjson.ToString();
        }

        /// <summary>
        /// The first row wins. An absent slot or a failed query gives a new MAD.
        /// </summary>
        private MAD GetAd(int id)
        {
            DataTable dt = GetAdTable(id);
            return dt.Rows.Count > 0 ? ToModel(dt.Rows[0]) : new MAD();
        }

        private DataTable GetAdTable(int adId)
        {
            DataTable dt = new DataTable();
            OleDb db = new OleDb();
            try
            {
                // The query is parameterised and returns at most the rows with that id.
                dt = db.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, "select * from [tb_mc_ad] where id=?",
                    new OleDbParameter("@id", adId)).Tables[0];
            }
            catch (Exception)
            {
            }
            return dt;
        }

        private static MAD ToModel(DataRow dr)
        {
            MAD model = new MAD();
            // A non-integer id throws here. No caller catches it.
            model.Id = Convert.ToInt32(dr["id"].ToString());
            model.Adname = dr["adname"].ToString();
            model.Adurl = dr["adurl"].ToString();
            model.Adpic = dr["adpic"].ToString();
            model.Adtitle = dr["adtitle"].ToString();
            int flag;
            // Text that does not parse as an int, such as an empty value from DBNull, leaves flag
            // at 0.
            int.TryParse(dr["flag"].ToString(), out flag);
            model.Flag = flag;
            return model;
        }

        private static OleDbParameter Param(string name, string value)
        {
            // A null string is sent as an empty string, so a missing field is written as "" rather
            // than as no value.
            return new OleDbParameter(name, value ?? string.Empty);
        }

        /// <summary>
        /// AllMad and GetMadByid emit exactly these columns of [tb_mc_ad].
        /// </summary>
        private string[] str_files = new string[] { "ID", "Adname", "Adurl", "Adpic", "Flag", "Adtitle" };
    }
}
