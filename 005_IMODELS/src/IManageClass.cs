/*
 * Category contract over MClassInfo with boolean add, edit and delete, string results for listing
 * from start, limit and fiter strings, lookup by id and lookup by Pid, and an integer from
 * GetDepth.
 */
namespace IMODELS
{
    public interface IManageClass
    {
        bool AddClassinfo(MODEL.MClassInfo model);
        bool EditClassInfo(MODEL.MClassInfo model);
        string GetAllInfo(string start, string limit, string fiter);
        string GetinfoById(string id);
        bool DeleteById(string id);
        string GetInfoByPid(string Pid);
        int GetDepth(string id);
    }
}
