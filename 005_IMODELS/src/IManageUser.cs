/*
 * Declares two members: a boolean CheckUser on an MMUser, and DTree returning a string for an id.
 */
using MODEL;

namespace IMODELS
{
    public interface IManageUser
    {
     
        bool CheckUser(MMUser model);
        string DTree(string id);
    }
}
