namespace IMODELS
{
    /// <summary>
    /// 商品管理; ProductModels implements it and nothing calls through it.
    /// </summary>
    public interface IProduct
    {
    }
}
