/*
 * Declares two boolean operations on an MMember, CreateMeber and CheckUser.
 */
using MODEL;

namespace IMODELS
{
    public interface IMEMBER
    {
        bool CreateMeber(MMember model);
        bool CheckUser(MMember model);
    }
}
