/*
 * Declares add and update taking an MEms, delete by id, and a string-returning listing and id
 * lookup.
 */
namespace IMODELS
{
    public interface IManageShip
    {
        bool AddShip(MODEL.MEms model);
        bool UpdateShip(MODEL.MEms model);
        bool DelShip(string id);
        string AllShip(string start, string limit, string fiter);
        string GetShipById(string id);
    }
}
