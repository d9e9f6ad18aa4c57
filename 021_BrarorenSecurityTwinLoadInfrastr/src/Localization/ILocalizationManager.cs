using System.Collections.Generic;
using System.Globalization;

namespace Braroren.Security.TwinLoad.Infrastructure.Services.Localization
{
    /// <summary>
    /// Définit les règles de gestion des ressources.
    /// </summary>
    public interface ILocalizationManager
    {
        /// <summary>
        /// Met à jour les resources du programme. (Effectue une mise à jour automatique lors des mises en services)
        /// </summary>
        void UpdateResources();
        /// <summary>
        /// Retourne les language disponibles
        /// </summary>
        IList<CultureInfo> GetAvailableCultures();
    }
}
