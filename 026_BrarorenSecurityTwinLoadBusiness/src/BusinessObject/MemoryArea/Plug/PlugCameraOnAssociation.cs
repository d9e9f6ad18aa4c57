/*
 * Links a camera, given by a byte device index, to alarm zones and an on-association type,
 * mirroring the off-association class. Setting the zones, including in the constructor, stores a
 * new BinaryZoneContainer built from the given one's Content. Equality and hashing cover type,
 * zones and index.
 */
using System;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug;
using log4net;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug
{
    public class PlugCameraOnAssociation
    {
        /// <summary>
        /// Static logger shared across instances, used here only for the constructor's null check.
        /// </summary>
        protected static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea");

        /// <summary>
        /// Written only by the setter below, never directly, so it never refers to the instance the
        /// caller passed in.
        /// </summary>
        private BinaryZoneContainer m_AssociatedZones;

        public PlugCameraOnAssociationType OnAssociationType { get; set; }

        public BinaryZoneContainer AssociatedZones
        {
            get { return m_AssociatedZones; }
            // Dereferences value, so assigning null later throws NullReferenceException here
            // rather than ArgumentNullException.
            set { m_AssociatedZones = new BinaryZoneContainer(value.Content); }
        }

        public byte CameraDeviceIndex { get; set; }

        public PlugCameraOnAssociation(PlugCameraOnAssociationType onAssociationType, BinaryZoneContainer associatedZones, byte cameraDeviceIndex)
        {
            // Must come before the AssociatedZones assignment, whose setter reads Content from the
            // argument.
            if (associatedZones == null)
            {
                // Error management
                string errorMessage = GetType().Name + " - " + "Constructor PlugCameraOnAssociation - The parameter 'associatedZones' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("associatedZones", "The parameter 'associatedZones' is null");
            }

            OnAssociationType = onAssociationType;
            AssociatedZones = associatedZones;
            CameraDeviceIndex = cameraDeviceIndex;
        }

        public override bool Equals(Object obj)
        {
            PlugCameraOnAssociation association = obj as PlugCameraOnAssociation;
            return Equals(association);
        }

        /// <summary>
        /// All three values must match. The zones are compared with the container's own Equals,
        /// while the type and index are compared by value.
        /// </summary>
        public bool Equals(PlugCameraOnAssociation association)
        {
            if (association == null)
            {
                return false;
            }

            if (OnAssociationType.Equals(association.OnAssociationType))
            {
                if (AssociatedZones.Equals(association.AssociatedZones))
                {
                    if (CameraDeviceIndex.Equals(association.CameraDeviceIndex))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Only the type's hash is scaled by 397; the zones hash and the index hash are
                // XORed in afterwards.
                int result = OnAssociationType.GetHashCode();
                result = (result * 397) ^ AssociatedZones.GetHashCode();
                result = result ^ CameraDeviceIndex.GetHashCode();

                return result;
            }
        }
    }
}
