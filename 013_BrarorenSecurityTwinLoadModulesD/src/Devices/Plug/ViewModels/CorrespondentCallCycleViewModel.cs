/*
 * A view model that holds three on/off cycle flags and lets them be edited with a begin, cancel or
 * end step. Each setter reports the old and new value through ValueChanged before storing the new
 * value, then raises a property change. BeginEdit and EndEdit take a snapshot of the flags, and
 * CancelEdit writes that snapshot back through the setters.
 */
using System.Linq.Expressions;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Plug.ViewModels
{
    public class CorrespondentCallCycleViewModel : BaseConfigurationParameterViewModel
    {
        #region Fields

        bool m_Cycle1;
        bool m_Cycle2;
        bool m_Cycle3;
        /// <summary>
        /// Snapshot taken by BeginEdit and EndEdit; until one of them runs, each copy holds false,
        /// so CancelEdit would reset all three flags to false.
        /// </summary>
        bool m_CycleCopy1;
        bool m_CycleCopy2;
        bool m_CycleCopy3;

        #endregion Fields

        #region Properties

        public bool Cycle1
        {
            get { return m_Cycle1; }
            set
            {
                if (m_Cycle1 != value)
                {
                    // ValueChanged is called before the field is assigned, so a handler still
                    // reads the old value from the property.
                    if (ValueChanged != null)
                    {
                        ValueChanged(this, m_Cycle1, value);
                    }
                    m_Cycle1 = value;
                    RaisePropertyChanged(() => Cycle1);
                }
            }
        }

        public bool Cycle2
        {
            get { return m_Cycle2; }
            set
            {
                if (m_Cycle2 != value)
                {
                    if (ValueChanged != null)
                    {
                        ValueChanged(this, m_Cycle2, value);
                    }
                    m_Cycle2 = value;
                    RaisePropertyChanged(() => Cycle2);
                }
            }
        }

        public bool Cycle3
        {
            get { return m_Cycle3; }
            set
            {
                if (m_Cycle3 != value)
                {
                    if (ValueChanged != null)
                    {
                        ValueChanged(this, m_Cycle3, value);
                    }
                    m_Cycle3 = value;
                    RaisePropertyChanged(() => Cycle3);
                }
            }
        }

        #endregion Properties

        #region Constructors

        public CorrespondentCallCycleViewModel(string title, string description, bool cycle1, bool cycle2, bool cycle3)
			: base(title, description)
		{
            // Goes through the setters rather than the fields, so a true argument raises
            // ValueChanged for any handler already attached and a change notification; false
            // matches the default field value, so nothing is raised.
            Cycle1 = cycle1;
            Cycle2 = cycle2;
            Cycle3 = cycle3;
		}

        #endregion Constructors

        #region Methods

        public override void BeginEdit()
        {
            m_CycleCopy1 = Cycle1;
            m_CycleCopy2 = Cycle2;
            m_CycleCopy3 = Cycle3;
        }

        public override void CancelEdit()
        {
            // Restoring through the setters means only flags that really differ from the snapshot
            // raise ValueChanged and a change notification.
            Cycle1 = m_CycleCopy1;
            Cycle2 = m_CycleCopy2;
            Cycle3 = m_CycleCopy3;
        }

        public override void EndEdit()
        {
            m_CycleCopy1 = Cycle1;
            m_CycleCopy2 = Cycle2;
            m_CycleCopy3 = Cycle3;
        }

        #endregion Methods
    }
}
