using System.Collections.Generic;
using System.Globalization;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.ViewModels
{
    /// <summary>
    /// Access Code parameter view model
    /// </summary>
    public class AlarmSystemAccessCodeParameterViewModel : BaseConfigurationParameterViewModel
    {
        #region Attributes
        /// <summary>
        /// Code editor view model
        /// </summary>
        private AccessCodeEditorViewModel m_CodeEditor;
        #endregion

        #region Properties
        /// <summary>
        /// Code editor view model
        /// </summary>
        public AccessCodeEditorViewModel CodeEditor
        {
            // The editor is created in the constructor and never set to null here, yet it can be
            // replaced through this setter, so the methods below that forward to it check for null
            // first.
            get
            {
                return m_CodeEditor;
            }
            set
            {
                if (m_CodeEditor != value)
                {
                    m_CodeEditor = value;
                    RaisePropertyChanged(() => this.CodeEditor);
                }
            }
        }

        /// <summary>
        /// Gets or sets the on code changed.
        /// </summary>
        /// <value>The on changed.</value>
        public CodeChangeDelegate OnCodeChanged { get; set; }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmSystemAccessCodeParameterViewModel" /> class.
        /// </summary>
        /// <param name="title">The title string, identifier from instance view.</param>
        /// <param name="description">The description string.</param>
        /// <param name="value">The value string.</param>
        /// <param name="charNumber">The char number.</param>
        /// <param name="isDisplayed">if set to <c>true</c> display the value clear, otherwise hide them in password form.</param>
        /// <param name="isEnabled">if set to <c>true</c> [is enabled].</param>
        /// <param name="maximumCharNumber">The maximum char number.</param>
        public AlarmSystemAccessCodeParameterViewModel(string title, string description, string value, int charNumber, bool isDisplayed, bool isEnabled, int maximumCharNumber)
            : base(title, description)
        {
            // Initialiser le type de view model pour la gestion initial de la vue
            CodeEditor = new AccessCodeEditorViewModel(value, value, charNumber, isDisplayed, LocalizationStrings.LastCode, maximumCharNumber);
            // Enabled state is applied after construction because the editor constructor takes no
            // enabled flag; it must precede the print mode, which forces it to false.
            CodeEditor.IsEnabled = isEnabled;
            // ALM2IHMV3-7844
            // Surcharge l'handler de la notification OnCodeChanged
            CodeEditor.OnCodeChanged += OnCodeChangedHandler;
        }

        #region Methods
        /// <summary>
        /// Adds the invalid password.
        /// </summary>
        /// <param name="invalidPassword">The invalid password.</param>
        public void AddInvalidPassword(string invalidPassword)
        {
            if (CodeEditor != null)
            {
                CodeEditor.AddInvalidPassword(invalidPassword);
            }
        }

        /// <summary>
        /// Removes the invalid password.
        /// </summary>
        /// <param name="invalidPassword">The invalid password.</param>
        public void RemoveInvalidPassword(string invalidPassword)
        {
            if (CodeEditor != null)
            {
                CodeEditor.RemoveInvalidPassword(invalidPassword);
            }
        }

        /// <summary>
        /// Called when [value changed handler].
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="lastValue">The last value.</param>
        /// <param name="newValue">The new value.</param>
        private void OnCodeChangedHandler(object source, string lastValue, string newValue)
        {
            // Reposition the new value in the verification string
            if (CodeEditor != null)
            {
                // The verification value follows every accepted change, so later confirmation
                // compares against the newly entered code rather than the one the editor started
                // with.
                CodeEditor.VerificationValue = newValue;
            }

            // Appelle l'handler du parent
            if (OnCodeChanged != null)
            {
                // Listeners receive this parameter as the source rather than the editor, so they
                // can identify which configuration parameter changed.
                OnCodeChanged(this, lastValue, newValue);
            }

            // Appelle l'handler du parent
            if (ValueChanged != null)
            {
                // Both the code-specific delegate and the base value-changed notification fire, in
                // that order, with the same old and new values.
                ValueChanged(this, lastValue, newValue);
            }
        }

        /// <summary>
        ///   Called when culture info changed event.
        /// </summary>
        /// <param name="cultureInfo">The culture info.</param>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // The label text is re-read from the localization strings so it follows a culture
            // change; the editor must already exist here, as no null check is made.
            CodeEditor.CurrentLabel = LocalizationStrings.LastCode;
        }

        /// <summary>
        /// Begins the edit.
        /// </summary>
        /// <remarks>ALM2IHMV3-7844</remarks>
        public override void BeginEdit()
        {
            // Edit transactions are delegated entirely to the editor, which holds the value being
            // edited.
            CodeEditor.BeginEdit();
        }

        /// <summary>
        /// Cancels the edit.
        /// </summary>
        /// <remarks>ALM2IHMV3-7844</remarks>
        public override void CancelEdit()
        {
            CodeEditor.CancelEdit();
        }

        /// <summary>
        /// Ends the edit.
        /// </summary>
        /// <remarks>ALM2IHMV3-7844</remarks>
        public override void EndEdit()
        {
            CodeEditor.EndEdit();
        }

        /// <summary>
        /// Sets as printable view model.
        /// </summary>
        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            // Guarding on IsPrinting makes this one-way and idempotent: a second call changes
            // nothing and the editor is not reconfigured.
            if (!IsPrinting)
            {
                if (CodeEditor != null)
                {
                    CodeEditor.IsEnabled = false;
                    // For printing the code is shown in clear and the editor is disabled, so the
                    // printed page carries the value and it cannot be edited.
                    CodeEditor.IsPasswordDisplay = true;
                    
                    CodeEditor.SetAsPrintableViewModel(parameters);
                }

                // Set even when there is no editor, so the parameter still counts as printable.
                IsPrinting = true;
            }
        }
        #endregion
    }
}
