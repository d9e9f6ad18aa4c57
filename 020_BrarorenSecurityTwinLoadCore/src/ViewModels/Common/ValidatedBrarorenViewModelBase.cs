using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Microsoft.Practices.Prism.ViewModel;

namespace Braroren.Security.TwinLoad.Core.ViewModels.Common
{
    /// <summary>
    /// Classe mère des view model validés.
    /// </summary>
    public class ValidatedBrarorenViewModelBase : EditableBrarorenViewModelBase, System.ComponentModel.IDataErrorInfo
    {
        #region Propriétés

        /// <summary>
        /// Flag indiquant si les données du view model sont valides.
        /// </summary>
        public virtual bool IsValid
        {
            // Valid exactly when Error is null or empty, so the base class, whose Error is never
            // set, reports valid until ValidateProperty has run or a derived class sets Error.
            get { return String.IsNullOrEmpty(Error); }
        }
        #endregion

        #region IDataErrorInfo

        /// <summary>
        /// Obtient un message d'erreur indiquant ce qui ne va pas dans cet objet.
        /// </summary>
        /// <returns>
        /// Un message d'erreur indiquant ce qui ne va pas dans cet objet. La valeur par défaut est null.
        /// </returns>
        public virtual string Error { get; protected set; }

        /// <summary>
        /// Obtient l'erreur de validation pour la propriété spécifiée du nom de colonne donné.
        /// </summary>
        /// <returns>
        /// Le message d'erreur pour la propriété. La valeur par défaut est null.
        /// </returns>
        /// <param name="columnName">Nom de la propriété dont l'erreur doit être obtenue. </param>
        public virtual string this[string columnName]
        {
            // Returns an empty string for every column, which WPF binding treats as no error;
            // derived classes override this to report per-property messages.
            get { return String.Empty; }
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Méthode exécutant toutes les vérifications à la recherche des erreurs dans les propriétés de la viewmodel.
        /// </summary>
        public virtual void Validate()
        {
        }

        /// <summary>
        /// Formate les messages d'alerte si l'erreur de validation concerne une propriété.
        /// </summary>
        /// <param name="propertyExpression"></param>
        public void ValidateProperty<T>(Expression<Func<T>> propertyExpression)
        {
            // The lambda is only read for the property name, so a call like ValidateProperty(() =>
            // Name) stays correct when the property is renamed.
            string propertyName = PropertySupport.ExtractPropertyName(propertyExpression);
            ValidateProperty(propertyName);
        }

        /// <summary>
        /// Exécute les vérifications des erreurs sur la propriété indiquée.
        /// </summary>
        /// <param name="propertyName">Nom de la propriété dont l'erreur doit être obtenue. </param>
        protected virtual void ValidateProperty(string propertyName)
        {
            // Resets the object-level error; an override that finds a problem must set Error after
            // this, or IsValid reports true.
            this.Error = string.Empty;
        }

        #endregion
    }
}
