/*
 * Holds two points, each as an Absciss and Ordinate ushort pair. All four coordinates can be set
 * after construction. Zones are compared and hashed by all four coordinates.
 */
using log4net;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Detector
{
    public class DetectorExclusionZoneBo
    {
        #region Logs

        /// <summary>
        /// Protected and static, so this class and any subclass share one logger under this name.
        /// </summary>
        protected static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Detector");

        #endregion

        #region Attributes

        private ushort m_Point1Absciss;
        private ushort m_Point1Ordinate;
        private ushort m_Point2Absciss;
        private ushort m_Point2Ordinate;

        #endregion

        #region Accessors

        public ushort Point1Absciss { get { return m_Point1Absciss; } set { m_Point1Absciss = value; } }

        public ushort Point1Ordinate { get { return m_Point1Ordinate; } set { m_Point1Ordinate = value; } }

        public ushort Point2Absciss { get { return m_Point2Absciss; } set { m_Point2Absciss = value; } }

        public ushort Point2Ordinate { get { return m_Point2Ordinate; } set { m_Point2Ordinate = value; } }

        #endregion

        #region Constructors

        /// <summary>
        /// The values are stored as given, and nothing orders the two points.
        /// </summary>
        public DetectorExclusionZoneBo(ushort point1Absciss, ushort point1Ordinate, ushort point2Absciss, ushort point2Ordinate)
        {
            m_Point1Absciss = point1Absciss;
            m_Point1Ordinate = point1Ordinate;
            m_Point2Absciss = point2Absciss;
            m_Point2Ordinate = point2Ordinate;
        }

        #endregion

        #region Methods

        public override bool Equals(object obj)
        {
            DetectorExclusionZoneBo memoryArea = obj as DetectorExclusionZoneBo;
            return Equals(memoryArea);
        }

        public bool Equals(DetectorExclusionZoneBo detectorExclusionZone)
        {
            if (detectorExclusionZone == null)
            {
                return false;
            }
            // Coordinates are compared point by point, so a zone equals only one that lists the
            // same two points in the same order.
            return Point1Absciss.Equals(detectorExclusionZone.Point1Absciss) &&
                   Point1Ordinate.Equals(detectorExclusionZone.Point1Ordinate) &&
                   Point2Absciss.Equals(detectorExclusionZone.Point2Absciss) &&
                   Point2Ordinate.Equals(detectorExclusionZone.Point2Ordinate);
        }

        public override int GetHashCode()
        {
            // Operator precedence makes this (397 * Point1Absciss) ^ (Point1Ordinate *
            // Point2Absciss) ^ Point2Ordinate. With the values 1, 2, 3 and 4, that is 397 ^ 6 ^ 4
            // = 399.
            return 397 * Point1Absciss.GetHashCode() ^ Point1Ordinate.GetHashCode() * Point2Absciss.GetHashCode() ^ Point2Ordinate.GetHashCode();
        }

        #endregion
    }
}
