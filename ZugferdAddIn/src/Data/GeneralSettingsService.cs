/*
 * Loads GeneralSettings from a JSON file under the local application data folder on construction
 * and writes them back on request. The constructor creates the UserData folder and loads at once,
 * so _GeneralSettingsData is set before any save.
 */
using System.IO;
using System.Text.Json;
using ZugferdAddIn.UI;

namespace ZugferdAddIn
{
    public class GeneralSettingsService
    {
        private readonly string _filePath;
        public GeneralSettings _GeneralSettingsData { get; private set; }

        public GeneralSettingsService()
        {
            var appDataFolder = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), Main.InstallFolderName, "UserData");
            Directory.CreateDirectory(appDataFolder);
            _filePath = Path.Combine(appDataFolder, "GeneralSettings.json");
            LoadGeneralSettings();
        }

        public void SaveGeneralSettings()
        {
            var json = JsonSerializer.Serialize(_GeneralSettingsData, new JsonSerializerOptions { WriteIndented = true });
            // Overwrites the whole file with indented JSON of the current settings.
            File.WriteAllText(_filePath, json);
        }

        public void LoadGeneralSettings()
        {
            if (File.Exists(_filePath))
            {
                var json = File.ReadAllText(_filePath);
                // A file holding JSON null yields defaults; malformed JSON throws from Deserialize
                // and so from the constructor.
                _GeneralSettingsData = JsonSerializer.Deserialize<GeneralSettings>(json) ?? new GeneralSettings();
            }
            else
            {
                _GeneralSettingsData = new GeneralSettings();
            }
        }
    }
}
