/*
 * Wraps one ImportManager and moves its scalar state to and from the sheet through
 * InvoiceDataSheet, starting at column 4.
 */
using System;
using System.Linq;
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;

namespace ZugferdAddIn
{
    public class ImportManagerService
    {
        public ImportManager _ImportManager { get; private set; }
        private readonly Guid _instanceId;

        public ImportManagerService()
        {
            _instanceId = Guid.NewGuid();
            _ImportManager ??= new ImportManager();
        }

        public void ResetImportManagerService()
        {

        }

        public void SaveImportManagerData()
        {
            // Only primitive, string and enum properties are kept, so the two extension lists and
            // the supported-extensions array are not written; a null value is stored as an empty
            // string.
            var importManagerProperties = typeof(ImportManager).GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(p => p.PropertyType.IsPrimitive || p.PropertyType == typeof(string) || p.PropertyType.IsEnum).ToArray();

            object[,] propertyValues = new object[importManagerProperties.Length, 2];
            for (int i = 0; i < importManagerProperties.Length; i++)
            {
                propertyValues[i, 0] = importManagerProperties[i].Name;
                propertyValues[i, 1] = importManagerProperties[i].GetValue(_ImportManager) ?? "";
            }

            InvoiceDataSheet.FillInvoiceDataToSheet(propertyValues, importManagerProperties, startColumn);
        }
        private const int startColumn = 4;
        public void LoadImportManagerData()
        {
            InvoiceDataSheet.PopulateObjectFromSheet(_ImportManager, startColumn);
            // The extension lists are not persisted, so they are rebuilt here from the restored
            // flags and file names.
            _ImportManager.ChangeAllowedExtensions();
        }
    }

}
