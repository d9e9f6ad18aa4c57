using System;

namespace Braroren.Security.TwinLoad.Infrastructure.Services.DialogService
{
    /// <summary>
    /// Interface pour le service d'affichage de dialogue standard
    /// </summary>
    public interface IDialogBoxService
    {
        /// <summary>
        /// Permet de savoir si le service de popup est disponible
        /// </summary>
        bool HasNoPopupDisplayed { get; }

        /// <summary>
        /// Action appelée lors d'un changement pour mettre à jour l'interface des popup
        /// </summary>
        Action PopupChanged { get; set; }

        #region Popup Content

        /// <summary>
        /// Affiche un dialogue d'erreur
        /// </summary>
        /// <param name="caption">titre du message</param>
        /// <param name="content">message</param>
        /// <param name="callback">method callback</param>
        /// <returns>Retourne l'id du popup</returns>
        Guid ShowError(string caption, string content, Action<CustomDialogResult> callback);
        /// <summary>
        /// Affiche un dialogue d'information
        /// </summary>
        /// <param name="caption">titre du message</param>
        /// <param name="content">message</param>
        /// <param name="callback">method callback</param>
        /// <returns>Retourne l'id du popup</returns>
        Guid ShowInformation(string caption, string content, Action<CustomDialogResult> callback);
        /// <summary>
        /// Affiche un dialogue warning
        /// </summary>
        /// <param name="caption">titre du message</param>
        /// <param name="content">message</param>
        /// <param name="callback">method callback</param>
        /// <returns>Retourne l'id du popup</returns>
        Guid ShowWarning(string caption, string content, Action<CustomDialogResult> callback);
        /// <summary>
        /// Affiche un dialogue de validation Yes/No
        /// </summary>
        /// <param name="caption">titre du message</param>
        /// <param name="content">message</param>
        /// <param name="callback">method callback</param>
        /// <returns>Retourne l'id du popup</returns>
        Guid ShowYesNo(string caption, string content, Action<CustomDialogResult> callback);
        /// <summary>
        /// Affiche un dialogue de validation OK/Cancel
        /// </summary>
        /// <param name="caption">titre du message</param>
        /// <param name="content">message</param>
        /// <param name="callback">method callback</param>
        /// <returns>Retourne l'id du popup</returns>
        Guid ShowOkCancel(string caption, string content, Action<CustomDialogResult> callback);
        /// <summary>
        /// Affiche un dialogue de validation OK/Cancel avec des libéllés personnalisés
        /// </summary>
        /// <param name="caption">titre du message</param>
        /// <param name="content">message</param>
        /// <param name="OkLabel">Libelle pour le bouton Ok</param>
        /// <param name="CancelLabel">Libelle pour le bouton Cancel</param>
        /// <param name="callback">method callback</param>
        /// <returns>Retourne l'id du popup</returns>
        Guid ShowOkCancel(string caption, string content, string OkLabel, string CancelLabel, Action<CustomDialogResult> callback);
        /// <summary>
        /// Affiche un dialogue qui est contrôlé par le ViewModel passé en parametre
        /// </summary>
        /// <param name="caption">titre du message</param>
        /// <param name="requestedViewName">Nom de la vue (ex: View.GbSearch.xaml)</param>
        /// <param name="callback">method callback</param>
        /// <param name="viewModel">Instance du ViewModel pour la vue demandée</param>
        /// <returns>Retourne l'id du popup</returns>
        Guid ShowModuleDialog(string caption, string requestedViewName, Action<CustomDialogResult> callback, object viewModel);
        /// <summary>
        /// Affiche un dialogue qui est contrôlé par le ViewModel passé en parametre
        /// </summary>
        /// <param name="caption">titre du message</param>
        /// <param name="requestedViewName">Nom de la vue (ex: View.GbSearch.xaml)</param>
        /// <param name="callback">method callback</param>
        /// <param name="viewModel">Instance du ViewModel pour la vue demandée</param>
        /// <param name="closeCommandEnable">Affiche de bouton X pour faire le close dudialog de fonctionne pas avec tous les écran</param>
        /// <returns>Retourne l'id du popup</returns>
        Guid ShowModuleDialog(string caption, string requestedViewName, Action<CustomDialogResult> callback, object viewModel, bool closeCommandEnable);
        /// <summary>
        /// Affiche un dialogue qui est contrôlé par le ViewModel passé en parametre
        /// </summary>
        /// <param name="caption">titre du message</param>
        /// <param name="requestedViewName">Nom de la vue (ex: View.GbSearch.xaml)</param>
        /// <param name="callback">method callback</param>
        /// <returns>Retourne l'id du popup</returns>
        Guid ShowModuleDialog(string caption, string requestedViewName, Action<CustomDialogResult> callback);
        /// <summary>
        /// Demande la fermeture de tous les popups par l'utilisateur.
        /// </summary>
        /// <returns>Indique si la fermeture a été demandé</returns>
        bool CloseAll();
        /// <summary>
        /// Ferme le popup par l'id
        /// </summary>
        /// <param name="popupId">id du popup</param>
        /// <returns>Retourne si la popup a été fermé</returns>
        bool CloseDialogById(Guid popupId);
        /// <summary>
        /// Ferme le popup par l'id du ViewModel
        /// </summary>
        /// <param name="viewModelId">id du viewModel</param>
        /// <returns>Retourne si la popup a été fermé</returns>
        bool CloseDialogByModuleViewModelId(Guid viewModelId);
        /// <summary>
        /// Ferme le popup par l'id du ViewModel
        /// </summary>
        /// <param name="viewModelId">id du viewModel</param>
        /// <param name="dialogResult">Force un resultat lors de la fermeture</param>
        /// <returns>Retourne si la popup a été fermé</returns>
        bool CloseDialogByModuleViewModelId(Guid viewModelId, CustomDialogResult dialogResult);


        #endregion

        #region Methods

        /// <summary>
        /// Permet de nettoyer les ressources allouées par le service
        /// </summary>
        void Cleanup();


        #endregion        
    }
}
