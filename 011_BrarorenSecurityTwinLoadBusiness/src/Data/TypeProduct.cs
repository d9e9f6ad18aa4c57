namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Data
{
    /// <summary>
    /// Values of <see cref="ProductXmlBo.ProductType"/> (TypeProduitTeleConf in the device catalog):
    /// 0 is a product without memory areas, 1 a configurable emitter, 2 a configurable receiver.
    /// </summary>
    public static class TypeProduct
    {
        /// <summary>
        /// A receiver holds no event log of its own.
        /// </summary>
        public const int RECEIVER = 2;
    }
}
