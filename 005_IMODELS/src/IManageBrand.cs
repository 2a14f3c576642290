/*
 * Brand contract: add and update take an MBrand and return a bool, delete takes an id, and listing
 * and id lookup return strings.
 */
namespace IMODELS
{
   public interface IManageBrand
    {
        bool AddBrand(MODEL.MBrand model);
        bool UpdateBrand(MODEL.MBrand model);
        bool DelBrand(string id);
        string AllBrand(string start, string limit, string fiter);
        string GetBrandById(string id);
    }
}
