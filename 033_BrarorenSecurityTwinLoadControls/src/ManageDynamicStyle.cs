using System.ComponentModel;

namespace Braroren.Security.TwinLoad.Controls
{
    /// <summary>
    /// Holds the name of the dynamic style the views are drawn with. The views bind DynamicStyle.StateName
    /// to CurrentDynamicStyle, so a change of style makes every element look its brushes up again.
    /// </summary>
    public class ManageDynamicStyle : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// The style in use until another is chosen.
        /// </summary>
        private const string DEFAULT_DYNAMIC_STYLE = "Default";

        private static readonly ManageDynamicStyle m_Instance = new ManageDynamicStyle();

        private string m_CurrentDynamicStyle = DEFAULT_DYNAMIC_STYLE;

        #endregion

        private ManageDynamicStyle()
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #region Properties

        /// <summary>
        /// Gets the single instance the views bind to.
        /// </summary>
        public static ManageDynamicStyle Instance
        {
            get { return m_Instance; }
        }

        /// <summary>
        /// Gets/sets the name of the current dynamic style.
        /// </summary>
        public string CurrentDynamicStyle
        {
            get { return m_CurrentDynamicStyle; }
            set
            {
                if (m_CurrentDynamicStyle != value)
                {
                    m_CurrentDynamicStyle = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("CurrentDynamicStyle"));
                }
            }
        }

        #endregion
    }
}
