/*
 * Holds the busy flag and the two popup texts in one payload, so a single event both toggles the
 * busy popup and supplies its title and body.
 */
namespace Braroren.Security.TwinLoad.Infrastructure.EventArgs
{
    /// <summary>
    /// Payload of IsBusyChangedEvent: shows or hides the busy popup.
    /// </summary>
    public class IsBusyChangedEventArgs : System.EventArgs
    {
        public IsBusyChangedEventArgs(bool isBusy, string titleMessage, string contentMessage)
        {
            IsBusy = isBusy;
            TitleMessage = titleMessage;
            ContentMessage = contentMessage;
        }

        public bool IsBusy { get; private set; }

        public string TitleMessage { get; private set; }

        public string ContentMessage { get; private set; }
    }
}
