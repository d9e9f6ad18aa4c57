// Stand-in for Prism 4.1 (Microsoft.Practices.Prism.Events.EventBase, SubscriptionToken): the base of
// the events held by the event aggregator, and the handle a subscription is removed with.
namespace Microsoft.Practices.Prism.Events
{
    /// <summary>
    /// Base of every event the aggregator hands out.
    /// </summary>
    public abstract class EventBase
    {
    }

    /// <summary>
    /// Returned by Subscribe; given back to Unsubscribe.
    /// </summary>
    public class SubscriptionToken
    {
    }
}
