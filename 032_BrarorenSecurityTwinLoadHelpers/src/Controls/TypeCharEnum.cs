namespace Braroren.Security.TwinLoad.Helpers.Controls
{
    /// <summary>
    /// Kind of characters a text box takes.
    /// </summary>
    public enum TypeCharEnum
    {
        /// <summary>
        /// Listed first, so it is zero and the default: no restriction.
        /// </summary>
        None,
        /// <summary>
        /// Hexadecimal digits only.
        /// </summary>
        Hexadecimal
    }
}
