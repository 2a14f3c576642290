/*
 * Order contract that lists, fetches, deletes and updates orders but declares no add method.
 */
using MODEL;

namespace IMODELS
{
    public interface IManageOrder
    {
        string AllOrder(string start, string limit, string fiter);
        /// <summary>
        /// This differs from GetOrderById only in letter case, and it returns an MOrder instead of
        /// a string, so implementers must supply both.
        /// </summary>
        MOrder GetorderById(string id);
        string GetOrderById(string id);
        bool DeleteOrder(string id);
        bool UpdateOrder(MOrder model);
    }
}
