/*
 * Lists the device kinds and tags each member with five attributes: IsEmettorOnly,
 * UseAddressInovaAlarmSystem and ReverseAddressInova flags, plus two TypeMemoryArea values, one
 * for the descriptor and one for all. The attribute types come from the imported Attribute
 * namespace, and the memory areas are members of the TypeMemoryArea enum in this namespace.
 * AlarmSystem, TT, Alarm, Relay, Inorec, Command and Detector use UserParameters (4) for the
 * descriptor and All (65535) for all, with TT adding AllPlug (65533). Plug uses UserParametersPlug
 * (29) and AllPlug. Every other member uses Unknown (0) for both, and only InputCard sets
 * IsEmettorOnly to true.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Attribute;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration
{
	/// <summary>
	/// Values 0 to 9 are implicit and follow declaration order, from Unknown = 0 to InputCard = 9,
	/// while every member from BackgroundDetector on has its value written out. Inserting a member
	/// among the first ten shifts every later implicit value. For example, a new member placed
	/// before Plug makes Plug 9 and InputCard 10, which is the same value as BackgroundDetector,
	/// and C# accepts that duplicate without error. TT carries two TypeMemoryAreaForAll attributes,
	/// which compiles only because that attribute type allows multiple use.
	/// </summary>
	public enum TypeDevice
	{
		/// <summary>
		/// Unknown device type
		/// </summary>
        [IsEmettorOnly(false)] // In fact useless, but just in case (because can't be null)
        [UseAddressInovaAlarmSystem(false)] // In fact useless, but just in case (because can't be null)
        [TypeMemoryAreaForDescriptor(TypeMemoryArea.Unknown)]
        [TypeMemoryAreaForAll(TypeMemoryArea.Unknown)]
        [ReverseAddressInova(false)] // In fact useless, but just in case (because can't be null)
        Unknown,
        /// <summary>
		/// Alarm system device
		/// </summary>
        [IsEmettorOnly(false)]
		[UseAddressInovaAlarmSystem(false)]
        [TypeMemoryAreaForDescriptor(TypeMemoryArea.UserParameters)]
        [TypeMemoryAreaForAll(TypeMemoryArea.All)]
        [ReverseAddressInova(false)]
		AlarmSystem,
        /// <summary>
		/// TwinTT interface device
		/// </summary>
        [IsEmettorOnly(false)]
        [UseAddressInovaAlarmSystem(false)]
        [TypeMemoryAreaForDescriptor(TypeMemoryArea.UserParameters)]
        [TypeMemoryAreaForAll(TypeMemoryArea.All)]
        [TypeMemoryAreaForAll(TypeMemoryArea.AllPlug)]
        [ReverseAddressInova(false)]
		TT,
        /// <summary>
		/// Alarm device
		/// </summary>
        [IsEmettorOnly(false)]
        [UseAddressInovaAlarmSystem(false)]
        [TypeMemoryAreaForDescriptor(TypeMemoryArea.UserParameters)]
        [TypeMemoryAreaForAll(TypeMemoryArea.All)]
        [ReverseAddressInova(false)]
		Alarm,
        /// <summary>
        /// Relay transceiver device
        /// </summary>
        [IsEmettorOnly(false)]
        [UseAddressInovaAlarmSystem(false)]
        [TypeMemoryAreaForDescriptor(TypeMemoryArea.UserParameters)]
        [TypeMemoryAreaForAll(TypeMemoryArea.All)]
        [ReverseAddressInova(false)]
        Relay,
        /// <summary>
        /// Inorec transceiver device
        /// </summary>
        [IsEmettorOnly(false)]
        [UseAddressInovaAlarmSystem(false)]
        [TypeMemoryAreaForDescriptor(TypeMemoryArea.UserParameters)]
        [TypeMemoryAreaForAll(TypeMemoryArea.All)]
        [ReverseAddressInova(false)]
        Inorec,
        /// <summary>
        /// Command device
        /// </summary>
        [IsEmettorOnly(false)]
        [UseAddressInovaAlarmSystem(false)]
        [TypeMemoryAreaForDescriptor(TypeMemoryArea.UserParameters)]
        [TypeMemoryAreaForAll(TypeMemoryArea.All)]
        [ReverseAddressInova(false)]
        Command,
        /// <summary>
        /// Replace detector
        /// </summary>
        [IsEmettorOnly(false)]
        [UseAddressInovaAlarmSystem(false)]
        [TypeMemoryAreaForDescriptor(TypeMemoryArea.UserParameters)]
        [TypeMemoryAreaForAll(TypeMemoryArea.All)]
        [ReverseAddressInova(false)]
        Detector,
        /// <summary>
        /// Wall transceiver device
        /// </summary>
        [IsEmettorOnly(false)]
        [UseAddressInovaAlarmSystem(true)]
        [TypeMemoryAreaForDescriptor(TypeMemoryArea.UserParametersPlug)]
        [TypeMemoryAreaForAll(TypeMemoryArea.AllPlug)]
        [ReverseAddressInova(true)]
        Plug,
        /// <summary>
        /// Transmitter device
        /// </summary>
        [IsEmettorOnly(true)]
        [UseAddressInovaAlarmSystem(false)] // In fact useless, but just in case (because can't be null)
        [TypeMemoryAreaForDescriptor(TypeMemoryArea.Unknown)]
        [TypeMemoryAreaForAll(TypeMemoryArea.Unknown)]
        [ReverseAddressInova(false)] // In fact useless, but just in case (because can't be null)
        InputCard,
        /// <summary>
        /// From here to the end, each member has the same tags as Unknown: all three flags false
        /// and both memory areas TypeMemoryArea.Unknown, which is 0. Their attributes therefore do
        /// not tell these members apart from each other or from Unknown; only the name and the
        /// numeric value do. Giving one of them real memory areas means editing both TypeMemoryArea
        /// attributes on that member.
        /// </summary>
        [IsEmettorOnly(false)]
        [UseAddressInovaAlarmSystem(false)]
        [TypeMemoryAreaForDescriptor(TypeMemoryArea.Unknown)]
        [TypeMemoryAreaForAll(TypeMemoryArea.Unknown)]
        [ReverseAddressInova(false)]
        BackgroundDetector = 10,
        /// <summary>
        /// Barriers takes the next value, 11. Because the value is explicit, moving this member
        /// elsewhere in the list does not change its number.
        /// </summary>
        [IsEmettorOnly(false)]
        [UseAddressInovaAlarmSystem(false)]
        [TypeMemoryAreaForDescriptor(TypeMemoryArea.Unknown)]
        [TypeMemoryAreaForAll(TypeMemoryArea.Unknown)]
        [ReverseAddressInova(false)]
        Barriers = 11,
        /// <summary>
        /// The numbers 12 and 13 are also used by TypeMemoryArea members. The two enums are
        /// distinct types, however, so comparing them needs an explicit cast.
        /// </summary>
        [IsEmettorOnly(false)]
        [UseAddressInovaAlarmSystem(false)]
        [TypeMemoryAreaForDescriptor(TypeMemoryArea.Unknown)]
        [TypeMemoryAreaForAll(TypeMemoryArea.Unknown)]
        [ReverseAddressInova(false)]
        CentralCieBrarorenTechnology = 12,
        [IsEmettorOnly(false)]
        [UseAddressInovaAlarmSystem(false)]
        [TypeMemoryAreaForDescriptor(TypeMemoryArea.Unknown)]
        [TypeMemoryAreaForAll(TypeMemoryArea.Unknown)]
        [ReverseAddressInova(false)]
        ControlCieBrarorenTechnology = 13,
        /// <summary>
        /// DET2InFA starts an unbroken run of explicit values from 14 to 21, covering each
        /// DET-prefixed member in declaration order.
        /// </summary>
        [IsEmettorOnly(false)]
        [UseAddressInovaAlarmSystem(false)]
        [TypeMemoryAreaForDescriptor(TypeMemoryArea.Unknown)]
        [TypeMemoryAreaForAll(TypeMemoryArea.Unknown)]
        [ReverseAddressInova(false)]
        DET2InFA = 14,
        [IsEmettorOnly(false)]
        [UseAddressInovaAlarmSystem(false)]
        [TypeMemoryAreaForDescriptor(TypeMemoryArea.Unknown)]
        [TypeMemoryAreaForAll(TypeMemoryArea.Unknown)]
        [ReverseAddressInova(false)]
        DET2Out = 15,
        [IsEmettorOnly(false)]
        [UseAddressInovaAlarmSystem(false)]
        [TypeMemoryAreaForDescriptor(TypeMemoryArea.Unknown)]
        [TypeMemoryAreaForAll(TypeMemoryArea.Unknown)]
        [ReverseAddressInova(false)]
        DET3HO = 16,
        [IsEmettorOnly(false)]
        [UseAddressInovaAlarmSystem(false)]
        [TypeMemoryAreaForDescriptor(TypeMemoryArea.Unknown)]
        [TypeMemoryAreaForAll(TypeMemoryArea.Unknown)]
        [ReverseAddressInova(false)]
        DET3ILS = 17,
        [IsEmettorOnly(false)]
        [UseAddressInovaAlarmSystem(false)]
        [TypeMemoryAreaForDescriptor(TypeMemoryArea.Unknown)]
        [TypeMemoryAreaForAll(TypeMemoryArea.Unknown)]
        [ReverseAddressInova(false)]
        DET3IO = 18,
        [IsEmettorOnly(false)]
        [UseAddressInovaAlarmSystem(false)]
        [TypeMemoryAreaForDescriptor(TypeMemoryArea.Unknown)]
        [TypeMemoryAreaForAll(TypeMemoryArea.Unknown)]
        [ReverseAddressInova(false)]
        DET3In = 19,
        [IsEmettorOnly(false)]
        [UseAddressInovaAlarmSystem(false)]
        [TypeMemoryAreaForDescriptor(TypeMemoryArea.Unknown)]
        [TypeMemoryAreaForAll(TypeMemoryArea.Unknown)]
        [ReverseAddressInova(false)]
        DET3InWithVM = 20,
        [IsEmettorOnly(false)]
        [UseAddressInovaAlarmSystem(false)]
        [TypeMemoryAreaForDescriptor(TypeMemoryArea.Unknown)]
        [TypeMemoryAreaForAll(TypeMemoryArea.Unknown)]
        [ReverseAddressInova(false)]
        DET3Out = 21,
        [IsEmettorOnly(false)]
        [UseAddressInovaAlarmSystem(false)]
        [TypeMemoryAreaForDescriptor(TypeMemoryArea.Unknown)]
        [TypeMemoryAreaForAll(TypeMemoryArea.Unknown)]
        [ReverseAddressInova(false)]
        DetectorsCieBrarorenTechnology = 22,
        [IsEmettorOnly(false)]
        [UseAddressInovaAlarmSystem(false)]
        [TypeMemoryAreaForDescriptor(TypeMemoryArea.Unknown)]
        [TypeMemoryAreaForAll(TypeMemoryArea.Unknown)]
        [ReverseAddressInova(false)]
        EXIT = 23,
        [IsEmettorOnly(false)]
        [UseAddressInovaAlarmSystem(false)]
        [TypeMemoryAreaForDescriptor(TypeMemoryArea.Unknown)]
        [TypeMemoryAreaForAll(TypeMemoryArea.Unknown)]
        [ReverseAddressInova(false)]
        HAND_BADGE = 24,
        [IsEmettorOnly(false)]
        [UseAddressInovaAlarmSystem(false)]
        [TypeMemoryAreaForDescriptor(TypeMemoryArea.Unknown)]
        [TypeMemoryAreaForAll(TypeMemoryArea.Unknown)]
        [ReverseAddressInova(false)]
        IPLINE = 25,
        /// <summary>
        /// The value jumps from IPLINE = 25 to RECEIVER = 27, so no member has the value 26.
        /// Casting 26 to TypeDevice still compiles, but it yields a value that Enum.IsDefined
        /// reports as undefined.
        /// </summary>
        [IsEmettorOnly(false)]
        [UseAddressInovaAlarmSystem(false)]
        [TypeMemoryAreaForDescriptor(TypeMemoryArea.Unknown)]
        [TypeMemoryAreaForAll(TypeMemoryArea.Unknown)]
        [ReverseAddressInova(false)]
        RECEIVER = 27,
        [IsEmettorOnly(false)]
        [UseAddressInovaAlarmSystem(false)]
        [TypeMemoryAreaForDescriptor(TypeMemoryArea.Unknown)]
        [TypeMemoryAreaForAll(TypeMemoryArea.Unknown)]
        [ReverseAddressInova(false)]
        REPEATER = 28,
        [IsEmettorOnly(false)]
        [UseAddressInovaAlarmSystem(false)]
        [TypeMemoryAreaForDescriptor(TypeMemoryArea.Unknown)]
        [TypeMemoryAreaForAll(TypeMemoryArea.Unknown)]
        [ReverseAddressInova(false)]
        Tester = 29,
        /// <summary>
        /// Values 30 to 35 have no member, so the list jumps from Tester = 29 to 36. A cast from
        /// any of those numbers behaves like the cast from 26.
        /// </summary>
        [IsEmettorOnly(false)]
        [UseAddressInovaAlarmSystem(false)]
        [TypeMemoryAreaForDescriptor(TypeMemoryArea.Unknown)]
        [TypeMemoryAreaForAll(TypeMemoryArea.Unknown)]
        [ReverseAddressInova(false)]
        UltrasonicsCieBrarorenTechnology = 36,
        /// <summary>
        /// UserInterface has the highest value, 37. Any member added after it without an explicit
        /// value would become 38.
        /// </summary>
        [IsEmettorOnly(false)]
        [UseAddressInovaAlarmSystem(false)]
        [TypeMemoryAreaForDescriptor(TypeMemoryArea.Unknown)]
        [TypeMemoryAreaForAll(TypeMemoryArea.Unknown)]
        [ReverseAddressInova(false)]
        UserInterface = 37
	}
}
