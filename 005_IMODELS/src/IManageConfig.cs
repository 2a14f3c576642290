/*
 * Declares boolean add, update and delete-by-id for MConfig, plus a string-returning listing built
 * from start, limit and fiter strings and a string-returning lookup by id.
 */
using MODEL;

namespace IMODELS
{
   /// <summary>
   /// Config maintenance.
   /// </summary>
   public interface IManageConfig
    {
        bool AddConfig(MConfig model);
        bool UpdateConfig(MConfig model);
        bool DelConfig(string id);
        string AllConfig(string start, string limit, string fiter);
        string GetConfigById(string id);
    }
}
