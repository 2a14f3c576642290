/*
 * Reads and writes rows of the tb_mc_class table, a category tree in which each row points to its
 * parent through ParentId (0 marks a top-level row) and stores its own Depth. The admin methods
 * insert, update and delete rows and return JSON trees built with JSONHelper or FormJSONHelper.
 * The site methods render the same tree as HTML fragments: menus, a category map, breadcrumb
 * paths, and a comma-separated list of descendant ids. Trees are walked by recursion that runs one
 * query per node and fetches children by parent id in id order, so output follows depth-first
 * order. Each call opens a new OleDb helper against ZenderenConfig.ConnectionStringA. Database
 * failures inside the try blocks are caught: writes then return false, reads return an empty
 * DataTable, and GetDepth returns 0.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using Library.SqlProvider;
using COMM;
using MODEL;
namespace BLL.Models
{
    /// <summary>
    /// Holds no state between calls apart from the fixed str_files column list, so each public
    /// method can be called on its own in any order.
    /// </summary>
    public class MClassModels
    {
        #region 后台类别管理数据库操作集合
        /// <summary>
        /// 添加类别信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool AddClassinfo(MClassInfo model)
        {
            bool reval = false;
            // Overwrites RootId, Child, Readme and OrderId with fixed defaults whatever the caller
            // set. Depth is taken from the parent, so a row under the root gets 0 and a row under
            // a depth-1 parent gets 2.
            model.RootId = 0;
            model.Child = 0;
            model.Depth = GetDepth(model.ParentId.ToString());
            model.Readme = "";
            model.OrderId = 0;
            // Text fields go through SqlText, which doubles single quotes, and numbers are
            // concatenated in their ToString form. A null ClassName or Intro stays null in SqlText
            // and concatenates as an empty string, so it is stored as ''.
            string strsql = "insert into [tb_mc_class] (ClassName, ParentId, Depth, RootId, OrderId, Readme, Child, Intro)" +
                            "values('" + SqlText(model.ClassName) + "', " + model.ParentId.ToString() + ", " + model.Depth.ToString() + ", " + model.RootId.ToString() + ", "
                            + model.OrderId.ToString() + ", '" + SqlText(model.Readme) + "', " + model.Child.ToString() + ", '" + SqlText(model.Intro) + "')";
            OleDb DB = new OleDb();
            try
            {
                // True only means ExecuteNonQuery returned without throwing. The affected row
                // count is not checked.
                DB.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, strsql);
                reval = true;
            }
            catch (Exception ex)
            { reval = false; }
            return reval;
        }
        /// <summary>
        /// 编辑类别信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool EditClassInfo(MClassInfo model)
        {
            bool reval = false;
            // Re-applies the same defaults as AddClassinfo, so every edit resets RootId, Child,
            // OrderId and Readme on the stored row. Depth is recomputed from the current ParentId,
            // and only this row is updated, so the stored depths of its descendants stay as they
            // were.
            model.RootId = 0;
            model.Child = 0;
            model.Depth = GetDepth(model.ParentId.ToString());
            model.Readme = "";
            model.OrderId = 0;
            // The row is selected by model.ID, which is appended unquoted at the end of the
            // statement.
            string strsql = " update [tb_mc_class] set ClassName='" + SqlText(model.ClassName) + "', ParentId=" + model.ParentId.ToString() + ", Depth=" + model.Depth.ToString() + ", RootId=" + model.RootId.ToString() +
                            ", OrderId=" + model.OrderId.ToString() + ", Readme='" + SqlText(model.Readme) + "', Child=" + model.Child.ToString() + ", Intro='" + SqlText(model.Intro) + "' where id= " + model.ID;
            OleDb DB = new OleDb();
            try
            {
                DB.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, strsql);
                reval = true;
            }
            catch (Exception ex)
            { reval = false; }
            return reval;
        }
        /// <summary>
        /// 获取类别JSON树
        /// </summary>
        /// <returns></returns>
        public string GetAllInfo(string start, string limit, string fiter)
        {
            // fiter is spliced in raw between "1=1 and" and "parentid=0". It must therefore be
            // empty or a condition ending in "and", such as " issystem=0 and ". Only top-level
            // rows are paged here, and their descendants are added later by BuildAllClassJsons.
            string strwhere = " 1=1 and " + fiter + " parentid=0 ";
            string JSonStr = string.Empty;
            OleDb DB = new OleDb();
            // Skips the first start ids matching the same condition through a NOT IN subquery. For
            // example, start=20 and limit=10 returns the 21st to 30th top-level rows in id order.
            string strsql = "  select top " + limit + " * from [tb_mc_class] where " + strwhere + " and id not in ( select top " + start + " id from [tb_mc_class] where  "
                             + strwhere + "  order by id  ) order by id   ";
            // For the first page, no rows need skipping, so the subquery is dropped.
            if (start == "0")
            {
                strsql = "  select top " + limit + " * from [tb_mc_class] where " + strwhere + "  order by id ";
            }
            int number;
            // Both strings must parse as integers before any query runs. The parsed values are
            // discarded; when parsing fails, the output holds only the root entry and a total
            // count of 0.
            bool validPaging = int.TryParse(start, out number) && int.TryParse(limit, out number);
            DataTable dt = new DataTable();
            string strtotalCount = "0";
            try
            {
                if (validPaging)
                {
                    dt = DB.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, strsql).Tables[0];
                    // Counts only top-level rows matching the filter, the same unit that start and
                    // limit page over. Descendants are not counted.
                    strtotalCount = DB.ExecuteScalar(ZenderenConfig.ConnectionStringA, CommandType.Text, "select count(*) from [tb_mc_class] where " + strwhere).ToString();
                }
            }
            catch (Exception ex)
            { }
            JSONHelper jsons = new JSONHelper();
            // A fixed root entry with ID 0 is always emitted first, on every page and even when no
            // rows are found.
            jsons.AddItem("ClassName", "根分类");
            jsons.AddItem("ID", "0");
            jsons.ItemOk();
            // Appends each paged row followed by its whole subtree, depth-first, into the same
            // JSONHelper.
            this.BuildAllClassJsons(ref jsons, dt, fiter);
            // totlalCount is set from the scalar text, which stays "0" if the count query did not
            // run or failed.
            jsons.totlalCount = Convert.ToInt32(strtotalCount);
            JSonStr = jsons.ToString();
            return JSonStr;
        }
        /// <summary>
        /// 生成类别JSON树
        /// </summary>
        /// <param name="jsons"></param>
        private void BuildAllClassJsons(ref JSONHelper jsons, DataTable dt, string fiter)
        {
            // Emits one JSON item per row containing every column listed in str_files, in that
            // order, then recurses into that row's children. Recursion stops at a level with no
            // rows.
            if (dt.Rows.Count == 0)
            { return; }
            foreach (DataRow dr in dt.Rows)
            {
                foreach (string str in str_files)
                {
                    // ClassName is replaced by a tree prefix: "├─" is written depth + 1 times
                    // before the name. A depth-2 row therefore shows three pairs.
                    if (str == "ClassName")
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.Append("├");
                        sb.Append("─");
                        int depth = Convert.ToInt32(dr["depth"].ToString());
                        for (int i = 0; i < depth; i++)
                        {
                            sb.Append("├");
                            sb.Append("─");
                        }
                        sb.Append(dr["classname"].ToString()); jsons.AddItem(str, sb.ToString());
                    }
                    else
                    {
                        // Every other str_files name is looked up in the row by column name, so
                        // the query result must contain each of those columns.
                        jsons.AddItem(str, dr[str].ToString());
                    }
                }
                jsons.ItemOk();
                // Children are fetched with the same fiter, so the filter applies at every level
                // of the tree and not only at the top.
                DataTable dr_son = GetClassByPidAndFiter(dr["id"].ToString(), fiter);
                this.BuildAllClassJsons(ref jsons, dr_son, fiter);
            }
        }
        /// <summary>
        /// 获取类别信息根据父类ID
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public DataTable GetClassByPidAndFiter(string pid, string fiter)
        {
            // pid and fiter are inserted as given. fiter follows the same convention as in
            // GetAllInfo: empty or ending in "and". An empty fiter yields " 1=1 and  parentid="
            // followed by pid.
            string strwhere = " 1=1 and " + fiter + " parentid=" + pid;
            string JSonStr = string.Empty;
            OleDb DB = new OleDb();
            string strsql = "  select  * from [tb_mc_class] where " + strwhere + "  order by id   ";
            DataTable dt = new DataTable();
            try
            {
                // When the query fails, the method returns the empty table created above rather
                // than null.
                dt = DB.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, strsql).Tables[0];
            }
            catch (Exception ex)
            { }
            return dt;
        }

        /// <summary>
        /// 根据ID获取分类信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetinfoById(string id)
        {
            string str_json = string.Empty;
            // The SQL is built before validation, but it runs only when id parses as an integer.
            // Otherwise dt stays empty and the result has success set and no items.
            string strsql = " select * from [tb_mc_class] where id=" + id;
            OleDb DB = new OleDb();
            DataTable dt = new DataTable();
            int idValue;
            try
            {
                if (int.TryParse(id, out idValue))
                {
                    dt = DB.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, strsql).Tables[0];
                }
            }
            catch (Exception ex)
            { }
            FormJSONHelper jsons = new FormJSONHelper();
            jsons.success = true;
            foreach (DataRow dr in dt.Rows)
            {
                // Writes all str_files columns as one form item per matching row. Normally that is
                // at most one row, because rows are matched by id.
                foreach (string str in str_files)
                {
                    jsons.AddItem(str, dr[str].ToString());
                }
                jsons.ItemOk();
            }
            str_json = jsons.ToString();
            return str_json;
        }
        /// <summary>
        /// 删除类别根据ID，
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool DeleteById(string id)
        {
            bool reval = false;
            // A null id returns false before any SQL is built.
            if (id == null)
            { return reval; }
            // Accepts a single id or a list such as "3, 7,12". Any character other than a digit,
            // comma or space returns false. An empty string passes this check unchanged.
            foreach (char ch in id)
            {
                if ((ch < '0' || ch > '9') && ch != ',' && ch != ' ')
                { return reval; }
            }
            // Rows whose issystem equals 1 are excluded from the delete. Child rows are not
            // removed by this statement, and true is returned even if no row matched.
            string strsql = " delete from [tb_mc_class] where [issystem]<>1 and id in(" + id + ") ";
            OleDb DB = new OleDb();
            try
            {
                DB.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, strsql);
                reval = true;
            }
            catch (Exception ex)
            { reval = false; }
            return reval;
        }

        /// <summary>
        /// 获取产品类别JUQOEY树
        /// </summary>
        /// <returns></returns>
        public string GetInfoByPid(string Pid)
        {
            string Classinfojosns = string.Empty;
            OleDb DB = new OleDb();
            DataTable dt = new DataTable();
            // Convert.ToInt32 turns a null Pid into 0, which means the top level. A non-numeric
            // Pid throws to the caller, because this call sits outside any try.
            dt = GetClassinfoByparentid(Convert.ToInt32(Pid));
            JSONHelper jsons = new JSONHelper();
            // Unlike GetAllInfo, this emits only ID and ClassName, with no paging or count. The
            // root entry is followed by every row under Pid, with no issystem filter at any level.
            jsons.AddItem("ID", "0");
            jsons.AddItem("ClassName", "根分类");
            jsons.ItemOk();
            this.BuildClassInfo(ref jsons, dt);
            Classinfojosns = jsons.ToString();
            return Classinfojosns;
        }
        /// <summary>
        /// 获取产品树状列表
        /// </summary>
        /// <returns></returns>
        public string GetInfoProductinfo()
        {
            string Classinfojosns = string.Empty;
            OleDb DB = new OleDb();
            DataTable dt = new DataTable();
            // The issystem=0 filter applies only to the top level. BuildClassInfo fetches deeper
            // levels through the unfiltered GetClassinfoByparentid(int), so rows below the first
            // level are not filtered.
            dt = GetClassByPidAndFiter("0", " issystem=0 and ");
            JSONHelper jsons = new JSONHelper();
            jsons.AddItem("ID", "0");
            jsons.AddItem("ClassName", "根分类");
            jsons.ItemOk();
            this.BuildClassInfo(ref jsons, dt);
            Classinfojosns = jsons.ToString();
            return Classinfojosns;
        }
        /// <summary>
        /// 生成产品类别树
        /// </summary>s
        /// <param name="jsons"></param>
        private void BuildClassInfo(ref JSONHelper jsons, DataTable dt)
        {
            // For each row, writes its id and its ClassName with the same "├─" depth prefix as
            // BuildAllClassJsons, then recurses into its children. An empty table ends the branch.
            if (dt.Rows.Count == 0)
            {
                return;
            }
            foreach (DataRow dr in dt.Rows)
            {
                jsons.AddItem("ID", dr["id"].ToString());
                StringBuilder sb = new StringBuilder();
                sb.Append("├");
                sb.Append("─");
                int depth = Convert.ToInt32(dr["depth"].ToString());
                for (int i = 0; i < depth; i++)
                {
                    sb.Append("├");
                    sb.Append("─");
                }
                sb.Append(dr["classname"].ToString());
                jsons.AddItem("ClassName", sb.ToString());
                jsons.ItemOk();
                DataTable dt_son = new DataTable();
                // Child lookup uses the overload that returns every row regardless of issystem.
                dt_son = GetClassinfoByparentid(Convert.ToInt32(dr["id"].ToString()));
                this.BuildClassInfo(ref jsons, dt_son);
            }
        }
        /// <summary>
        /// Returns every child of the given parent in id order, including system rows. The int
        /// parameter keeps the spliced value numeric.
        /// </summary>
        public DataTable GetClassinfoByparentid(int id)
        {
            DataTable dt = new DataTable();
            OleDb DB = new OleDb();
            string strsql = "  select  * from [tb_mc_class] where parentid=" + id.ToString() + " order by id ";
            try
            {
                dt = DB.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, strsql).Tables[0];
            }
            catch (Exception ex)
            { }
            return dt;

        }
        /// <summary>
        /// 根据条件获取类别信息
        /// </summary>
        /// <param name="fiter"></param>
        /// <returns></returns>
        public DataTable GetInfoByFiter(string fiter)
        {
            // fiter is the entire WHERE clause. Callers in this class pass forms such as " id=7"
            // or " parentid=7".
            DataTable dt = new DataTable();
            OleDb DB = new OleDb();
            string strsql = "  select  * from [tb_mc_class] where " + fiter;
            try
            {
                dt = DB.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, strsql).Tables[0];
            }
            catch (Exception ex)
            { }
            return dt;
        }

        /// <summary>
        /// The extra bool only selects this overload. Unlike GetClassinfoByparentid(int), it leaves
        /// out rows whose issystem equals 1.
        /// </summary>
        public DataTable GetClassinfoByparentid(int id, bool ISProduct)
        {
            DataTable dt = new DataTable();
            OleDb DB = new OleDb();
            string strsql = "  select  * from [tb_mc_class] where [issystem] <> 1 and parentid=" + id.ToString() + " order by id ";
            try
            {
                dt = DB.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, strsql).Tables[0];
            }
            catch (Exception ex)
            { }
            return dt;

        }
        /// <summary>
        /// 获取类别深度
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int GetDepth(string id)
        {
            // Parent id 0 means a top-level row, which gets depth 0. Any other parent gives its
            // stored depth plus one; for example, a parent at depth 3 gives 4.
            int Depth = 0;
            // A non-numeric id throws here, because this line is outside the try.
            if (Convert.ToInt32(id) == 0) { Depth = 0; }
            else
            {
                string strsql = "select depth from [tb_mc_class] where id=" + id;
                OleDb DB = new OleDb();
                try
                {
                    // If no row has this id, ExecuteScalar yields no value and the conversion
                    // throws. The catch below then leaves Depth at 0.
                    Depth = int.Parse(DB.ExecuteScalar(ZenderenConfig.ConnectionStringA, CommandType.Text, strsql).ToString()) + 1;
                }
                catch (Exception ex)
                {
                }
            }
            return Depth;
        }


        /// <summary>
        /// 获取首页分类导航列表
        /// </summary>
        /// <returns></returns>
        public string GetClassInfoForTop()
        {
            // Renders three levels only. Top-level rows come from the overload that excludes
            // issystem = 1, and the second and third levels come from the unfiltered overload.
            // Each top-level row produces an LI link followed by a DIV panel listing its children
            // and grandchildren.
            StringBuilder sb = new StringBuilder();
            string strhtml = string.Empty;
            DataTable dt_fclass = this.GetClassinfoByparentid(0, true);
            foreach (DataRow dr in dt_fclass.Rows)
            {
                sb.Append("<LI  class=beauty><A   href='/list.aspx?id=");
                sb.Append(dr["id"].ToString());
                sb.Append("'><SPAN>");
                sb.Append(dr["ClassName"].ToString());
                sb.Append("</SPAN></A></LI>");
                //左侧分类
                sb.Append("<DIV class='navp f12 hp_nav_col3'><!--左侧分类-->");
                sb.Append("<DIV class='fl tbrand-list'>");
                // Second-level rows are listed under this top-level row, each with an inner UL of
                // its own children.
                DataTable dt_sclass = this.GetClassinfoByparentid(int.Parse(dr["ID"].ToString()));
                foreach (DataRow drsclass in dt_sclass.Rows)
                {
                    sb.Append("<DIV class=wp><a  href = '/list.aspx?id=");
                    sb.Append(drsclass["id"].ToString());
                    sb.Append("' title='");
                    sb.Append(drsclass["classname"].ToString());
                    sb.Append("' >");
                    sb.Append(drsclass["classname"].ToString());
                    sb.Append("</a></DIV>");
                    sb.Append("<UL>");
                    DataTable dt_tclass = new DataTable();
                    dt_tclass = GetClassinfoByparentid(Convert.ToInt32(drsclass["id"].ToString()));
                    foreach (DataRow dr_t in dt_tclass.Rows)
                    {
                        sb.Append("<LI> <a href='/list.aspx?id=");
                        sb.Append(dr_t["id"].ToString());
                        sb.Append("'  title='");
                        sb.Append(dr_t["classname"].ToString());
                        sb.Append("'   style='color:#222222;' >");
                        sb.Append(dr_t["classname"].ToString());
                        sb.Append("</a></LI>");
                    }
                    sb.Append("</UL>");
                }
                sb.Append("</DIV><!--左侧分类结束--></DIV>");
            }
            strhtml = sb.ToString();
            return strhtml;
        }

        /// <summary>
        /// 获取分类地图html
        /// </summary>
        /// <returns></returns>
        public string GetClassInfoForClassMap()
        {
            // Builds one table cell holding a heading per non-system top-level category. Under
            // each heading, GetClassMapm appends all of that category's descendants as a flat run
            // of span links.
            StringBuilder sb = new StringBuilder();
            string strhtml = string.Empty;
            sb.Append("<DIV class=fllist id=store-tablest style='width:700px'><TABLE class=store-item num='1'><TBODY><TR><TD style='width:100%'>");
           
            DataTable dt_fclass = new DataTable();
            dt_fclass = this.GetClassinfoByparentid(0, true);
            foreach (DataRow dr in dt_fclass.Rows)
            {
                sb.Append("<H2><a  class=STYLE12  href = '/list.aspx?id=");
                sb.Append(dr["id"].ToString());
                sb.Append("' >");
                sb.Append(dr["classname"].ToString());
                
                sb.Append("</a></H2>");
                sb.Append("<div   style='list-style-type:none; width:100%' >");

                DataTable dt_sclass = new DataTable();
                dt_sclass = GetClassinfoByparentid(int.Parse(dr["id"].ToString()));
                // Only the second level comes from the unfiltered overload. GetClassMapm recurses
                // through the overload that excludes issystem = 1, so system rows are skipped from
                // the third level down.
                this.GetClassMapm(ref sb, dt_sclass);
            }
            sb.Append("</div></TD></TR></TBODY></TABLE></DIV></br></br>");
            strhtml= sb.ToString();
            return strhtml;
        }

        /// <summary>
        /// Walks the subtree depth-first and appends an LI link for every row. Children come from
        /// the overload that excludes issystem = 1, and recursion ends at an empty level.
        /// </summary>
        public void GetClassMap(ref StringBuilder str, DataTable dt)
        {
            if (dt.Rows.Count == 0)
            {
                return;
            }
            foreach (DataRow dr in dt.Rows)
            {
                str.Append("<LI><a   href = '/list.aspx?id=");
                str.Append(dr["id"].ToString());
                str.Append("' title='");
                str.Append(dr["classname"].ToString());
                str.Append("'>");
                str.Append(dr["classname"].ToString());
                str.Append("</a></LI>");
                DataTable dt_child = new DataTable();
                dt_child = this.GetClassinfoByparentid(Convert.ToInt32(dr["id"].ToString()), true);
                this.GetClassMap(ref str, dt_child);
            }

        }
        /// <summary>
        /// Same walk as GetClassMap, but each category is written as a span link instead of an LI.
        /// GetClassInfoForClassMap uses this version.
        /// </summary>
        public void GetClassMapm(ref StringBuilder str, DataTable dt)
        {
            if (dt.Rows.Count == 0)
            {
                return;
            }
            foreach (DataRow dr in dt.Rows)
            {
                str.Append("<span><a   href = '/list.aspx?id=");
                str.Append(dr["id"].ToString());
                str.Append("' title='");
                str.Append(dr["classname"].ToString());
                str.Append("'>");
                str.Append(dr["classname"].ToString());
                str.Append("</a></span>");
                DataTable dt_child = new DataTable();
                dt_child = this.GetClassinfoByparentid(Convert.ToInt32(dr["id"].ToString()), true);
                this.GetClassMapm(ref str, dt_child);
            }

        }




        /// <summary>
        /// 获取首页分类列表
        /// </summary>
        /// <returns></returns>
        public string GetClassForIndex()
        {
            // Renders one block per non-system top-level category. Each block holds one flat UL in
            // which each second-level link is directly followed by its third-level links. Deeper
            // levels are not shown.
            string strhtml = string.Empty;
            StringBuilder sb = new StringBuilder();
            DataTable dt_fclass = new DataTable();
            sb.Append("<div style='clear:both;'></div><DIV class='hcatabox clearfix'  style='width:100%'>");
            dt_fclass = this.GetClassinfoByparentid(0, true);
            foreach (DataRow dr in dt_fclass.Rows)
            {
                sb.Append("<DIV class='f14 blod hcatabox-t  ht1' style='height:40px; width:100px' ><A href='/list.aspx?id=");
                sb.Append(dr["id"].ToString());
                sb.Append("'  style='height:40px; font-weight:bold; font-size:14px;line-height:40px; '>");
                sb.Append(dr["classname"].ToString());
                sb.Append("</A></DIV><DIV class='fl hcatabox-d' style='width:85%'><UL class='hcalist clearfix'>");
                DataTable dt_sclass = new DataTable();
                dt_sclass = this.GetClassinfoByparentid(Convert.ToInt32(dr["id"].ToString()));
                foreach (DataRow dr_s in dt_sclass.Rows)
                {
                    sb.Append("<LI><a class=hl2    target=_blank href = '/list.aspx?id=");
                    sb.Append(dr_s["id"].ToString());
                    sb.Append("' title='");
                    sb.Append(dr_s["classname"].ToString());
                    sb.Append("' >");
                    sb.Append(dr_s["classname"].ToString());
                    sb.Append("</a></li>");
                    DataTable dt_tclass = new DataTable();
                    dt_tclass = this.GetClassinfoByparentid(int.Parse(dr_s["id"].ToString()));
                    foreach (DataRow dr_t in dt_tclass.Rows)
                    {
                        sb.Append("<LI><a   target=_blank href = '/list.aspx?id=");
                        sb.Append(dr_t["id"].ToString());
                        sb.Append("' title='");
                        sb.Append(dr_t["classname"].ToString());
                        sb.Append("' >");
                        sb.Append(dr_t["classname"].ToString());
                        sb.Append("</a></li>");
                    }
                }
                // Every block ends with the same fixed link to /AllMC3ClassMpa.aspx, placed after
                // that block's list items.
                sb.Append("<li style='float:right' > <div style='float:right'><a href='/AllMC3ClassMpa.aspx' target='_blank'>全部>></a></div></li></UL><div style='clear:both;'></div></DIV>");
            }
            sb.Append("<div style='clear:both;'></div></DIV>");
            strhtml = sb.ToString();
            return strhtml;
        }


        /// <summary>
        /// 获取文章类别信息
        /// </summary>
        /// <returns></returns>
        public string GetArticleClassInfo(string pid)
        {
            // Joins two unfiltered subtrees into one JSON array: the subtree under pid, then the
            // subtree under the fixed parent id 102. Unlike GetInfoByPid, no root entry is added.
            string Classinfojosns = string.Empty;
            OleDb DB = new OleDb();
            DataTable dt = new DataTable();
            DataTable dt2 = new DataTable();
            dt = GetClassinfoByparentid(Convert.ToInt32(pid));
            dt2 = GetClassinfoByparentid(102);
            JSONHelper jsons = new JSONHelper();
            BuildClassInfo(ref jsons, dt);
            BuildClassInfo(ref jsons, dt2);
            Classinfojosns = jsons.ToString();
            return Classinfojosns;
        }

        /// <summary>
        /// 获取类别path
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetPathById(string id)
        {
            // Builds a breadcrumb: a home link, linked ancestors from the top level down, then the
            // current name unlinked and a closing "&gt;". For id 7 with parent 3 and grandparent
            // 0, the result is the home link, then "&gt;&gt;" and a link to 3, then "&gt;&gt;" and
            // the name of 7, then "&gt;".
            string strcla = string.Empty;
            StringBuilder sb = new StringBuilder();
            DataTable dt = new DataTable();
            // Convert.ToInt32 keeps the filter numeric. An unknown id leaves dt empty, and the
            // Rows[0] read below throws.
            dt = GetInfoByFiter(" id=" + Convert.ToInt32(id).ToString());
            BuildPath(dt.Rows[0]["parentid"].ToString(), ref sb);
            sb.Insert(sb.Length, "&gt;&gt;");
            sb.Insert(sb.Length, dt.Rows[0]["classname"].ToString());
            sb.Insert(sb.Length, "&gt;");
            // The home link is inserted at position 0 last, so it comes before the ancestors that
            // BuildPath prepended.
            sb.Insert(0, "<A class=hp href='/'>首页</A>");
            strcla = sb.ToString();
            return strcla;
        }
        /// <summary>
        /// 生成路径html
        /// </summary>
        /// <param name="id"></param>
        /// <param name="str_bun"></param>
        public void BuildPath(string id, ref StringBuilder str_bun)
        {
            // Recursion stops when the parent id is the string "0", which marks the top level.
            if (id == "0")
            { return; }
            DataTable dt = new DataTable();
            dt = GetInfoByFiter(" id=" + id);
            StringBuilder sb = new StringBuilder();
            sb.Append("&gt;&gt;<a href='/list.aspx?id=");
            sb.Append(dt.Rows[0]["id"].ToString());
            sb.Append("' >");
            sb.Append(dt.Rows[0]["Classname"].ToString());
            sb.Append("</a>");
            // Each ancestor is inserted at the front and then its own parent is visited. The
            // top-level ancestor is inserted last, so it ends up first in the string.
            str_bun.Insert(0, sb.ToString());
            BuildPath(dt.Rows[0]["parentid"].ToString(), ref str_bun);
        }
        /// <summary>
        /// 获取根类型id
        /// </summary>
        /// <param name="id"></param>
        public void GetRootId(int id, ref int rootid)
        {

            // Follows parentid upward, one query per level, until it reaches a row whose parentid
            // is "0". That row's id is written to rootid; for example, 7 → 3 → 0 gives 3.
            DataTable dt = GetInfoByFiter(" id=" + id.ToString());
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
        /// 根据条件获取类别列表,产品列表
        /// </summary>
        /// <returns></returns>
        public string GetListClassInfo(string id)
        {
            string strhtml = string.Empty;
            StringBuilder sb = new StringBuilder();
            sb.Append("<UL>");
            // For a null or empty id, returns an empty string and discards the "<UL>" already
            // added.
            if (string.IsNullOrEmpty(id))
            {


                return strhtml;
            }
            else
            {
                int rootid = 0;
                // The list always starts from the top-level ancestor of id, whichever level id is
                // on.
                GetRootId(Convert.ToInt32(id), ref rootid);
                DataTable dt = new DataTable();
                dt = GetInfoByFiter(" id=" + rootid.ToString());

                sb.Append("<LI><A href='/list.aspx?id=");
                sb.Append(dt.Rows[0]["id"].ToString());
                sb.Append(" ' >");
                sb.Append(dt.Rows[0]["classname"].ToString());
                sb.Append("</a></li><UL>");
                // Appends every descendant of the root as a flat run of LI links, depth-first.
                this.BuildListClassinfo(ref sb, dt.Rows[0]["id"].ToString());
                sb.Append("</UL>");
                strhtml = sb.ToString();
                return strhtml;
            }
        }
        public void BuildListClassinfo(ref StringBuilder str_html, string id)
        {

            // Uses the raw filter without an issystem condition, so system rows are included at
            // every depth.
            DataTable dt = GetInfoByFiter(" parentid=" + id);
            foreach (DataRow dr in dt.Rows)
            {
                str_html.Append("<li><a  href = '/list.aspx?id=");
                str_html.Append(dr["id"].ToString());
                str_html.Append("'  title='");
                str_html.Append(dr["classname"].ToString());
                str_html.Append("'   style='color:#222222;' >");
                str_html.Append(dr["classname"].ToString());
                str_html.Append("</a></li>");
                this.BuildListClassinfo(ref str_html, dr["id"].ToString());
            }

        }

        /// <summary>
        /// 获取分类导航
        /// </summary>
        /// <returns></returns>
        public string GetListClassAll()
        {
            string strhtml = string.Empty;
            StringBuilder sb = new StringBuilder();
            // Lists only non-system top-level categories, as LI links, with no children.
            DataTable dt = GetClassinfoByparentid(0, true);
            foreach (DataRow dr in dt.Rows)
            {
                sb.Append("<LI class=beauty><A   href='/list.aspx?id=");
                sb.Append(dr["id"].ToString());
                sb.Append("'><SPAN>");
                sb.Append(dr["classname"].ToString());
                sb.Append("</SPAN></A></LI>");
            }
            strhtml = sb.ToString();
            return strhtml;
        }

        /// <summary>
        /// 获取购物指南
        /// </summary>
        /// <returns></returns>
        public string GetHelpviews()
        {
            StringBuilder sb = new StringBuilder();
            DataTable dt = new DataTable();
            // Queries through a new MClassModels instead of this one. The class keeps no instance
            // state, so the results are the same.
            MClassModels mm = new MClassModels();
            // An empty filter yields the condition " 1=1 and  parentid=102", which returns every
            // child of that fixed id.
            dt = mm.GetClassByPidAndFiter("102", "");
            int num = 1;
            foreach (DataRow dr in dt.Rows)
            {
                sb.Append("<DL class=border-blue-b><DT class='border-blue-b f14 fb' id='hct-");
                // num numbers the DT ids as hct-1, hct-2 and so on, in the id order of the rows.
                sb.Append(num.ToString());
                sb.Append("'>");
                sb.Append(dr["classname"].ToString());
                DataTable dts = new DataTable();
                // Only one level below each child is rendered, as DD links to helpviews.aspx.
                dts = mm.GetClassByPidAndFiter(dr["id"].ToString(), "");
                foreach (DataRow drs in dts.Rows)
                {
                    sb.Append("<DD><A class=hm-1 href='/helpviews.aspx?id=");
                    sb.Append(drs["id"].ToString());
                    sb.Append("'>");
                    sb.Append(drs["classname"].ToString());
                    sb.Append("</A> ");
                }
                sb.Append("</DD></DL>");
                num++;
            }
            string strhtml = sb.ToString();
            return strhtml;
        }


        public string GetViewsLeft(string id)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<DIV class='bor1 mb10' id='sort-nav'>");

            // Climbs from id to its top-level ancestor. The panel then links back to that ancestor
            // and lists its entire subtree.
            int rootid = 0;
            GetRootId(Convert.ToInt32(id), ref rootid);
            DataTable dt = GetInfoByFiter(" id=" + rootid.ToString());
            sb.Append("<DIV class=backcata><A href='/list.aspx?id=");
            sb.Append(dt.Rows[0]["id"].ToString());
            sb.Append("'>返回所有");
            sb.Append(dt.Rows[0]["classname"].ToString());
            sb.Append("分类</A> </DIV><UL><LI><SPAN class=move>");
            sb.Append(dt.Rows[0]["Classname"].ToString());
            sb.Append("</SPAN><UL>");

            this.BuildStrForViewsClass(ref sb, dt.Rows[0]["id"].ToString());

            sb.Append("</LI></UL></UL></DIV>");
            return sb.ToString();
        }
        private void BuildStrForViewsClass(ref StringBuilder str_html, string id)
        {
            DataTable dt = new DataTable();
            // Every descendant is appended depth-first through the raw parentid filter, so system
            // rows are included.
            dt = GetInfoByFiter(" parentid=" + id);

            foreach (DataRow dr in dt.Rows)
            {
                str_html.Append("<LI> <a href='/list.aspx?id=");
                str_html.Append(dr["id"].ToString());
                str_html.Append("'  title='");
                str_html.Append(dr["classname"].ToString());
                str_html.Append("'   style='color:#222222;' >");
                str_html.Append(dr["classname"].ToString());
                str_html.Append("</a>");
                this.BuildStrForViewsClass(ref str_html, dr["id"].ToString());
            }
        }

        /// <summary>
        /// 获取查看商品导航
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetViewsPathById(string id)
        {
            // Works like GetPathById, but the current category is also a link. Each name is
            // wrapped in a red font tag, and a fixed label is appended after the current category.
            string strcla = string.Empty;
            StringBuilder sb = new StringBuilder();
            DataTable dt = new DataTable();
            dt = GetInfoByFiter(" id=" + Convert.ToInt32(id).ToString());
            // Ancestors are prepended by BuildPathViews before the current category and the label
            // are appended at the end.
            BuildPathViews(dt.Rows[0]["parentid"].ToString(), ref sb);
            sb.Insert(sb.Length, "&gt;&gt;<a href='/list.aspx?id=");
            sb.Insert(sb.Length, dt.Rows[0]["id"].ToString());
            sb.Insert(sb.Length, "' ><font color='#FF0000'>");
            sb.Insert(sb.Length, dt.Rows[0]["classname"].ToString());
            sb.Insert(sb.Length, "</font></a>");
            sb.Insert(sb.Length, "&gt;商品详情");
            sb.Insert(0, "<A class=hp href='/'>首页</A>");
            strcla = sb.ToString();
            return strcla;
        }
        /// <summary>
        /// 生成查看商品路径html
        /// </summary>
        /// <param name="id"></param>
        /// <param name="str_bun"></param>
        public void BuildPathViews(string id, ref StringBuilder str_bun)
        {
            // Same upward walk as BuildPath: each ancestor's red link is prepended, and the walk
            // stops at parent id "0".
            if (id == "0")
            { return; }
            DataTable dt = new DataTable();
            dt = GetInfoByFiter(" id=" + id);
            StringBuilder sb = new StringBuilder();
            sb.Insert(sb.Length, "&gt;&gt;<a href='/list.aspx?id=");
            sb.Insert(sb.Length, dt.Rows[0]["id"].ToString());
            sb.Insert(sb.Length, "' ><font color='#FF0000'>");
            sb.Insert(sb.Length, dt.Rows[0]["Classname"].ToString());
            sb.Insert(sb.Length, "</font></a>");
            str_bun.Insert(0, sb.ToString());
            BuildPathViews(dt.Rows[0]["parentid"].ToString(), ref str_bun);
        }



        /// <summary>
        /// 组织id序列,为了取出所有子商品
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetIdList(string id)
        {
            // Returns id followed by every descendant id, depth-first and comma-separated, with no
            // issystem filter. For 5 with children 8 (which has child 11) and 9, the result is
            // "5,8,11,9".
            string strids = string.Empty;
            StringBuilder sb = new StringBuilder();
            DataTable dt = new DataTable();
            sb.Append(id);
            sb.Append(",");
            dt = GetClassinfoByparentid(Convert.ToInt32(id));
            foreach (DataRow dr in dt.Rows)
            {
                sb.Append(dr["id"].ToString());
                sb.Append(",");
                BuildIdList(ref sb, dr["id"].ToString());
            }
            strids = sb.ToString();
            // Removes the final comma. The string is never empty here, because id and a comma are
            // always appended first.
            strids = strids.Substring(0, strids.Length - 1);
            return strids;
        }
        /// <summary>
        /// 生成产品子类无限分类
        /// </summary>
        /// <param name="str_ids"></param>
        /// <param name="id"></param>
        public void BuildIdList(ref StringBuilder str_ids, string id)
        {
            // Appends each child id with a trailing comma before descending into that child, so
            // parents always precede their own descendants.
            DataTable dt = new DataTable();
            dt = GetClassinfoByparentid(Convert.ToInt32(id));
            foreach (DataRow dr in dt.Rows)
            {
                str_ids.Append(dr["id"].ToString());
                str_ids.Append(",");
                BuildIdList(ref str_ids, dr["id"].ToString());
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example,
        /// it's becomes it''s. A null value is returned as null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Fixes both the columns and their order in the JSON items from BuildAllClassJsons and
        /// GetinfoById. Each name is read from the row by column name.
        /// </summary>
        private string[] str_files = new string[] { "ID", "ClassName", "ParentId", "Depth", "RootId", "OrderId", "Readme", "Child", "Intro" };
        
        #endregion

    }
}
