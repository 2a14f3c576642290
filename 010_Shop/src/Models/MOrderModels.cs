/*
 * Reads and writes orders and their line items in tb_mc_order and tb_mc_ordermore. Each method
 * creates an OleDb helper, runs one SQL statement against ZenderenConfig.ConnectionStringA, and
 * returns JSON, a DataTable, an MOrder, a success flag or, for GetOrderNumbernew, a generated
 * number. Values are spliced into the SQL text after SqlText doubles quotes or SqlNumber admits
 * only digits, commas and spaces; filter strings from callers are appended after where as given,
 * and GetorderById alone binds a parameter. Every database call sits in a catch that discards the
 * exception, so failures show up as empty tables, zero counts, default models or false.
 */
using System;
using System.Linq;
using System.Web;
using IMODELS;
using System.Data;
using Library.SqlProvider;
using COMM;
using MODEL;

namespace Shop.Models
{
    /// <summary>
    /// str_files lists the order columns that AllOrder and GetOrderById copy into JSON, in that
    /// order. A name that is absent from the result table throws inside those loops.
    /// </summary>
    public class MOrderModels : IManageOrder
    {

        #region 数据库字段
        /// <summary>
        /// 数据库表字段 ID, OrderNum, UserId, OrderTime, State, Price, Point, Paytype, RecName, RecAddress, RecZip, RecTel, RecMobile, RecArieid, Intro, EmsType, EmsState, EmsNo, EmsIntro
        /// </summary>
        public string[] str_files = new string[] { "ID", "OrderNum", "UserId", "OrderTime", "State", "Price", "Point", "Paytype", "RecName", "RecAddress", "RecZip", "RecTel", "RecMobile", "RecArieid", "Intro", "EmsType", "EmsState", "EmsNo", "EmsIntro" };

        /// <summary>
        /// 数据库表字段 Id, OrderId, Productid, OrderTime, SessionId, Price, Count, Intro, Point, Content, ProductMoreInfo
        /// </summary>
        public string[] str_filesm = new string[] { "Id", "OrderId", "Productid", "OrderTime", "SessionId", "Price", "Count", "Intro", "Point", "Content", "ProductMoreInfo" };

        #endregion

        #region IManageOrder 成员
        /// <summary>
        /// 全部订单
        /// </summary>
        /// <returns></returns>
        public string AllOrder(string start, string limit, string fiter)
        {
            // start and limit are row counts. The query takes limit rows, newest id first, after
            // excluding the start newest ids; for example, start 20 and limit 10 returns the 21st
            // to 30th newest orders.
            string jsonstr = string.Empty;
            OleDb oleDbH = new OleDb();
            //偷懒加子查询 使用了MSSQL的特性 只对2005版本有效 2000 需要修改
            string strSql = "  select top " + SqlNumber(limit) + " * from [tb_mc_order] where id not in ( select top " + SqlNumber(start) + " id from [tb_mc_order] order by id desc ) order by id desc  ";

            //手动把偷懒判断让带子查询的语句无法执行
            strSql = start == "0" ? "  select top " + SqlNumber(limit) + " * from [tb_mc_order] order by id desc" : strSql;



            // When start is "0", the plain top-N query is used instead of the subquery form. The
            // count below covers the whole table.
            DataTable dt = new DataTable();
            string count = "0";
            try
            {
                //得到订单数量
                dt = oleDbH.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, strSql).Tables[0];
                // If either query throws, count stays "0" and dt stays as it was before that
                // point.
                count = (oleDbH.ExecuteScalar(ZenderenConfig.ConnectionStringA, CommandType.Text, "select count(*) from [tb_mc_order]")).ToString();

            }
            catch (Exception)
            {
            }


            // Each row becomes one JSON item holding every str_files column as text; totlalCount
            // carries the table-wide count.
            BLL.JSONHelper json = new BLL.JSONHelper();

            foreach (DataRow dr in dt.Rows)
            {
                foreach (string str_f in str_files)
                {
                    json.AddItem(str_f, dr[str_f].ToString());
                }
                json.ItemOk();
            }

            json.totlalCount = Convert.ToInt32(count);

            jsonstr = json.ToString();
            return jsonstr;
        }
        /// <summary>
        /// 根据ID获取订单
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public MODEL.MOrder GetorderById(string id)
        {
            // Returns a fresh MOrder with default field values when the id is not an integer, no
            // row matches or the query fails. Only a value accepted by int.TryParse is queried,
            // and it is bound as an OLE DB parameter; OLE DB matches ? markers by position, not by
            // name.
            MODEL.MOrder order = new MODEL.MOrder();
            DataTable dt = new DataTable();
            int orderId;
            if (int.TryParse(id, out orderId))
            {
                OleDb oleDbH = new OleDb();
                try
                {
                    dt = oleDbH.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, "select * from [tb_mc_order] where id=?",
                        new System.Data.OleDb.OleDbParameter("@id", orderId)).Tables[0];
                }
                catch (Exception)
                {
                }
            }
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                order.Id = Convert.ToInt32(dr["ID"]);
                order.OrderNum = dr["OrderNum"].ToString();
                // Nullable numeric columns fall back to 0, and OrderTime falls back to
                // DateTime.MinValue. Text columns use ToString, which turns DBNull into an empty
                // string.
                order.Userid = Convert.IsDBNull(dr["UserId"]) ? 0 : Convert.ToInt32(dr["UserId"]);
                order.OrderTime = Convert.IsDBNull(dr["OrderTime"]) ? DateTime.MinValue : Convert.ToDateTime(dr["OrderTime"].ToString());
                order.State = Convert.IsDBNull(dr["State"]) ? 0 : Convert.ToInt32(dr["State"]);
                order.Price = Convert.IsDBNull(dr["Price"]) ? 0 : Convert.ToDecimal(dr["Price"]);
                order.Point = Convert.IsDBNull(dr["Point"]) ? 0 : Convert.ToInt32(dr["Point"]);
                order.Paytype = Convert.IsDBNull(dr["Paytype"]) ? 0 : Convert.ToInt32(dr["Paytype"]);
                order.RecName = dr["RecName"].ToString();
                order.RecAddress = dr["RecAddress"].ToString();
                order.RecZip = dr["RecZip"].ToString();
                order.RecTel = dr["RecTel"].ToString();
                order.RecMobile = dr["RecMobile"].ToString();
                order.RecArieid = Convert.IsDBNull(dr["RecArieid"]) ? 0 : Convert.ToInt32(dr["RecArieid"]);
                order.Intro = dr["Intro"].ToString();
                order.EmsType = Convert.IsDBNull(dr["EmsType"]) ? 0 : Convert.ToInt32(dr["EmsType"]);
                order.EmsState = Convert.IsDBNull(dr["EmsState"]) ? 0 : Convert.ToInt32(dr["EmsState"]);
                order.EmsNo = dr["EmsNo"].ToString();
                order.EmsIntro = dr["EmsIntro"].ToString();
            }
            return order;
        }

        /// <summary>
        /// 得到MOrder数据源
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetOrderById(string id)
        {
            // Returns the same columns as AllOrder, but for one order and as form JSON. With no
            // matching row the loop breaks at once, and the JSON carries success = true with no
            // fields.
            string jsonstr = string.Empty;


            OleDb oleDbH = new OleDb();

            // An id like "7x" becomes "0" and matches nothing. An empty id passes through
            // unchanged.
            string strSql = "  select  * from [tb_mc_order] where id =" + SqlNumber(id);

            DataTable dt = new DataTable();
            try
            {
                dt = oleDbH.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, strSql).Tables[0];
            }
            catch (Exception)
            {
            }


            BLL.FormJSONHelper json = new BLL.FormJSONHelper();
            json.success = true;
            foreach (string str_f in str_files)
            {
                if (dt.Rows.Count == 0) break;
                json.AddItem(str_f, dt.Rows[0][str_f].ToString());
            }
            json.ItemOk();


            jsonstr = json.ToString();
            return jsonstr;
        }

        /// <summary>
        /// 删除订单及订单商品信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool DeleteOrder(string id)
        {
            bool isSuss = false;

            // id may be a comma list such as "3,5,8", which SqlNumber keeps, so all three orders
            // are deleted. The statement targets tb_mc_order only.
            string strSql = "delete from [tb_mc_order] where id in(" + SqlNumber(id) + ")";

            OleDb OleDbHelper = new OleDb();

            try
            {
                OleDbHelper.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, strSql);

                // true means the statement ran without an exception, not that a row was removed;
                // an id that matches no order also returns true.
                isSuss = true;

            }
            catch (Exception)
            {

            }

            return isSuss;

        }

        /// <summary>
        /// 修改订单状态等
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool UpdateOrder(MODEL.MOrder model)
        {
            bool isSuss = false;

            // Overwrites every column except ID with the model's values, matched on model.Id. Text
            // goes through SqlText, while numbers and OrderTime are written with ToString in the
            // current culture.
            string strSql = " update  [tb_mc_order] set OrderNum='" + SqlText(model.OrderNum) + "', UserId=" + model.Userid.ToString() + ", OrderTime='" + model.OrderTime.ToString() + "', State=" + model.State.ToString() + ", Price=" + model.Price.ToString() + ", Point=" + model.Point.ToString() + ", Paytype=" + model.Paytype.ToString() + ", RecName='" + SqlText(model.RecName) + "', RecAddress='" + SqlText(model.RecAddress) + "', RecZip='" + SqlText(model.RecZip) + "', RecTel='" + SqlText(model.RecTel) + "', RecMobile='" + SqlText(model.RecMobile) + "', RecArieid=" + model.RecArieid.ToString() + ", Intro='" + SqlText(model.Intro) + "', EmsType=" + model.EmsType.ToString() + ", EmsState=" + model.EmsState.ToString() + ", EmsNo='" + SqlText(model.EmsNo) + "', EmsIntro='" + SqlText(model.EmsIntro) + "' where id=" + model.Id.ToString();

            OleDb OleDbHelper = new OleDb();

            try
            {
                OleDbHelper.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, strSql);

                // As in DeleteOrder, true is returned even when no row has that id.
                isSuss = true;

            }
            catch (Exception)
            {

            }

            return isSuss;
        }

        /// <summary>
        /// 根据条件取得数据
        /// </summary>
        /// <param name="fiter"></param>
        /// <returns></returns>
        public System.Data.DataTable AllOrderByFiter(string fiter)
        {

            OleDb oleDbH = new OleDb();

            // fiter is appended after where unchanged, so it must be a complete condition such as
            // "userid=5". An empty fiter leaves an incomplete statement that fails, and an empty
            // table is returned.
            string strSql = "  select  * from [tb_mc_order] where  " + fiter;

            DataTable dt = new DataTable();
            try
            {
                dt = oleDbH.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, strSql).Tables[0];

            }
            catch (Exception)
            {
            }
            return dt;
        }

        /// <summary>
        /// 创建订单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool CreateOrder(MODEL.MOrder model)
        {

            bool isSuss = false;


            // The column list and the value list must stay in the same order. ID is left out of
            // the column list, and only a success flag comes back, not the new row's id.
            string strSql = " insert into  [tb_mc_order] (OrderNum, UserId, OrderTime, State, Price, Point, Paytype, RecName, RecAddress, RecZip, RecTel, RecMobile, RecArieid, Intro, EmsType, EmsState, EmsNo, EmsIntro) values ('" + SqlText(model.OrderNum) + "', " + model.Userid.ToString() + ", '" + model.OrderTime.ToString() + "', " + model.State.ToString() + ", " + model.Price.ToString() + "," + model.Point.ToString() + "," + model.Paytype.ToString() + ",'" + SqlText(model.RecName) + "', '" + SqlText(model.RecAddress) + "', '" + SqlText(model.RecZip) + "', '" + SqlText(model.RecTel) + "', '" + SqlText(model.RecMobile) + "', " + model.RecArieid.ToString() + ", '" + SqlText(model.Intro) + "', " + model.EmsType.ToString() + ", " + model.EmsState.ToString() + ", '" + SqlText(model.EmsNo) + "', '" + SqlText(model.EmsIntro) + "')";





            OleDb OleDbHelper = new OleDb();

            try
            {
                OleDbHelper.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, strSql);

                isSuss = true;

            }
            catch (Exception)
            {

            }

            return isSuss;


        }

        /// <summary>
        /// 创建订单商品订单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool CreateOrderMore(MorderMore model)
        {
            bool isSuss = false;


            // OrderId, Productid, Price, Count and Point are written unquoted. SessionId, Intro,
            // Content and ProductMoreInfo are quoted after SqlText.
            string strSql = "insert into [tb_mc_ordermore] ([OrderId],[Productid],[OrderTime],[SessionId], [Price],[Count], [Intro], [Point], [Content], [ProductMoreInfo]) values ( " + model.OrderId.ToString() + ", " + model.Productid.ToString() + ", '" + model.OrderTiem.ToString() + "', '" + SqlText(model.SessionId.ToString()) + "', " + model.Price.ToString() + ", " + model.Count.ToString() + ", '" + SqlText(model.Intro.ToString()) + "', " + model.Point.ToString() + ", '" + SqlText(model.Content) + "', '" + SqlText(model.ProductMoreInfo.ToString()) + "')";


            OleDb OleDbHelper = new OleDb();

            try
            {
                OleDbHelper.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, strSql);

                isSuss = true;

            }
            catch (Exception)
            {

            }

            return isSuss;
        }


        /// <summary>
        /// 根据搜索条件返回订单
        /// </summary>
        /// <param name="fiter"></param>
        /// <returns></returns>
        public System.Data.DataTable GetOrderByFiter(string fiter)
        {
            DataTable dtOrder = new DataTable();
            OleDb oleDbH = new OleDb();

            // Same query shape as AllOrderByFiter; fiter must be a complete condition.
            string strSql = "  select  * from [tb_mc_order] where " + fiter;

            try
            {
                dtOrder = oleDbH.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, strSql).Tables[0];

            }
            catch (Exception)
            {
            }

            return dtOrder;
        }

        /// <summary>
        /// 根据搜索条件返回订单带商品的 连接表
        /// </summary>
        /// <param name="fiter"></param>
        /// <returns></returns>
        public DataTable GetOrderMoreByFiter(string fiter)
        {
            DataTable dtOrder = new DataTable();
            OleDb oleDbH = new OleDb();

            // Pairs each line item with its product row. fiter is joined to the join condition
            // with "and", so an empty fiter leaves a trailing "and", the statement fails, and an
            // empty table comes back.
            string strSql = "  select  * from [tb_mc_ordermore], [tb_mc_product] where tb_mc_ordermore.productid=tb_mc_product.id and " + fiter;

            try
            {
                dtOrder = oleDbH.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, strSql).Tables[0];

            }
            catch (Exception)
            {
            }

            return dtOrder;
        }

        /// <summary>
        /// 根据订单ID返回订单的商品
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetOrderMoreById(string id)
        {
            DataTable dtOrder = new DataTable();
            OleDb oleDbH = new OleDb();

            // Line items of one order. "42" passes SqlNumber unchanged, while "42;" becomes 0 and
            // matches nothing.
            string strSql = "  select  * from [tb_mc_ordermore]  where orderid=" + SqlNumber(id);

            try
            {
                dtOrder = oleDbH.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, strSql).Tables[0];

            }
            catch (Exception)
            {
            }

            return dtOrder;
        }

        /// <summary>
        /// 返回生成的订单号
        /// </summary>
        /// <returns></returns>
        public string GetOrderNumbernew()
        {

            // The number is a 14-character timestamp, with hh on the 12-hour clock, followed by
            // two random parts. rd.Next(100000) gives 0–99999, one to five digits with no padding.
            // rd.Next(100000, 999999) gives 100000–999998, six digits. The total length is
            // therefore 21 to 25 characters.
            string ordernum = DateTime.Now.ToString("yyyyMMddhhmmss");


            Random rd = new Random();

            ordernum = ordernum + rd.Next(100000).ToString() + rd.Next(100000, 999999).ToString();


            return ordernum;
        }
        #endregion

        /// <summary>
        /// SQL 文本值转义
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(object value)
        {
            // null becomes an empty string. Any other value is converted to text with each '
            // doubled, so it's becomes it''s.
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// SQL 数字或数字列表，含其它字符时返回 0
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlNumber(string value)
        {
            // null or empty is returned as is. Any character other than a digit, comma or space
            // turns the whole value into "0": "1, 2" passes, while "-5" and "1.5" become "0".
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            foreach (char c in value)
            {
                if ((c < '0' || c > '9') && c != ',' && c != ' ')
                {
                    return "0";
                }
            }
            return value;
        }
    }
}
