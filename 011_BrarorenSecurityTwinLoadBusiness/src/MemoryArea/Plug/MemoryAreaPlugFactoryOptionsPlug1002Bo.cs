namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Plug
{
    using System.Collections.Generic;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

    /// <summary>
    /// Menu aménagement, plug
    /// </summary>
    [TypeMemoryArea(TypeMemoryArea.FactoryOptionsPlug)]
    [Descriptor(0x00001002)]
    [TypeDevice(TypeDevice.Plug)]
    public class MemoryAreaPlugFactoryOptionsPlug1002Bo : MemoryAreaPlugFactoryOptionsPlug002Bo
    {
        #region Constructeurs

        /// <summary>
        /// Constructeur basé sur un tableau de bytes.
        /// </summary>
        /// <param name="content">Contenu de la zone mémoire.</param>
        public MemoryAreaPlugFactoryOptionsPlug1002Bo(byte[] content)
            : base(content)
        {
        }

        /// <summary>
        /// Constructeur basé sur un objet BO.
        /// </summary>
        /// <param name="memoryArea">Zone mémoire.</param>
        public MemoryAreaPlugFactoryOptionsPlug1002Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
        }

        /// <summary>
        /// Constructeur basé sur un dictionnaire de paramètres.
        /// </summary>
        /// <param name="parameters">Dictionnaire de paramètres.</param>
        public MemoryAreaPlugFactoryOptionsPlug1002Bo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {          
        }

        #endregion // Constructeurs

        #region Accesseurs

        /// <summary>
        /// Accesseur du verrou de délai de transmission sectorielle.
        /// </summary>
        public bool SectorTransmissionDelayLock
        {
            // Only the 1002 descriptor and the 2002 descriptor that derives from it expose this
            // lock. The 002 class does not give bit 3 of byte 0x11 a meaning.
            get
            {
                // Bit 3 of common byte 2 at 0x11. Within that byte it sits alongside bit 2, the
                // phone-line supervision lock inherited from the 002 class.
                return GetBit(FACTOOP_PLUG_PARAMETERSLOCKSCOMMON2_ADDR, FACTOOP_PLUG_PARAMETERSLOCKSCOMMON2_SECTORTRANSMISSIONDELAY_BIT);
            }
        }

        #region Attributs

        /// <summary>
        /// Indexe du champ aménagement des verrous de délai de transmission sectorielle du paramètre commun 2.
        /// </summary>
        protected const int FACTOOP_PLUG_PARAMETERSLOCKSCOMMON2_SECTORTRANSMISSIONDELAY_BIT = 3;

        #endregion // Attributs

        #endregion // Accesseurs
    }
}
