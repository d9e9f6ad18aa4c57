/*
 * Groups several text-box validators into one configuration parameter. Edits, cleanup and
 * validation are passed on to each child, and a change in any child is forwarded as this object's
 * own ValueChanged with null old and new values.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using System.Globalization;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
    public class TextBoxSegmentedViewModel : BaseConfigurationParameterViewModel
    {
        #region Properties

        public IList<TextBoxValidatorViewModel> Values { get; private set; }

        #endregion

        public TextBoxSegmentedViewModel(string title, string description, IEnumerable<TextBoxValidatorViewModel> items)
            : base(title, description)
        {
            this.Values = new ObservableCollection<TextBoxValidatorViewModel>();

            // The input is copied into an ObservableCollection and each item is subscribed here;
            // Cleanup is where those subscriptions are removed.
            items.ToList().ForEach(x => 
            { 
                Values.Add(x);
                x.ValueChanged += OnValueChanged;
            });
        }

        public override void BeginEdit()
        {
            Values.ToList().ForEach(x => x.BeginEdit());
        }

        public override void CancelEdit()
        {
            Values.ToList().ForEach(x => x.CancelEdit());
        }

        public override void EndEdit()
        {
            Values.ToList().ForEach(x => x.EndEdit());
        }

        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            if (this.ValueChanged != null)
            {
                // Listeners only learn that something changed, not which child changed or what its
                // values were.
                this.ValueChanged(this, null, null);
            }
        }

        /// <summary>
        /// Unsubscribes before cleaning up each child and then drops the list, so the children no
        /// longer reach this object.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            if (this.Values != null)
            {
                foreach (var val in this.Values)
                {
                    if (val != null)
                    {
                        val.ValueChanged -= OnValueChanged;
                        val.Cleanup();
                    }
                }
            }
            this.Values = null;
        }

        public override void Validate()
        {
            // Passes when the parameter is disabled or at least one child is valid; for example,
            // three children with one valid clear the error. An empty Values list fails Any and
            // passes All, so an enabled, empty group gets the error.
            if (!this.IsEnabled || this.Values.Any(x => x.IsValid))
            {
                this.Error = string.Empty;
            }
            else
            {
                if (this.Values.All(x => !x.IsValid))
                {
                    // The message is the localized InvalidSerialNumber format filled in with
                    // Title.
                    StringBuilder tmp = new StringBuilder(string.Format(CultureInfo.InvariantCulture, LocalizationStrings.InvalidSerialNumber, this.Title));
                    this.Error = tmp.ToString();
                }
            }
        }
    }
}
