using System;
using System.Collections.Generic;
using System.Linq;
using Library.Utils;
using System.Runtime.Serialization;

namespace Library.Engine
{
    /// <summary>
    /// 分页信息
    /// </summary>
    [DataContract]
    public class PageInfo
    {
        /// <summary>
        /// 分页信息类型：
        ///     1 正常模式[当前页为PageNo]
        ///     2 滚动模式[当前页为PageNo，并且已经加载[1，PageNo]页]
        /// </summary>
        [DataMember]
        public int PageType = 1;
        /// <summary>
        /// 当前页-页码
        /// </summary>
        [DataMember]
        public int PageNo = 0;
        /// <summary>
        /// 当前页-记录条数
        /// </summary>
        [DataMember]
        public int PageSize = -1;
        /// <summary>
        /// 总页数
        /// </summary>
        [DataMember]
        public int PageCount = 0;
        /// <summary>
        /// 当前分页数范围：起始页
        /// </summary>
        [DataMember]
        public int FromPage = 0;
        /// <summary>
        /// 当前分页数范围：终止页
        /// </summary>
        [DataMember]
        public int ToPage = 0;
        /// <summary>
        /// 上一页
        /// </summary>
        [DataMember]
        public int PrevPage = 0;
        /// <summary>
        /// 下一页
        /// </summary>
        [DataMember]
        public int NextPage = 0;
        /// <summary>
        /// 总记录数
        /// </summary>
        [DataMember]
        public int RecordCount = 0;

        /// <summary>
        /// 分页信息构造
        /// </summary>
        /// <param name="mPageNo">页码</param>
        /// <param name="mPageSize">每页记录条数</param>
        public PageInfo(int mPageNo, int mPageSize)
        {
            PageType = 1;
            PageNo = mPageNo;
            PageSize = mPageSize;
        }
        /// <summary>
        /// 分页信息构造
        /// </summary>
        /// <param name="mPageType">分页类型[ 1 正常模式 2 滚动模式 ]</param>
        /// <param name="mPageNo">页码：[1,PageCount],为<=0使用默认值1.</param>
        /// <param name="mPageSize">每页记录条数：为<=0则忽略分页功能.</param>
        public PageInfo(int mPageType, int mPageNo, int mPageSize)
        {
            PageType = mPageType;
            PageNo = mPageNo;
            PageSize = mPageSize;
        }
        /// <summary>
        /// ActionInfo
        /// </summary>
        /// <param name="mActionInfo"></param>
        /// <returns></returns>
        public static PageInfo CreatePageInfo(ActionInfo mActionInfo)
        {
            // The "PageInfo" parameter must be a JSON string; a missing key passes null into
            // FromJSON, and a non-string value fails the cast.
            PageInfo pi = JsonHelper.FromJSON<PageInfo>((string)mActionInfo.GetParam("PageInfo"));
            return pi;
        }
        /// <summary>
        /// 按照页信息，获取子集
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="mInList"></param>
        /// <param name="mPageInfo"></param>
        /// <returns></returns>
        public static List<T> GetPageList<T>(List<T> mInList, PageInfo mPageInfo)
        {
            // Mutates the passed PageInfo so the caller gets the totals and navigation values
            // back.
            mPageInfo.RecordCount = mInList.Count;
            if (mPageInfo.PageNo < 1) { mPageInfo.PageNo = 1; }
            // A size of zero or less means no paging: one page holds the whole list.
            if (mPageInfo.PageSize <= 0) { mPageInfo.PageSize = mInList.Count; }
            List<T> outList = null;
            // When everything fits on one page, the input list itself is returned, not a copy.
            if (mInList.Count <= mPageInfo.PageSize)
            {
                outList = mInList;
            }
            else
            {
                // Example: PageNo 3, PageSize 10 starts at index 20. A PageNo past the last page
                // starts at Count and gives an empty page.
                int index = (mPageInfo.PageNo - 1) * mPageInfo.PageSize;
                if (index > mInList.Count) { index = mInList.Count; }
                // Clamps the last page: 25 items, size 10, page 3 gives length 5.
                int len = mPageInfo.PageSize > (mInList.Count - index) ? (mInList.Count - index) : mPageInfo.PageSize;
                outList = mInList.GetRange(index, len);
            }
            // Ceiling division: 25 items at size 10 gives 2 + 1 = 3 pages. For an empty list the
            // size becomes 0 and PageCount is 0.
            mPageInfo.PageCount = mPageInfo.PageSize > 0 ? mInList.Count / mPageInfo.PageSize + ((mInList.Count % mPageInfo.PageSize) > 0 ? 1 : 0) : 0;
            // Page links come in blocks of ten: PageNo 13 gives FromPage 11 and ToPage 20. ToPage
            // is not capped at PageCount.
            mPageInfo.FromPage = ((mPageInfo.PageNo - 1) / 10) * 10 + 1;
            mPageInfo.ToPage = mPageInfo.FromPage + 10 - 1;
            mPageInfo.PrevPage = mPageInfo.PageNo > 1 ? mPageInfo.PageNo - 1 : 1;
            // NextPage stays on the last page; if PageNo exceeds PageCount it still adds one.
            mPageInfo.NextPage = mPageInfo.PageNo == mPageInfo.PageCount ? mPageInfo.PageCount : mPageInfo.PageNo + 1;
            return outList;
        }
    }
}
