// Stand-in for Prism 4.1 (Microsoft.Practices.Prism.Events.IEventAggregator, EventAggregator): one
// instance of each event type, shared by publishers and subscribers.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.Prism.Events
{
    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> m_Events = new Dictionary<Type, EventBase>();

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (m_Events)
            {
                EventBase existing;
                if (!m_Events.TryGetValue(typeof(TEventType), out existing))
                {
                    existing = new TEventType();
                    m_Events.Add(typeof(TEventType), existing);
                }
                return (TEventType)existing;
            }
        }
    }
}
