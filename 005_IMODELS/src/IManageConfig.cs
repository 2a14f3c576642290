using MODEL;

namespace IMODELS
{
   /// <summary>
   /// Config maintenance; note that adding takes an MBrand, while updating takes MConfig.
   /// </summary>
   public interface IManageConfig
    {
        bool AddConfig(MBrand model);
        bool UpdateConfig(MConfig model);
        bool DelConfig(string id);
        string AllConfig(string start, string limit, string fiter);
        string GetConfigById(string id);
    }
}
