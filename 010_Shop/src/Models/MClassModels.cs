/*
 * Reads and writes rows of the tb_mc_class category table, where each row points to its parent
 * through ParentId (0 for a top-level row) and stores its Depth below the top. Add and edit build
 * SQL text with escaped, single-quoted strings and work out Depth from the parent row. The listing
 * methods walk the tree recursively, one query per node, and turn rows into JSON lists for tree
 * pickers or into HTML fragments of links to /index/list pages: menus, a category map, breadcrumb
 * paths and side lists. Each database call creates a new OleDb helper against ConnectionStringA
 * inside a try block that swallows the exception, leaving the default result (empty table, false
 * or zero). The only shared state is the fixed column list used for JSON output.
 */
using System;
using System.Linq;
using System.Text;
using IMODELS;
using COMM;
using MODEL;
using BLL;
using System.Data;
using Library.SqlProvider;

namespace Shop.Models
{
    /// <summary>
    /// Implements IManageClass; apart from the constant column list an instance holds no state, so
    /// a fresh instance gives the same results as this one, as GetHelpviews relies on.
    /// </summary>
    public class MClassModels :IManageClass
    {

        #region 属性
        /// <summary>
        /// Column names copied into each JSON item, in this order, by BuildAllClassJsons and
        /// GetinfoById; every name must be a column of tb_mc_class results, because indexing a
        /// DataRow by a missing column throws.
        /// </summary>
        string[] str_files = { "ID", "ClassName", "ParentId", "Depth", "RootId", "OrderId", "Readme", "Child", "Intro" };
        #endregion

        /// <summary>
        /// Doubles each single quote so the value can sit inside a single-quoted SQL literal, e.g.
        /// it's becomes it''s; null is treated as an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Returns the integer text of id when int.TryParse accepts it, otherwise "0"; e.g. " 12"
        /// gives "12", "12a" and null give "0", "-5" stays "-5".
        /// </summary>
        private static string ToSafeId(string id)
        {
            int num;
            return int.TryParse(id, out num) ? num.ToString() : "0";
        }

        #region 添加
        /// <summary>
        /// Overwrites RootId, Child, Readme and OrderId with fixed defaults, so whatever the caller
        /// set in those fields is discarded before the insert.
        /// </summary>
        public bool AddClassinfo(MClassInfo model)
        {
            bool flog = false;
            model.RootId = 0;
            model.Child = 0;
            // Depth is one more than the parent's stored depth, or 0 when ParentId is 0; e.g. a
            // parent at depth 1 gives the new row depth 2.
            model.Depth = GetDepth(model.ParentId.ToString());
            model.Readme = "";
            model.OrderId = 0;

            // The column list and the value list must stay in the same order; ID is not written.
            // Text fields are escaped and quoted, numeric fields are written unquoted through
            // ToString.
            string str_sql = "insert into [tb_mc_class] (ClassName, ParentId, Depth, RootId, OrderId, Readme, Child, Intro)" +
                            "values('" + EscapeSql(model.ClassName) + "', " +
                           model.ParentId.ToString() + ", " +
                            model.Depth.ToString() + ", " +
                            model.RootId.ToString() + ", " +
                            model.OrderId.ToString() + ", '" +
                            EscapeSql(model.Readme)
                            + "', " + model.Child.ToString() + ", '" + EscapeSql(model.Intro) + "')";
            OleDb oleDb = new OleDb();
            try
            {
                oleDb.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, str_sql);
                // Reached only when ExecuteNonQuery did not throw, so true means the statement
                // ran, not that a row was checked afterwards.
                flog = true;
            }
            catch (Exception ex)
            {
            }
            return flog;

        }
        #endregion

        #region 编辑
        /// <summary>
        /// Applies the same fixed defaults as AddClassinfo and recomputes Depth from the possibly
        /// new ParentId before updating the row matched by model.ID.
        /// </summary>
        public bool EditClassInfo(MClassInfo model)
        {
            bool flog = false;
            model.RootId = 0;
            model.Child = 0;
            model.Depth = GetDepth(model.ParentId.ToString());
            model.Readme = "";
            model.OrderId = 0;
            string str_sql = " update [tb_mc_class] set ClassName='" + EscapeSql(model.ClassName) + "', ParentId=" +
                            model.ParentId.ToString() + ", Depth=" +
                            model.Depth.ToString() + ", RootId=" +
                            model.RootId.ToString() + ", OrderId=" +
                            model.OrderId.ToString() + ", Readme='" +
                            EscapeSql(model.Readme)
                            + "', Child=" + model.Child.ToString() + ", Intro='" + EscapeSql(model.Intro) + "' " +
                            "where id= " + model.ID + "";
            OleDb oleDb = new OleDb();
            try
            {
                oleDb.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, str_sql);
                flog = true;
            }
            catch (Exception ex)
            {
            }
            return flog;
        }
        #endregion

        #region 获得列表数据
        /// <summary>
        /// 获得所有列表
        /// </summary>
        public string GetAllInfo(string start, string limit,string fiter)
        {
            // fiter is pasted right before "parentid=0", so a non-empty filter must end with "and
            // ", as GetInfoProductinfo's " issystem=0 and " does; an empty filter leaves just the
            // top-level condition.
            string whereStr = " 1=1 and " + fiter+" parentid=0 ";
            string resultstr = string.Empty;
            // Non-numeric paging values become "0"; a limit of "0" therefore yields top 0, an
            // empty page.
            start = ToSafeId(start);
            limit = ToSafeId(limit);
            OleDb oleDb = new OleDb();
            // Pages by skipping the first start ids in id order; e.g. start=20, limit=10 selects
            // the 10 lowest-id rows whose id is not among the first 20, that is rows 21 to 30.
            string sql_page = "  select top " + limit + " * from [tb_mc_class] where " + whereStr + " and id not in ( select top " + start + " id from [tb_mc_class] where  " + whereStr + "  order by id  ) order by id   ";

            // The first page needs no exclusion subquery, so start "0" switches to the plain
            // top-limit query.
            sql_page = start == "0" ? "  select top " + limit + " * from [tb_mc_class] where " + whereStr + "  order by id " : sql_page;
            DataTable dt = new DataTable();
            string allcount = "0";
            try
            {
                dt = oleDb.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, sql_page).Tables[0];
                // Counts only top-level rows that match the filter, so the total matches the
                // paging of roots, not the number of JSON items emitted.
                allcount = oleDb.ExecuteScalar(ZenderenConfig.ConnectionStringA, CommandType.Text, "select count(*) from [tb_mc_class] where " + whereStr).ToString();
            }
            catch (Exception)
            {
            }
            JSONHelper jsons = new JSONHelper();
            // A fixed entry with ID 0 is emitted first, so the output holds at least one item even
            // when the queries fail.
            jsons.AddItem("ClassName", "根分类");
            jsons.AddItem("ID", "0");
            jsons.ItemOk();
            // Each root on the page is followed by all of its descendants, so one page can produce
            // more items than limit.
            BuildAllClassJsons(ref jsons, dt, fiter);
            jsons.totlalCount = Convert.ToInt32(allcount);
            resultstr = jsons.ToString();
            return resultstr;
        }

        /// <summary>
        /// 创建类别列表的JSON集合
        /// </summary>
        /// <param name="jsons">JSON的实体</param>
        /// <param name="dt">类别的DataTable</param>
        private void BuildAllClassJsons(ref JSONHelper jsons, DataTable dt,string fiter)
        {
            // Depth-first: writes one JSON item per row and then recurses into that row's children
            // before moving to the next sibling; the empty-table check is what ends the recursion
            // at leaf rows, so parentid links must form a tree without cycles.
            if (dt.Rows.Count == 0)
            {
                return;
            }
            foreach (DataRow dr in dt.Rows)
            {
                foreach (var item in str_files)
                {
                    if (item == "ClassName")
                    {
                        StringBuilder sb_html = new StringBuilder();
                        sb_html.Append("├");
                        sb_html.Append("─");
                        // The prefix comes from the stored depth column, not from the recursion
                        // level: depth 0 gives one "├─" pair, depth 2 gives three.
                        int count = Convert.ToInt32(dr["depth"].ToString());
                        for (int i = 0; i < count; i++)
                        {
                            sb_html.Append("├");
                            sb_html.Append("─");
                        }
                        sb_html.Append(dr["classname"].ToString());
                        jsons.AddItem(item, sb_html.ToString());
                    }
                    else
                    {
                        jsons.AddItem(item, dr[item].ToString());
                    }
                }
                jsons.ItemOk();

                //再次读取
                DataTable dt2 = GetClassByPidAndFiter(dr["id"].ToString(),fiter);
                BuildAllClassJsons(ref jsons, dt2, fiter);

            }
        }

        /// <summary>
        /// Returns the children of pid that pass fiter, ordered by id, with no paging; fiter
        /// follows the same trailing "and " convention as GetAllInfo, and a non-numeric pid becomes
        /// 0.
        /// </summary>
        public DataTable GetClassByPidAndFiter(string pid,string fiter)
        {
            string whereStr = " 1=1 and " +fiter+" parentid=" + ToSafeId(pid);
            string resultstr = string.Empty;
            OleDb oleDb = new OleDb();
            string sql_page = "  select  * from [tb_mc_class] where " + whereStr + "  order by id   ";
            DataTable dt = new DataTable();
            try
            {
                dt = oleDb.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, sql_page).Tables[0];
            }
            catch (Exception)
            {
            }
            return dt;
        }



        #endregion

        #region 根据ID获得分类信息
        public string GetinfoById(string id)
        {
            string info = string.Empty;
            // A non-numeric id becomes 0, so the query runs and simply matches whatever row has id
            // 0.
            string sql_info = " select * from [tb_mc_class] where id=" + ToSafeId(id);
            OleDb oleDb = new OleDb();
            DataTable dt = new DataTable();
            try
            {
                dt = oleDb.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, sql_info).Tables[0];
            }
            catch (Exception)
            {
            }
            FormJSONHelper jsons = new FormJSONHelper();
            // success is set before any row is read, so it is true even when no row or an error
            // left the table empty.
            jsons.success = true;
            foreach (DataRow dr in dt.Rows)
            {
                foreach (var item in str_files)
                {
                    jsons.AddItem(item, dr[item].ToString());
                }
                jsons.ItemOk();
            }

            info = jsons.ToString();
            return info;
        }
        #endregion

        #region 根据id删除信息
        public bool DeleteById(string id)
        {
            bool flog = false;
            // Splits on commas, trims each part and keeps only parts int.TryParse accepts; e.g.
            // "3, x,7" becomes "3,7".
            string safeIds = string.Join(",", (id ?? string.Empty).Split(',').Select(s => s.Trim()).Where(s => { int n; return int.TryParse(s, out n); }));
            // Rows with issystem equal to 1 are never deleted, and the statement removes only the
            // listed ids, not their children.
            string sql_del = " delete from [tb_mc_class] where [issystem]<>1 and id in("+safeIds+") ";
            OleDb oleDb = new OleDb();
            try
            {
                oleDb.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, sql_del);
                flog = true;
            }
            catch (Exception ex)
            {
                // Any exception from the delete makes the method report false.
                flog = false;
            }

            return flog;
        }
        #endregion

        #region 树型获得分类信息
        public string GetInfoByPid(string Pid)
        {
            string resultStr = string.Empty;
            OleDb oleDb = new OleDb();
            DataTable dt = new DataTable();
            // Convert.ToInt32 throws on non-numeric text outside any try block and turns null into
            // 0; this overload has no issystem filter, so system rows are listed too.
            dt = GetClassinfoByparentid(Convert.ToInt32(Pid));
            JSONHelper jsons = new JSONHelper();
            jsons.AddItem("ID", "0");
            jsons.AddItem("ClassName", "根分类");
            jsons.ItemOk();
            // Output is the fixed ID 0 entry followed by the subtree under Pid, depth-first and
            // indented.
            BuildClassInfo(ref jsons, dt);



            resultStr = jsons.ToString();
            return resultStr;
        }

        /// <summary>
        /// 获得商品分类信息  供下拉列表使用
        /// </summary>
        /// <returns></returns>
        public string GetInfoProductinfo()
        {
            string resultStr = string.Empty;
            OleDb oleDb = new OleDb();
            DataTable dt = new DataTable();
            // Only the top level is filtered to issystem=0; BuildClassInfo fetches deeper levels
            // through the unfiltered overload, so system rows below a listed root still appear.
            dt = GetClassByPidAndFiter("0", " issystem=0 and ");
            JSONHelper jsons = new JSONHelper();
            jsons.AddItem("ID", "0");
            jsons.AddItem("ClassName", "根分类");
            jsons.ItemOk();
            BuildClassInfo(ref jsons, dt);



            resultStr = jsons.ToString();
            return resultStr;
        }

        /// <summary>
        /// Depth-first like BuildAllClassJsons but emits only ID and the indented ClassName per
        /// row, fetching children with GetClassinfoByparentid(int) and stopping at rows with no
        /// children.
        /// </summary>
        private void BuildClassInfo(ref JSONHelper jsons, DataTable dt)
        {
            if (dt.Rows.Count == 0)
            {
                return;
            }
            foreach (DataRow dr in dt.Rows)
            {

                jsons.AddItem("ID", dr["id"].ToString());
                StringBuilder sb_html = new StringBuilder();
                sb_html.Append("├");
                sb_html.Append("─");
                // Same indent rule as the column list builder: depth+1 "├─" pairs before the name.
                int count = Convert.ToInt32(dr["depth"].ToString());
                for (int i = 0; i < count; i++)
                {
                    sb_html.Append("├");
                    sb_html.Append("─");
                }
                sb_html.Append(dr["classname"].ToString());

                jsons.AddItem("ClassName", sb_html.ToString());
                jsons.ItemOk();
                DataTable mydt = new DataTable();
                mydt = GetClassinfoByparentid(Convert.ToInt32(dr["id"].ToString()));

                BuildClassInfo(ref jsons, mydt);
            }
        }

        /// <summary>
        /// All children of id ordered by id, including rows with issystem set; an error yields an
        /// empty table.
        /// </summary>
        public DataTable GetClassinfoByparentid(int id)
        {
            DataTable dt = new DataTable();
            OleDb oleDb = new OleDb();
            string sql_cm = "  select  * from [tb_mc_class] where parentid=" + id.ToString() + " order by id ";
            try
            {
                dt = oleDb.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, sql_cm).Tables[0];
            }
            catch (Exception ex)
            {
            }
            return dt;
        }

        /// <summary>
        /// fiter is the whole WHERE clause; callers in this class pass " id=..." or "
        /// parentid=...", and the rows come back in no set order.
        /// </summary>
        public DataTable GetInfoByFiter(string fiter)
        {
            DataTable dt = new DataTable();
            OleDb oleDb = new OleDb();
            string sql_cm = "  select  * from [tb_mc_class] where "+fiter;
            try
            {
                dt = oleDb.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, sql_cm).Tables[0];
            }
            catch (Exception ex)
            {
            }
            return dt;
        }


        /// <summary>
        /// Differs from the single-argument overload by the second argument only; the query
        /// excludes rows whose issystem is 1.
        /// </summary>
        public DataTable GetClassinfoByparentid(int id,bool ISProduct)
        {
            DataTable dt = new DataTable();
            OleDb oleDb = new OleDb();
            string sql_cm = "  select  * from [tb_mc_class] where [issystem] <> 1 and parentid=" + id.ToString() + " order by id ";
            try
            {
                dt = oleDb.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, sql_cm).Tables[0];
            }
            catch (Exception ex)
            {
            }
            return dt;
        }

        public int GetDepth(string id)
        {
            int deph = 0;
            // Convert.ToInt32 throws on non-numeric text before any query, and 0 means the row is
            // at top level, so no lookup is made.
            if (Convert.ToInt32(id) == 0)
            {
                deph = 0;
            }
            else
            {
                string sql_depth = "select depth from [tb_mc_class] where id=" + id;
                OleDb oleDb = new OleDb();
                try
                {
                    // Parent depth plus one; if the lookup throws for any reason the depth stays
                    // 0, as for a top-level row.
                    deph = int.Parse(oleDb.ExecuteScalar(ZenderenConfig.ConnectionStringA, CommandType.Text, sql_depth).ToString()) + 1;
                }
                catch (Exception ex)
                {
                }
            }

            return deph;
        }
        #endregion

        /// <summary>
        /// 获得分类列表信息
        /// </summary>
        /// <returns></returns>
        #region 首页展示用功能
        public string GetClassInfoForTop()
        {
            StringBuilder str_html = new StringBuilder();
            string resultstr = string.Empty;
            // Renders three levels: roots from the issystem-filtered overload, then their children
            // and grandchildren from the unfiltered one; rows deeper than that are not shown.
            DataTable dt = GetClassinfoByparentid(0, true);
            foreach (DataRow dr in dt.Rows)
            {
                // Each root becomes a list item followed by a separate DIV holding its children,
                // not nested inside the item.
                str_html.Append("<LI  onmouseover='odLi();' class=beauty><A   href='/index/list?id="+ dr["id"] +"'><SPAN>"+ dr["ClassName"] +"</SPAN></A></LI>");
                str_html.Append("<DIV class='navp f12 hp_nav_col3'><!--左侧分类-->");
                str_html.Append("<DIV class='fl tbrand-list'>");
                DataTable sdt = new DataTable();
                sdt = GetClassinfoByparentid(int.Parse(dr["ID"].ToString()));
                foreach (DataRow sdr in sdt.Rows)
                {
                    str_html.Append("<DIV class=wp><a  href = '/index/list?id=");
                    str_html.Append(sdr["ID"].ToString());
                    str_html.Append("' title='");
                    str_html.Append(sdr["ClassName"].ToString());
                    str_html.Append("' >");
                    str_html.Append(sdr["ClassName"].ToString());
                    str_html.Append("</a></DIV>");
                    str_html.Append("<UL>");
                    DataTable gsdt = new DataTable();
                    // Third-level rows are listed inside a UL right after their parent's link.
                    gsdt = GetClassinfoByparentid(Convert.ToInt32(sdr["ID"].ToString()));
                    foreach (DataRow ssdr in gsdt.Rows)
                    {
                        str_html.Append("<LI> <a href='/index/list?id=");
                        str_html.Append(ssdr["ID"].ToString());
                        str_html.Append("'  title='");
                        str_html.Append(ssdr["ClassName"].ToString());
                        str_html.Append("'   style='color:#222222;' >");
                        str_html.Append(ssdr["ClassName"].ToString());
                        str_html.Append("</a></LI>");
                    }
                    str_html.Append("</UL>");
                }
                str_html.Append("</DIV><!--左侧分类结束--></DIV>");
            }
            resultstr = str_html.ToString();
            return resultstr;
        }

        /// <summary>
        /// 获得分类地图列表
        /// </summary>
        /// <returns></returns>
        public string GetClassInfoForClassMap()
        {
            StringBuilder str_html = new StringBuilder();
            string resultstr = string.Empty;
            str_html.Append("<DIV class=fllist id=store-tablest style='width:700px'><TABLE class=store-item num='1'><TBODY><TR><TD style='width:100%'>");
            DataTable dt = new DataTable();
            // Each non-system root becomes an H2 link, followed by all of its descendants as flat
            // spans from GetClassMapm.
            dt = GetClassinfoByparentid(0, true);
            foreach (DataRow dr in dt.Rows)
            {
                str_html.Append("<H2><a  class=STYLE12  href = '/index/list?id=");
                str_html.Append(dr["id"].ToString());
                str_html.Append("' >");
                str_html.Append(dr["classname"].ToString());
                str_html.Append("</a></H2><div   style='list-style-type:none; width:100%' >");
                DataTable sdt = new DataTable();
                // The second level comes from the unfiltered overload, while GetClassMapm fetches
                // deeper levels with the issystem filter.
                sdt = GetClassinfoByparentid(int.Parse(dr["id"].ToString()));
                GetClassMapm(ref str_html, sdt);
            }
            str_html.Append("</div></TD></TR></TBODY></TABLE></DIV></br></br>");
            resultstr = str_html.ToString();

            return resultstr;
        }

        public void GetClassMap(ref StringBuilder str, DataTable dt)
        {
            // Appends one list item link per row and recurses depth-first through non-system
            // children, stopping at rows with none.
            if (dt.Rows.Count == 0)
            {
                return;
            }
            foreach (DataRow sdr in dt.Rows)
            {
                str.Append("<LI><a   href = '/index/list?id=");
                str.Append(sdr["id"].ToString());
                str.Append("' title='");
                str.Append(sdr["classname"].ToString());
                str.Append("'>");
                str.Append(sdr["classname"].ToString());
                str.Append("</a></LI>");

                DataTable gsdt = new DataTable();
                gsdt = GetClassinfoByparentid(Convert.ToInt32(sdr["id"].ToString()), true);
                GetClassMap(ref str, gsdt);
            }
        }


        public void GetClassMapm(ref StringBuilder str, DataTable dt)
        {
            // Same walk as GetClassMap but wraps each link in a span instead of a list item, so
            // the whole subtree comes out as one flat run.
            if (dt.Rows.Count == 0)
            {
                return;
            }
            foreach (DataRow sdr in dt.Rows)
            {
                str.Append("<span><a   href = '/index/list?id=");
                str.Append(sdr["id"].ToString());
                str.Append("' title='");
                str.Append(sdr["classname"].ToString());
                str.Append("'>");
                str.Append(sdr["classname"].ToString());
                str.Append("</a></span>");

                DataTable gsdt = new DataTable();
                gsdt = GetClassinfoByparentid(Convert.ToInt32(sdr["id"].ToString()), true);
                GetClassMapm(ref str, gsdt);
            }
        }

        public string GetClassForIndex()
        {
            string resultstr = string.Empty;
            StringBuilder str_html = new StringBuilder();
            DataTable dt = new DataTable();
            str_html.Append("<div style='clear:both;'></div><DIV class='hcatabox clearfix'  style='width:100%'>");
            // Renders each non-system root as a heading link, then its children and grandchildren
            // as one flat list of links opening in a new window.
            dt = GetClassinfoByparentid(0, true);
            foreach (DataRow dr in dt.Rows)
            {
                str_html.Append("<DIV class='f14 blod hcatabox-t  ht1' style='height:40px; width:100px' ><A href='/index/list?id=");
                str_html.Append(dr["id"].ToString());
                str_html.Append("'  style='height:40px; font-weight:bold; font-size:14px;line-height:40px; '>");
                str_html.Append(dr["classname"].ToString());
                str_html.Append("</A></DIV><DIV class='fl hcatabox-d' style='width:85%'><UL class='hcalist clearfix'>");
                DataTable sdt = new DataTable();
                sdt = GetClassinfoByparentid(Convert.ToInt32(dr["id"].ToString()));
                foreach (DataRow sdr in sdt.Rows)
                {
                    str_html.Append("<LI><a class=hl2    target=_blank href = '/index/list?id=");
                    str_html.Append(sdr["id"].ToString());
                    str_html.Append("' title='");
                    str_html.Append(sdr["classname"].ToString());
                    str_html.Append("' >");
                    str_html.Append(sdr["classname"].ToString());
                    str_html.Append("</a></li>");
                    DataTable atdt = new DataTable();
                    atdt = GetClassinfoByparentid(int.Parse(sdr["id"].ToString()));
                    foreach (DataRow adr in atdt.Rows)
                    {
                        str_html.Append("<LI><a   target=_blank href = '/index/list?id=");
                        str_html.Append(adr["id"].ToString());
                        str_html.Append("' title='");
                        str_html.Append(adr["classname"].ToString());
                        str_html.Append("' >");
                        str_html.Append(adr["classname"].ToString());
                        str_html.Append("</a></li>");
                    }
                }
                // Each root's list ends with the same fixed link, regardless of which root it
                // follows.
                str_html.Append("<li style='float:right' > <div style='float:right'><a href='/index/AllMC3ClassMpa' target='_blank'>全部>></a></div></li></UL><div style='clear:both;'></div></DIV>");

            }
            str_html.Append("<div style='clear:both;'></div></DIV>");
            resultstr = str_html.ToString();
            return resultstr;
        }


        #endregion


        /// <summary>
        /// 获得文章分类列表
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public string GetArticleClassInfo(string pid){

            string resultStr = string.Empty;
            OleDb oleDb = new OleDb();
            DataTable dt = new DataTable();
            DataTable dt1 = new DataTable();
            // Children of pid come first, then the children of the fixed parent 102, each with its
            // subtree; no ID 0 entry is added here, and a pid of 102 lists the same rows twice.
            dt = GetClassinfoByparentid(Convert.ToInt32(pid));
            dt1 = GetClassinfoByparentid(102);
            JSONHelper jsons = new JSONHelper();
            BuildClassInfo(ref jsons, dt);
            BuildClassInfo(ref jsons, dt1);
            resultStr = jsons.ToString();
            return resultStr;
        }


        /// <summary>
        /// 根据ID 获得分类的路径
        /// </summary>
        /// <param name="id">分类ID</param>
        /// <returns></returns>
        public string GetPathById(string id)
        {
            string strPath = string.Empty;
            StringBuilder str_html_path = new StringBuilder();
            DataTable dt = new DataTable();
            // A missing or non-numeric id falls back to the home link alone.
            dt = GetInfoByFiter(" id=" + ToSafeId(id));
            if (dt.Rows.Count == 0) return "<A class=hp href='/'>首页</A>";
            // BuildPath fills the builder with the ancestor links; the current category is then
            // appended as plain text and the home link inserted at the front. E.g. 7 under 3 under
            // top gives home, >>link 3, >>name of 7, >.
            BuildPath(dt.Rows[0]["parentid"].ToString(), ref str_html_path);
            str_html_path.Insert(str_html_path.Length, "&gt;&gt;");
            str_html_path.Insert(str_html_path.Length, dt.Rows[0]["classname"].ToString());
            str_html_path.Insert(str_html_path.Length, "&gt;");
            str_html_path.Insert(0, "<A class=hp href='/'>首页</A>");
            strPath = str_html_path.ToString();
            return strPath;
        }

        /// <summary>
        /// 创建路径
        /// </summary>
        /// <param name="id">分类ID</param>
        /// <param name="str_bun">StringBuilder</param>
        public void BuildPath(string id, ref StringBuilder str_bun)
        {
            // Climbs parentid links until it reaches "0"; each ancestor's link is inserted at
            // position 0, so after climbing from 3 to 1 the builder reads link 1 then link 3, top
            // ancestor first.
            if (id == "0")
            {

            }
            else
            {
                DataTable dt = new DataTable();
                // The id comes from the stored parentid column; every non-zero parentid must name
                // an existing row, otherwise Rows[0] throws.
                dt = GetInfoByFiter(" id=" + id);
                StringBuilder str_html = new StringBuilder();

                str_html.Append("&gt;&gt;<a href='/index/list?id=");
                str_html.Append(dt.Rows[0]["id"].ToString());
                str_html.Append("' >");
                str_html.Append(dt.Rows[0]["Classname"].ToString());
                str_html.Append("</a>");

                str_bun.Insert(0, str_html.ToString());
                BuildPath(dt.Rows[0]["parentid"].ToString(), ref str_bun);
            }
        }

        /// <summary>
        /// 前台使用
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public void GetRootId(int id,ref int rootid)
        {
            // Follows parentid links upward and sets rootid to the first row whose parentid is
            // "0"; e.g. 7 under 3 under top gives 3. A missing row returns early and leaves rootid
            // as the caller set it.
            DataTable dt = GetInfoByFiter(" id=" + id.ToString());
            if (dt.Rows.Count == 0) return;
            if (dt.Rows[0]["parentid"].ToString() == "0")
            {
                rootid = id;
            }
            else
            {
                GetRootId(Convert.ToInt32(dt.Rows[0]["parentid"].ToString()), ref rootid);
            }
        }


        /// <summary>
        /// 获得list页右边商品分类类别列表
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetListClassInfo(string id)
        {
            string strHtml=string.Empty ;

            StringBuilder str_html = new StringBuilder();
            str_html.Append("<UL>");
            if (string.IsNullOrEmpty(id))
            {
                // An empty or null id returns an empty string rather than the "<UL>" already
                // started.
                return strHtml;
            }
            int rootid = 0;
            // Convert.ToInt32 throws on non-numeric id; if no root is found rootid stays 0 and the
            // lookup below normally finds nothing, giving an empty result.
            GetRootId(Convert.ToInt32(id), ref rootid);
            DataTable dt = new DataTable();
            dt = GetInfoByFiter(" id=" + rootid);
            if (dt.Rows.Count == 0) return strHtml;
            str_html.Append("<LI><A href='/index/list?id=");
            str_html.Append(dt.Rows[0]["id"].ToString());
            str_html.Append(" ' >");
            str_html.Append(dt.Rows[0]["classname"].ToString());
            str_html.Append("</a></li><UL>");
            // Lists the whole subtree under the root, depth-first, as flat list items.
            BuildListClassinfo(ref str_html, dt.Rows[0]["id"].ToString());
            str_html.Append("</UL>");
            strHtml = str_html.ToString();

            return strHtml;
        }


        public void BuildListClassinfo(ref StringBuilder str_html, string id)
        {
            // Unfiltered children of id, including system rows, each followed by its own
            // descendants.
            DataTable dt = GetInfoByFiter(" parentid=" + id);
            if (dt.Rows.Count == 0)
            {
                return;
            }
            foreach (DataRow dr in dt.Rows)
            {
                str_html.Append("<li><a  href = '/index/list?id=");
                str_html.Append(dr["id"].ToString());
                str_html.Append("'  title='");
                str_html.Append(dr["classname"].ToString());
                str_html.Append("'   style='color:#222222;' >");
                str_html.Append(dr["classname"].ToString());
                str_html.Append("</a></li>");

                BuildListClassinfo(ref str_html, dr["id"].ToString());
            }

        }


        /// <summary>
        /// 获得list页左边全部商品分类类别列表
        /// </summary>
        /// <returns></returns>
        public string GetListClassAll()
        {
            string strHtml = string.Empty;

            StringBuilder str_html = new StringBuilder();
            // Only the top level, without system rows; child categories are not included.
            DataTable dt = GetClassinfoByparentid(0, true);

            foreach (DataRow dr in dt.Rows)
            {
                str_html.Append("<LI class=beauty><A   href='/index/list?id=");
                str_html.Append(dr["id"].ToString());
                str_html.Append("'><SPAN>");
                str_html.Append(dr["classname"].ToString());
                str_html.Append("</SPAN></A></LI>");
            }


            strHtml = str_html.ToString();
            return strHtml;

        }



        /// <summary>
        /// 获得帮助页面右边的分类列表
        /// </summary>
        /// <returns></returns>
        public string GetHelpviews()
        {
            StringBuilder str_html = new StringBuilder();
            DataTable dt = new DataTable();
            MClassModels mcm = new MClassModels();
            // Uses a second instance; two levels under the fixed parent 102 become DL groups, with
            // the empty filter string adding no condition.
            dt= mcm.GetClassByPidAndFiter("102","");
            int i = 1;
            foreach (DataRow item in dt.Rows)
            {
                str_html.Append("<DL class=border-blue-b><DT class='border-blue-b f14 fb' id='hct-");
                // i numbers the groups from 1, giving hct-1, hct-2 and so on in row order.
                str_html.Append(i.ToString());
                str_html.Append("'>");
                str_html.Append(item["classname"].ToString());

                DataTable st = new DataTable();
                st = mcm.GetClassByPidAndFiter(item["id"].ToString(), "");
                foreach (DataRow its in st.Rows)
                {
                    str_html.Append("<DD><A class=hm-1 href='/index/helpviews?id=");
                    str_html.Append(its["id"].ToString());
                    str_html.Append("'>");
                    str_html.Append(its["classname"].ToString());
                    str_html.Append("</A> ");
                }
                str_html.Append("</DD></DL>");
                i++;
            }
            return str_html.ToString();
            

        }


        /// <summary>
        /// 获得左侧分类列表
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetViewsLeft(string id)
        {
            StringBuilder str_left = new StringBuilder();
            str_left.Append("<DIV class='bor1 mb10' id='sort-nav'>");
            int rootid=0;
            // Finds the top ancestor of id; a missing root row makes the method return an empty
            // string instead of the started DIV.
            GetRootId(Convert.ToInt32(id), ref rootid);
            DataTable dt = new DataTable();
            dt = GetInfoByFiter(" id=" + rootid.ToString());
            if (dt.Rows.Count == 0) return string.Empty;
            str_left.Append("<DIV class=backcata><A href='/index/list?id=");
            str_left.Append(dt.Rows[0]["id"].ToString());
            str_left.Append("'>返回所有");
            str_left.Append(dt.Rows[0]["classname"].ToString());
            str_left.Append("分类</A> </DIV><UL><LI><SPAN class=move>");
            str_left.Append(dt.Rows[0]["Classname"].ToString());
            str_left.Append("</SPAN><UL>");
            // Every descendant of the root follows, depth-first, via BuildStrForViewsClass.
            BuildStrForViewsClass(ref str_left, dt.Rows[0]["id"].ToString());
            str_left.Append("</LI></UL></UL></DIV>");

            return str_left.ToString();
        }

        /// <summary>
        /// 建立左侧分类列表
        /// </summary>
        /// <param name="str_html"></param>
        /// <param name="id"></param>
        private void BuildStrForViewsClass(ref StringBuilder str_html, string id)
        {
            DataTable dt = new DataTable();
            // Same depth-first walk as BuildListClassinfo, using an unfiltered parentid lookup and
            // recursing right after each row's link.
            dt = GetInfoByFiter(" parentid=" + id);
            if (dt.Rows.Count == 0)
            {
                return;
            }
            foreach (DataRow dr in dt.Rows)
            {
                str_html.Append("<LI> <a href='/index/list?id=");
                str_html.Append(dr["id"].ToString());
                str_html.Append("'  title='");
                str_html.Append(dr["classname"].ToString());
                str_html.Append("'   style='color:#222222;' >");
                str_html.Append(dr["classname"].ToString());
                str_html.Append("</a>");

                BuildStrForViewsClass(ref str_html, dr["id"].ToString());
            }
        }

        
        /// <summary>
        /// 商品详细页面的导航条
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetViewsPathById(string id)
        {
            string strPath = string.Empty;
            StringBuilder str_html_path = new StringBuilder();
            DataTable dt = new DataTable();
            // Like GetPathById, except that the current category is also a link, ancestors and
            // current are shown in red, and a fixed trailing label closes the path.
            dt = GetInfoByFiter(" id=" + ToSafeId(id));
            if (dt.Rows.Count == 0) return "<A class=hp href='/'>首页</A>";
            BuildPathViews(dt.Rows[0]["parentid"].ToString(), ref str_html_path);
            str_html_path.Insert(str_html_path.Length, "&gt;&gt;<a href='/index/list?id=");
            str_html_path.Insert(str_html_path.Length, dt.Rows[0]["id"].ToString());
            str_html_path.Insert(str_html_path.Length, "' ><font color='#FF0000'>");
            str_html_path.Insert(str_html_path.Length, dt.Rows[0]["classname"].ToString());
            str_html_path.Insert(str_html_path.Length, "</font></a>");
            str_html_path.Insert(str_html_path.Length, "&gt;商品详情");
            str_html_path.Insert(0, "<A class=hp href='/'>首页</A>");

            strPath = str_html_path.ToString();
            return strPath;
        }

        /// <summary>
        /// 建立商品详细页的导航条
        /// </summary>
        /// <param name="id"></param>
        /// <param name="str_bun"></param>
        public void BuildPathViews(string id, ref StringBuilder str_bun)
        {
            // Same upward climb as BuildPath; Insert at the builder's length appends, while Insert
            // at 0 keeps the top ancestor first.
            if (id == "0")
            {

            }
            else
            {
                DataTable dt = new DataTable();
                dt = GetInfoByFiter(" id=" + id);

                StringBuilder str_html = new StringBuilder();
                str_html.Insert(str_html.Length, "&gt;&gt;<a href='/index/list?id=");
                str_html.Insert(str_html.Length, dt.Rows[0]["id"].ToString());
                str_html.Insert(str_html.Length, "' ><font color='#FF0000'>");
                str_html.Insert(str_html.Length, dt.Rows[0]["Classname"].ToString());
                str_html.Insert(str_html.Length, "</font></a>");
                str_bun.Insert(0, str_html.ToString());
                BuildPathViews(dt.Rows[0]["parentid"].ToString(), ref str_bun);
            }
        }


        /// <summary>
        /// Returns id followed by every descendant id, depth-first, comma-separated; e.g. 3 with
        /// children 5 (which has child 9) and 6 gives "3,5,9,6", and a leaf gives just "3". id is
        /// written as passed, and Convert.ToInt32 throws if it is not numeric.
        /// </summary>
        public string GetIdList(string id)
        {
            string str_ids = string.Empty;
            StringBuilder str_s = new StringBuilder();
            DataTable dt = new DataTable();
            str_s.Append(id);
            str_s.Append(",");
            dt = GetClassinfoByparentid(Convert.ToInt32(id));
            foreach (DataRow item in dt.Rows)
            {
                str_s.Append(item["id"].ToString());
                str_s.Append(",");
                BuildIdList(ref str_s, item["id"].ToString());
            }
            str_ids = str_s.ToString();

            // Drops the trailing comma that every appended id leaves behind; the string is never
            // empty here because id and a comma are always written first.
            str_ids = str_ids.Substring(0, str_ids.Length - 1);
            return str_ids;
        }

        /// <summary>
        /// Appends each child id with a trailing comma and recurses into it, relying on GetIdList
        /// to strip the final comma.
        /// </summary>
        public void BuildIdList(ref StringBuilder str_ids, string id)
        {
            DataTable dt = new DataTable();
            dt = GetClassinfoByparentid(Convert.ToInt32(id));
            foreach (DataRow dr in dt.Rows)
            {

                str_ids.Append(dr["id"].ToString());
                str_ids.Append(",");

                BuildIdList(ref str_ids, dr["id"].ToString());
            }
        }
    }
}
