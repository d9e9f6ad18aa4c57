/*
 * Holds the raw bytes of one memory area, parses its fixed 16-byte header into a
 * MemoryAreaHeaderBo, and gives derived types protected typed readers and writers over those
 * bytes. The protected accessors hand the shared m_Content array to MemoryAreaUtils and log at
 * info level. They let ArgumentNullException through unchanged and wrap other failures in
 * MemoryAreaException; some also let MemoryAreaOutOfBoundsException through. Writers raise
 * IsEdited whenever the utility returns true; the first false-to-true change fires Edited, and
 * FlagMemoryAreaAsSaved clears the flag and fires Saved. The header is parsed in the constructors
 * and again only when Content is given a different array, so in-place writes and
 * SetNewMemoryAreaLength leave Header as it was.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

using log4net;


namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject
{
    /// <summary>
    /// Only derived types can read or write single fields, because the byte accessors are
    /// protected. Outside callers see Content, Body, Header, the identity values, the edit flags
    /// and the two events.
    /// </summary>
    public class MemoryAreaBo
    {
        #region Constants

        /// <summary>
        /// One logger is shared by every instance and derived type under a fixed name. Each message
        /// starts with GetType().Name, so lines from different derived types can still be told
        /// apart.
        /// </summary>
        protected static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Business.Services.ServicesContract.BusinessObject");

        /// <summary>
        /// This is the key GetParameterMemoryArea looks up. A MemoryAreaBo stored under it in a
        /// parameter dictionary can be read back by derived types.
        /// </summary>
        public const string PARAMETER_KEY_MEMORY_AREA = "PARAMETER_MEMORY_AREA";

        #region Mandatory part of every memory area

        /// <summary>
        /// The area size field runs from byte 0x02 to 0x04. CreateHeader reads it as one number
        /// with GetNumberFromBytes.
        /// </summary>
        public const int HEADER_AREASIZE_START = 0x02;
        public const int HEADER_AREASIZE_LENGTH = 0x03;
        /// <summary>
        /// Despite the name, this is used as the header length in bytes (16). CreateHeader rejects
        /// shorter content, and Body starts right after it: a 64-byte area has a 48-byte body
        /// running from byte 16 to byte 63.
        /// </summary>
        public const int HEADER_AREASIZE = 0x10;

        /// <summary>
        /// The extensible size occupies bytes 0x05 to 0x07, directly after the area size field, and
        /// is read the same way.
        /// </summary>
        public const int HEADER_EXTENSIBLESIZE_START = 0x05;
        public const int HEADER_EXTENSIBLESIZE_LENGTH = 0x03;

        /// <summary>
        /// The single type byte is read as TypeMemoryArea. It is public, unlike the offsets below,
        /// so code outside the class hierarchy can address it.
        /// </summary>
        public const int HEADER_TYPE_ADDR = 0x01;
        /// <summary>
        /// Bytes 0x08, 0x09 and 0x0A are each read as one raw byte, and the two-byte descriptor
        /// follows at 0x0B and 0x0C. CreateHeader reads nothing at 0x00 or at 0x0D to 0x0F.
        /// </summary>
        protected const int HEADER_READWRITE_ADDR = 0x08;
        protected const int HEADER_STRUCTURE_ADDR = 0x09;
        protected const int HEADER_VERSION_ADDR = 0x0A;
        protected const int HEADER_DESCRIPTOR_START = 0x0B;
        protected const int HEADER_DESCRIPTOR_LENGTH = 0x02;

        #endregion

        protected const int LEARNING_EMPTY_INOVAID = 0xFFFFFF;
        protected const int LEARNING_DETECTORS_INPUTCARD_INDEX = 0x50;        

        #endregion

        #region Members

        /// <summary>
        /// Holds the whole area, header included. The array is held by reference: the constructors
        /// keep the caller's array, so writes through this object change that array, and the copy
        /// constructor shares it with its source.
        /// </summary>
        private Byte[] m_Content;
        /// <summary>
        /// Backing field for IsEdited. Every write in this class goes through the property, so the
        /// Edited event is raised from one place.
        /// </summary>
        private Boolean m_IsEdited;

        #endregion

        #region Definition

        /// <summary>
        /// These identity values travel with the bytes. Only the copy constructor and ToString read
        /// them here.
        /// </summary>
        public Guid Id { get; set; }
        public Guid DeviceId { get; set; }
        public DateTime DateLastLogin { get; set; }
        /// <summary>
        /// CreateHeader builds this from the content. It is rebuilt when Content receives a
        /// different array, but not after in-place writes or a resize, so header bytes changed with
        /// SetBytes or similar calls show up only after Content is reassigned.
        /// </summary>
        public MemoryAreaHeaderBo Header { get; private set; }
        
        public Int32 Size
        {
            // -1 marks a missing array. The constructors reject null, so on a built instance this
            // is the array length, e.g. 64 for a 64-byte area.
            get { return (m_Content != null) ? m_Content.Length : -1; }
        }

        public Boolean HasContent
        {
            // Compares against the -1 marker from Size, so the result depends only on whether
            // m_Content is non-null.
            get { return Size != -1; }
        }

        public Byte[] Content
        {
            // Returns the stored array itself, not a copy. A caller that changes its elements
            // bypasses IsEdited and the Edited event.
            get { return m_Content; }

            set
            {
                // Compares element by element, so an array with the same bytes, even a different
                // instance, keeps the current array, header and edit flag. A null value makes
                // SequenceEqual throw ArgumentNullException.
                var isSame = m_Content.SequenceEqual(value);
                if (!isSame)
                {
                    // The new array is stored before the header is parsed, so CreateHeader reads
                    // the new bytes. An array shorter than 16 bytes makes CreateHeader throw
                    // MemoryAreaException after this assignment has already taken place.
                    m_Content = value;
                    Header = CreateHeader();
                    // The flag is raised last, so Edited handlers already see the new Content and
                    // Header.
                    IsEdited = true;
                }
            }
        }

        public Byte[] Body
        {
            get
            {
                Byte[] listOfBytes = null;

                // Null only when no array is held; otherwise the bytes after the 16-byte header.
                // For 20-byte content this becomes GetBytes(16, 4), which covers bytes 16 to 19,
                // and 16-byte content asks for length 0.
                if (m_Content != null)
                {
                    // Header is discarded
                    listOfBytes = GetBytes(HEADER_AREASIZE, m_Content.Length - HEADER_AREASIZE);
                }

                return listOfBytes;
            }
        }

        #endregion

        #region Flags

        /// <summary>
        /// Raised from the IsEdited setter when the flag goes from false to true. Further writes
        /// while the flag is already true raise nothing.
        /// </summary>
        public event EventHandler Edited;
        /// <summary>
        /// Raised by FlagMemoryAreaAsSaved after it clears IsEdited, and only if the area had been
        /// edited.
        /// </summary>
        public event EventHandler Saved;

        // Flags specifying that the memory area has been edited
        public Boolean IsEdited
        {
            get { return m_IsEdited; }

            // Does nothing unless the value changes. False to true fires Edited before the field
            // is updated, so a handler reading IsEdited still sees false. True to false is silent;
            // Saved is fired separately by FlagMemoryAreaAsSaved. The setter is protected, so
            // derived types can change the flag too.
            protected set
            {
                if (m_IsEdited != value)
                {
                    if (!m_IsEdited && value)
                    {
                        FireEditedEvent();
                    }
                    m_IsEdited = value;
                }
            }
        }

        // Flags specifying that the memory area has been loaded
        public Boolean Loaded { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// The other constructors chain to this one. Identity fields and Loaded are set before
        /// content is checked; then the array is stored and its header parsed. With noControlOfSize
        /// false, the array length must equal the header's Size: a header declaring 64 with 60
        /// bytes supplied throws MemoryAreaException, while true skips that comparison.
        /// </summary>
        public MemoryAreaBo(Guid id, Guid deviceId, DateTime dateLastLogin, Byte[] content, Boolean noControlOfSize, Boolean loaded)
        {
            Id = id;
            DeviceId = deviceId;
            DateLastLogin = dateLastLogin;
            Loaded = loaded;

            // A null array is logged and rejected with ArgumentNullException before any field that
            // depends on content is set.
            if (content == null)
            {
                var message = GetType().Name + " - Constructor MemoryAreaBo - The parameter 'content' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("content", "The parameter 'content' is null");
            }

            m_Content = content;
            // The header is parsed before the size check because the expected size comes from the
            // header. An array under 16 bytes fails here with MemoryAreaException, even when
            // noControlOfSize is true.
            Header = CreateHeader();
           
            if (!noControlOfSize)
            {
                // Exact equality is required: content that is longer than the declared size is
                // rejected just like content that is shorter.
                if (content.Length != Header.Size)
                {
                    var message = GetType().Name + " - Constructor MemoryAreaBo - The parameter 'content' does not match the expected size.";
                    m_Logger.Error(message);
                    throw new MemoryAreaException("The parameter 'content' does not match the expected size");
                }
            }
            
            // The backing field is already false on a new instance, so this assignment changes
            // nothing and fires no event.
            IsEdited = false;
        }

        /// <summary>
        /// Keeps the size check on by passing noControlOfSize as false.
        /// </summary>
        public MemoryAreaBo(Guid id, Guid deviceId, DateTime dateLastLogin, Byte[] content, Boolean loaded) : this(id, deviceId, dateLastLogin, content, false, loaded)
        { }

        /// <summary>
        /// Fills the identity fields with empty Guids and the current local time, and leaves the
        /// size check up to the caller.
        /// </summary>
        public MemoryAreaBo(Byte[] content, Boolean noControlOfSize, Boolean loaded) : this(Guid.Empty, Guid.Empty, DateTime.Now, content, noControlOfSize, loaded)
        { }

        /// <summary>
        /// The strictest shortcut: size check on, Loaded false, empty identity and the current
        /// time.
        /// </summary>
        public MemoryAreaBo(Byte[] content) : this(Guid.Empty, Guid.Empty, DateTime.Now, content, false)
        { }

        /// <summary>
        /// Shares the source's array and Header object rather than copying them, so byte writes
        /// through either instance show in both. IsEdited is tracked per instance, and no event
        /// subscriptions are carried over.
        /// </summary>
        public MemoryAreaBo(MemoryAreaBo memoryArea)
        {
            // Checked first, because the size comparison below reads the source's Content and
            // Header.
            if (memoryArea == null)
            {
                var message = GetType().Name + " - Constructor MemoryAreaBo - The parameter 'memoryArea' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("memoryArea", "The parameter 'memoryArea' is null");
            }

            // Checked before anything is copied. A source whose content no longer matches its
            // header cannot be cloned: Content.Length 80 with Header.Size 64, as can follow
            // SetNewMemoryAreaLength, throws MemoryAreaException.
            if (memoryArea.Content.Length != memoryArea.Header.Size)
            {
                var message = GetType().Name + " - Constructor MemoryAreaBo - The property 'Content' does not match the expected size.";
                m_Logger.Error(message);
                throw new MemoryAreaException("The property 'Content' does not match the expected size");
            }

            // Build the argument parameters
            Id = memoryArea.Id;
            DeviceId = memoryArea.DeviceId;
            DateLastLogin = memoryArea.DateLastLogin;
            Loaded = memoryArea.Loaded;
            m_Content = memoryArea.Content;
            Header = memoryArea.Header;
            // Copying a true flag raises Edited on this new instance, but no handler can be
            // attached yet, so nobody is notified.
            IsEdited = memoryArea.IsEdited;
        }

        /// <summary>
        /// Runs the full copy first and then overrides the copied flag. Setting true from a copied
        /// false fires Edited with no handlers attached; setting false is silent.
        /// </summary>
        public MemoryAreaBo(MemoryAreaBo memoryArea, Boolean flagIsEdited) : this(memoryArea)
        {
            IsEdited = flagIsEdited;
        }

        #endregion

        #region IsEdited

        /// <summary>
        /// Called only from the IsEdited setter. When there are no subscribers the event field is
        /// null and nothing happens.
        /// </summary>
        private void FireEditedEvent()
        {
            if (Edited != null)
            {
                Edited(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Called only from FlagMemoryAreaAsSaved, after the flag has been cleared.
        /// </summary>
        private void FireSavedEvent()
        {
            if (Saved != null)
            {
                Saved(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Header

        /// <summary>
        /// Called from the main constructor and the Content setter. It reads seven header fields
        /// from m_Content at fixed offsets and returns a new MemoryAreaHeaderBo without changing
        /// the content or IsEdited. The reads use the protected accessors, so a failure there
        /// arrives as MemoryAreaException and every read also writes its own info log lines.
        /// </summary>
        private MemoryAreaHeaderBo CreateHeader()
        {
            // Messages here name MemoryAreaBo itself rather than the derived runtime type that the
            // other methods log.
            if (m_Content == null)
            {
                var message = typeof(MemoryAreaBo).Name + " - Method CreateHeader - The private member 'm_Content' is null.";
                m_Logger.Error(message);
                throw new MemoryAreaException("The private member 'm_Content' is null");
            }

            // The last header read ends at 0x0C, so requiring 16 bytes keeps every read below
            // inside the array.
            if (m_Content.Length < HEADER_AREASIZE)
            {
                var message = typeof(MemoryAreaBo).Name + " - Method CreateHeader - The private member 'm_Content' does not match the expected size.";
                m_Logger.Error(message);
                throw new MemoryAreaException("The private member 'm_Content' does not match the expected size");
            }

            // Size
            var size = GetNumberFromBytes(HEADER_AREASIZE_START, HEADER_AREASIZE_LENGTH);

            // Extensible
            var extensibleSize = GetNumberFromBytes(HEADER_EXTENSIBLESIZE_START, HEADER_EXTENSIBLESIZE_LENGTH);

            // Type
            var type = GetByteAsEnum<TypeMemoryArea>(HEADER_TYPE_ADDR);

            // Lock status
            var readWrite = GetByte(HEADER_READWRITE_ADDR);

            // Structure
            var structure = GetByte(HEADER_STRUCTURE_ADDR);

            // Version
            var version = GetByte(MemoryAreaBo.HEADER_VERSION_ADDR);

            // Descriptor
            var descriptor = GetNumberFromBytes(HEADER_DESCRIPTOR_START, HEADER_DESCRIPTOR_LENGTH);

            // The fields are passed to MemoryAreaHeaderBo in the order they were read; how it
            // stores them is up to that type.
            return new MemoryAreaHeaderBo(size, extensibleSize, type, readWrite, structure, version, descriptor);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads one bit of the byte at byteIndex through the utility, which decides how bits are
        /// numbered within the byte. A null argument passes through unchanged; any other exception
        /// the utility throws is wrapped.
        /// </summary>
        protected Boolean GetBit(Int32 byteIndex, Int32 bitIndex)
        {
            // The IsInfoEnabled guard, repeated in every accessor, skips building the message
            // string when info logging is off.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetBit called.");
            }

            Boolean bitValue;

            #region Parameters exceptions mapping

            try
            {
                bitValue = MemoryAreaUtils.GetBit(m_Content, byteIndex, bitIndex);
            }
            catch (System.ArgumentNullException exception)
            {
                // Logged, then rethrown with throw;, which keeps the original exception type and
                // stack trace for the caller.
                var message = String.Format("{0} - Method GetBit - Argument null exception for index {1}: {2}", GetType().Name, byteIndex, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method GetBit - Exception for index {1}: {2}", GetType().Name, byteIndex, exception.Message);
                m_Logger.Error(message);
                // Any other exception leaves as MemoryAreaException. Its message includes the
                // original text, and the original is kept as InnerException.
                throw new MemoryAreaException(message, exception);
            }

            #endregion

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetBit returns " + bitValue);
            }

            return bitValue;
        }

        /// <summary>
        /// Writes the bit in place in m_Content. IsEdited is raised only when the utility returns
        /// true; a false result leaves the flag as it was, and no setter here ever clears it.
        /// </summary>
        protected void SetBit(Int32 byteIndex, Int32 bitIndex, Boolean value)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetBit called.");
            }

            #region Parameters exceptions mapping

            try
            {
                // m_Content is passed by value, so the utility can change elements of the array
                // but cannot replace the array this object holds.
                var edited = MemoryAreaUtils.SetBit(m_Content, byteIndex, bitIndex, value);
                if (edited)
                {
                    IsEdited = true;
                }
            }
            catch (System.ArgumentNullException exception)
            {
                var message = String.Format("{0} - Method SetBit - Argument null exception for index {1}: {2}", GetType().Name, byteIndex, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method SetBit - Exception for index {1}: {2}", GetType().Name, byteIndex, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }
                        
            #endregion
        }

        /// <summary>
        /// Reads one raw byte. CreateHeader uses it for the read/write, structure and version
        /// bytes. The log formats the value with InvariantCulture so the output does not depend on
        /// the thread culture.
        /// </summary>
        protected Byte GetByte(Int32 index)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetByte called.");
            }

            Byte value;

            #region Parameters exceptions mapping

            try
            {
                value = MemoryAreaUtils.GetByte(m_Content, index);
            }
            catch (System.ArgumentNullException exception)
            {
                var message = String.Format("{0} - Method GetByte - Argument null exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method GetByte - Exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }
           
            #endregion

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetByte returns " + value.ToString(CultureInfo.InvariantCulture));
            }

            return value;
        }

        /// <summary>
        /// The bounds are given maximum first, then minimum. Both are Int32, so swapped arguments
        /// at a call site still compile. The check against the bounds is done by the utility.
        /// </summary>
        protected Byte GetByteAsBoundedValue(Int32 index, Int32 maximumValue, Int32 minimumValue)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetByteAsBoundedValue called.");
            }

            Byte value;

            #region Parameters exceptions mapping

            try
            {
                value = MemoryAreaUtils.GetByteAsBoundedValue(m_Content, index, maximumValue, minimumValue);
            }
            catch (System.ArgumentNullException exception)
            {
                var message = String.Format("{0} - Method GetByteAsBoundedValue - Argument null exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (MemoryAreaOutOfBoundsException exception)
            {
                // A bounds failure is logged and rethrown as it is, so callers can catch
                // MemoryAreaOutOfBoundsException apart from the MemoryAreaException used for other
                // errors.
                var message = String.Format("{0} - Method GetByteAsBoundedValue - Exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method GetByteAsBoundedValue - Exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }
            
            #endregion

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetByteAsBoundedValue returns " + value.ToString(CultureInfo.InvariantCulture));
            }

            return value;
        }

        /// <summary>
        /// CreateHeader uses this for the type byte at 0x01. The struct constraint admits any value
        /// type, and the conversion from the byte is done by the utility. Bounds exceptions pass
        /// through unwrapped, as ArgumentNullException does.
        /// </summary>
        protected TEnum GetByteAsEnum<TEnum>(Int32 index) where TEnum : struct
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetByteAsEnum called.");
            }

            TEnum value;

            #region Parameters exceptions mapping

            try
            {
                value = MemoryAreaUtils.GetByteAsEnum<TEnum>(m_Content, index);
            }
            catch (System.ArgumentNullException exception)
            {
                var message = String.Format("{0} - Method GetByteAsEnum - Argument null exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (MemoryAreaOutOfBoundsException exception)
            {
                var message = String.Format("{0} - Method GetByteAsEnum - Exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method GetByteAsEnum - Exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }

            #endregion

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetByteAsEnum returns " + value);
            }

            return value;
        }

        /// <summary>
        /// Works like GetByteAsEnum but also forwards swapIfPresent and swapTo. Any substitution
        /// happens in the utility; this wrapper only logs and maps exceptions.
        /// </summary>
        protected TEnum GetByteAsEnumWithSwap<TEnum>(Int32 index, TEnum swapIfPresent, TEnum swapTo) where TEnum : struct
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetByteAsEnumWithSwap called.");
            }

            TEnum value;

            #region Parameters exceptions mapping

            try
            {
                value = MemoryAreaUtils.GetByteAsEnumWithSwap<TEnum>(m_Content, index, swapIfPresent, swapTo);
            }
            catch (System.ArgumentNullException exception)
            {
                var message = String.Format("{0} - Method GetByteAsEnumWithSwap - Argument null exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (MemoryAreaOutOfBoundsException exception)
            {
                var message = String.Format("{0} - Method GetByteAsEnumWithSwap - Exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method GetByteAsEnumWithSwap - Exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }
             
            #endregion

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetByteAsEnumWithSwap returns " + value);
            }

            return value;
        }

        /// <summary>
        /// Returns an Int32 rather than the raw byte; the utility does the conversion. Bounds
        /// exceptions pass through unwrapped.
        /// </summary>
        protected Int32 GetByteAsDigit(Int32 index)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetByteAsDigit called.");
            }

            Int32 value;

            #region Parameters exceptions mapping

            try
            {
                value = MemoryAreaUtils.GetByteAsDigit(m_Content, index);
            }
            catch (System.ArgumentNullException exception)
            {
                var message = String.Format("{0} - Method GetByteAsDigit - Argument null exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (MemoryAreaOutOfBoundsException exception)
            {
                var message = String.Format("{0} - Method GetByteAsDigit - Exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method GetByteAsDigit - Exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }
            
            #endregion

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetByteAsDigit returns " + value.ToString(CultureInfo.InvariantCulture));
            }

            return value;
        }

        /// <summary>
        /// Unlike the bounded and digit setters, this method has no separate bounds catch, so any
        /// exception other than ArgumentNullException leaves wrapped in MemoryAreaException,
        /// whatever its type.
        /// </summary>
        protected void SetByte(Int32 index, Byte value)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetByte called.");
            }

            #region Parameters exceptions mapping

            try
            {
                // IsEdited is only touched after the utility returns, so an exception thrown by
                // the utility leaves the flag unchanged.
                var edited = MemoryAreaUtils.SetByte(m_Content, index, value);
                if (edited)
                {
                    IsEdited = true;
                }
            }
            catch (System.ArgumentNullException exception)
            {
                var message = String.Format("{0} - Method SetByte - Argument null exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method SetByte - Exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }
                        
            #endregion
        }

        /// <summary>
        /// The value comes last, after maximum and minimum, which keep the same
        /// maximum-before-minimum order as in GetByteAsBoundedValue.
        /// </summary>
        protected void SetByteAsBoundedValue(Int32 index, Int32 maximumValue, Int32 minimumValue, Byte value)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetByteAsBoundedValue called.");
            }

            #region Parameters exceptions mapping

            try
            {
                var edited = MemoryAreaUtils.SetByteAsBoundedValue(m_Content, index, maximumValue, minimumValue, value);
                if (edited)
                {
                    IsEdited = true;
                }
            }
            catch (System.ArgumentNullException exception)
            {
                var message = String.Format("{0} - Method SetByteAsBoundedValue - Argument null exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (MemoryAreaOutOfBoundsException exception)
            {
                // A bounds failure keeps its own exception type. Because the throw happens inside
                // the utility call, the IsEdited step below it is skipped.
                var message = String.Format("{0} - Method SetByteAsBoundedValue - Exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method SetByteAsBoundedValue - Exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }
                        
            #endregion
        }

        /// <summary>
        /// Takes an Int32 that the utility stores into a single byte; any range rule belongs to the
        /// utility. A bounds exception passes through unwrapped.
        /// </summary>
        protected void SetByteAsDigit(Int32 index, Int32 value)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetByteAsDigit called.");
            }

            #region Parameters exceptions mapping

            try
            {
                var edited = MemoryAreaUtils.SetByteAsDigit(m_Content, index, value);
                if (edited)
                {
                    IsEdited = true;
                }
            }
            catch (System.ArgumentNullException exception)
            {
                var message = String.Format("{0} - Method SetByteAsDigit - Argument null exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (MemoryAreaOutOfBoundsException exception)
            {
                var message = String.Format("{0} - Method SetByteAsDigit - Exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method SetByteAsDigit - Exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }
            
            #endregion
        }

        /// <summary>
        /// Forwards swapIfPresent and swapTo to the utility, which decides what is actually
        /// written. This wrapper only records IsEdited from the result.
        /// </summary>
        protected void SetByteWithSwap(Int32 index, Byte value, Byte swapIfPresent, Byte swapTo)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetByteWithSwap called.");
            }

            #region Parameters exceptions mapping

            try
            {
                var edited = MemoryAreaUtils.SetByteWithSwap(m_Content, index, value, swapIfPresent, swapTo);
                if (edited)
                {
                    IsEdited = true;
                }
            }
            catch (System.ArgumentNullException exception)
            {
                var message = String.Format("{0} - Method SetByteWithSwap - Argument null exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method SetByteWithSwap - Exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }
                         
            #endregion
        }

        /// <summary>
        /// Body calls this with offset 16 and the rest of the length. The info log concatenates the
        /// array, which prints its type name rather than its bytes.
        /// </summary>
        protected Byte[] GetBytes(Int32 index, Int32 length)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetBytes called.");
            }

            Byte[] bytes;

            #region Parameters exceptions mapping

            try
            {
                bytes = MemoryAreaUtils.GetBytes(m_Content, index, length);
            }
            catch (System.ArgumentNullException exception)
            {
                var message = String.Format("{0} - Method GetBytes - Argument null exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method GetBytes - Exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }
            
            #endregion

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetBytes returns " + bytes);
            }

            return bytes;
        }

        /// <summary>
        /// Writes values into the existing array through the utility. Only SetNewMemoryAreaLength
        /// swaps in an array of a different length; this method cannot.
        /// </summary>
        protected void SetBytes(Int32 index, Byte[] values)
        {            
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetBytes called.");
            }

            #region Parameters exceptions mapping

            try
            {
                var edited = MemoryAreaUtils.SetBytes(m_Content, index, values);
                if (edited)
                {
                    IsEdited = true;
                }
            }
            catch (System.ArgumentNullException exception)
            {
                var message = String.Format("{0} - Method SetBytes - Argument null exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method SetBytes - Exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }
           
            #endregion
        }

        /// <summary>
        /// The padding byte is forwarded to the utility, which decides how it is treated on read.
        /// The two-argument overload further down passes no padding byte.
        /// </summary>
        protected String GetString(Int32 index, Int32 length, Byte paddingCharacter)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetString called.");
            }

            String value;

            #region Parameters exceptions mapping

            try
            {
                value = MemoryAreaUtils.GetString(m_Content, index, length, paddingCharacter);
            }
            catch (System.ArgumentNullException exception)
            {
                var message = String.Format("{0} - Method GetString - Argument null exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method GetString - Exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }
           
            #endregion

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetString returns " + value);
            }

            return value;
        }

        /// <summary>
        /// Forwards index and length. This overload and the next differ only in the nonDigitValues
        /// map passed to the utility.
        /// </summary>
        protected String GetStringAsDigits(Int32 index, Int32 length)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetStringAsDigits called.");
            }

            String value;

            #region Parameters exceptions mapping

            try
            {
                value = MemoryAreaUtils.GetStringAsDigits(m_Content, index, length);
            }
            catch (System.ArgumentNullException exception)
            {
                var message = String.Format("{0} - Method GetStringAsDigits - Argument null exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method GetStringAsDigits - Exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }

            #endregion

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetStringAsDigits returns " + value);
            }

            return value;
        }

        /// <summary>
        /// The byte-to-byte map goes to the utility as given; this wrapper does not check it. An
        /// ArgumentNullException raised for it passes through unchanged.
        /// </summary>
        protected String GetStringAsDigits(Int32 index, Int32 length, IDictionary<Byte, Byte> nonDigitValues)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetStringAsDigits called.");
            }

            String value;

            #region Parameters exceptions mapping

            try
            {
                value = MemoryAreaUtils.GetStringAsDigits(m_Content, index, length, nonDigitValues);
            }
            catch (System.ArgumentNullException exception)
            {
                var message = String.Format("{0} - Method GetStringAsDigits - Argument null exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method GetStringAsDigits - Exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }

            #endregion

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetStringAsDigits returns " + value);
            }

            return value;
        }

        /// <summary>
        /// The length, structLength and the two characters are all forwarded; the utility builds
        /// the text. Error messages report only the start index, not where inside the field a
        /// failure occurred.
        /// </summary>
        protected String GetStringAsIPAddress(Int32 index, Int32 length, Int32 structLength, Char leadingCharacter, Char separatorCharacter)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetStringAsIPAddress called.");
            }

            String value;

            #region Parameters exceptions mapping

            try
            {
                value = MemoryAreaUtils.GetStringAsIPAddress(m_Content, index, length, structLength, leadingCharacter, separatorCharacter);
            }
            catch (System.ArgumentNullException exception)
            {
                var message = String.Format("{0} - Method GetStringAsIPAddress - Argument null exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method GetStringAsIPAddress - Exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }

            #endregion

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetStringAsIPAddress returns " + value);
            }

            return value;
        }

        /// <summary>
        /// maximumValueLength and the separator are forwarded to the utility together with the
        /// field's index and length. Other exceptions are wrapped as in the other readers.
        /// </summary>
        protected String GetStringAsHardwareAddresses(Int32 index, Int32 length, Int32 maximumValueLength, Char separatorCharacter)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetStringAsHardwareAddresses called.");
            }

            String value;

            #region Parameters exceptions mapping

            try
            {
                value = MemoryAreaUtils.GetStringAsHardwareAddresses(m_Content, index, length, maximumValueLength, separatorCharacter);
            }
            catch (System.ArgumentNullException exception)
            {
                var message = String.Format("{0} - Method GetStringAsHardwareAddresses - Argument null exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method GetStringAsHardwareAddresses - Exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }

            #endregion

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetStringAsHardwareAddresses returns " + value);
            }

            return value;
        }

        /// <summary>
        /// byteIndex is the starting byte, and all bit-structure arithmetic happens in the utility.
        /// Error messages report byteIndex only.
        /// </summary>
        protected String GetStringFromBits(Int32 byteIndex, Int32 structNumber, Int32 bitStructLength, Int32 convertedStructLength, Boolean removePaddingOnReading)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetStringFromBits called.");
            }

            String value;

            #region Parameters exceptions mapping

            try
            {
                value = MemoryAreaUtils.GetStringFromBits(m_Content, byteIndex, structNumber, bitStructLength, convertedStructLength, removePaddingOnReading);
            }
            catch (System.ArgumentNullException exception)
            {
                var message = String.Format("{0} - Method GetStringFromBits - Argument null exception for index {1}: {2}", GetType().Name, byteIndex, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method GetStringFromBits - Exception for index {1}: {2}", GetType().Name, byteIndex, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }

            #endregion

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetStringFromBits returns " + value);
            }

            return value;
        }

        /// <summary>
        /// The overload without a padding byte; the two GetString forms reach different
        /// MemoryAreaUtils.GetString overloads.
        /// </summary>
        protected String GetString(Int32 index, Int32 length)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetString called.");
            }

            String value;

            #region Parameters exceptions mapping

            try
            {
                value = MemoryAreaUtils.GetString(m_Content, index, length);
            }
            catch (System.ArgumentNullException exception)
            {
                var message = String.Format("{0} - Method GetString - Argument null exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method GetString - Exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }
            
            #endregion

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetString returns " + value);
            }

            return value;
        }

        /// <summary>
        /// The padding byte comes after maximumValueLength. The three-argument SetString further
        /// down passes no padding byte and otherwise follows the same steps.
        /// </summary>
        protected void SetString(Int32 index, String value, Int32 maximumValueLength, Byte paddingCharacter)
        {            
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetString called.");
            }

            #region Parameters exceptions mapping

            try
            {
                var edited = MemoryAreaUtils.SetString(m_Content, index, value, maximumValueLength, paddingCharacter);
                if (edited)
                {
                    IsEdited = true;
                }
            }
            catch (System.ArgumentNullException exception)
            {
                var message = String.Format("{0} - Method SetString - Argument null exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method SetString - Exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }
            
            #endregion
        }

        /// <summary>
        /// The simplest of four SetStringFromDigits overloads: its one length argument is the
        /// maximum. The overloads with two Int32 lengths take intendedValueLength first and
        /// maximumValueLength second.
        /// </summary>
        protected void SetStringFromDigits(Int32 index, String value, Int32 maximumValueLength)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetStringFromDigits called.");
            }

            #region Parameters exceptions mapping

            try
            {
                var edited = MemoryAreaUtils.SetStringFromDigits(m_Content, index, value, maximumValueLength);
                if (edited)
                {
                    IsEdited = true;
                }
            }
            catch (System.ArgumentNullException exception)
            {
                var message = String.Format("{0} - Method SetStringFromDigits - Argument null exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method SetStringFromDigits - Exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }
            
            #endregion
        }

        /// <summary>
        /// Same as the three-argument form but also forwards the non-digit map, which this wrapper
        /// does not check.
        /// </summary>
        protected void SetStringFromDigits(Int32 index, String value, Int32 maximumValueLength, IDictionary<Byte, Byte> nonDigitValues)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetStringFromDigits called.");
            }

            #region Parameters exceptions mapping

            try
            {
                var edited = MemoryAreaUtils.SetStringFromDigits(m_Content, index, value, maximumValueLength, nonDigitValues);
                if (edited)
                {
                    IsEdited = true;
                }
            }
            catch (System.ArgumentNullException exception)
            {
                var message = String.Format("{0} - Method SetStringFromDigits - Argument null exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method SetStringFromDigits - Exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }
            
            #endregion
        }

        /// <summary>
        /// intendedValueLength and maximumValueLength are separate arguments here. Because both are
        /// Int32, swapping them at a call site still compiles.
        /// </summary>
        protected void SetStringFromDigits(Int32 index, String value, Int32 intendedValueLength, Int32 maximumValueLength)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetStringFromDigits called.");
            }

            #region Parameters exceptions mapping

            try
            {
                var edited = MemoryAreaUtils.SetStringFromDigits(m_Content, index, value, intendedValueLength, maximumValueLength);
                if (edited)
                {
                    IsEdited = true;
                }
            }
            catch (System.ArgumentNullException exception)
            {
                var message = String.Format("{0} - Method SetStringFromDigits - Argument null exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method SetStringFromDigits - Exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }
            
            #endregion
        }

        /// <summary>
        /// The fullest overload: both lengths plus the non-digit map, all passed on unchanged.
        /// </summary>
        protected void SetStringFromDigits(Int32 index, String value, Int32 intendedValueLength, Int32 maximumValueLength, IDictionary<Byte, Byte> nonDigitValues)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetStringFromDigits called.");
            }

            #region Parameters exceptions mapping

            try
            {
                var edited = MemoryAreaUtils.SetStringFromDigits(m_Content, index, value, intendedValueLength, maximumValueLength, nonDigitValues);
                if (edited)
                {
                    IsEdited = true;
                }
            }
            catch (System.ArgumentNullException exception)
            {
                var message = String.Format("{0} - Method SetStringFromDigits - Argument null exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method SetStringFromDigits - Exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }
            
            #endregion
        }

        /// <summary>
        /// value sits between structLength and maximumValueLength, so the argument order differs
        /// from GetStringAsIPAddress even though both share index, length, structLength and the two
        /// characters.
        /// </summary>
        protected void SetStringFromIPAddress(Int32 index, Int32 length, Int32 structLength, String value, Int32 maximumValueLength, Char leadingCharacter, Char separatorCharacter)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetStringFromIPAddress called.");
            }

            #region Parameters exceptions mapping

            try
            {
                var edited = MemoryAreaUtils.SetStringFromIPAddress(m_Content, index, length, structLength, value, maximumValueLength, leadingCharacter, separatorCharacter);
                if (edited)
                {
                    IsEdited = true;
                }
            }
            catch (System.ArgumentNullException exception)
            {
                var message = String.Format("{0} - Method SetStringFromIPAddress - Argument null exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method SetStringFromIPAddress - Exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }
            
            #endregion
        }

        /// <summary>
        /// value comes after length here, and there is no structLength, unlike the IP address
        /// setter.
        /// </summary>
        protected void SetStringFromHardwareAddresses(Int32 index, Int32 length, String value, Int32 maximumValueLength, Char separatorCharacter)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetStringFromHardwareAddresses called.");
            }

            #region Parameters exceptions mapping

            try
            {
                var edited = MemoryAreaUtils.SetStringFromHardwareAddresses(m_Content, index, length, value, maximumValueLength, separatorCharacter);
                if (edited)
                {
                    IsEdited = true;
                }
            }
            catch (System.ArgumentNullException exception)
            {
                var message = String.Format("{0} - Method SetStringFromHardwareAddresses - Argument null exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method SetStringFromHardwareAddresses - Exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }
            
            #endregion
        }

        /// <summary>
        /// removePaddingOnReading is also forwarded on this write path, together with the bit
        /// layout arguments.
        /// </summary>
        protected void SetBitsFromString(Int32 byteIndex, Int32 bitStructLength, Int32 convertedStructLength, String value, Int32 maximumValueLength, Boolean removePaddingOnReading)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetBitsFromString called.");
            }

            #region Parameters exceptions mapping

            try
            {
                var edited = MemoryAreaUtils.SetBitsFromString(m_Content, byteIndex, bitStructLength, convertedStructLength, value, maximumValueLength, removePaddingOnReading);
                if (edited)
                {
                    IsEdited = true;
                }
            }
            catch (System.ArgumentNullException exception)
            {
                var message = String.Format("{0} - Method SetBitsFromString - Argument null exception for index {1}: {2}", GetType().Name, byteIndex, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method SetBitsFromString - Exception for index {1}: {2}", GetType().Name, byteIndex, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }
           
            #endregion
        }

        // Expand or shorten the length
        protected void SetString(Int32 index, String value, Int32 maximumValueLength)
        {
            // Whatever the utility does with the string, the array keeps its length, because
            // m_Content is passed by value and never reassigned here.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetString called.");
            }

            #region Parameters exceptions mapping

            try
            {
                var edited = MemoryAreaUtils.SetString(m_Content, index, value, maximumValueLength);
                if (edited)
                {
                    IsEdited = true;
                }
            }
            catch (System.ArgumentNullException exception)
            {
                var message = String.Format("{0} - Method SetString - Argument null exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method SetString - Exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }
          
            #endregion
        }

        /// <summary>
        /// CreateHeader uses this for the two three-byte sizes and the two-byte descriptor. The
        /// byte order is the one MemoryAreaUtils.GetNumberFromBytes applies; the result is an
        /// Int32.
        /// </summary>
        protected Int32 GetNumberFromBytes(Int32 index, Int32 length)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetNumberFromBytes called.");
            }

            Int32 number;

            #region Parameters exceptions mapping

            try
            {
                number = MemoryAreaUtils.GetNumberFromBytes(m_Content, index, length);
            }
            catch (System.ArgumentNullException exception)
            {
                var message = String.Format("{0} - Method GetNumberFromBytes - Argument null exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method GetNumberFromBytes - Exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }
            
            #endregion

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetNumberFromBytes returns " + number.ToString(CultureInfo.InvariantCulture));
            }

            return number;
        }

        /// <summary>
        /// Identical to GetNumberFromBytes except for the utility method it calls; pick the one
        /// matching how the field was written.
        /// </summary>
        protected Int32 GetNumberFromBytesReversed(Int32 index, Int32 length)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetNumberFromBytesReversed called.");
            }

            Int32 number;

            #region Parameters exceptions mapping

            try
            {
                number = MemoryAreaUtils.GetNumberFromBytesReversed(m_Content, index, length);
            }
            catch (System.ArgumentNullException exception)
            {
                var message = String.Format("{0} - Method GetNumberFromBytesReversed - Argument null exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method GetNumberFromBytesReversed - Exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }

            #endregion

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetNumberFromBytesReversed returns " + number.ToString(CultureInfo.InvariantCulture));
            }

            return number;
        }

        /// <summary>
        /// byteIndex, structNumber and the two struct lengths go to the utility unchanged. A null
        /// argument passes through unchanged; other exceptions are wrapped.
        /// </summary>
        protected Int32 GetNumberFromBits(Int32 byteIndex, Int32 structNumber, Int32 bitStructLength, Int32 convertedStructLength)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetNumberFromBits called.");
            }

            Int32 number;

            #region Parameters exceptions mapping

            try
            {
                number = MemoryAreaUtils.GetNumberFromBits(m_Content, byteIndex, structNumber, bitStructLength, convertedStructLength);
            }
            catch (System.ArgumentNullException exception)
            {
                var message = String.Format("{0} - Method GetNumberFromBits - Argument null exception for index {1}: {2}", GetType().Name, byteIndex, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method GetNumberFromBits - Exception for index {1}: {2}", GetType().Name, byteIndex, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }

            #endregion

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetNumberFromBits returns " + number.ToString(CultureInfo.InvariantCulture));
            }

            return number;
        }

        /// <summary>
        /// Adds innerStructGap, placed between structNumber and bitStructLength. The other
        /// arguments keep their order from the four-argument overload.
        /// </summary>
        protected Int32 GetNumberFromBits(Int32 byteIndex, Int32 structNumber, Int32 innerStructGap, Int32 bitStructLength, Int32 convertedStructLength)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetNumberFromBits called.");
            }

            Int32 number;

            #region Parameters exceptions mapping

            try
            {
                number = MemoryAreaUtils.GetNumberFromBits(m_Content, byteIndex, structNumber, innerStructGap, bitStructLength, convertedStructLength);
            }
            catch (System.ArgumentNullException exception)
            {
                var message = String.Format("{0} - Method GetNumberFromBits - Argument null exception for index {1}: {2}", GetType().Name, byteIndex, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method GetNumberFromBits - Exception for index {1}: {2}", GetType().Name, byteIndex, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }
           
            #endregion

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetNumberFromBits returns " + number.ToString(CultureInfo.InvariantCulture));
            }

            return number;
        }

        /// <summary>
        /// No structNumber here, unlike GetNumberFromBits; innerStructGap follows byteIndex
        /// directly.
        /// </summary>
        protected Int32 GetNumberFromBytesInnerBits(Int32 byteIndex, Int32 innerStructGap, Int32 bitStructLength, Int32 resultingStructLength)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetNumberFromBytesInnerBits called.");
            }

            Int32 number;

            #region Parameters exceptions mapping

            try
            {
                number = MemoryAreaUtils.GetNumberFromBytesInnerBits(m_Content, byteIndex, innerStructGap, bitStructLength, resultingStructLength);
            }
            catch (System.ArgumentNullException exception)
            {
                var message = String.Format("{0} - Method GetNumberFromBytesInnerBits - Argument null exception for index {1}: {2}", GetType().Name, byteIndex, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method GetNumberFromBytesInnerBits - Exception for index {1}: {2}", GetType().Name, byteIndex, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }
            
            #endregion

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetNumberFromBytesInnerBits returns " + number.ToString(CultureInfo.InvariantCulture));
            }

            return number;
        }

        /// <summary>
        /// Shortcut that passes a structGap of 0.
        /// </summary>
        protected void SetBitsFromNumber(Int32 byteIndex, Int32 structLength, Byte value)
        {
            SetBitsFromNumber(byteIndex, 0, structLength, value);
        }

        /// <summary>
        /// value is a Byte, so at most 255 can be written through this method, whatever
        /// structLength allows.
        /// </summary>
        protected void SetBitsFromNumber(Int32 byteIndex, Int32 structGap, Int32 structLength, Byte value)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetBitsFromNumber called.");
            }

            #region Parameters exceptions mapping

            try
            {
                var edited = MemoryAreaUtils.SetBitsFromNumber(m_Content, byteIndex, structGap, structLength, value);
                if (edited)
                {
                    IsEdited = true;
                }
            }
            catch (System.ArgumentNullException exception)
            {
                var message = String.Format("{0} - Method SetBitsFromNumber - Argument null exception for index {1}: {2}", GetType().Name, byteIndex, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method SetBitsFromNumber - Exception for index {1}: {2}", GetType().Name, byteIndex, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }
            
            #endregion
        }

        /// <summary>
        /// Same parameter list as SetBitsFromNumber, but it calls a different utility method. value
        /// is again a Byte.
        /// </summary>
        protected void SetBytesInnerBitsFromNumber(Int32 byteIndex, Int32 structGap, Int32 structLength, Byte value)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetBytesInnerBitsFromNumber called.");
            }

            #region Parameters exceptions mapping

            try
            {
                var edited = MemoryAreaUtils.SetBytesInnerBitsFromNumber(m_Content, byteIndex, structGap, structLength, value);
                if (edited)
                {
                    IsEdited = true;
                }
            }
            catch (System.ArgumentNullException exception)
            {
                var message = String.Format("{0} - Method SetBytesInnerBitsFromNumber - Argument null exception for index {1}: {2}", GetType().Name, byteIndex, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method SetBytesInnerBitsFromNumber - Exception for index {1}: {2}", GetType().Name, byteIndex, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }
            
            #endregion
        }

        /// <summary>
        /// length is the byte count taken from index. The header's area size field, for example,
        /// would be written with index 0x02 and length 3.
        /// </summary>
        protected void SetBytesFromNumber(Int32 index, Int32 length, Int32 value)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetBytesFromNumber called.");
            }

            #region Parameters exceptions mapping

            try
            {
                var edited = MemoryAreaUtils.SetBytesFromNumber(m_Content, index, length, value);
                if (edited)
                {
                    IsEdited = true;
                }
            }
            catch (System.ArgumentNullException exception)
            {
                var message = String.Format("{0} - Method SetBytesFromNumber - Argument null exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method SetBytesFromNumber - Exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }
            
            #endregion
        }

        /// <summary>
        /// Same arguments as SetBytesFromNumber, but it calls the utility's reversed variant.
        /// </summary>
        protected void SetBytesFromNumberReversed(Int32 index, Int32 length, Int32 value)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetBytesFromNumberReversed called.");
            }

            #region Parameters exceptions mapping

            try
            {
                var edited = MemoryAreaUtils.SetBytesFromNumberReversed(m_Content, index, length, value);
                if (edited)
                {
                    IsEdited = true;
                }
            }
            catch (System.ArgumentNullException exception)
            {
                var message = String.Format("{0} - Method SetBytesFromNumberReversed - Argument null exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method SetBytesFromNumberReversed - Exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }
           
            #endregion
        }

        /// <summary>
        /// Lets MemoryAreaOutOfBoundsException through unwrapped, like the other enum readers.
        /// </summary>
        protected TEnum GetValueFromBits<TEnum>(Int32 byteIndex, Int32 structNumber, Int32 bitStructLength, Int32 convertedStructLength) where TEnum : struct
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetValueFromBits called.");
            }

            TEnum value;

            #region Parameters exceptions mapping

            try
            {
                value = MemoryAreaUtils.GetValueFromBits<TEnum>(m_Content, byteIndex, structNumber, bitStructLength, convertedStructLength);
            }
            catch (System.ArgumentNullException exception)
            {
                var message = String.Format("{0} - Method GetValueFromBits - Argument null exception for index {1}: {2}", GetType().Name, byteIndex, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (MemoryAreaOutOfBoundsException exception)
            {
                var message = String.Format("{0} - Method GetValueFromBits - Exception for index {1}: {2}", GetType().Name, byteIndex, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method GetValueFromBits - Exception for index {1}: {2}", GetType().Name, byteIndex, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }

            #endregion

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetValueFromBits returns " + value);
            }

            return value;
        }

        /// <summary>
        /// Unlike the four-argument overload, this one has no separate bounds catch, so a
        /// MemoryAreaOutOfBoundsException from the utility leaves wrapped in MemoryAreaException.
        /// </summary>
        protected TEnum GetValueFromBits<TEnum>(Int32 byteIndex, Int32 structNumber, Int32 innerStructGap, Int32 bitStructLength, Int32 convertedStructLength) where TEnum : struct
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetValueFromBits called.");
            }

            TEnum value;

            #region Parameters exceptions mapping

            try
            {
                value = MemoryAreaUtils.GetValueFromBits<TEnum>(m_Content, byteIndex, structNumber, innerStructGap, bitStructLength, convertedStructLength);
            }
            catch (System.ArgumentNullException exception)
            {
                var message = String.Format("{0} - Method GetValueFromBits - Argument null exception for index {1}: {2}", GetType().Name, byteIndex, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method GetValueFromBits - Exception for index {1}: {2}", GetType().Name, byteIndex, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }

            #endregion

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetValueFromBits returns " + value);
            }

            return value;
        }

        /// <summary>
        /// Only this helper replaces the array itself. The new array is kept only when the utility
        /// reports a change and returns a non-null array; otherwise the content is left as is.
        /// Header is not parsed again here.
        /// </summary>
        protected void SetNewMemoryAreaLength(Int32 newLength)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetNewMemoryAreaLength called.");
            }

            #region Parameters exceptions mapping

            try
            {
                Byte[] resizedMemoryArea;
                // The out parameter is the only way a new array reaches this object, because
                // m_Content itself is passed by value.
                var edited = MemoryAreaUtils.SetNewMemoryAreaLength(m_Content, out resizedMemoryArea, newLength);

                // After the swap, Size and Body follow the new length at once. Content.Length then
                // differs from Header.Size unless newLength equals it, and the copy constructor
                // rejects such an instance.
                if (edited && resizedMemoryArea != null)
                {
                    m_Content = resizedMemoryArea;
                    IsEdited = true;
                }
            }
            catch (System.ArgumentNullException exception)
            {
                // These messages carry no index, since none is given.
                var message = String.Format("{0} - Method SetNewMemoryAreaLength - Argument null exception: {1}", GetType().Name, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method SetNewMemoryAreaLength - Exception: {1}", GetType().Name, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }
            
            #endregion
        }

        /// <summary>
        /// Does not pass m_Content, so it checks only the value the caller supplies and never marks
        /// the area edited. Again, maximum comes before minimum.
        /// </summary>
        protected void AssertValueIsBetweenBounds(Int32 index, Int32 maximumValue, Int32 minimumValue, Int32 value)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - AssertValueIsBetweenBounds called.");
            }

            #region Parameters exceptions mapping

            try
            {
                MemoryAreaUtils.AssertValueIsBetweenBounds(index, maximumValue, minimumValue, value);
            }
            catch (System.ArgumentNullException exception)
            {
                var message = String.Format("{0} - Method AssertValueIsBetweenBounds - Argument null exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (MemoryAreaOutOfBoundsException exception)
            {
                // The bounds exception keeps its type so callers can tell a value out of range
                // from other failures.
                var message = String.Format("{0} - Method AssertValueIsBetweenBounds - Exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw;
            }
            catch (System.Exception exception)
            {
                var message = String.Format("{0} - Method AssertValueIsBetweenBounds - Exception for index {1}: {2}", GetType().Name, index, exception.Message);
                m_Logger.Error(message);
                throw new MemoryAreaException(message, exception);
            }
            
            #endregion
        }

        #region Convenient methods

        /// <summary>
        /// Clears the flag before raising Saved, so handlers see IsEdited false. The setter is
        /// silent on true-to-false, so Edited does not fire. When the area is not edited, nothing
        /// happens and Saved is not raised.
        /// </summary>
        public void FlagMemoryAreaAsSaved()
        {
            if (IsEdited)
            {
                IsEdited = false;
                FireSavedEvent();
            }
        }

        /// <summary>
        /// Returns null for a null dictionary, a missing key, or a value that is not a
        /// MemoryAreaBo, because the as cast yields null. A stored instance is returned as the same
        /// object.
        /// </summary>
        protected static MemoryAreaBo GetParameterMemoryArea(IDictionary<String, Object> parameters)
        {
            if (parameters != null && parameters.ContainsKey(PARAMETER_KEY_MEMORY_AREA))
            {
                return parameters[PARAMETER_KEY_MEMORY_AREA] as MemoryAreaBo;
            }

            return null;
        }

        public override String ToString()
        {
            // GetType() gives the full runtime type name, and Header is formatted through its own
            // ToString.
            return this.GetType() + " with parameters " +
                   "[Id : " + Id + "] " +
                   "[DeviceId : " + DeviceId + "] " +
                   "[Header : " + Header + "] ";
        }

        #endregion

        #endregion
    }
}
