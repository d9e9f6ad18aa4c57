// Stand-in for Prism 4.1 (Microsoft.Practices.Prism.Regions.IRegionAdapter, RegionAdapterBase<T>,
// RegionAdapterMappings): what makes a region out of a control of a given type, and the adapter
// chosen for each control type (or its nearest base type).
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.Prism.Regions
{
    public interface IRegionAdapter
    {
        /// <summary>
        /// A new region named <paramref name="regionName"/> shown by <paramref name="regionTarget"/>.
        /// </summary>
        IRegion Initialize(object regionTarget, string regionName);
    }

    /// <summary>
    /// An adapter for controls of type <typeparamref name="T"/>: a derived class makes the region
    /// (CreateRegion) and ties it to the control (Adapt); the behaviors of the factory are attached.
    /// </summary>
    public abstract class RegionAdapterBase<T> : IRegionAdapter where T : class
    {
        protected RegionAdapterBase(IRegionBehaviorFactory regionBehaviorFactory)
        {
            RegionBehaviorFactory = regionBehaviorFactory;
        }

        protected IRegionBehaviorFactory RegionBehaviorFactory { get; private set; }

        public IRegion Initialize(object regionTarget, string regionName)
        {
            T target = regionTarget as T;
            if (target == null)
            {
                throw new InvalidOperationException(string.Format("Adapter {0} does not adapt objects of type {1}.", GetType().Name, regionTarget == null ? "null" : regionTarget.GetType().Name));
            }

            IRegion region = CreateRegion();
            region.Name = regionName;
            Adapt(region, target);
            AttachBehaviors(region, target);
            return region;
        }

        protected virtual void AttachBehaviors(IRegion region, T regionTarget)
        {
            if (RegionBehaviorFactory == null)
            {
                return;
            }
            foreach (string behaviorKey in RegionBehaviorFactory)
            {
                IRegionBehavior behavior = RegionBehaviorFactory.CreateFromKey(behaviorKey);
                behavior.Region = region;
                behavior.Attach();
            }
        }

        protected abstract void Adapt(IRegion region, T regionTarget);

        protected abstract IRegion CreateRegion();
    }

    public class RegionAdapterMappings
    {
        private readonly Dictionary<Type, IRegionAdapter> m_Mappings = new Dictionary<Type, IRegionAdapter>();

        public void RegisterMapping(Type controlType, IRegionAdapter adapter)
        {
            if (controlType == null)
            {
                throw new ArgumentNullException("controlType");
            }
            if (adapter == null)
            {
                throw new ArgumentNullException("adapter");
            }
            m_Mappings[controlType] = adapter;
        }

        /// <summary>
        /// The adapter of <paramref name="controlType"/> or of its nearest base type.
        /// </summary>
        public IRegionAdapter GetMapping(Type controlType)
        {
            for (Type type = controlType; type != null; type = type.BaseType)
            {
                IRegionAdapter adapter;
                if (m_Mappings.TryGetValue(type, out adapter))
                {
                    return adapter;
                }
            }
            throw new KeyNotFoundException(string.Format("No region adapter is mapped for the type {0}.", controlType));
        }
    }
}
