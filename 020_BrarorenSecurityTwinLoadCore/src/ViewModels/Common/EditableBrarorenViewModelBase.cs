namespace Braroren.Security.TwinLoad.Core.ViewModels.Common
{
    public class EditableBrarorenViewModelBase : BrarorenViewModelBase
    {
        #region Public Virtual Methods

        /// <summary>
        /// Determines if the viewmodel can be closed
        /// </summary>
        /// <returns></returns>
        public virtual bool CanClose()
        {
            // Closing is allowed by default; derived editors override this to refuse closing, for
            // example with unsaved changes.
            return true;
        }

        #endregion
    }
}
