namespace Braroren.Security.TwinLoad.Infrastructure.Enums
{
    /// <summary>
    /// Loading state of the data of a device (or of one of its memory areas) shown by a screen.
    /// </summary>
    public enum LoadingDevice
    {
        /// <summary>
        /// Nothing decided yet. Listed first, so it is zero and the default.
        /// </summary>
        None,
        /// <summary>
        /// The data is loaded.
        /// </summary>
        Loaded,
        /// <summary>
        /// The device is there but its data is not loaded (yet).
        /// </summary>
        NotLoaded,
        /// <summary>
        /// Part of the data is loaded.
        /// </summary>
        PartiallyLoaded,
        /// <summary>
        /// A device of the old range (000 data model) is loaded.
        /// </summary>
        DeviceOldLoaded,
        /// <summary>
        /// A device of the old range (000 data model) is not loaded.
        /// </summary>
        DeviceOldNotLoaded,
        /// <summary>
        /// An opening-only detector is loaded.
        /// </summary>
        DoneOpeningOnly,
        /// <summary>
        /// An opening-only detector is not loaded.
        /// </summary>
        AccessOutOfRangeOpeningOnly,
        /// <summary>
        /// The data could not be read or is not of the expected kind.
        /// </summary>
        Error,
        /// <summary>
        /// There is no memory area to show.
        /// </summary>
        CardNoSet,
        /// <summary>
        /// No memory area is kept for the device: what is shown is out of date.
        /// </summary>
        Obsolete,
        /// <summary>
        /// Data is being sent to the device.
        /// </summary>
        Sending,
        /// <summary>
        /// The event log does not respect the synchronization port.
        /// </summary>
        SynchronizationPortError,
        /// <summary>
        /// The memory read belongs to another kind of device.
        /// </summary>
        WrongMemoryType,
        /// <summary>
        /// The event log is not loaded and the memory holds nothing.
        /// </summary>
        UndoneEmptyMemory
    }
}
