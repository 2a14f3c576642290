namespace IMODELS
{
    /// <summary>
    /// 脚本库
    /// </summary>
    class IMScriptServices
    {
    
    }
}
