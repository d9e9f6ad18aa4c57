using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq.Expressions;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Microsoft.Practices.Prism.Commands;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.ViewModels
{
    /// <summary>
    /// ViewModel de la boîte de dialogue qui permet de changer le numéro d'identification d'un code de service.
    /// </summary>
    public class ChangeServiceCodeIdentificationNumberViewModel : BrarorenViewModelBase
    {
        /// <summary>
        /// Borne inférieure des valeurs possibles pour le numéros d'identifications des codes.
        /// </summary>
        private const int IDENTIFICATION_NUMBER_LOWER_SELECTABLE_VALUE = 1;

        /// <summary>
        /// Borne supérieur des valeurs possibles pour le numéros d'identifications des codes.
        /// </summary>
        private const int IDENTIFICATION_NUMBER_HIGHER_SELECTABLE_VALUE = 32;

        /// <summary>
        /// Maps each list position to a selectable number. The keys are contiguous from 0.
        /// </summary>
        private IDictionary<int, byte> m_ItemsIndex;
        private IList<byte> m_TakenValues;
        private byte m_OriginalItem;
        private byte m_SelectedItem;
        private int m_SelectedIndex;
        private DelegateCommand m_ValidateCommand;
        private DelegateCommand m_CancelCommand;

        /// <summary>
        /// Récupère l'élément sélectionné.
        /// </summary>
        public byte SelectedItem
        {
            // Falls back to the stored number when the index has no entry.
            get { return m_ItemsIndex.ContainsKey(SelectedIndex) ? m_ItemsIndex[SelectedIndex] : m_SelectedItem; }
        }

        /// <summary>
        /// Liste des valeurs possibles.
        /// </summary>
        public IList<string> Values { get; private set; }

        /// <summary>
        /// Index de l'élément sélectionné.
        /// </summary>
        public int SelectedIndex
        {
            get { return m_SelectedIndex; }
            set
            {
                if (m_SelectedIndex != value)
                {
                    // An index past the end wraps to 0. Other values pass through, and
                    // SetSelectedEnum then falls back to the first entry.
                    if (value >= Values.Count)
                    {
                        m_SelectedIndex = 0;
                    }
                    else
                    {
                        m_SelectedIndex = value;
                    }

                    SetSelectedEnum();

                    // Validation depends on the selection, so it is re-evaluated on every change.
                    ValidateCommand.RaiseCanExecuteChanged();
                    RaisePropertyChanged(() => SelectedIndex);
                }
            }
        }

        /// <summary>
        /// Commande de validation.
        /// </summary>
        public DelegateCommand ValidateCommand
        {
            get
            {
                return m_ValidateCommand ?? (m_ValidateCommand = new DelegateCommand(OnValidateCommand, CanValidateCommand));
            }
        }

        /// <summary>
        /// Commande d'annulation.
        /// </summary>
        public DelegateCommand CancelCommand
        {
            get
            {
                return m_CancelCommand ?? (m_CancelCommand = new DelegateCommand(OnCancelCommand));
            }
        }

        /// <summary>
        /// Constructeur.
        /// </summary>
        /// <param name="selectedItem">Elément sélectionné.</param>
        /// <param name="takenValues">Valeurs non disponibles.</param>
        public ChangeServiceCodeIdentificationNumberViewModel(byte selectedItem, IList<byte> takenValues)
        {
            Values = new ObservableCollection<string>();
            m_OriginalItem = selectedItem;
            m_SelectedItem = selectedItem;
            m_ItemsIndex = new Dictionary<int, byte>();

            m_TakenValues = takenValues;

            // The map must exist before SetValues, because both the labels and the selection are
            // read from it.
            CreateItemsIndexWithAvailableItems();
            SetValues();
        }

        /// <summary>
        /// Crée un Dictionnaire avec en clé un index valant entre [0-31] et en valeur les numéros disponibles. Si le numéro est utilisé, il n'est pas rajouté dans la liste.
        /// </summary>
        private void CreateItemsIndexWithAvailableItems()
        {
            // Offers the numbers 1 to 32, minus taken ones, but always keeps the current number.
            // For example, if 2 and 3 are taken and the current number is 3, the map is 0→1, 1→3,
            // 2→4. takenValues must not be null.
            var index = 0;
            for (byte i = IDENTIFICATION_NUMBER_LOWER_SELECTABLE_VALUE; i <= IDENTIFICATION_NUMBER_HIGHER_SELECTABLE_VALUE; i++)
            {
                if (!m_TakenValues.Contains(i) || i == m_SelectedItem)
                {
                    m_ItemsIndex.Add(index, i);
                    index++;
                }
            }
        }

        /// <summary>
        /// Cherche l'élément en fonction de l'index sélectionné.
        /// </summary>
        private void SetSelectedEnum()
        {
            // Needs at least one available number, because the fallback reads key 0.
            m_SelectedItem = m_ItemsIndex.ContainsKey(SelectedIndex) ? m_ItemsIndex[SelectedIndex] : m_ItemsIndex[0];
        }

        /// <summary>
        /// Rempli la liste des valeurs visibles à l'utilisateur.
        /// </summary>
        private void SetValues()
        {
            Values.Clear();

            foreach (var item in m_ItemsIndex)
            {
                Values.Add(item.Value.ToString(CultureInfo.InvariantCulture));
            }

            ApplySelection();
        }

        /// <summary>
        /// Applique la sélection.
        /// </summary>
        private void ApplySelection()
        {
            var isValueFound = false;

            foreach (var item in m_ItemsIndex)
            {
                if (item.Value == m_SelectedItem)
                {
                    SelectedIndex = item.Key;
                    isValueFound = true;
                    break;
                }
            }

            // A current number outside 1 to 32 selects the first available number.
            if (!isValueFound)
            {
                SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Abandonner les changements.
        /// </summary>
        private void OnCancelCommand()
        {
            DialogService.CloseDialogByModuleViewModelId(UniqueId, CustomDialogResult.Cancel);
        }

        /// <summary>
        /// Peut-on valider les changements?
        /// </summary>
        /// <returns>True si les valeurs ont changées.</returns>
        private bool CanValidateCommand()
        {
            // OK is enabled only when the selection differs from the number given at construction.
            return SelectedItem != m_OriginalItem;
        }

        /// <summary>
        /// Conserver les changements.
        /// </summary>
        private void OnValidateCommand()
        {
            // The caller reads SelectedItem after an Ok result.
            DialogService.CloseDialogByModuleViewModelId(UniqueId, CustomDialogResult.Ok);
        }
    }
}
