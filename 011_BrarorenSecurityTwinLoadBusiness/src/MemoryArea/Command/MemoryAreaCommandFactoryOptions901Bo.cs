/*
 * Adds two read-only lock flags to the command device's factory-options memory area, on top of the
 * layout inherited from the 602 variant. Both flags come from the inherited GetBit helper at
 * position 19 and differ only in their bit constant.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Command
{
    [TypeMemoryArea(TypeMemoryArea.FactoryOptions)]
    [Descriptor(2305)]
    [TypeDevice(TypeDevice.Command)]
    public class MemoryAreaCommandFactoryOptions901Bo : MemoryAreaCommandFactoryOptions602Bo
    {
        /// <summary>
        /// Bit selectors for the two locks at position 19. A further flag in this group needs its
        /// own distinct constant, or it would read the same bit as an existing lock.
        /// </summary>
        protected const int FACTOOP_COMMAND_PARAMETERSLOCKS4_BACKLIGHTONIRDETECTION_BIT = 0x0003;
        protected const int FACTOOP_COMMAND_PARAMETERSLOCKS4_NORMALMODEVOCALELANGUAGEACTIVATION_BIT = 0x0004;

        public Boolean BacklightOnIrDetectionLock
        {
           get { return GetBit(19, FACTOOP_COMMAND_PARAMETERSLOCKS4_BACKLIGHTONIRDETECTION_BIT); }
        }

        public Boolean NormalModeVocaleLanguageActivationLock
        {
           get { return GetBit(19, FACTOOP_COMMAND_PARAMETERSLOCKS4_NORMALMODEVOCALELANGUAGEACTIVATION_BIT); }
        }

        public MemoryAreaCommandFactoryOptions901Bo(byte[] content)
            : base(content) { }

        public MemoryAreaCommandFactoryOptions901Bo(MemoryAreaBo memoryArea)
            : base(memoryArea) { }

        /// <summary>
        /// Extracts the memory area from the parameter dictionary, then chains to the MemoryAreaBo
        /// constructor.
        /// </summary>
        public MemoryAreaCommandFactoryOptions901Bo(IDictionary<String, Object> parameters)
            : this(MemoryAreaBo.GetParameterMemoryArea(parameters)) { }
    }
}
