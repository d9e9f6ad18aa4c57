// Stand-in for Telerik UI for WPF (Telerik.Windows.Controls.LocalizationManager): the object the controls ask
// for their texts. The stand-in controls carry no texts of their own, so the base lookup finds none; a
// subclass set as Manager (the program's gateway) supplies them.
namespace Telerik.Windows.Controls
{
    public class LocalizationManager
    {
        private static LocalizationManager s_Manager = new LocalizationManager();

        /// <summary>
        /// Gets or sets the manager the controls read their texts from.
        /// </summary>
        public static LocalizationManager Manager
        {
            get { return s_Manager; }
            set { s_Manager = value; }
        }

        /// <summary>
        /// Returns the text for a key, or null when this manager has none.
        /// </summary>
        public virtual string GetStringOverride(string key)
        {
            return null;
        }
    }
}
