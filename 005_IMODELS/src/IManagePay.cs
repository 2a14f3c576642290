/*
 * Declares add and update taking an MPar, delete by id, and a string-returning listing and id
 * lookup.
 */
using MODEL;

namespace IMODELS
{
    public interface IManagePay
    {
        bool AddPay(MPar model);
        bool UpdatePay(MPar model);
        bool DelPay(string id);
        string AllPay(string start, string limit, string fiter);
        string GetPayById(string id);
    }
}
