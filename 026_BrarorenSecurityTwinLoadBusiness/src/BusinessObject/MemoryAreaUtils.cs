namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
    using log4net;

    /// <summary>
    /// Utility class for memory areas.
    /// </summary>
    public static class MemoryAreaUtils
    {
        /// <summary>
        /// Logger.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Business.Services.ServicesContract");

        /// <summary>
        /// Encoding used.
        /// </summary>
        private static readonly Encoding m_Encoding = Encoding.GetEncoding(ENCODING_CODEPAGE);

        /// <summary>
        /// The encoding code page.
        /// </summary>
        private const int ENCODING_CODEPAGE = 1252;

        /// <summary>
        /// The digit minimum value.
        /// </summary>
        private const int DIGIT_MINVALUE = 0;

        /// <summary>
        /// The digit maximum value.
        /// </summary>
        private const int DIGIT_MAXVALUE = 9;

        /// <summary>
        /// The character value: padding.
        /// </summary>
        private const char BITSFROMSTRING_PADDING_READING = 'F';

        /// <summary>
        /// The byte value: padding.
        /// </summary>
        private const byte BITSFROMSTRING_PADDING_WRITING = 0xFF;

        /// <summary>
        /// The byte value: padding.
        /// </summary>
        private const byte DEFAULT_PADDING_DIGIT = 0xFF;

        /// <summary>
        /// The byte value: padding.
        /// </summary>
        private const byte DEFAULT_PADDING_CHARACTER = 0x00;

        /// <summary>
        /// The character value: separator.
        /// </summary>
        private const char HARDWARE_ADDRESS_SEPARATOR = '|';

        /// <summary>
        /// The character value: separator.
        /// </summary>
        private const string DEFAULT_HARDWARE_ADDRESS = "00:00:00:00:00:00";

        /// <summary>
        /// The header areasize start.
        /// </summary>
        public const int HEADER_AREASIZE_START = 2;

        /// <summary>
        /// The header areasize length.
        /// </summary>
        public const int HEADER_AREASIZE_LENGTH = 3;

        /// <summary>
        /// The header areasize.
        /// </summary>
        public const int HEADER_AREASIZE = 0x10;

        /// <summary>
        /// Converts from bits to bool values
        /// </summary>
        /// <param name="holder">The byte to be converted.</param>
        /// <param name="bitIndex">The bit index.</param>
        /// <returns>The converted bit.</returns>
        public static bool GetBit(byte holder, int bitIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("MemoryAreaUtils - GetBit called.");
            }

            // BitArray numbers bits from the least significant one, so bitIndex 0 is the 0x01 bit.
            BitArray bitArray = new BitArray(new byte[] { holder });
            bool bitContent = bitArray.Get(bitIndex);

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("MemoryAreaUtils - GetBit returns " + bitContent);
            }

            return bitContent;
        }

        /// <summary>
        /// Converts from bool values to bits
        /// </summary>
        /// <param name="holder">The byte to be converted.</param>
        /// <param name="bitIndex">The bit index.</param>
        /// <param name="value">The bit to be converted.</param>
        /// <returns>The converted byte.</returns>
        private static byte SetBit(byte holder, int bitIndex, bool value)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("MemoryAreaUtils - SetBit called.");
            }

            // BitArray numbers bits from the least significant one, so bitIndex 0 is the 0x01 bit.
            BitArray bitArray = new BitArray(new byte[] { holder });
            bitArray.Set(bitIndex, value);

            byte[] resultArray = new byte[1];
            bitArray.CopyTo(resultArray, 0);

            return resultArray[0];
        }

        /// <summary>
        /// Converts from bytes to bool values
        /// </summary>
        /// <param name="array">The array from which the value will be read.</param>
        /// <param name="byteIndex">The byte index within the array.</param>
        /// <param name="bitIndex">The bit index.</param>
        /// <returns>The converted value.</returns>
        internal static bool GetBit(byte[] array, int byteIndex, int bitIndex)
        {
            if (array == null)
            {
                string errorMessage = "MemoryAreaUtils - Method GetBit - The parameter 'array' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("array", "The parameter 'array' is null.");
            }

            return GetBit(GetByte(array, byteIndex), bitIndex);
        }

        /// <summary>
        /// Converts bool to bytes
        /// </summary>
        /// <param name="array">The array in which the value will be wrote.</param>
        /// <param name="byteIndex">The byte index within the array.</param>
        /// <param name="bitIndex">The bit index.</param>
        /// <param name="value">The value to convert.</param>
        /// <returns>True if the array have been modified.</returns>
        public static bool SetBit(byte[] array, int byteIndex, int bitIndex, bool value)
        {
            if (array == null)
            {
                string errorMessage = "MemoryAreaUtils - Method SetBit - The parameter 'array' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("array", "The parameter 'array' is null.");
            }

            bool needSave = false;
            if (GetBit(array, byteIndex, bitIndex) != value)
            {
                // The byte is rewritten only when the bit actually changes, so the return value
                // marks a real modification.
                byte result = SetBit(GetByte(array, byteIndex), bitIndex, value);
                needSave = SetByte(array, byteIndex, result);
            }

            return needSave;
        }

        /// <summary>
        /// Converts from bytes to byte.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="index">The index.</param>
        /// <returns>The converted value.</returns>
        internal static byte GetByte(byte[] array, int index)
        {
            if (array == null)
            {
                string errorMessage = "MemoryAreaUtils - Method GetByte - The parameter 'array' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("array", "The parameter 'array' is null.");
            }

            return array[index];
        }

        /// <summary>
        /// Converts from bytes to byte, with the potential boundaries of the underlying value.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="index">The index.</param>
        /// <param name="maximumValue">The maximum underlying value.</param>
        /// <param name="minimumValue">The minimum underlying value.</param>
        /// <returns>The converted value.</returns>
        internal static byte GetByteAsBoundedValue(byte[] array, int index, int maximumValue, int minimumValue)
        {
            byte result = GetByte(array, index);
            // A value outside [minimumValue, maximumValue] throws MemoryAreaOutOfBoundsException,
            // which reports the index.
            AssertValueIsBetweenBounds(index, maximumValue, minimumValue, result);

            return result;
        }

        /// <summary>
        /// Converts from bytes to byte enum.
        /// </summary>
        /// <typeparam name="TEnum">The type of the enum.</typeparam>
        /// <param name="array">The array.</param>
        /// <param name="index">The index.</param>
        /// <returns>The converted value.</returns>
        internal static TEnum GetByteAsEnum<TEnum>(byte[] array, int index) where TEnum : struct
        {
            if (array == null)
            {
                string errorMessage = "MemoryAreaUtils - Method GetByteAsEnum - The parameter 'array' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("array", "The parameter 'array' is null.");
            }

            return ConvertValueAsEnum<TEnum>(GetByte(array, index));
        }

        /// <summary>
        /// Converts from bytes to byte enum, if the value is the one given as argument then change the value to the one also given as argument
        /// </summary>
        /// <typeparam name="TEnum">The type of the enum.</typeparam>
        /// <param name="array">The array.</param>
        /// <param name="index">The index.</param>
        /// <param name="swapIfPresent">The swap precondition</param>
        /// <param name="swapTo">The swap value to set.</param>
        /// <returns>The converted value.</returns>
        internal static TEnum GetByteAsEnumWithSwap<TEnum>(byte[] array, int index, TEnum swapIfPresent, TEnum swapTo) where TEnum : struct
        {
            if (array == null)
            {
                string errorMessage = "MemoryAreaUtils - Method GetByteAsEnumWithSwap - The parameter 'array' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("array", "The parameter 'array' is null.");
            }

            TEnum enumValue = GetByteAsEnum<TEnum>(array, index);
            // Only the value read is swapped. The stored byte is left unchanged.
            if (enumValue.Equals(swapIfPresent))
            {
                enumValue = swapTo;
            }

            return enumValue;
        }

        /// <summary>
        /// Converts from bytes to byte digit.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="index">The index.</param>
        /// <returns>The converted value.</returns>
        internal static int GetByteAsDigit(byte[] array, int index)
        {
            if (array == null)
            {
                string errorMessage = "MemoryAreaUtils - Method GetByteAsDigit - The parameter 'array' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("array", "The parameter 'array' is null.");
            }

            // A stored byte outside 0..9 throws rather than returning a digit.
            return Convert.ToInt32(GetByteAsBoundedValue(array, index, DIGIT_MAXVALUE, DIGIT_MINVALUE));
        }

        /// <summary>
        /// Converts from byte to bytes.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="index">The index.</param>
        /// <param name="value">The value.</param>
        /// <returns>True if the array have been modified.</returns>
        public static bool SetByte(byte[] array, int index, byte value)
        {
            if (array == null)
            {
                string errorMessage = "MemoryAreaUtils - Method SetByte - The parameter 'array' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("array", "The parameter 'array' is null.");
            }

            bool needSave = false;
            if (GetByte(array, index) != value)
            {
                array[index] = value;
                needSave = true;
            }

            return needSave;
        }

        /// <summary>
        /// Converts from byte to bytes, with the potential boundaries of the underlying value.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="index">The index.</param>
        /// <param name="maximumValue">The maximum underlying value.</param>
        /// <param name="minimumValue">The minimum underlying value.</param>
        /// <param name="value">The value.</param>
        /// <returns>True if the array have been modified.</returns>
        internal static bool SetByteAsBoundedValue(byte[] array, int index, int maximumValue, int minimumValue, byte value)
        {
            AssertValueIsBetweenBounds(index, maximumValue, minimumValue, value);

            return SetByte(array, index, value);
        }

        /// <summary>
        /// Converts from byte to byte digit.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="index">The index.</param>
        /// <param name="value">The value.</param>
        /// <returns>True if the array have been modified.</returns>
        internal static bool SetByteAsDigit(byte[] array, int index, int value)
        {
            if (array == null)
            {
                string errorMessage = "MemoryAreaUtils - Method SetByteAsDigit - The parameter 'array' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("array", "The parameter 'array' is null.");
            }

            bool needSave = false;
            // The current byte must already be 0..9, or the read throws before any write.
            if (GetByteAsDigit(array, index) != value)
            {
                // Convert.ToByte throws OverflowException for values below 0 or above 255. Values
                // from 10 to 255 fail the bounds check instead.
                needSave = SetByteAsBoundedValue(array, index, DIGIT_MAXVALUE, DIGIT_MINVALUE, Convert.ToByte(value));
            }

            return needSave;
        }

        /// <summary>
        /// Converts from byte to bytes, if the value is the one given as argument then change the value to the one also given as argument.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="index">The index.</param>
        /// <param name="value">The value.</param>
        /// <param name="swapIfPresent">The swap precondition</param>
        /// <param name="swapTo">The swap value to set.</param>
        /// <returns>True if the array have been modified.</returns>
        internal static bool SetByteWithSwap(byte[] array, int index, byte value, byte swapIfPresent, byte swapTo)
        {
            if (array == null)
            {
                string errorMessage = "MemoryAreaUtils - Method SetByteWithSwap - The parameter 'array' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("array", "The parameter 'array' is null.");
            }

            bool needSave = false;
            // The swap is applied to the value being written. This mirrors GetByteAsEnumWithSwap
            // on the read side.
            if (value == swapIfPresent)
            {
                value = swapTo;
            }

            if (GetByte(array, index) != value)
            {
                array[index] = value;
                needSave = true;
            }

            return needSave;
        }

        /// <summary>
        /// Converts from bytes to bytes.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="index">The index.</param>
        /// <param name="length">The length.</param>
        /// <returns>The converted values.</returns>
        internal static byte[] GetBytes(byte[] array, int index, int length)
        {
            if (array == null)
            {
                string errorMessage = "MemoryAreaUtils - Method GetBytes - The parameter 'array' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("array", "The parameter 'array' is null.");
            }

            // This lets index + length reach array.Length + 1. Array.Copy then throws
            // ArgumentException instead of MemoryAreaException for that case.
            if (index + length - 1 > array.Length)
            {
                string errorMessage = "MemoryAreaUtils - Method GetBytes - The parameter 'length' is outside the bounds of the array.";
                m_Logger.Error(errorMessage);

                throw new MemoryAreaException("The parameter 'length' is outside the bounds of the array.");
            }

            byte[] result = new byte[length];
            Array.Copy(array, index, result, 0, length);

            return result;
        }

        /// <summary>
        /// Converts from bytes to bytes.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="index">The index.</param>
        /// <param name="values">The values.</param>
        /// <returns>True if the array have been modified.</returns>
        public static bool SetBytes(byte[] array, int index, byte[] values)
        {
            if (array == null)
            {
                string errorMessage = "MemoryAreaUtils - Method SetBytes - The parameter 'array' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("array", "The parameter 'array' is null.");
            }

            if (values == null)
            {
                string errorMessage = "MemoryAreaUtils - Method SetBytes - The parameter 'values' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("values", "The parameter 'values' is null.");
            }

            // Same tolerance as GetBytes. An overrun by one byte is only caught by Array.Copy.
            if (index + values.Length - 1 > array.Length)
            {
                string errorMessage = "MemoryAreaUtils - Method SetBytes - The parameter 'values' is outside the bounds of the array.";
                m_Logger.Error(errorMessage);

                throw new MemoryAreaException("The parameter 'values' is outside the bounds of the array.");
            }

            bool needSave = false;
            // The copy is skipped when the bytes already match, so the return value reports a real
            // change only.
            if (!GetBytes(array, index, values.Length).SequenceEqual(values))
            {
                Array.Copy(values, 0, array, index, values.Length);
                needSave = true;
            }

            return needSave;
        }

        /// <summary>
        /// Converts from byte to ASCII string with padding characters.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="index">The index.</param>
        /// <param name="length">The length.</param>
        /// <param name="paddingCharacter">The padding character.</param>
        /// <returns>The converted value.</returns>
        internal static string GetString(byte[] array, int index, int length, byte paddingCharacter)
        {
            if (array == null)
            {
                string errorMessage = "MemoryAreaUtils - Method GetString - The parameter 'array' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("array", "The parameter 'array' is null.");
            }

            byte[] byteArray = GetBytes(array, index, length);
            string result = m_Encoding.GetString(byteArray);

            // Padding is decoded with code page 1252. The Replace call therefore matches the same
            // character that SetString wrote.
            string padding = m_Encoding.GetString(new byte[] { paddingCharacter });
            // Line breaks, NUL and the padding character are stripped anywhere in the text, not
            // only at the end. An embedded padding character in a stored value is lost on reading.
            result = result.Replace("\r\n", string.Empty).Replace("\r", string.Empty).Replace("\n", string.Empty).Replace("\0", string.Empty).Replace(padding, string.Empty);

            return result;
        }

        /// <summary>
        /// Converts from byte to digit padded string.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="index">The index.</param>
        /// <param name="length">The length.</param>
        /// <returns>The converted value.</returns>
        internal static string GetStringAsDigits(byte[] array, int index, int length)
        {
            if (array == null)
            {
                string errorMessage = "MemoryAreaUtils - Method GetStringAsDigits - The parameter 'array' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("array", "The parameter 'array' is null.");
            }

            return GetStringAsDigits(array, index, length, new Dictionary<byte, byte>());
        }

        /// <summary>
        /// Converts from byte to digit padded string.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="index">The index.</param>
        /// <param name="length">The length.</param>
        /// <param name="nonDigitValues">Non-digit acceptable values representation.</param>
        /// <returns>The converted value.</returns>
        internal static string GetStringAsDigits(byte[] array, int index, int length, IDictionary<byte, byte> nonDigitValues)
        {
            if (array == null)
            {
                string errorMessage = "MemoryAreaUtils - Method GetStringAsDigits - The parameter 'array' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("array", "The parameter 'array' is null.");
            }

            if (nonDigitValues == null)
            {
                string errorMessage = "MemoryAreaUtils - Method GetStringAsDigits - The parameter 'nonDigitValues' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("nonDigitValues", "The parameter 'nonDigitValues' is null.");
            }

            byte[] byteArray = GetBytes(array, index, length);
            StringBuilder sb = new StringBuilder();

            // A byte found in nonDigitValues becomes the mapped character. Any other byte above 9,
            // such as the 0xFF padding, is silently skipped. So {1, 2, 0xFF} reads as "12".
            byteArray.ToList().ForEach(data =>
            {
                if (nonDigitValues.ContainsKey(data))
                {
                    sb.Append(Convert.ToChar(nonDigitValues[data]));
                    return;
                }

                int digit = Convert.ToInt32(data);
                if (digit >= DIGIT_MINVALUE && digit <= DIGIT_MAXVALUE)
                {
                    sb.Append(digit);
                }
            });

            return sb.ToString();
        }

        /// <summary>
        /// Converts from byte to digit padded string, taking into account the potential structuring of the data.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="index">The index.</param>
        /// <param name="length">The length.</param>
        /// <param name="structLength">The structure length.</param>
        /// <param name="leadingCharacter">The leading character.</param>
        /// <param name="separatorCharacter">The separator character.</param>
        /// <returns>The converted value.</returns>
        internal static string GetStringAsIPAddress(byte[] array, int index, int length, int structLength, char leadingCharacter, char separatorCharacter)
        {
            if (array == null)
            {
                string errorMessage = "MemoryAreaUtils - Method GetStringAsIPAddress - The parameter 'array' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("array", "The parameter 'array' is null.");
            }

            // A structLength of 0 throws DivideByZeroException here before any check. length must
            // be an exact multiple of structLength.
            if ((length % structLength) != 0)
            {
                string errorMessage = "MemoryAreaUtils - Method GetStringAsIPAddress - The parameter 'length' is not a multiple of the parameter 'structLength'.";
                m_Logger.Error(errorMessage);

                throw new ArgumentException("The parameter 'length' is not a multiple of the parameter 'structLength'.");
            }

            if (structLength > length)
            {
                string errorMessage = "MemoryAreaUtils - Method GetStringAsIPAddress - The parameter 'structLength' can't be longer than the parameter 'length'.";
                m_Logger.Error(errorMessage);

                throw new ArgumentException("The parameter 'structLength' can't be longer than the parameter 'length'.");
            }

            StringBuilder sb = new StringBuilder();

            // Each group of structLength digit bytes becomes one field. With structLength 3 and
            // bytes {1,9,2, 0,0,1}, the fields are "192" and "001", joined as "192.001" when '.'
            // is the separator.
            for (int i = index; i < index + length; i += structLength)
            {
                string data = GetStringAsDigits(array, i, structLength);

                // A field whose bytes are all padding reads as the leading character, so an empty
                // field still shows up.
                if (string.IsNullOrEmpty(data))
                {
                    data = leadingCharacter.ToString();
                }

                sb.Append(data + separatorCharacter);
            }

            // Only the trailing separator is trimmed. Empty fields in the middle keep their
            // separators.
            return sb.ToString().TrimEnd(new char[] { separatorCharacter });
        }

        /// <summary>
        /// Converts from byte to hardware address padded string, taking into account the potential structuring of the data.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="index">The index.</param>
        /// <param name="length">The length.</param>
        /// <param name="maximumValueLength">The maximum value length.</param>
        /// <param name="separatorCharacter">The separator character.</param>
        /// <returns>The converted value.</returns>
        internal static string GetStringAsHardwareAddresses(byte[] array, int index, int length, int maximumValueLength, char separatorCharacter)
        {
            if (array == null)
            {
                string errorMessage = "MemoryAreaUtils - Method GetStringAsHardwareAddresses - The parameter 'array' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("array", "The parameter 'array' is null.");
            }

            if (length > maximumValueLength)
            {
                string errorMessage = "MemoryAreaUtils - Method GetStringAsHardwareAddresses - The parameter 'value' is outside the bounds of the array.";
                m_Logger.Error(errorMessage);

                throw new MemoryAreaException("The parameter 'value' is outside the bounds of the array.");
            }

            // The number of addresses is maximumValueLength / length - 1. With length 6 and
            // maximumValueLength 24, three slots are read, not four.
            int maximumValuesNumer = maximumValueLength / length - 1;
            IList<string> values = new List<string>();

            for (int i = 0; i < maximumValuesNumer; i++)
            {
                StringBuilder sb = new StringBuilder();
                byte[] valueToAdd = GetBytes(array, index + (i * length), length);

                for (int j = 0; j < length; j++)
                {
                    // Each byte is printed as two lower-case hex digits joined by
                    // separatorCharacter.
                    sb.Append(valueToAdd[j].ToString("X2").ToLower() + separatorCharacter);
                }

                string convertedValue = sb.ToString().TrimEnd(new char[] { separatorCharacter });
                // An all-zero address is treated as empty and skipped. That match works only when
                // separatorCharacter is ':', as in the default text.
                if (!convertedValue.Equals(DEFAULT_HARDWARE_ADDRESS))
                {
                    values.Add(convertedValue);
                }
            }

            // Addresses are joined by '|', regardless of separatorCharacter.
            return string.Join(HARDWARE_ADDRESS_SEPARATOR.ToString(CultureInfo.InvariantCulture), values);
        }

        /// <summary>
        /// Converts from bits to digit padded string, taking into account the potential structuring of the data.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="byteIndex">The byte index.</param>
        /// <param name="structNumber">The structure number.</param>
        /// <param name="bitStructLength">The bit structure length.</param>
        /// <param name="convertedStructLength">The converted structure length.</param>
        /// <param name="removePaddingOnReading">Is the padding to be removed on read</param>
        /// <returns>The converted value.</returns>
        internal static string GetStringFromBits(byte[] array, int byteIndex, int structNumber, int bitStructLength, int convertedStructLength, bool removePaddingOnReading)
        {
            if (array == null)
            {
                string errorMessage = "MemoryAreaUtils - Method GetStringFromBits - The parameter 'array' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("array", "The parameter 'array' is null.");
            }

            if ((bitStructLength * structNumber) > (8 * structNumber))
            {
                string errorMessage = "MemoryAreaUtils - Method GetStringFromBits - The parameter 'bitStructLength' is outside the bounds of the read area.";
                m_Logger.Error(errorMessage);

                throw new ArgumentException("The parameter 'bitStructLength' is outside the bounds of the read area.");
            }

            StringBuilder sb = new StringBuilder(string.Empty, structNumber * convertedStructLength);
            for (int i = 0; i < structNumber; i++)
            {
                // Two structures share one byte when bitStructLength is 4. Index i then maps to
                // byte i/2.
                int dataByteIndex = byteIndex + (bitStructLength * i / 8);
                // Even i gives dataBit = bitStructLength (the high part) and odd i gives 0 (the
                // low part). With a length of 4, i=0 reads bits 4..7 and i=1 reads bits 0..3 of
                // the same byte.
                int dataBit = bitStructLength * ((i + 1) % 2);

                // GetNumberFromBits is passed innerStructGap = dataBit and bitStructLength =
                // bitStructLength + dataBit. That way the window [dataBit, dataBit + length) is
                // read from a single byte.
                int result = GetNumberFromBits(array, dataByteIndex, 1, dataBit, bitStructLength + dataBit, convertedStructLength);
                // Each structure becomes one hex character, so a nibble holding 0xF yields "F".
                // That "F" is the padding character removed below.
                sb.Append(result.ToString("X"));
            }

            // Hex digits never contain these control characters. This removal keeps the text
            // consistent with GetString.
            string stringResult = sb.ToString().Replace("\r\n", string.Empty).Replace("\r", string.Empty).Replace("\n", string.Empty).Replace("\0", string.Empty);
            if (removePaddingOnReading)
            {
                string padding = BITSFROMSTRING_PADDING_READING.ToString(CultureInfo.InvariantCulture);
                // Every 'F' is removed, including a nibble that truly holds 15. Such a value
                // cannot be read back when padding removal is on.
                stringResult = stringResult.Replace(padding, string.Empty);
            }

            return stringResult;
        }

        /// <summary>
        /// Converts from byte to ASCII string with default values.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="index">The index.</param>
        /// <param name="length">The length.</param>
        /// <returns>The converted value.</returns>
        internal static string GetString(byte[] array, int index, int length)
        {
            return GetString(array, index, length, DEFAULT_PADDING_CHARACTER);
        }

        /// <summary>
        /// Converts from string to byte.
        /// </summary>
        /// <param name="array">The array in which the value will be wrote.</param>
        /// <param name="index">The index within the array.</param>
        /// <param name="value">The value to convert.</param>
        /// <param name="maximumValueLength">The max value length.</param>
        /// <param name="paddingCharacter">The padding.</param>
        /// <returns>True if the array have been modified.</returns>
        internal static bool SetString(byte[] array, int index, string value, int maximumValueLength, byte paddingCharacter)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("MemoryAreaUtils - SetString called.");
            }

            if (array == null)
            {
                string errorMessage = "MemoryAreaUtils - Method SetString - The parameter 'array' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("array", "The parameter 'array' is null.");
            }

            if (value == null)
            {
                string errorMessage = "MemoryAreaUtils - Method SetString - The parameter 'value' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("value", "The parameter 'value' is null.");
            }

            if (value.Length > maximumValueLength)
            {
                string errorMessage = "MemoryAreaUtils - Method SetString - The parameter 'value' is outside the bounds of the array.";
                m_Logger.Error(errorMessage);

                throw new MemoryAreaException("The parameter 'value' is outside the bounds of the array.");
            }

            bool needSave = false;
            // The stored text is read through maximumValueLength bytes, with padding stripped,
            // before the comparison. Values that differ only in stripped characters count as equal
            // and nothing is written.
            if (!string.Equals(GetString(array, index, maximumValueLength, paddingCharacter), value))
            {
                // We work with a larger buffer which will let us pad all unused bytes with the specified value.
                byte[] temporaryArray = new byte[maximumValueLength];
                for (int i = 0; i < maximumValueLength; i++)
                {
                    temporaryArray[i] = paddingCharacter;
                }

                try
                {
                    // Don't limit the length of the copy as passing a string whose length is > maximumValueLength would crash.
                    m_Encoding.GetBytes(value, 0, value.Length, temporaryArray, 0);
                    // The whole maximumValueLength span is written, padding included.
                    needSave = SetBytes(array, index, temporaryArray);
                }
                catch (ArgumentOutOfRangeException exception)
                {
                    throw new MemoryAreaException("An argument out of range exception occurs: " + exception.Message, exception);
                }
                catch (EncoderFallbackException exception)
                {
                    throw new MemoryAreaException("An encoder fallback exception occurs: " + exception.Message, exception);
                }
                catch (ArgumentException exception)
                {
                    throw new MemoryAreaException("An argument exception occurs: " + exception.Message, exception);
                }
            }

            return needSave;
        }

        /// <summary>
        /// Converts from string to byte-digit.
        /// </summary>
        /// <param name="array">The array in which the value will be wrote.</param>
        /// <param name="index">The index within the array.</param>
        /// <param name="value">The value to convert.</param>
        /// <param name="maximumValueLength">The maximal length of the value.</param>
        /// <returns>True if the array have been modified.</returns>
        public static bool SetStringFromDigits(byte[] array, int index, string value, int maximumValueLength)
        {
            return SetStringFromDigits(array, index, value, maximumValueLength, maximumValueLength, new Dictionary<byte, byte>());
        }

        /// <summary>
        /// Converts from string to byte-digit.
        /// </summary>
        /// <param name="array">The array in which the value will be wrote.</param>
        /// <param name="index">The index within the array.</param>
        /// <param name="value">The value to convert.</param>
        /// <param name="maximumValueLength">The maximal length of the value.</param>
        /// <param name="nonDigitValues">Non-digit acceptable values.</param>
        /// <returns>True if the array have been modified.</returns>
        public static bool SetStringFromDigits(byte[] array, int index, string value, int maximumValueLength, IDictionary<byte, byte> nonDigitValues)
        {
            return SetStringFromDigits(array, index, value, maximumValueLength, maximumValueLength, nonDigitValues);
        }

        /// <summary>
        /// Converts from string to byte-digit.
        /// </summary>
        /// <param name="array">The array in which the value will be wrote.</param>
        /// <param name="index">The index within the array.</param>
        /// <param name="value">The value to convert.</param>
        /// <param name="intendedValueLength">The preferred length of the value.</param>
        /// <param name="maximumValueLength">The maximal length of the value.</param>
        /// <returns>True if the array have been modified.</returns>
        public static bool SetStringFromDigits(byte[] array, int index, string value, int intendedValueLength, int maximumValueLength)
        {
            return SetStringFromDigits(array, index, value, intendedValueLength, maximumValueLength, new Dictionary<byte, byte>());
        }

        /// <summary>
        /// Converts from string to byte-digit.
        /// </summary>
        /// <param name="array">The array in which the value will be wrote.</param>
        /// <param name="index">The index within the array.</param>
        /// <param name="value">The value to convert.</param>
        /// <param name="intendedValueLength">The preferred length of the value.</param>
        /// <param name="maximumValueLength">The maximal length of the value.</param>
        /// <param name="nonDigitValues">Non-digit acceptable values.</param>
        /// <returns>True if the array have been modified.</returns>
        public static bool SetStringFromDigits(byte[] array, int index, string value, int intendedValueLength, int maximumValueLength, IDictionary<byte, byte> nonDigitValues)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("MemoryAreaUtils - SetStringFromDigits called.");
            }

            if (array == null)
            {
                string errorMessage = "MemoryAreaUtils - Method SetStringFromDigits - The parameter 'array' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("array", "The parameter 'array' is null.");
            }

            if (value == null)
            {
                string errorMessage = "MemoryAreaUtils - Method SetStringFromDigits - The parameter 'value' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("value", "The parameter 'value' is null.");
            }

            if (nonDigitValues == null)
            {
                string errorMessage = "MemoryAreaUtils - Method SetStringFromDigits - The parameter 'nonDigitValues' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("nonDigitValues", "The parameter 'nonDigitValues' is null.");
            }

            if (value.Length > intendedValueLength)
            {
                string errorMessage = "MemoryAreaUtils - Method SetStringFromDigits - The parameter 'value' is outside the bounds of the array.";
                m_Logger.Error(errorMessage);

                throw new MemoryAreaException("The parameter 'value' is outside the bounds of the array.");
            }

            if (value.Length > maximumValueLength)
            {
                string errorMessage = "MemoryAreaUtils - Method SetStringFromDigits - The parameter 'value' is outside the bounds of the array.";
                m_Logger.Error(errorMessage);

                throw new MemoryAreaException("The parameter 'value' is outside the bounds of the array.");
            }

            bool needSave = false;
            // The stored value is read with intendedValueLength, but the write below always covers
            // maximumValueLength bytes.
            if (!string.Equals(GetStringAsDigits(array, index, intendedValueLength, nonDigitValues), value))
            {
                // We work with a larger buffer which will let us pad all unused bytes with 0xFF.
                byte[] temporaryArray = new byte[maximumValueLength];
                for (int i = 0; i < maximumValueLength; i++)
                {
                    temporaryArray[i] = DEFAULT_PADDING_DIGIT;
                }

                try
                {
                    // Don't limit the length of the copy as passing a string whose length is > maximumValueLength would crash.
                    value.ToList().ConvertAll(current =>
                    {
                        byte result = DEFAULT_PADDING_DIGIT;
                        // Convert.ToByte(char) throws OverflowException for characters above 255.
                        // That exception is wrapped below.
                        byte currentValue = Convert.ToByte(current);

                        // char.IsDigit also accepts non-ASCII Unicode digits. int.Parse then
                        // raises a FormatException for them.
                        if (char.IsDigit(current))
                        {
                            result = Convert.ToByte(int.Parse(current.ToString(CultureInfo.InvariantCulture)));
                        }
                        else
                        {
                            // A non-digit character without a mapping stays 0xFF, which means it
                            // is dropped rather than rejected.
                            if (nonDigitValues.ContainsKey(currentValue))
                            {
                                result = nonDigitValues[currentValue];
                            }
                        }

                        return result;
                    }).ToArray().CopyTo(temporaryArray, 0);

                    needSave = SetBytes(array, index, temporaryArray);
                }
                catch (ArgumentOutOfRangeException exception)
                {
                    throw new MemoryAreaException("An argument out of range exception occurs: " + exception.Message, exception);
                }
                catch (ArgumentException exception)
                {
                    throw new MemoryAreaException("An argument exception occurs: " + exception.Message, exception);
                }
                catch (FormatException exception)
                {
                    throw new MemoryAreaException("An format exception occurs: " + exception.Message, exception);
                }
                catch (OverflowException exception)
                {
                    throw new MemoryAreaException("An overflow exception occurs: " + exception.Message, exception);
                }
            }

            return needSave;
        }

        /// <summary>
        /// Converts from string to byte-digit with potential data structuring.
        /// </summary>
        /// <param name="array">The array in which the value will be wrote.</param>
        /// <param name="index">The index within the array.</param>
        /// <param name="length">The length.</param>
        /// <param name="structLength">The data structure length.</param>
        /// <param name="value">The value to convert.</param>
        /// <param name="maximumValueLength">The maximal length of the value.</param>
        /// <param name="leadingCharacter">Character to use to 0-padding the last structure.</param>
        /// <param name="separatorCharacter">Separator character.</param>
        /// <returns>True if the array have been modified.</returns>
        public static bool SetStringFromIPAddress(byte[] array, int index, int length, int structLength, string value, int maximumValueLength, char leadingCharacter, char separatorCharacter)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("MemoryAreaUtils - SetStringFromIPAddress called.");
            }

            if (array == null)
            {
                string errorMessage = "MemoryAreaUtils - Method SetStringFromIPAddress - The parameter 'array' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("array", "The parameter 'array' is null.");
            }

            if (value == null)
            {
                string errorMessage = "MemoryAreaUtils - Method SetStringFromIPAddress - The parameter 'value' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("value", "The parameter 'value' is null.");
            }

            // The check is on the dotted input, not on the padded digit string. The padded string
            // can still exceed maximumValueLength and throw in SetStringFromDigits.
            if (value.Length > maximumValueLength)
            {
                string errorMessage = "MemoryAreaUtils - Method SetStringFromIPAddress - The parameter 'value' is outside the bounds of the array.";
                m_Logger.Error(errorMessage);

                throw new MemoryAreaException("The parameter 'value' is outside the bounds of the array.");
            }

            if (structLength > length)
            {
                string errorMessage = "MemoryAreaUtils - Method SetStringFromIPAddress - The parameter 'structLength' can't be longer than the parameter 'length'.";
                m_Logger.Error(errorMessage);

                throw new ArgumentException("The parameter 'structLength' can't be longer than the parameter 'length'.");
            }

            bool needSave = false;
            // The read-back string keeps leading zeros such as "001". A value written as "1" never
            // matches it, so the field is always rewritten.
            if (GetStringAsIPAddress(array, index, length, structLength, leadingCharacter, separatorCharacter) != value)
            {
                StringBuilder sb = new StringBuilder();

                string[] parts = value.Split(separatorCharacter);
                foreach (string part in parts)
                {
                    // Each field is left-padded to structLength, so "1" with leading '0' becomes
                    // "001". A field longer than structLength shifts every later field.
                    string paddedPart = part.PadLeft(structLength, leadingCharacter);
                    sb.Append(paddedPart);
                }

                // The padded digits are written over maximumValueLength bytes. Positions not
                // covered are filled with 0xFF.
                needSave = SetStringFromDigits(array, index, sb.ToString(), maximumValueLength);
            }

            return needSave;
        }

        /// <summary>
        /// Converts from string to byte-digit with potential data structuring.
        /// </summary>
        /// <param name="array">The array in which the value will be wrote.</param>
        /// <param name="index">The index within the array.</param>
        /// <param name="length">The length.</param>
        /// <param name="value">The value to convert.</param>
        /// <param name="maximumValueLength">The maximal length of the value.</param>
        /// <param name="separatorCharacter">Separator character.</param>
        /// <returns>True if the array have been modified.</returns>
        public static bool SetStringFromHardwareAddresses(byte[] array, int index, int length, string value, int maximumValueLength, char separatorCharacter)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("MemoryAreaUtils - SetStringFromHardwareAddresses called.");
            }

            if (array == null)
            {
                string errorMessage = "MemoryAreaUtils - Method SetStringFromHardwareAddresses - The parameter 'array' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("array", "The parameter 'array' is null.");
            }

            if (value == null)
            {
                string errorMessage = "MemoryAreaUtils - Method SetStringFromHardwareAddresses - The parameter 'value' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("value", "The parameter 'value' is null.");
            }

            if (value.Length > maximumValueLength)
            {
                string errorMessage = "MemoryAreaUtils - Method SetStringFromHardwareAddresses - The parameter 'value' is outside the bounds of the array.";
                m_Logger.Error(errorMessage);

                throw new MemoryAreaException("The parameter 'value' is outside the bounds of the array.");
            }

            bool needSave = false;
            // Case is ignored because the read side produces lower-case hex, while the input may
            // be upper-case.
            if (!string.Equals(GetStringAsHardwareAddresses(array, index, length, maximumValueLength, separatorCharacter), value, StringComparison.CurrentCultureIgnoreCase))
            {
                byte[] pad = new byte[maximumValueLength];
                // The whole area is cleared to zero first, so removed addresses read back as the
                // skipped all-zero value.
                SetBytes(array, index, pad);

                string[] values = value.Split(HARDWARE_ADDRESS_SEPARATOR);
                for (int i = 0; i < values.Length; i++)
                {
                    byte[] valueToSet = new byte[length];
                    string[] parts = values[i].Split(separatorCharacter);
                    for (int j = 0; j < Math.Min(length, parts.Length); j++)
                    {
                        // Each part is parsed as base-16 hex through HEADER_AREASIZE. Parts beyond
                        // length are ignored, and missing parts stay zero.
                        valueToSet[j] = Convert.ToByte(parts[j], HEADER_AREASIZE);
                    }

                    // needSave keeps only the result of the last address written. Earlier changes,
                    // and the clearing write above, do not affect it.
                    needSave = SetBytes(array, index + (i * length), valueToSet);
                }
            }

            return needSave;
        }

        /// <summary>
        /// Converts from string to byte-bits with potential data structuring.
        /// </summary>
        /// <param name="array">The array in which the value will be wrote.</param>
        /// <param name="byteIndex">The byte index within the array.</param>
        /// <param name="bitStructLength">The bit structure length.</param>
        /// <param name="convertedStructLength">The converted structure length.</param>
        /// <param name="value">The value to convert.</param>
        /// <param name="maximumValueLength">The maximal length of the value.</param>
        /// <param name="removePaddingOnReading">Is the padding to be removed on read.</param>
        /// <returns>True if the array have been modified.</returns>
        public static bool SetBitsFromString(byte[] array, int byteIndex, int bitStructLength, int convertedStructLength, string value, int maximumValueLength, bool removePaddingOnReading)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("MemoryAreaUtils - SetBitsFromString called.");
            }

            if (array == null)
            {
                string errorMessage = "MemoryAreaUtils - Method SetBitsFromString - The parameter 'array' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("array", "The parameter 'array' is null.");
            }

            if (value == null)
            {
                string errorMessage = "MemoryAreaUtils - Method SetBitsFromString - The parameter 'value' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("value", "The parameter 'value' is null.");
            }

            // Size check in bytes, using integer division. With 5 nibble characters and a length
            // of 4, (5*4)/8 = 2 bytes, so an odd trailing nibble is not counted.
            if (((value.Length * bitStructLength) / 8) > maximumValueLength)
            {
                string errorMessage = "MemoryAreaUtils - Method SetBitsFromString - The parameter 'value' is outside the bounds of the array.";
                m_Logger.Error(errorMessage);

                throw new MemoryAreaException("The parameter 'value' is outside the bounds of the array.");
            }

            bool needSave = false;
            int bitStructNumber = value.Length;
            // The comparison reads value.Length structures. A longer value previously stored past
            // that range is not part of the equality check.
            if (!string.Equals(GetStringFromBits(array, byteIndex, bitStructNumber, bitStructLength, convertedStructLength, removePaddingOnReading), value))
            {
                byte[] temporaryArray = new byte[maximumValueLength];
                for (int i = 0; i < maximumValueLength; i++)
                {
                    temporaryArray[i] = BITSFROMSTRING_PADDING_WRITING;
                }

                // The whole area is first filled with 0xFF, so unused nibbles read back as 'F'.
                // needSave is taken from this step and from the bit writes below.
                needSave = SetBytes(array, byteIndex, temporaryArray);

                for (int i = 0; i < bitStructNumber; i++)
                {
                    int dataByteIndex = byteIndex + (bitStructLength * i / 8);
                    int dataBit = bitStructLength * ((i + 1) % 2);

                    // Each character is parsed as one hex digit (base 16 through HEADER_AREASIZE).
                    // A non-hex character throws FormatException, which is not wrapped here.
                    needSave = SetBitsFromNumber(array, dataByteIndex, dataBit, bitStructLength + dataBit, Convert.ToByte(value[i].ToString(CultureInfo.InvariantCulture), HEADER_AREASIZE)) || needSave;
                }
            }

            return needSave;
        }

        /// <summary>
        /// Converts from string to bytes with default values.
        /// </summary>
        /// <param name="array">The array in which the value will be wrote.</param>
        /// <param name="index">The index within the array.</param>
        /// <param name="value">The value to convert.</param>
        /// <param name="maximumValueLength">The max value length.</param>
        /// <returns>True if the array have been modified.</returns>
        public static bool SetString(byte[] array, int index, string value, int maximumValueLength)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("MemoryAreaUtils - SetString called.");
            }

            return SetString(array, index, value, maximumValueLength, DEFAULT_PADDING_CHARACTER);
        }

        /// <summary>
        /// Converts from bytes to number.
        /// </summary>
        /// <param name="array">The array to be converted.</param>
        /// <returns>The converted value.</returns>
        public static int GetNumberFromBytes(byte[] array)
        {
            if (array == null)
            {
                string errorMessage = "MemoryAreaUtils - Method GetNumberFromBytes - The parameter 'array' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("array", "The parameter 'array' is null.");
            }

            int result = 0x00;
            for (int i = 0; i < array.Length; i++)
            {
                // Big-endian: the first byte is most significant. {0x01, 0x02} gives 0x0102 = 258.
                // More than 4 bytes shifts bits out of the int.
                result = result | (array[i] << (8 * ((array.Length - 1) - i)));
            }

            return result;
        }

        /// <summary>
        /// Converts from bytes to number.
        /// </summary>
        /// <param name="array">The array to be converted.</param>
        /// <param name="index">The index.</param>
        /// <param name="length">The length.</param>
        /// <returns>The converted value.</returns>
        internal static int GetNumberFromBytes(byte[] array, int index, int length)
        {
            if (array == null)
            {
                string errorMessage = "MemoryAreaUtils - Method GetNumberFromBytes - The parameter 'array' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("array", "The parameter 'array' is null.");
            }

            return GetNumberFromBytes(GetBytes(array, index, length));
        }

        /// <summary>
        /// Converts from bytes to number as reversed.
        /// </summary>
        /// <param name="array">The array to be converted.</param>
        /// <param name="index">The index.</param>
        /// <param name="length">The length.</param>
        /// <returns>The converted value.</returns>
        internal static int GetNumberFromBytesReversed(byte[] array, int index, int length)
        {
            if (array == null)
            {
                string errorMessage = "MemoryAreaUtils - Method GetNumberFromBytesReversed - The parameter 'array' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("array", "The parameter 'array' is null.");
            }

            byte[] values = GetBytes(array, index, length);
            // Reversing first makes this little-endian. {0x01, 0x02} gives 0x0201 = 513.
            Array.Reverse(values);

            return GetNumberFromBytes(values);
        }

        /// <summary>
        /// Converts from bits to digit padded string.
        /// </summary>
        /// <param name="array">The array to be converted.</param>
        /// <param name="byteIndex">The byte index.</param>
        /// <param name="structNumber">The structure number.</param>
        /// <param name="bitStructLength">The bit structure length.</param>
        /// <param name="convertedStructLength">The converted structure length.</param>
        /// <returns>The converted value.</returns>
        internal static int GetNumberFromBits(byte[] array, int byteIndex, int structNumber, int bitStructLength, int convertedStructLength)
        {
            return GetNumberFromBits(array, byteIndex, structNumber, 0, bitStructLength, convertedStructLength);
        }

        /// <summary>
        /// Converts from bits to digit padded string.
        /// </summary>
        /// <param name="array">The array to be converted.</param>
        /// <param name="byteIndex">The byte index.</param>
        /// <param name="structNumber">The structure number.</param>
        /// <param name="innerStructGap">The inner structure gap.</param>
        /// <param name="bitStructLength">The bit structure length.</param>
        /// <param name="convertedStructLength">The converted structure length.</param>
        /// <returns>The converted value.</returns>
        internal static int GetNumberFromBits(byte[] array, int byteIndex, int structNumber, int innerStructGap, int bitStructLength, int convertedStructLength)
        {
            if (array == null)
            {
                string errorMessage = "MemoryAreaUtils - Method GetNumberFromBits - The parameter 'array' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("array", "The parameter 'array' is null.");
            }

            if (innerStructGap > bitStructLength)
            {
                string errorMessage = "MemoryAreaUtils - Method GetNumberFromBits - The parameter 'innerStructGap' can't be longer than the parameter 'bitStructLength'.";
                m_Logger.Error(errorMessage);

                throw new ArgumentException("The parameter 'innerStructGap' can't be longer than the parameter 'bitStructLength'.");
            }

            // For a positive structNumber this only rejects a bitStructLength above 8. Each
            // structure is read from its own byte.
            if ((bitStructLength * structNumber) > (8 * structNumber))
            {
                string errorMessage = "MemoryAreaUtils - Method GetNumberFromBits - The parameter 'bitStructLength' is outside the bounds of the read area.";
                m_Logger.Error(errorMessage);

                throw new ArgumentException("The parameter 'bitStructLength' is outside the bounds of the read area.");
            }

            StringBuilder sb = new StringBuilder(string.Empty, structNumber * convertedStructLength);
            byte[] values = GetBytes(array, byteIndex, structNumber);
            Array.Reverse(values);
            BitArray bitArray = new BitArray(values);
            // The bytes were reversed before the BitArray was built, so BitArray index 0 is the
            // least significant bit of the last byte. Walking i downward emits the structure from
            // the first byte first.
            for (int i = structNumber - 1; i >= 0; i--)
            {
                BitArray innerBitArray = new BitArray(bitStructLength);
                for (int j = innerStructGap; j < bitStructLength; j++)
                {
                    // Bits below innerStructGap are dropped and the rest are shifted down to bit
                    // 0. With a gap of 4 and a length of 8, only the high nibble of the byte is
                    // kept.
                    innerBitArray.Set(j - innerStructGap, bitArray.Get((i * bitStructLength) + j));
                }

                byte[] resultArray = new byte[1];
                // CopyTo into a single byte keeps only the low 8 bits of the structure. Any wider
                // structure is cut to one byte here.
                innerBitArray.CopyTo(resultArray, 0);
                sb.Append(resultArray[0].ToString(CultureInfo.InvariantCulture).PadLeft(convertedStructLength, '0'));
            }

            // The digit groups are concatenated and parsed as one decimal number, not combined as
            // binary. With two structures of values 1 and 23 and convertedStructLength 2, the text
            // is "0123" and the result is 123.
            return Convert.ToInt32(sb.ToString(), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts from bytes to digit padded string without the first byte.
        /// </summary>
        /// <param name="array">The array to be converted.</param>
        /// <param name="byteIndex">The byte index.</param>
        /// <param name="innerStructGap">The inner structure gap.</param>
        /// <param name="bitStructLength">The bit structure length.</param>
        /// <param name="resultingStructLength">The resulting structure length.</param>
        /// <returns>The converted value.</returns>
        internal static int GetNumberFromBytesInnerBits(byte[] array, int byteIndex, int innerStructGap, int bitStructLength, int resultingStructLength)
        {
            if (array == null)
            {
                string errorMessage = "MemoryAreaUtils - Method GetNumberFromBytesInnerBits - The parameter 'array' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("array", "The parameter 'array' is null.");
            }

            if (innerStructGap > bitStructLength)
            {
                string errorMessage = "MemoryAreaUtils - Method GetNumberFromBytesInnerBits - The parameter 'innerStructGap' can't be longer than the parameter 'bitStructLength'.";
                m_Logger.Error(errorMessage);

                throw new ArgumentException("The parameter 'innerStructGap' can't be longer than the parameter 'bitStructLength'.");
            }

            StringBuilder sb = new StringBuilder(string.Empty);
            // One byte more than bitStructLength/8 is read, matching SetBytesInnerBitsFromNumber.
            // The structure can therefore start inside the first byte.
            int bytesLength = bitStructLength / 8;
            BitArray bitArray = new BitArray(GetBytes(array, byteIndex, 1 + bytesLength));

            BitArray innerBitArray = new BitArray(resultingStructLength);
            for (int j = innerStructGap; j < bitStructLength; j++)
            {
                innerBitArray.Set(j - innerStructGap, bitArray.Get(j));
            }

            byte[] resultArray = new byte[1];
            // Only the low 8 bits of resultingStructLength reach the result, because the copy
            // targets one byte.
            innerBitArray.CopyTo(resultArray, 0);
            sb.Append(resultArray[0].ToString(CultureInfo.InvariantCulture));

            return Convert.ToInt32(sb.ToString(), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts from bits to digit padded string without the first byte.
        /// </summary>
        /// <param name="array">The array to be converted.</param>
        /// <param name="byteIndex">The byte index.</param>
        /// <param name="structLength">The bit structure length.</param>
        /// <param name="value">The value to convert.</param>
        /// <returns>True if the array have been modified.</returns>
        public static bool SetBitsFromNumber(byte[] array, int byteIndex, int structLength, byte value)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("MemoryAreaUtils - SetBitsFromNumber called.");
            }

            return SetBitsFromNumber(array, byteIndex, 0, structLength, value);
        }

        /// <summary>
        /// Converts from bits to digit padded string without the first byte.
        /// </summary>
        /// <param name="array">The array to be converted.</param>
        /// <param name="byteIndex">The byte index.</param>
        /// <param name="structGap">The bit structure gap.</param>
        /// <param name="structLength">The bit structure length.</param>
        /// <param name="value">The value to convert.</param>
        /// <returns>True if the array have been modified.</returns>
        public static bool SetBitsFromNumber(byte[] array, int byteIndex, int structGap, int structLength, byte value)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("MemoryAreaUtils - SetBitsFromNumber called.");
            }

            if (array == null)
            {
                string errorMessage = "MemoryAreaUtils - Method SetBitsFromNumber - The parameter 'array' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("array", "The parameter 'array' is null.");
            }

            // A structure shorter than 8 bits still needs one whole byte to hold its bits.
            int bytesLength = structLength / 8;
            if (bytesLength == 0)
            {
                bytesLength = 1;
            }

            return SetBitsFromNumberShared(array, byteIndex, bytesLength, structGap, structLength, value);
        }

        /// <summary>
        /// Converts from bytes to digit padded string without the first byte.
        /// </summary>
        /// <param name="array">The array to be converted.</param>
        /// <param name="byteIndex">The byte index.</param>
        /// <param name="structGap">The bit structure gap.</param>
        /// <param name="structLength">The bit structure length.</param>
        /// <param name="value">The value to convert.</param>
        /// <returns>True if the array have been modified.</returns>
        public static bool SetBytesInnerBitsFromNumber(byte[] array, int byteIndex, int structGap, int structLength, byte value)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("MemoryAreaUtils - SetBytesInnerBitsFromNumber called.");
            }

            if (array == null)
            {
                string errorMessage = "MemoryAreaUtils - Method SetBytesInnerBitsFromNumber - The parameter 'array' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("array", "The parameter 'array' is null.");
            }

            int bytesLength = structLength / 8;
            // One extra byte is included. That lets a structure that starts after a gap spill into
            // the following byte.
            int bytesLengthWithBitAtBeginning = 1 + bytesLength;

            return SetBitsFromNumberShared(array, byteIndex, bytesLengthWithBitAtBeginning, structGap, structLength, value);
        }

        /// <summary>
        /// Converts from bits to digit padded string without the first byte.
        /// </summary>
        /// <param name="array">The array to be converted.</param>
        /// <param name="byteIndex">The byte index.</param>
        /// <param name="bytesLength">The bytes length.</param>
        /// <param name="structGap">The bit structure gap.</param>
        /// <param name="structLength">The bit structure length.</param>
        /// <param name="value">The value to convert.</param>
        /// <returns>True if the array have been modified.</returns>
        private static bool SetBitsFromNumberShared(byte[] array, int byteIndex, int bytesLength, int structGap, int structLength, byte value)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("MemoryAreaUtils - SetBitsFromNumberShared called.");
            }

            if (array == null)
            {
                string errorMessage = "MemoryAreaUtils - Method SetBitsFromNumberShared - The parameter 'array' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("array", "The parameter 'array' is null.");
            }

            bool needSave = false;
            byte[] values = GetBytes(array, byteIndex, bytesLength);

            BitArray bitArrayHolder = new BitArray(new byte[] { value });
            // values is only bytesLength long. Setting a bit index at or above bytesLength*8
            // throws ArgumentOutOfRangeException.
            BitArray bitArray = new BitArray(values);
            for (int j = structGap; j < structLength; j++)
            {
                // Bit j of the target takes bit (j - structGap) of value. With structGap 4 and
                // structLength 8, the low nibble of value goes into bits 4..7.
                bitArray.Set(j, bitArrayHolder.Get(j - structGap));
            }

            byte[] resultArray = new byte[bytesLength];
            // All other bits of the target bytes are kept, because the BitArray started from the
            // current contents.
            bitArray.CopyTo(resultArray, 0);

            if (!GetBytes(array, byteIndex, resultArray.Length).SequenceEqual(resultArray))
            {
                needSave = SetBytes(array, byteIndex, resultArray);
            }

            return needSave;
        }

        /// <summary>
        /// Converts from number to the bytes.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="index">The index.</param>
        /// <param name="length">The length.</param>
        /// <param name="value">The value.</param>
        /// <returns>True if the array have been modified.</returns>
        public static bool SetBytesFromNumber(byte[] array, int index, int length, int value)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("MemoryAreaUtils - SetBytesFromNumber called.");
            }

            if (array == null)
            {
                string errorMessage = "MemoryAreaUtils - Method SetBytesFromNumber - The parameter 'array' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("array", "The parameter 'array' is null.");
            }

            bool needSave = false;
            byte[] newArray = new byte[length];
            for (int i = 0; i < length; i++)
            {
                // Shift is (length - i - 1) * 8, so bytes are written most significant first.
                // length 2 with 258 gives {0x01, 0x02}. Bits above length*8 are dropped.
                int shift = (length - i - 1) << 3;
                newArray[i] = (byte)((value >> shift) & 0x000000FF);
            }

            if (!GetBytes(array, index, newArray.Length).SequenceEqual(newArray))
            {
                needSave = SetBytes(array, index, newArray);
            }

            return needSave;
        }

        /// <summary>
        /// Converts from number to the bytes, reversed.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="index">The index.</param>
        /// <param name="length">The length.</param>
        /// <param name="value">The value.</param>
        /// <returns>True if the array have been modified.</returns>
        public static bool SetBytesFromNumberReversed(byte[] array, int index, int length, int value)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("MemoryAreaUtils - SetBytesFromNumberReversed called.");
            }

            // BitConverter gives the machine byte order, which is little-endian on the usual .NET
            // platforms. The first length bytes are then the low-order bytes.
            byte[] results = BitConverter.GetBytes(value);
            // length must not exceed 4, the size of an int. Beyond that results[i] throws.
            byte[] resultsReversedInput = new byte[length];

            for (int i = 0; i < length; i++)
            {
                resultsReversedInput[i] = results[i];
            }

            // The low bytes are reversed and reassembled. SetBytesFromNumber, which writes
            // big-endian, then stores the original value least significant byte first. length 2
            // with 258 stores {0x02, 0x01}.
            Array.Reverse(resultsReversedInput);
            byte[] resultsReversedOutput = new byte[results.Length];
            for (int j = 0; j < length; j++)
            {
                resultsReversedOutput[j] = resultsReversedInput[j];
            }

            int valueOut = BitConverter.ToInt32(resultsReversedOutput, 0);

            return SetBytesFromNumber(array, index, length, valueOut);
        }

        /// <summary>
        /// Converts from bits to given enum value.
        /// </summary>
        /// <param name="array">The array to be converted.</param>
        /// <param name="byteIndex">The byte index.</param>
        /// <param name="structNumber">The structure number.</param>
        /// <param name="bitStructLength">The bit structure length.</param>
        /// <param name="convertedStructLength">The converted structure length.</param>
        /// <typeparam name="TEnum">The enumeration type.</typeparam>
        /// <returns>The converted value.</returns>
        internal static TEnum GetValueFromBits<TEnum>(byte[] array, int byteIndex, int structNumber, int bitStructLength, int convertedStructLength) where TEnum : struct
        {
            return GetValueFromBits<TEnum>(array, byteIndex, structNumber, 0, bitStructLength, convertedStructLength);
        }

        /// <summary>
        /// Converts from bits to given enum value.
        /// </summary>
        /// <param name="array">The array to be converted.</param>
        /// <param name="byteIndex">The byte index.</param>
        /// <param name="structNumber">The structure number.</param>
        /// <param name="innerStructGap">The inner structure gap.</param>
        /// <param name="bitStructLength">The bit structure length.</param>
        /// <param name="convertedStructLength">The converted structure length.</param>
        /// <typeparam name="TEnum">The enumeration type.</typeparam>
        /// <returns>The converted value.</returns>
        internal static TEnum GetValueFromBits<TEnum>(byte[] array, int byteIndex, int structNumber, int innerStructGap, int bitStructLength, int convertedStructLength) where TEnum : struct
        {
            if (array == null)
            {
                string errorMessage = "MemoryAreaUtils - Method GetValueFromBits - The parameter 'array' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("array", "The parameter 'array' is null.");
            }

            if (innerStructGap > bitStructLength)
            {
                string errorMessage = "MemoryAreaUtils - Method GetValueFromBits - The parameter 'innerStructGap' can't be longer than the parameter 'bitStructLength'.";
                m_Logger.Error(errorMessage);

                throw new ArgumentException("The parameter 'innerStructGap' can't be longer than the parameter 'bitStructLength'.");
            }

            if ((bitStructLength * structNumber) > (8 * structNumber))
            {
                string errorMessage = "MemoryAreaUtils - Method GetValueFromBits - The parameter 'bitStructLength' is outside the bounds of the read area.";
                m_Logger.Error(errorMessage);

                throw new ArgumentException("The parameter 'bitStructLength' is outside the bounds of the read area.");
            }

            TEnum result = ConvertValueAsEnum<TEnum>(GetNumberFromBits(array, byteIndex, structNumber, innerStructGap, bitStructLength, convertedStructLength));

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("MemoryAreaUtils - Method GetValueFromBits returns " + result);
            }

            return result;
        }

        /// <summary>
        /// Sets the new length of the memory area array.
        /// </summary>
        /// <param name="inputArray">The input array.</param>
        /// <param name="resultArray">The result array.</param>
        /// <param name="newLength">The new length.</param>
        /// <returns>True if the array have been modified.</returns>
        internal static bool SetNewMemoryAreaLength(byte[] inputArray, out byte[] resultArray, int newLength)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("MemoryAreaUtils - SetNewMemoryAreaLength called.");
            }

            if (inputArray == null)
            {
                string errorMessage = "MemoryAreaUtils - Method SetNewMemoryAreaLength - The parameter 'inputArray' is null.";
                m_Logger.Error(errorMessage);

                throw new ArgumentNullException("inputArray", "The parameter 'inputArray' is null.");
            }

            // The area may not be shorter than HEADER_AREASIZE (16 bytes).
            if (newLength < HEADER_AREASIZE)
            {
                string errorMessage = "MemoryAreaUtils - Method SetNewMemoryAreaLength - The parameter 'newLength' is outside the bounds of the array.";
                m_Logger.Error(errorMessage);

                throw new MemoryAreaException("The parameter 'newLength' is outside the bounds of the array.");
            }

            resultArray = new byte[newLength];
            // When shrinking, the tail is cut off. When growing, the new bytes are zero.
            int working = Math.Min(inputArray.Length, resultArray.Length);
            Array.Copy(inputArray, resultArray, working);

            // The new total length is written big-endian into the 3 header bytes from offset 2.
            // 300, for example, is stored as {0x00, 0x01, 0x2C}.
            return SetBytesFromNumber(resultArray, HEADER_AREASIZE_START, HEADER_AREASIZE_LENGTH, resultArray.Length);
        }

        /// <summary>
        /// Assert the padding is correct in a given zone of the memory area.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="index">The index.</param>
        /// <param name="length">The length.</param>
        /// <param name="maximumValueLength">The maximum value length.</param>
        /// <param name="paddingCharacter">The padding character.</param>
        /// <returns>Trus if the padding is correct.</returns>
        public static bool AssertPaddingInMemoryAreaIsCorrect(byte[] array, int index, int length, int maximumValueLength, byte paddingCharacter)
        {
            int difference = maximumValueLength - length;
            // The padding zone starts right after the used part and runs to maximumValueLength.
            string valuesAsString = m_Encoding.GetString(GetBytes(array, index + length, difference));

            string expectedValueAsString = new string(m_Encoding.GetChars(new byte[] { paddingCharacter }).FirstOrDefault(), difference);

            // The zone is decoded without stripping any character, so the comparison succeeds
            // only when every byte of the zone equals the padding character.
            return valuesAsString.Equals(expectedValueAsString);
        }

        /// <summary>
        /// Assert the value is between bounds.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="maximumValue">The maximum value.</param>
        /// <param name="minimumValue">The minimum value.</param>
        /// <param name="value">The value.</param>
        internal static void AssertValueIsBetweenBounds(int index, int maximumValue, int minimumValue, int value)
        {
            if (value < minimumValue || value > maximumValue)
            {
                string valueAsString = value.ToString(CultureInfo.InvariantCulture);
                string indexAsString = index.ToString(CultureInfo.InvariantCulture);
                string minimumValueAsString = minimumValue.ToString(CultureInfo.InvariantCulture);
                string maximumValueAsString = maximumValue.ToString(CultureInfo.InvariantCulture);
                throw new MemoryAreaOutOfBoundsException(string.Format(
                                                                            "The value {0} for the index {1} does not match the minimal ({2}) or maximal ({3}) values.",
                                                                            valueAsString,
                                                                            indexAsString,
                                                                            minimumValueAsString,
                                                                            maximumValueAsString));
            }
        }

        /// <summary>
        /// Converts from group container to its presentation.
        /// </summary>
        /// <param name="groupDescription">Group singular description.</param>
        /// <param name="groupDescriptionPlural">Group plural description.</param>
        /// <param name="workingZonesNumber">Working zones number.</param>
        /// <param name="activeGroups">The Active groups.</param>
        /// <returns>The log string.</returns>
        public static string ConvertBinaryZoneContainerToGroups(string groupDescription, string groupDescriptionPlural, int workingZonesNumber, BinaryZoneContainer activeGroups)
        {
            return ConvertBinaryZoneContainerToGroups(groupDescription, groupDescriptionPlural, workingZonesNumber, activeGroups, true);
        }

        /// <summary>
        /// Converts from group container to its presentation.
        /// </summary>
        /// <param name="groupDescription">Group singular description.</param>
        /// <param name="groupDescriptionPlural">Group plural description.</param>
        /// <param name="workingZonesNumber">Working zones number.</param>
        /// <param name="activeGroups">The Active groups.</param>
        /// <param name="withGroupsManagement">If the groups are to be displayed.</param>
        /// <returns>The log string.</returns>
        public static string ConvertBinaryZoneContainerToGroups(string groupDescription, string groupDescriptionPlural, int workingZonesNumber, BinaryZoneContainer activeGroups, bool withGroupsManagement)
        {
            StringBuilder sb = new StringBuilder(string.Empty);

            if (activeGroups != null)
            {
                IList<int> stringGroups = new List<int>();

                // Only groups 1 to 8 have a NumberGroup mapping. A higher workingZonesNumber keeps
                // asking for Group1 for every extra index.
                for (int i = 1; i <= workingZonesNumber; i++)
                {
                    NumberGroup numberGroup = NumberGroup.Group1;
                    switch (i)
                    {
                        case 1:
                            numberGroup = NumberGroup.Group1;
                            break;
                        case 2:
                            numberGroup = NumberGroup.Group2;
                            break;
                        case 3:
                            numberGroup = NumberGroup.Group3;
                            break;
                        case 4:
                            numberGroup = NumberGroup.Group4;
                            break;
                        case 5:
                            numberGroup = NumberGroup.Group5;
                            break;
                        case 6:
                            numberGroup = NumberGroup.Group6;
                            break;
                        case 7:
                            numberGroup = NumberGroup.Group7;
                            break;
                        case 8:
                            numberGroup = NumberGroup.Group8;
                            break;
                    }

                    if (activeGroups.GetValue(numberGroup))
                    {
                        stringGroups.Add(i);
                    }
                }

                // With no active groups, nothing is appended and the result is an empty string.
                if (stringGroups.Count == 1)
                {
                    sb.Append(groupDescription);

                    if (withGroupsManagement)
                    {
                        sb.Append(" ");
                        sb.Append(string.Join(", ", stringGroups));
                    }
                }

                if (stringGroups.Count > 1)
                {
                    sb.Append(groupDescriptionPlural);

                    if (withGroupsManagement)
                    {
                        sb.Append(" ");
                        sb.Append(string.Join(", ", stringGroups));
                    }
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Gets the groups value.
        /// </summary>
        /// <param name="groupContainer">The group container.</param>
        /// <param name="workingZonesNumber">The number of working zones.</param>
        /// <returns>The filled dictionary.</returns>
        public static IEnumerable<KeyValuePair<int, bool>> GetGroupsValue(BinaryZoneContainer groupContainer, int workingZonesNumber)
        {
            Dictionary<int, bool> activeGroups = new Dictionary<int, bool>();

            for (int i = 1; i <= workingZonesNumber; i++)
            {
                NumberGroup numberGroup = NumberGroup.Group1;
                switch (i)
                {
                    case 1:
                        numberGroup = NumberGroup.Group1;
                        break;
                    case 2:
                        numberGroup = NumberGroup.Group2;
                        break;
                    case 3:
                        numberGroup = NumberGroup.Group3;
                        break;
                    case 4:
                        numberGroup = NumberGroup.Group4;
                        break;
                    case 5:
                        numberGroup = NumberGroup.Group5;
                        break;
                    case 6:
                        numberGroup = NumberGroup.Group6;
                        break;
                    case 7:
                        numberGroup = NumberGroup.Group7;
                        break;
                    case 8:
                        numberGroup = NumberGroup.Group8;
                        break;
                }

                // Keys run from 1 to workingZonesNumber. Each key is added once, so the Add calls
                // cannot collide.
                activeGroups.Add(i, groupContainer.GetValue(numberGroup));
            }

            return activeGroups;
        }

        /// <summary>
        /// Converts value as enum.
        /// </summary>
        /// <typeparam name="TEnum">The Enum Type.</typeparam>
        /// <param name="value">The value as int.</param>
        /// <returns>The Enum as TEnum.</returns>
        public static TEnum ConvertValueAsEnum<TEnum>(int value) where TEnum : struct
        {
            string nameOfEnumeration = typeof(TEnum).Name;
            if (!typeof(TEnum).IsEnum)
            {
                string errorMessage = string.Format("The type {0} does not represent an enumeration.", nameOfEnumeration);
                m_Logger.Error("MemoryAreaUtils - Method ConvertValueAsEnum - " + errorMessage);
                throw new ArgumentException(errorMessage, nameOfEnumeration);
            }
            
            return ConvertValueAsEnum<TEnum>(value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Converts value as enum.
        /// </summary>
        /// <typeparam name="TEnum">The Enum Type.</typeparam>
        /// <param name="value">The value as string.</param>
        /// <returns>The Enum as TEnum.</returns>
        public static TEnum ConvertValueAsEnum<TEnum>(string value) where TEnum : struct
        {
            string nameOfEnumeration = typeof(TEnum).Name;
            if (!typeof(TEnum).IsEnum)
            {
                string errorMessage = string.Format("The type {0} does not represent an enumeration.", nameOfEnumeration);
                m_Logger.Error("MemoryAreaUtils - Method ConvertValueAsEnum - " + errorMessage);
                throw new ArgumentException(errorMessage, nameOfEnumeration);
            }

            TEnum result;
            // Enum.TryParse accepts names as well as numbers, and a comma list of names is
            // combined as flags.
            if (!Enum.TryParse(value, out result))
            {
                throw new MemoryAreaOutOfBoundsException(string.Format("{0} is not a member of the enumeration {1}.", value, nameOfEnumeration));
            }

            // A numeric string that is not a declared member still parses. This check rejects it.
            if (!Enum.IsDefined(typeof(TEnum), result))
            {
                throw new MemoryAreaOutOfBoundsException(string.Format("{0} is not an underlying value of the enumeration {1}.", value, nameOfEnumeration));
            }

            return result;
        }
    }
}
