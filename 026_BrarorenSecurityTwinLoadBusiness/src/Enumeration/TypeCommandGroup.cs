namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration
{
	/// <summary>
	/// Actually used for the radio address book display
	/// </summary>
    public enum TypeCommandGroup
    {
        /// <summary>
        /// Members carry no explicit values, so each one's number is its position; inserting or
        /// reordering changes the stored values.
        /// </summary>
        OnOff,
        Pulse,
        Contactor,
        OnOffTimer,
        Timer,
        Group12_RunStop = 5,
        Standard = 6,
        Stop = 7,
        Unlock = 8
    }
}
