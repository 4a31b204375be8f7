using ExcelDna.Integration;
using System.Reflection;

namespace ZugferdAddIn
{
    public class AdditionalChargesDataService
    {
        public event Action DataLoaded;

        public AdditionalChargesData _AdditionalChargesData { get; private set; }

        /// <summary>
        /// This table's columns start here. AdvancedPaymentDataService starts at column 20, so the
        /// two blocks must not grow into each other.
        /// </summary>
        private const int startColumn = 10;

        public AdditionalChargesDataService()
        {
            _AdditionalChargesData = new AdditionalChargesData();
        }

        public void SaveAdditionalChargesData()
        {
            List<AdditionalChargeItem> additionalCharges = _AdditionalChargesData.AdditionalCharges;
            PropertyInfo[] properties = typeof(AdditionalChargeItem).GetProperties();

            int rowCount = additionalCharges.Count;
            int colCount = properties.Length;

            // With no items, the stored block is cleared first. This clear is queued ahead of the
            // write below, which still writes the header row.
            if (rowCount == 0)
            {
                ExcelAsyncUtil.QueueAsMacro(() =>
                {
                    InvoiceDataSheet.ClearSheetData(startColumn, colCount);
                });
            }

            // Row 0 holds the property-name headers, so 3 charges over 9 properties give a 4 x 9
            // array.
            object[,] dataArray = new object[rowCount + 1, colCount];

            for (int colIndex = 0; colIndex < colCount; colIndex++)
            {
                dataArray[0, colIndex] = properties[colIndex].Name;
            }

            for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
            {
                AdditionalChargeItem additionalCharge = additionalCharges[rowIndex];

                for (int colIndex = 0; colIndex < colCount; colIndex++)
                {
                    // Null values are written as empty strings.
                    dataArray[rowIndex + 1, colIndex] = properties[colIndex].GetValue(additionalCharge) ?? "";
                }
            }

            // QueueAsMacro defers sheet access to Excel's main thread. This method returns before
            // anything is written.
            ExcelAsyncUtil.QueueAsMacro(() =>
            {
                InvoiceDataSheet.WriteTableToSheet(dataArray, rowCount + 1, colCount, startColumn);
            });
        }
        
        public void LoadAdditionalChargesData()
        {
            // The whole load runs later inside the queued macro. Callers learn of the result only
            // through DataLoaded.
            ExcelAsyncUtil.QueueAsMacro(() =>
            {
                PropertyInfo[] properties = typeof(AdditionalChargeItem).GetProperties();
                object[,]? table = InvoiceDataSheet.ReadTableFromSheet(startColumn, properties.Length);

                if (table == null) { return; }

                List<AdditionalChargeItem> loadedCharges = new List<AdditionalChargeItem>();

                int rowCount = table.GetLength(0);
                int colCount = table.GetLength(1);

                Dictionary<int, PropertyInfo> propertyMap = new Dictionary<int, PropertyInfo>();

                // The table is indexed from 1, and row 1 holds the headers. Columns are matched by
                // header name, so sheet column order does not matter and unknown headers are
                // ignored.
                for (int col = 1; col <= colCount; col++)
                {
                    string? header = table[1, col] as string;
                    if (!string.IsNullOrWhiteSpace(header))
                    {
                        PropertyInfo? property = properties.FirstOrDefault(p => p.Name == header);
                        if (property != null)
                        {
                            propertyMap[col] = property;
                        }
                    }
                }

                // Data rows start at row 2, directly below the header row.
                for (int row = 2; row <= rowCount; row++)
                {
                    AdditionalChargeItem additionalCharge = new AdditionalChargeItem();
                    bool validRow = false;

                    foreach (var kvp in propertyMap)
                    {
                        int col = kvp.Key;
                        PropertyInfo property = kvp.Value;
                        object? cellValue = table[row, col];

                        // A value that fails to convert is skipped, and the property keeps its
                        // default.
                        try
                        {
                            object? converted = ConvertImportValueExcel.ConvertValue(cellValue!, property.PropertyType);
                            property.SetValue(additionalCharge, converted);
                            // A row is kept only if some mapped cell is non-blank and converted
                            // without throwing, so fully blank rows are dropped.
                            if (cellValue != null && cellValue != DBNull.Value && !string.IsNullOrWhiteSpace(cellValue.ToString()))
                            {
                                validRow = true;
                            }
                        }
                        catch { }
                    }

                    if (validRow)
                        loadedCharges.Add(additionalCharge);
                }

                // The list is swapped whole rather than mutated.
                _AdditionalChargesData.AdditionalCharges = loadedCharges;

                DataLoaded?.Invoke();
            });
        }
    }
}
