/*
 * Base user control that adds a Title dependency property and a virtual Cleanup hook, which does
 * nothing unless a subclass overrides it.
 */
using System.Windows;
using System.Windows.Controls;

namespace Braroren.Security.TwinLoad.Core.Views
{
	public class ModuleViewBase : UserControl
	{
		#region Class constructors

        // Empty constructor needed for sub-classes which cannot contains DesignTime-DesignData
        public ModuleViewBase()
		{}

		// For Designer use only
		static ModuleViewBase()
		{}

		~ModuleViewBase()
		{}
		#endregion

		#region Dependency properties

		/// <summary>
		/// As a dependency property, Title can be bound or styled from XAML; left unset, it reads
		/// as an empty string rather than null.
		/// </summary>
		public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(ModuleViewBase), new PropertyMetadata(string.Empty));

		public string Title
		{
			get { return (string) GetValue(TitleProperty); }
			set { SetValue(TitleProperty, value); }
		}
		#endregion

		public virtual void Cleanup()
		{
		}
	}
}
