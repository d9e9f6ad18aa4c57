namespace Braroren.Security.TwinLoad.Infrastructure.Delegates
{
    /// <summary>
    /// Tells that a value of <paramref name="source"/> changed.
    /// </summary>
    /// <param name="source">The object whose value changed.</param>
    /// <param name="lastValue">The value before the change (may be null).</param>
    /// <param name="newValue">The value after the change (may be null).</param>
    public delegate void ValueChangedDelegate(object source, object lastValue, object newValue);
}
