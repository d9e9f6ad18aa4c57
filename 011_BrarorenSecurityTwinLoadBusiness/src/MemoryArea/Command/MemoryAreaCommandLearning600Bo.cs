/*
 * Exposes the learning status of a command device's memory area as read-write flags: five bits of
 * byte 25 and one bit of byte 26. Each getter reads through GetBit and each setter writes through
 * SetBit with the same address and bit constants, so a flag is always read from where it was
 * written.
 */
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Command;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Command
{
    [TypeDevice(TypeDevice.Command)]
    [Descriptor(1536)]
    [TypeMemoryArea(TypeMemoryArea.Learning)]
    public class MemoryAreaCommandLearning600Bo : MemoryAreaCommandLearningBo
    {
        #region Fields

        /// <summary>
        /// Byte 25 uses bits 7, 6, 5, 3 and 2; bits 4, 1 and 0 have no constant here.
        /// </summary>
        protected const int LEARNING_STATUS1_ADDR = 25;
        protected const int LEARNING_STATUS1_SERVICECODEORHANDBADGEAVAILABLE_BIT = 7;
        protected const int LEARNING_STATUS1_HANDBADGEADDED_BIT = 6;
        protected const int LEARNING_STATUS1_SERVICECODEADDED_BIT = 5;
        protected const int LEARNING_STATUS1_ACCESSCODESDEFAULT_BIT = 3;
        protected const int LEARNING_STATUS1_INSTALLERACCESSCODESET_BIT = 2;

        /// <summary>
        /// Only bit 0 of byte 26 is mapped.
        /// </summary>
        protected const int LEARNING_STATUS2_ADDR = 26;
        protected const int LEARNING_STATUS2_PROXYBADGEADDED_BIT = 0;

        #endregion

        #region Properties

        /// <summary>
        /// Each property passes only its own bit position, so this one names bit 7, while the hand
        /// badge and service code flags name bits 6 and 5.
        /// </summary>
        public bool IsServiceCodeOrHandBadgeAvailable
        {
            get { return GetBit(LEARNING_STATUS1_ADDR, LEARNING_STATUS1_SERVICECODEORHANDBADGEAVAILABLE_BIT); }
            set { SetBit(LEARNING_STATUS1_ADDR, LEARNING_STATUS1_SERVICECODEORHANDBADGEAVAILABLE_BIT, value); }
        }

        public bool IsHandBadgeAdded
        {
            get { return GetBit(LEARNING_STATUS1_ADDR, LEARNING_STATUS1_HANDBADGEADDED_BIT); }
            set { SetBit(LEARNING_STATUS1_ADDR, LEARNING_STATUS1_HANDBADGEADDED_BIT, value); }
        }

        public bool IsServiceCodeAdded
        {
            get { return GetBit(LEARNING_STATUS1_ADDR, LEARNING_STATUS1_SERVICECODEADDED_BIT); }
            set { SetBit(LEARNING_STATUS1_ADDR, LEARNING_STATUS1_SERVICECODEADDED_BIT, value); }
        }

        /// <summary>
        /// The default and installer flags are adjacent bits 3 and 2 of byte 25 but are addressed
        /// independently.
        /// </summary>
        public bool IsAccessCodesDefault
        {
            get { return GetBit(LEARNING_STATUS1_ADDR, LEARNING_STATUS1_ACCESSCODESDEFAULT_BIT); }
            set { SetBit(LEARNING_STATUS1_ADDR, LEARNING_STATUS1_ACCESSCODESDEFAULT_BIT, value); }
        }

        public bool IsInstallerAccessCodeSet
        {
            get { return GetBit(LEARNING_STATUS1_ADDR, LEARNING_STATUS1_INSTALLERACCESSCODESET_BIT); }
            set { SetBit(LEARNING_STATUS1_ADDR, LEARNING_STATUS1_INSTALLERACCESSCODESET_BIT, value); }
        }

        /// <summary>
        /// This is the only flag in byte 26, so its address constant differs from the others.
        /// </summary>
        public bool IsProxyBadgeAdded
        {
            get { return GetBit(LEARNING_STATUS2_ADDR, LEARNING_STATUS2_PROXYBADGEADDED_BIT); }
            set { SetBit(LEARNING_STATUS2_ADDR, LEARNING_STATUS2_PROXYBADGEADDED_BIT, value); }
        }
        
        #endregion

        #region Constructors

        public MemoryAreaCommandLearning600Bo(byte[] content) : base(content)
        {
        }

        public MemoryAreaCommandLearning600Bo(MemoryAreaBo memoryArea) : base(memoryArea)
        {
        }

        /// <summary>
        /// Resolves a MemoryAreaBo from the parameters and chains to the constructor above, so all
        /// three constructors end at the base class.
        /// </summary>
        public MemoryAreaCommandLearning600Bo(IDictionary<string, object> parameters) : this(GetParameterMemoryArea(parameters))
        {
        }

        #endregion
    }
}
