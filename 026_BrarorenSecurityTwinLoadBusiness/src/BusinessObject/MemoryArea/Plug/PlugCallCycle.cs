/*
 * Wraps a single byte in a BinaryZoneContainer so that each PlugCorrespondentCallCycleOption can
 * be read or written on its own. Equality and hashing look only at the byte that the container
 * reports as Content.
 */
using System;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug
{
    public class PlugCallCycle
    {
        #region Attributes

        /// <summary>
        /// Created in the constructor and replaced by the private Content setter. Every member of
        /// this class reads the option values and Content through it.
        /// </summary>
        private BinaryZoneContainer m_BinaryZoneContainer;

        #endregion

        #region Accessors

        public byte Content
        {
            get
            {
                return m_BinaryZoneContainer.Content;
            }
            private set
            {
                m_BinaryZoneContainer = new BinaryZoneContainer(value);
            }
        }

        #endregion

        #region Constructors

        public PlugCallCycle(byte content)
        {
            m_BinaryZoneContainer = new BinaryZoneContainer(content);
        }

        #endregion

        #region Methods
        
        public bool GetOptionValue(PlugCorrespondentCallCycleOption option)
        {
            // The option's numeric value is cast to byte and passed to the container as the
            // position to read. SetOptionValue below writes the same way.
            return m_BinaryZoneContainer.GetValue((byte)option);
        }

        public void SetOptionValue(PlugCorrespondentCallCycleOption option, bool value)
        {
            m_BinaryZoneContainer.SetValue((byte)option, value);
        }

        public override bool Equals(object obj)
        {
            PlugCallCycle memoryArea = obj as PlugCallCycle;
            return Equals(memoryArea);
        }

        public bool Equals(PlugCallCycle callCycle)
        {
            if (callCycle == null)
            {
                return false;
            }

            // Compares the two Content bytes by value, not the container instances.
            return (m_BinaryZoneContainer != null) && Content.Equals(callCycle.Content);
        }

        public override int GetHashCode()
        {
            // The hash depends only on Content. For example, a Content of 5 hashes to 1985.
            return 397 * Content.GetHashCode();
        }

        #endregion
    }
}
