using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using FendaBex.Entities;
using CsvHelper;
using CsvHelper.Configuration;
using Forms = System.Windows.Forms;



namespace FendaBex.ImportAndExportData
{
    /// <summary>
    /// Locates export folders and reads CSV exports into typed lists. Every method can show
    /// dialogs, so it must run on an STA UI thread.
    /// </summary>
    public static class ImportData
    {
        /// <summary>
        /// Поиск директории, содержащей указанные файлы в выгрузке. 
        /// В первую очередь пробуем найти в текущей директории, в противном случае 
        /// предлагается указать директорию через OpenFolderDialog
        /// </summary>
        /// <param name="fileNames">Набор имен файлов, выгрузка которых ожидается. Используются для проверки 
        /// нужно ли указывать иную директорию с файлами выгрузки</param>
        /// <param name="searchFilesInCurrentDirectory">Поиск файлов выгрузки в текущей директории
        /// Если false, то пользователь сразу указывает путь к директории с выгрузками</param>
        /// <returns>Абсолютный путь к файлам выгрузки с слешом в конце</returns>
        public static string FindDirectoryWithFiles(string[] fileNames, bool searchFilesInCurrentDirectory)
        {
            // Null is also returned on Cancel.
            if (fileNames == null)
                return null;

            string directoryPath = "";
            //Сначала пробуем найти выгрузки в директории с приложением:
            if (searchFilesInCurrentDirectory)
            {
                directoryPath = Directory.GetCurrentDirectory();
                // When every file is found, the current directory is returned without prompting.
                if (IsFilesExistsInDirectory(directoryPath, fileNames).Item1)
                {
                    return Directory.GetCurrentDirectory() + '\\';
                }
            }

            bool isFilesFind = true;
            // Repeats the folder dialog until every file is present. Cancel exits with null, so
            // the loop never ends on a partial match.
            do
            {
                using Forms.FolderBrowserDialog openFolderDialog = new Forms.FolderBrowserDialog();
                openFolderDialog.ShowNewFolderButton = false;
                openFolderDialog.SelectedPath = Directory.GetCurrentDirectory();
                if (openFolderDialog.ShowDialog() == Forms.DialogResult.Cancel)
                {
                    return null;
                }

                directoryPath = openFolderDialog.SelectedPath;
                var r = IsFilesExistsInDirectory(openFolderDialog.SelectedPath, fileNames);
                isFilesFind = r.Item1;
                string missingFileNames = r.Item2;

                if (!isFilesFind)
                {
                    System.Windows.MessageBox.Show("Пожалуйста, укажите папку с выгрузками. В " + directoryPath + " отсутствуют следующие файлы:\n"
                        + missingFileNames, "Уведомление", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                }
            } while (!isFilesFind);

            // The trailing backslash lets callers append a file name directly.
            return directoryPath + '\\';
        }

        /// <summary>
        /// Проверка наличия указанных файлов в директории absolutPathToDirectory
        /// </summary>
        /// <param name="absolutPathToDirectory">Абсолютный путь к директории</param>
        /// <param name="fileNames">Имена файлов, наличие которых проверяется</param>
        /// <returns>Item1 - true - если все нужные файлы в директоррии указанной пользователем найдены,
        ///                  false - если найдены не все указанные файлы
        /// Item2 - имена отсутствующих файлов</returns>
        private static (bool, string) IsFilesExistsInDirectory(string absolutPathToDirectory, string[] fileNames)
        {
            // Both conditions must hold to bail out. When fileNames is present, the check proceeds
            // whatever the path looks like.
            if (!Uri.IsWellFormedUriString(absolutPathToDirectory, UriKind.Absolute) && fileNames == null)
            {
                return (false, null);
            }
            else
            {
                // Guarantees a separator before each name, e.g. "C:\data" + "a.csv" gives
                // "C:\data\a.csv".
                if (absolutPathToDirectory[absolutPathToDirectory.Length - 1] != '\\')
                {
                    absolutPathToDirectory = absolutPathToDirectory + "\\";
                }
                bool isAllFileFind = true;
                string missingFileNames = "";
                // An empty fileNames array yields (true, ""). Missing names are
                // newline-terminated, e.g. "a.csv\nb.csv\n".
                foreach (var fileName in fileNames)
                {
                    if (!File.Exists(absolutPathToDirectory + fileName))
                    {
                        missingFileNames = missingFileNames + fileName + "\n";
                        isAllFileFind = false;
                    }
                }
                return (isAllFileFind, missingFileNames);
            }
        }

        public static string FindCsvFile(string initialPath = null)
        {
            if (!Uri.IsWellFormedUriString(initialPath, UriKind.RelativeOrAbsolute))
            {
                initialPath = Directory.GetCurrentDirectory();
            }

            Forms.OpenFileDialog openFileDialog = new Forms.OpenFileDialog();
            openFileDialog.DefaultExt = ".csv";
            openFileDialog.AddExtension = true;
            openFileDialog.CheckFileExists = true;
            openFileDialog.CheckPathExists = true;
            openFileDialog.Filter = "CSV (*.csv)|*.csv";
            // The dialog opens in Settings.WorkingDirectory.
            openFileDialog.InitialDirectory = Settings.WorkingDirectory;
            openFileDialog.Multiselect = false;
            // Cancel yields null. Otherwise CheckFileExists guarantees the file existed when it
            // was chosen.
            if (openFileDialog.ShowDialog() == Forms.DialogResult.Cancel)
                return null;
            return openFileDialog.FileName;
        }


        /// <summary>
        /// Загрузка данных из csv файла по указанному пути. 
        /// Выгружаемые данные преобразуются в тип T2 в соответствии с указанной в карте типа T1
        /// Результат передается через outerList
        /// </summary>
        /// <typeparam name="T1">Класс-маппер. Необходимо указывать для корректного преобразования импортируемых данных</typeparam>
        /// <typeparam name="T2">Возвращаемый тип данных</typeparam>
        /// <param name="pathToFile">Путь к csv файлу</param>
        public static void ImportDataFromCsvByTemplate<T1, T2>(string pathToFile, T1 map, out List<T2> outerList, string unloadName,
            CsvConfiguration configuration = null)
        {
            // By default, invariant culture plus delimiter detection lets both comma- and
            // semicolon-separated exports parse.
            if (configuration == null)
            {
                configuration = new CsvConfiguration(CultureInfo.InvariantCulture)
                {
                    Encoding = Encoding.Default,
                    DetectDelimiter = true
                };
            }

            List<T2> entries = new List<T2>();
            bool isFileRead = false;
            do
            {
                // Other readers may share the file, but a process holding it open for writing
                // makes File.Open fail, and that lands in the general catch.
                try
                {
                    //Проверка корректности CSV файла
                    using (var fileStream = File.Open(pathToFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        // Decoding uses Encoding.Default whatever the configuration says, though a
                        // byte order mark in the file still overrides it.
                        using (var reader = new StreamReader(fileStream, Encoding.Default))
                        {
                            using (var csv = new CsvReader(reader, configuration))
                            {
                                // T1 must derive from ClassMap; otherwise the as cast passes null.
                                csv.Context.RegisterClassMap(map as ClassMap);
                                // ToList reads every row before the reader closes, so parse and
                                // header errors are thrown here and a failed attempt adds no rows
                                // to entries.
                                var q = csv.GetRecords<T2>().ToList();
                                foreach (var s in q)
                                {
                                    entries.Add(s);
                                }
                            }
                        }
                    }
                    isFileRead = true;
                }
                catch (FileNotFoundException)
                {
                    // Only a missing file reaches this message. A missing directory raises
                    // DirectoryNotFoundException and falls to the general catch.
                    System.Windows.MessageBox.Show("В текущей директории с приложением нет выгруки " + unloadName + ". Укажите необходимую выгрузку.", "Ошибка",
                        System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                    pathToFile = ImportData.FindCsvFile(Settings.WorkingDirectory);
                    if (string.IsNullOrEmpty(pathToFile))
                    {
                        // Cancelling leaves outerList null, which differs from the empty list a
                        // file with no data rows produces.
                        outerList = null;
                        return;
                    }
                }
                catch (Exception)
                {
                    // Any other failure, such as a header mismatch or an unconvertible field,
                    // re-prompts for the file.
                    System.Windows.MessageBox.Show("Указана неверная выгрузка или её структура не соответствет необходимой. Укажите выгрузку: " + unloadName, "Ошибка",
                        System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                    pathToFile = ImportData.FindCsvFile(Settings.WorkingDirectory);
                    if (string.IsNullOrEmpty(pathToFile))
                    {
                        outerList = null;
                        return;
                    }
                }
            } while (!isFileRead);

            // Set only after a complete, successful read.
            outerList = entries;
        }
    }
}
