using System;
using System.Windows.Controls;

namespace Braroren.Security.TwinLoad.Core.Views
{
	public class ControlViewBase: UserControl
	{
		/// <summary>
		/// Set once per instance at construction and has no setter, so the id never changes.
		/// </summary>
		private Guid _uniqueId = Guid.NewGuid();

		public Guid UniqueId
		{
			get { return _uniqueId; }
		}

		// Empty constructor needed for sub classes which cannot contains DesignTime-DesignData
		public ControlViewBase()
		{}

		// For Designer use only
		static ControlViewBase()
		{}

		~ControlViewBase()
		{}

		public virtual void Cleanup()
		{
		}

	}
}
