// Stand-in for Prism 4.1 (Microsoft.Practices.Prism.Events.CompositePresentationEvent<TPayload>): an
// event whose Publish calls every subscribed action, on the publishing thread, in subscription order.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Practices.Prism.Events
{
    public class CompositePresentationEvent<TPayload> : EventBase
    {
        /// <summary>
        /// The subscribed actions, held strongly until unsubscribed.
        /// </summary>
        private readonly List<KeyValuePair<SubscriptionToken, Action<TPayload>>> m_Subscriptions = new List<KeyValuePair<SubscriptionToken, Action<TPayload>>>();

        public SubscriptionToken Subscribe(Action<TPayload> action)
        {
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }
            SubscriptionToken token = new SubscriptionToken();
            lock (m_Subscriptions)
            {
                m_Subscriptions.Add(new KeyValuePair<SubscriptionToken, Action<TPayload>>(token, action));
            }
            return token;
        }

        public void Unsubscribe(SubscriptionToken token)
        {
            lock (m_Subscriptions)
            {
                m_Subscriptions.RemoveAll(subscription => subscription.Key == token);
            }
        }

        public void Publish(TPayload payload)
        {
            // A subscriber may subscribe or unsubscribe while the event is published.
            Action<TPayload>[] actions;
            lock (m_Subscriptions)
            {
                actions = m_Subscriptions.Select(subscription => subscription.Value).ToArray();
            }
            foreach (Action<TPayload> action in actions)
            {
                action(payload);
            }
        }
    }
}
