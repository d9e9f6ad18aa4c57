// Stand-in for Prism 4.1 (Microsoft.Practices.Prism.Regions.IRegionBehavior, IRegionBehaviorFactory,
// RegionBehaviorFactory): behaviors attached to every region an adapter makes, by key.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.ServiceLocation;

namespace Microsoft.Practices.Prism.Regions
{
    public interface IRegionBehavior
    {
        IRegion Region { get; set; }

        void Attach();
    }

    /// <summary>
    /// The behavior types by key, in the order they were added.
    /// </summary>
    public interface IRegionBehaviorFactory : IEnumerable<string>
    {
        void AddIfMissing(string behaviorKey, Type behaviorType);

        IRegionBehavior CreateFromKey(string key);
    }

    public class RegionBehaviorFactory : IRegionBehaviorFactory
    {
        private readonly IServiceLocator m_ServiceLocator;
        private readonly List<KeyValuePair<string, Type>> m_Behaviors = new List<KeyValuePair<string, Type>>();

        public RegionBehaviorFactory(IServiceLocator serviceLocator)
        {
            m_ServiceLocator = serviceLocator;
        }

        public void AddIfMissing(string behaviorKey, Type behaviorType)
        {
            if (!typeof(IRegionBehavior).IsAssignableFrom(behaviorType))
            {
                throw new ArgumentException(string.Format("Type {0} does not implement IRegionBehavior.", behaviorType), "behaviorType");
            }
            if (m_Behaviors.All(behavior => behavior.Key != behaviorKey))
            {
                m_Behaviors.Add(new KeyValuePair<string, Type>(behaviorKey, behaviorType));
            }
        }

        /// <summary>
        /// A new behavior of the type added under <paramref name="key"/>, built by the container.
        /// </summary>
        public IRegionBehavior CreateFromKey(string key)
        {
            Type behaviorType = m_Behaviors.First(behavior => behavior.Key == key).Value;
            return (IRegionBehavior)m_ServiceLocator.GetInstance(behaviorType);
        }

        public IEnumerator<string> GetEnumerator()
        {
            return m_Behaviors.Select(behavior => behavior.Key).ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
