using System.Data;
using System.IO;
using ClosedXML.Excel;
using Forms = System.Windows.Forms;

namespace FendaBex.ImportAndExportData
{
    public static class ExportData
    {
        /// <summary>
        /// Экспорт таблицы (строка заголовков и строки данных) на лист файла Excel (.xlsx)
        /// </summary>
        /// <param name="dataTable">Экспортируемая таблица</param>
        /// <param name="pathToFile">Путь к файлу. Если null - запрашивается через SaveFileDialog</param>
        public static void ExportToExcel(DataTable dataTable, string pathToFile)
        {
            if (pathToFile == null)
            {
                Forms.SaveFileDialog saveFileDialog = new Forms.SaveFileDialog();
                saveFileDialog.DefaultExt = ".xlsx";
                saveFileDialog.AddExtension = true;
                saveFileDialog.Filter = "Excel (*.xlsx)|*.xlsx";
                saveFileDialog.InitialDirectory = Settings.WorkingDirectory;
                if (saveFileDialog.ShowDialog() == Forms.DialogResult.Cancel)
                    return;
                pathToFile = saveFileDialog.FileName;
            }

            using (XLWorkbook workbook = new XLWorkbook())
            {
                IXLWorksheet worksheet = workbook.Worksheets.Add("Лист1");
                for (int column = 0; column < dataTable.Columns.Count; column++)
                {
                    worksheet.Cell(1, column + 1).Value = dataTable.Columns[column].ColumnName;
                    for (int row = 0; row < dataTable.Rows.Count; row++)
                    {
                        worksheet.Cell(row + 2, column + 1).Value = XLCellValue.FromObject(dataTable.Rows[row][column]);
                    }
                }
                workbook.SaveAs(pathToFile);
            }
        }

        /// <summary>
        /// Экспорт шаблона выгрузки (только заголовки) в файл Excel
        /// </summary>
        /// <param name="headerDatatable">Таблица с заголовками</param>
        /// <param name="saveToWorkingDirectory">true - файл fileName.xlsx в рабочей директории, false - файл pathToFile</param>
        /// <param name="fileName">Имя файла без расширения</param>
        /// <param name="pathToFile">Путь к файлу. Если null - запрашивается через SaveFileDialog</param>
        public static void ExportHeaderToExcel(DataTable headerDatatable, bool saveToWorkingDirectory, string fileName, string pathToFile)
        {
            if (saveToWorkingDirectory)
            {
                pathToFile = Path.Combine(Settings.WorkingDirectory, fileName + ".xlsx");
            }

            ExportToExcel(headerDatatable, pathToFile);
        }
    }
}
