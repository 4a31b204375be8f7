using ExcelDna.Integration;
using System.Reflection;

namespace ZugferdAddIn
{
    public class AdvancedPaymentDataService
    {
        public event Action DataLoaded;

        public AdvancedPaymentData _AdvancedPaymentData { get; private set; }

        /// <summary>
        /// This table's columns start here. The additional-charges table starts at column 10, and
        /// the two ranges must stay apart.
        /// </summary>
        private const int startColumn = 20;

        public AdvancedPaymentDataService()
        {
            _AdvancedPaymentData = new AdvancedPaymentData();
        }

        public void SaveAdvancedPaymentData()
        {
            List<AdvancedPaymentItem> advancedPayments = _AdvancedPaymentData.AdvancedPayments;
            PropertyInfo[] properties = typeof(AdvancedPaymentItem).GetProperties();

            int rowCount = advancedPayments.Count;
            int colCount = properties.Length;

            // An empty list clears the stored block first. The header-only write queued below
            // still follows.
            if (rowCount == 0)
            {
                ExcelAsyncUtil.QueueAsMacro(() =>
                {
                    InvoiceDataSheet.ClearSheetData(startColumn, colCount);
                });
            }

            // Row 0 holds headers, so 2 payments over 8 properties give a 3 x 8 array.
            object[,] dataArray = new object[rowCount + 1, colCount];

            for (int colIndex = 0; colIndex < colCount; colIndex++)
            {
                dataArray[0, colIndex] = properties[colIndex].Name;
            }

            for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
            {
                AdvancedPaymentItem advancedPayment = advancedPayments[rowIndex];

                for (int colIndex = 0; colIndex < colCount; colIndex++)
                {
                    // Null values, such as an unset PaymentDate or PaymentAmount, are written as
                    // empty strings.
                    dataArray[rowIndex + 1, colIndex] = properties[colIndex].GetValue(advancedPayment) ?? "";
                }
            }

            // The write happens later on Excel's main thread, after this method has returned.
            ExcelAsyncUtil.QueueAsMacro(() =>
            {
                InvoiceDataSheet.WriteTableToSheet(dataArray, rowCount + 1, colCount, startColumn);
            });
        }

        public void LoadAdvancedPaymentData()
        {
            // The load runs entirely in the queued macro, and DataLoaded signals completion.
            ExcelAsyncUtil.QueueAsMacro(() =>
            {
                PropertyInfo[] properties = typeof(AdvancedPaymentItem).GetProperties();
                object[,]? table = InvoiceDataSheet.ReadTableFromSheet(startColumn, properties.Length);

                if (table == null) { return; }

                List<AdvancedPaymentItem> loadedPayments = new List<AdvancedPaymentItem>();

                int rowCount = table.GetLength(0);
                int colCount = table.GetLength(1);

                Dictionary<int, PropertyInfo> propertyMap = new Dictionary<int, PropertyInfo>();

                // Indexed from 1 with headers in row 1. Columns are bound by header name, and
                // unrecognised headers are skipped.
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

                for (int row = 2; row <= rowCount; row++)
                {
                    AdvancedPaymentItem advancedPayment = new AdvancedPaymentItem();
                    bool validRow = false;

                    foreach (var kvp in propertyMap)
                    {
                        int col = kvp.Key;
                        PropertyInfo property = kvp.Value;
                        object? cellValue = table[row, col];

                        // Conversion failures are swallowed per cell, and the property keeps its
                        // default.
                        try
                        {
                            object? converted = ConvertImportValueExcel.ConvertValue(cellValue!, property.PropertyType);
                            property.SetValue(advancedPayment, converted);

                            // Only rows with at least one non-blank, successfully converted mapped
                            // cell are kept.
                            if (cellValue != null && cellValue != DBNull.Value && !string.IsNullOrWhiteSpace(cellValue.ToString()))
                            {
                                validRow = true;
                            }
                        }
                        catch { }
                    }

                    if (validRow)
                        loadedPayments.Add(advancedPayment);
                }

                // Replaces the list instance, so references taken before the load no longer
                // reflect the data.
                _AdvancedPaymentData.AdvancedPayments = loadedPayments;

                DataLoaded?.Invoke();
            });
        }
    }
}
