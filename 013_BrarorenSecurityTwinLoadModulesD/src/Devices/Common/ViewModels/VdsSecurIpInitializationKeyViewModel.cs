using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Helpers.Controls;
using Braroren.Security.TwinLoad.Helpers.Encryption;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Microsoft.Practices.Prism.Logging;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
    public class VdsSecurIpInitializationKeyViewModel : BaseConfigurationParameterViewModel
    {
        #region Constructor

        /// <summary>
        ///     Initializes a new instance of the <see cref="VdsSecurIpInitializationKeyViewModel" /> class.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="description">The description.</param>
        /// <param name="vdsSecurIpInitializationKey">The Vds Secur IP Initialization Key.</param>
        /// <param name="length">The length</param>
        public VdsSecurIpInitializationKeyViewModel(string title, string description, byte[] vdsSecurIpInitializationKey,
            byte length) : base(title, description)
        {
            // Convert the given value to a hexadecimal string.
            var componentValue = InitializeVdsKeyValues(vdsSecurIpInitializationKey);

            // Each byte is shown as two hex digits, so a 16-byte key gives a 32-character text box
            // limit.
            m_Length = length * 2;

            VdsSecurIpInitializationKey = new TextBoxSelectorValidatorViewModel(title, description, componentValue, m_Length);

            VdsSecurIpInitializationKey.ValueChanged += OnValueChanged;

            VdsSecurIpInitializationKey.SetHexadecimal(m_Length);
            VdsSecurIpInitializationKey.CharType = TypeCharEnum.Hexadecimal;

            // Update the CRC value for future operations
            UpdateCrcValueProperty();
        }

        #endregion Constructor

        #region Fields

        private TextBoxSelectorValidatorViewModel m_VdsSecurIpInitializationKey;
        private string m_CrcValue;
        private string m_CrcValueCopy;
        private bool m_IsChecked;
        private bool m_IsCheckedCopy;
        private int m_Length;

        #endregion Fields

        #region Properties

        /// <summary>
        ///     Gets or sets the Vds Secur Ip initialization key.
        /// </summary>
        /// <value>
        ///     A <see cref="TextBoxSelectorValidatorViewModel" />.
        /// </value>
        public TextBoxSelectorValidatorViewModel VdsSecurIpInitializationKey
        {
            get
            {
                return m_VdsSecurIpInitializationKey;
            }

            set
            {
                if (m_VdsSecurIpInitializationKey == value)
                {
                    return;
                }

                m_VdsSecurIpInitializationKey = value;
                RaisePropertyChanged(() => VdsSecurIpInitializationKey);
            }
        }

        /// <summary>
        ///     Gets or sets the CRC value.
        /// </summary>
        public string CrcValue
        {
            get
            {
                return m_CrcValue;
            }

            set
            {
                if (m_CrcValue == value)
                {
                    return;
                }

                m_CrcValue = value;
                RaisePropertyChanged(() => CrcValue);
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether this instance is checked.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsChecked
        {
            get
            {
                return m_IsChecked;
            }
            set
            {
                if (m_IsChecked == value)
                {
                    return;
                }

                m_IsChecked = value;
                RaisePropertyChanged(() => IsChecked);

                // Toggling the check box is treated as a value change, so listeners are told and
                // the CRC is refreshed.
                NotifyValueChanged();
            }
        }


        #endregion Properties

        #region Methods

        protected string InitializeVdsKeyValues(byte[] values)
        {
            var result = new StringBuilder();

            // A null key gives an empty string, which later pads to all zeros.
            if (values == null) return result.ToString();
            foreach (var val in values)
            {
                result.Append(val.ToString("X2"));
            }

            return result.ToString();
        }

        /// <summary>
        /// Returns an empty string for a null array.
        /// </summary>
        private string CalculateCrc(byte[] array)
        {
            var result = "";

            if (array != null)
            {
                var crc16 = new Crc16();

                // Reversing a copy leaves the caller's array untouched.
                var reversed = new byte[array.Length];
                Array.Copy(array, reversed, array.Length);
                Array.Reverse(reversed);

                // The CRC is taken over the key bytes in reverse order and shown as at least four
                // hex digits, e.g. 0x3A gives "003A".
                result = crc16.calculateChecksum(reversed).ToString("X2").PadLeft(4, '0');
            }

            return result;
        }

        private List<string> SplitEqually(string text, int size)
        {
            List<string> result = new List<string>();
            // A shorter input is padded on the right with '0' to the full hex length, so "AB" with
            // m_Length 4 becomes "AB00" and the byte count stays fixed.
            string subject = text.Length == m_Length ? text : text.PadRight(m_Length, '0');

            for (int i = 0; i < subject.Length; i += size)
            {
                // With an even m_Length every chunk is exactly two characters; an odd length would
                // leave a one-character last chunk.
                result.Add(subject.Substring(i, Math.Min(subject.Length, size)));
            }

            return result;
        }

        protected byte[] ConvertVdsKeyValues(string originalValue)
        {
            var hexaChars = SplitEqually(originalValue, 2);

            var result = new byte[hexaChars.Count];
            // The index is a byte, so this holds only for keys of at most 255 bytes.
            byte index = 0;

            foreach (var hexaChar in hexaChars)
            {
                // A non-hex pair throws FormatException, which UpdateCrcValueProperty catches.
                result[index] = byte.Parse(hexaChar, NumberStyles.HexNumber);
                ++index;
            }

            return result;
        }

        public byte[] GetVdsKeyValues()
        {
            // Gets the collection of values for the VDS initialization key
            return ConvertVdsKeyValues(VdsSecurIpInitializationKey.Value);
        }

        /// <summary>
        ///     Resets the Vds Secur Ip initialization key to the default value.
        /// </summary>
        public void ResetVdsSecurIpInitializationKeyWithoutEvent()
        {
            // Sets the key to all 0xFF bytes. The ValueChanged handler is still attached here, so
            // whether an event fires depends on the text box view model.
            VdsSecurIpInitializationKey.Value = new string('F', m_Length);
        }

        /// <summary>
        ///     Unchecks this instance withot firing an event.
        /// </summary>
        public void UncheckWithoutEvent()
        {
            // Setting the field directly skips NotifyValueChanged, so the CRC is not recomputed
            // and no ValueChanged is raised, though bindings still refresh.
            if (m_IsChecked)
            {
                m_IsChecked = false;
                RaisePropertyChanged(() => IsChecked);
            }
        }

        /// <summary>
        ///     Updates the CRC value property.
        /// </summary>
        private void UpdateCrcValueProperty()
        {
            try
            {
                // Convert the hex string to an array of values
                var bytes = ConvertVdsKeyValues(VdsSecurIpInitializationKey.Value);

                // Update the crc value
                CrcValue = CalculateCrc(bytes);
            }
            catch (FormatException)
            {
                // This should never happen but just in case:
                CrcValue = "";
                var message = GetType().Name +
                              " - Method UpdateCrcValueProperty - A format exception happened when trying to calculate CRC for VDS initialization key.";
                Logger.Log(message, Category.Exception, Priority.Medium);
            }
        }

        #endregion Methods

        #region Overrides

        public override void Cleanup()
        {
            base.Cleanup();

            // Detaches from the text box before dropping it, so the child no longer calls back
            // into this instance after cleanup.
            if (m_VdsSecurIpInitializationKey != null)
            {
                m_VdsSecurIpInitializationKey.ValueChanged -= OnValueChanged;
                m_VdsSecurIpInitializationKey.Cleanup();
                m_VdsSecurIpInitializationKey = null;
            }
        }

        /// <summary>
        ///     Validates this instance.
        /// </summary>
        public override void Validate()
        {
            // Validate the VDS secur IP initialization key.
            VdsSecurIpInitializationKey.Validate();

            // Define global validation on the error property
            // Do not raise property changed on the Error property because WPF validation seems to be bugged
            if (VdsSecurIpInitializationKey.IsValid)
            {
                Error = string.Empty;
            }
            else
            {
                Error = VdsSecurIpInitializationKey.Error;
            }
        }

        /// <summary>
        ///     Begins an edit on an object.
        /// </summary>
        public override void BeginEdit()
        {
            // Copy values
            m_IsCheckedCopy = m_IsChecked;
            // A snapshot of the CRC is taken here, so CancelEdit can restore it without
            // recomputing.
            m_CrcValueCopy = m_CrcValue;

            VdsSecurIpInitializationKey.BeginEdit();
        }

        /// <summary>
        ///     Discards changes since the last System.ComponentModel.IEditableObject.BeginEdit()
        ///     call.
        /// </summary>
        public override void CancelEdit()
        {
            // Restore the copied value
            IsChecked = m_IsCheckedCopy;
            // Setting IsChecked may fire NotifyValueChanged and recompute the CRC from the
            // still-edited key. The saved CRC is assigned afterwards so it wins, and the key is
            // then rolled back.
            CrcValue = m_CrcValueCopy;

            VdsSecurIpInitializationKey.CancelEdit();
        }

        /// <summary>
        ///     Pushes changes since the last call to IEditableObject.BeginEdit to the
        ///     underlying object.
        /// </summary>
        public override void EndEdit()
        {
            // Copy values
            m_IsCheckedCopy = m_IsChecked;
            // After a commit the copies are refreshed, so a later cancel restores these committed
            // values.
            m_CrcValueCopy = m_CrcValue;

            VdsSecurIpInitializationKey.EndEdit();
        }

        /// <summary>
        ///     Notifies the value changed.
        /// </summary>
        private void NotifyValueChanged()
        {
            // Update the CRC value for future operations
            UpdateCrcValueProperty();

            // Notify other the value has changed
            if (ValueChanged != null)
            {
                ValueChanged(this, null, null);
            }
        }

        /// <summary>
        /// Relays the child text box's change so the CRC is recomputed on every key edit.
        /// </summary>
        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            NotifyValueChanged();
        }

        #endregion Overrides
    }
}
