/*
 * Gathers a set of check items into one configuration parameter and can require that at least one
 * stays checked. The constructor hooks each item's ValueChanged. When LeastOne is on and a change
 * would leave every item unchecked, the handler re-checks the item that was just cleared, then
 * passes a bare ValueChanged on to this object's own listeners. Edit calls fan out to every item,
 * and Validate turns an all-unchecked list into a localized error naming the Title. Cleanup
 * unhooks the items and sets Groups to null, which is why each method tests Groups first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using System.Globalization;
using System.Collections.ObjectModel;
using System.Windows;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.ObjectBuilder2;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
    public class CheckManagerViewModel : BaseConfigurationParameterViewModel
    {
        #region Privates

        private bool m_LeastOne;

        #endregion

        #region Properties

        public IList<CheckItemValueViewModel> Groups { get; private set; }

        /// <summary>
        /// The setter raises no property notification. Callers may flip this briefly so that an
        /// item can be cleared without being forced back on.
        /// </summary>
        public bool LeastOne
        {
            get
            {
                return m_LeastOne;
            }
            set
            {
                if (m_LeastOne != value)
                {
                    m_LeastOne = value;
                }
            }
        }

        #endregion

        #region Constructors

        public CheckManagerViewModel(string title, string description, IEnumerable<CheckItemValueViewModel> items, bool leastOne)
            : base(title, description)
        {
            Groups = new ObservableCollection<CheckItemValueViewModel>();
            // ToList materializes the incoming sequence once, so each item is added and hooked in
            // a single pass.
            items.ToList().ForEach(x =>
            {
                Groups.Add(x);
                x.ValueChanged += OnValueChanged;
            });
            m_LeastOne = leastOne;
            
        }

        public CheckManagerViewModel(string title, string description, IEnumerable<CheckItemValueViewModel> items)
            : this(title, description, items, false)
        {
        }

        #endregion

        #region Methods

        #region Public Methods

        public override void BeginEdit()
        {
            if (Groups != null)
            {
                Groups.ToList().ForEach(x =>
                {
                    x.BeginEdit();
                });
            }
        }

        public override void CancelEdit()
        {
            if (Groups != null)
            {
                Groups.ToList().ForEach(x =>
                {
                    x.CancelEdit();
                });
            }
        }

        public override void EndEdit()
        {
            if (Groups != null)
            {
                Groups.ToList().ForEach(x => 
                { 
                    x.EndEdit(); 
                });
            }
        }

        /// <summary>
        /// Event is emitted if a property of one of the CheckItemValues has changed, e.g. ischecked
        /// </summary>
        private void OnValueChanged(object source, object lastValue, object newValue)
        {           
            if (LeastOne)
            {
                if (Groups != null)
                {
                    // Example: items A (checked), B and C, all others unchecked. Clearing A calls
                    // here with newValue false and finds none checked, so A is set true again.
                    // That nested set re-enters this handler with newValue true and skips this
                    // branch, so the forwarding below runs twice for one user action.
                    if (Groups.All(x => !x.IsChecked) && !((bool)newValue))
                    {
                        ((CheckItemValueViewModel)source).IsChecked = true;
                    }
                }
            }

            if (ValueChanged != null)
            {
                ValueChanged(this, null, null);
            }
        }

        /// <summary>
        /// With LeastOne on, the last item that is still checked when reached gets re-checked by
        /// OnValueChanged, so one item stays checked.
        /// </summary>
        public void UncheckAllGroups()
        {
            if (Groups != null)
            {
                Groups.ForEach(x =>
                {
                    x.IsChecked = false;
                });
            }
        }

        #endregion

        #endregion

        #region Members of IDisborderApplicationNodeParameterModel

        public override void Cleanup()
        {
            base.Cleanup();

            if (Groups != null)
            {
                foreach (CheckItemValueViewModel group in Groups)
                {
                    if (group != null)
                    {
                        group.ValueChanged -= OnValueChanged;
                        group.Cleanup();
                    }
                }
            }
            Groups = null;
        }

        public override void Validate()
        {
            // A disabled parameter, or a satisfied at-least-one rule, clears the error.
            if (!IsEnabled || (m_LeastOne && Groups != null && Groups.Any(x => x.IsChecked)))
            {
                Error = string.Empty;
                return;
            }

            // When LeastOne is off and the parameter is enabled, neither branch runs and Error
            // keeps its previous value.
            if (LeastOne && Groups != null)
            {
                if (Groups.All(x => !x.IsChecked))
                {
                    //error text
                    StringBuilder errorText = new StringBuilder(string.Format(CultureInfo.InvariantCulture, LocalizationStrings.LeastOneChecked, Title));
                    Error = errorText.ToString();
                }
            }
        }

        #endregion
    }
}
