/*
 * Mutable data holder for a named bundle with a byte id and two points, each stored as a separate
 * abscissa and ordinate integer.
 */
namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject
{
    public class CarirLensBundleBo
    {
        #region Properties

        public string BundleName { get; set; }
        public int Point1Absciss { get; set; }
        public int Point1Ordinate { get; set; }
        public int Point2Absciss { get; set; }
        public int Point2Ordinate { get; set; }
        public byte Id { get; set; }

        #endregion Properties
    }
}
