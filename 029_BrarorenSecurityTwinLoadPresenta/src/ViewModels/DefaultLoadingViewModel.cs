/*
 * Keeps a message for a loading display and raises a property-changed notification when a
 * different message is set, so that bound views update.
 */
using System.Windows.Resources;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;

namespace Braroren.Security.TwinLoad.Presentation.TwinLoad.ViewModels
{
    public class DefaultLoadingViewModel : BrarorenViewModelBase
    {
        private string m_ContentMessage;

        #region Constructors

        public DefaultLoadingViewModel(string contentMessage)
        {
            ContentMessage = contentMessage;
        }

        #endregion

        #region Properties

        public string ContentMessage
        {
            get { return m_ContentMessage; }
            set
            {
                // Strings compare by value here, so assigning an equal string, even a separate
                // instance, changes nothing and raises no notification.
                if (value != m_ContentMessage)
                {
                    m_ContentMessage = value;
                    RaisePropertyChanged(() => ContentMessage);
                }
            }
        }
        #endregion

    }
}
