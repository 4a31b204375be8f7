/*
 * Lets the user pick the export profile, writing the choice straight into the shared
 * GeneralSettingsService data and persisting it on Save. WindowInvoiceSettingViewModel passes this
 * same setting to ProfileRequirements when it builds its required fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using ZugferdAddIn.UI.Core;

namespace ZugferdAddIn.UI.ViewModel
{
    public class WindowProfileSelectionViewModel : ObservableObject
    {
        private readonly GeneralSettingsService _generalSettingsService;

        /// <summary>
        /// Lists every ExportProfileType member, in the order Enum.GetValues returns them.
        /// </summary>
        public IEnumerable<ExportProfileType> Profiles => Enum.GetValues(typeof(ExportProfileType)).Cast<ExportProfileType>();

        public ExportProfileType SelectedProfile
        {
            get => _generalSettingsService._GeneralSettingsData.SelectedExportProfil;
            set
            {
                _generalSettingsService._GeneralSettingsData.SelectedExportProfil = value;
                OnPropertyChanged(nameof(SelectedProfile));
            }
        }

        public ICommand SaveCommand { get; }
        public ICommand CancelCommand { get; }

        public WindowProfileSelectionViewModel(GeneralSettingsService generalSettingsService)
        {
            _generalSettingsService = generalSettingsService;

            SaveCommand = new RelayCommand(ExecuteSave);
            CancelCommand = new RelayCommand(ExecuteCancel);
        }

        private void ExecuteSave(object parameter)
        {
            if (parameter is Window window)
            {
                window.DialogResult = true;
                _generalSettingsService.SaveGeneralSettings();
                window.Close();
            }
        }

        /// <summary>
        /// Closes without calling SaveGeneralSettings, but a profile already set through
        /// SelectedProfile stays in the in-memory settings object.
        /// </summary>
        private void ExecuteCancel(object parameter)
        {
            if (parameter is Window window)
            {
                window.Close();
            }
        }
    }
}
