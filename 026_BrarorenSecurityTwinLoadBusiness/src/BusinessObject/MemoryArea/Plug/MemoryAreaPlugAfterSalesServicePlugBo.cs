/*
 * Wraps a memory area for a Plug device whose header type must be AfterSalesServicePlug, layered
 * on MemoryAreaBo. The raw byte constructor hands the content to the base and does no type check
 * here. The copy constructor and the dictionary constructor both end in the header check, so an
 * area of another type cannot be re-wrapped as this class.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug
{
    [TypeDevice(TypeDevice.Plug)]
    [Descriptor(0xFFFF)]
    [TypeMemoryArea(TypeMemoryArea.AfterSalesServicePlug)]
    public class MemoryAreaPlugAfterSalesServicePlugBo : MemoryAreaBo
    {
        /// <exception cref="ArgumentNullException"><paramref name="content"/> is null.</exception>
        public MemoryAreaPlugAfterSalesServicePlugBo(byte[] content)
            : base(content)
        {
        }

        /// <exception cref="ArgumentNullException"><paramref name="memoryArea"/> is null.</exception>
        /// <exception cref="MemoryAreaException">The property 'Type' does not match the expected type.</exception>
        public MemoryAreaPlugAfterSalesServicePlugBo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
            // The base constructor has already run with the same argument by this point, so this
            // branch is never the one that reports the null.
            if (memoryArea == null)
            {
                // The inner constructor raise an exception
            }
            else
            {
                // A missing Header counts as a mismatch as well, so an area without a header is
                // rejected even when the base accepted it.
                if (memoryArea.Header == null || memoryArea.Header.Type != TypeMemoryArea.AfterSalesServicePlug)
                {
                    string errorMessage = GetType().Name + " - " + "Constructor MemoryAreaPlugUserParametersBo - The property 'Type' " +
                                          "does not match the expected type.";
                    // The log line carries the runtime class name for tracing, while the thrown
                    // message stays generic.
                    m_Logger.Error(errorMessage);
                    throw new MemoryAreaException("The property 'Type' does not match the expected type");
                }
            }
        }

        /// <summary>
        /// The dictionary is first resolved to a MemoryAreaBo by GetParameterMemoryArea, then
        /// chained into the constructor above, so the same type check applies.
        /// </summary>
        public MemoryAreaPlugAfterSalesServicePlugBo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }
    }
}
