/*
 * Tests the CSV unload pipeline end to end: fixture files load into entity lists through their
 * class maps, filled header templates load back, ID filters parse, rows compare by value, and an
 * arbitrary CSV becomes a DataTable. Read and ReadAnyCsv repeat the application's CsvHelper setup,
 * so each test runs through the same reading path. DataFile locates the shipped fixtures, and
 * TempCsv writes generated CSV text for the cases that need their own input.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using CsvHelper;
using CsvHelper.Configuration;
using FendaBex.Converters;
using FendaBex.Entities;
using Xunit;

namespace FendaBex.Tests
{
    public class UnloadsTests
    {
        /// <summary>
        /// Expected first record of 03.csv; the template test also reuses it, so it must list every
        /// mapped property.
        /// </summary>
        private static readonly ItSystem_Host ItSystemHostRow = new ItSystem_Host
        {
            ItSystemCiId = "CI-IT-1", ItSystemRisId = 42, ItSystemName = "Бухгалтерия", ItSystemOkii = 2,
            ItSystemStatus = "Эксплуатация", ItSystemEnvironmentType = "Продуктивная", ItSystemCriticalityCategory = "Высокая",
            ItSystemEnvironment = "ПРОМ", HostCiId = "CI-HOST-1", HostName = "host-01", HostStatus = "Работает",
            HostOperationSystemType = "Linux", HostOperationSystemVersion = "Astra 1.7"
        };

        private static readonly ItSystem_DBMS ItSystemDbmsRow = new ItSystem_DBMS
        {
            ItSystemCiId = "CI-IT-1", ItSystemRisId = 42, ItSystemName = "Бухгалтерия", ItSystemOKII = 2,
            ItSystemStatus = "Эксплуатация", ItSystemEnvironmentType = "Продуктивная", ItSystemCriticalityCategory = "Высокая",
            ItSystemEnvironment = "ПРОМ", DbmsCiId = "CI-DB-1", DbmsName = "buh-db", DbmsStatus = "Работает",
            DbmsType = "PostgreSQL", DbmsVersion = "15", DbmsRevision = "Pro", DbmsEnvironmentType = "Продуктивная"
        };

        // Файл > Выбрать папку с выгрузками
        [Fact]
        public void LoadingFolder_MapsAllSixUnloads()
        {
            // The second record of 03.csv is expected to carry RIS ID 7. This proves that rows
            // after the first are parsed too, not just the row compared by Equals.
            Assert.Equal(7, AssertLoaded("03.csv", ItSystem_Host.MapForImportFromCsv, ItSystemHostRow)[1].ItSystemRisId);
            AssertLoaded("04.csv", Host_Server.MapForImportFromCsv, new Host_Server
            {
                HostCiId = "CI-HOST-1", HostName = "host-01", HostStatus = "Работает", ServerCiId = "CI-SRV-1",
                ServerName = "srv-01", ServerStatus = "Работает", ServerManufacturer = "HPE", ServerModel = "DL380"
            });
            Assert.Equal(3, AssertLoaded("07.csv", ItSystem_DBMS.MapForImportFromCsv, ItSystemDbmsRow)[1].ItSystemOKII);
            AssertLoaded("08.csv", Server_Rack.MapForImportFromCsv, new Server_Rack { ServerCiId = "CI-SRV-1", RackCiId = "CI-RACK-1", RackName = "Стойка А1" });
            AssertLoaded("09.csv", Rack_DataCenter.MapForImportFromCsv, new Rack_DataCenter
            {
                RackCiId = "CI-RACK-1", DataCenterCiId = "CI-DC-1", DataCenterName = "ЦОД Север", DataCenterAddress = "Москва"
            });
            AssertLoaded("10.csv", Server_NetworkHardware.MapForImportFromCsv, new Server_NetworkHardware
            {
                ServerCiId = "CI-SRV-1", ServerName = "srv-01", ServerStatus = "Работает", NetworkHardwareCiId = "CI-NET-1",
                NetworkHardwareName = "sw-01", NetworkHardwareDescription = "Коммутатор доступа", NetworkHardwareStatus = "Работает",
                NetworkHardwareManufacturer = "Cisco", NetworkHardwareType = "Коммутатор", NetworkHardwareModel = "C9300",
                NetworkHardwareFirmware = "17.9"
            });
        }

        /// <summary>
        /// Every fixture file is expected to hold exactly two data rows, and its first row must
        /// equal firstRow.
        /// </summary>
        private static List<T> AssertLoaded<T>(string fileName, ClassMap map, T firstRow)
        {
            List<T> records = Read<T>(DataFile(fileName), map);
            Assert.Equal(2, records.Count);
            Assert.Equal(firstRow, records[0]);
            // Distinct groups items by GetHashCode before it calls Equals. A single result
            // therefore also shows that the entity's hash code agrees with its Equals.
            Assert.Single(new List<T> { firstRow, records[0] }.Distinct());
            return records;
        }

        // Шаблоны выгрузок: заполненный шаблон, сохранённый как CSV, загружается обратно
        [Fact]
        public void Templates_FilledTemplateLoads()
        {
            // The column counts match the properties set in the fixtures: 13 for ItSystem_Host and
            // 15 for ItSystem_DBMS.
            AssertTemplateLoads(ItSystemHostRow, ItSystem_Host.MapForImportFromCsv, 13);
            AssertTemplateLoads(ItSystemDbmsRow, ItSystem_DBMS.MapForImportFromCsv, 15);
        }

        private static void AssertTemplateLoads<T>(T row, ClassMap map, int columnCount)
        {
            // Converting an empty list yields a header-only table, which is the same shape the
            // template export writes.
            DataTable header = ArrayAndListConverter.ConvertToDataTable<T>(new List<T>());
            List<string> columns = header.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
            Assert.Equal(columnCount, columns.Count);
            Assert.Equal("ItSystemCiId", columns[0]);

            // Each value is read by reflection in column order. string.Join turns it into text, so
            // the generated data line lines up with the header line.
            string values = string.Join(";", columns.Select(c => typeof(T).GetProperty(c).GetValue(row)));
            // The header and one data line, separated by semicolons, imitate a filled template
            // saved as CSV.
            string pathToFile = TempCsv(string.Join(";", columns) + "\n" + values + "\n");
            Assert.Equal(row, Assert.Single(Read<T>(pathToFile, map)));
        }

        // Фильтры РИС ID / ОКИИ
        [Fact]
        public void Filters_StringToListOfInt()
        {
            // Spaces around items are ignored and the repeated 5 is dropped, so "5, 7,5" gives [5,
            // 7].
            Assert.Equal(new List<int> { 5, 7 }, ArrayAndListConverter.StringToListOfInt("5, 7,5"));
            // A non-numeric item, an empty item between commas, or an empty string rejects the
            // whole input with null rather than a partial list.
            Assert.Null(ArrayAndListConverter.StringToListOfInt("5,a"));
            Assert.Null(ArrayAndListConverter.StringToListOfInt("5,,7"));
            Assert.Null(ArrayAndListConverter.StringToListOfInt(""));
        }

        // Сравнение выгрузок: List.Contains по Equals сущности
        [Fact]
        public void Comparation_FindsSameRowOnly()
        {
            // The file is read twice, so the two records are separate instances. Any match can
            // only come from value equality.
            var loaded = Read<Server_Rack>(DataFile("08.csv"), Server_Rack.MapForImportFromCsv);
            var compared = Read<Server_Rack>(DataFile("08.csv"), Server_Rack.MapForImportFromCsv);
            Assert.True(loaded[0].Equals(compared[0]));
            // List.Contains relies on the same Equals that TablesComparation uses to find rows
            // missing from the other table.
            Assert.Contains(loaded[0], compared);

            // Changing one field is enough to make the rows unequal.
            compared[0].RackName = "Стойка В3";
            Assert.False(loaded[0].Equals(compared[0]));
            Assert.DoesNotContain(loaded[0], compared);
        }

        // Файл > Открыть CSV-файл
        [Fact]
        public void OpenCsv_ShowsHeadersAndRows()
        {
            DataTable table = ReadAnyCsv(DataFile("09.csv"));
            // Column names come straight from the file's header line, with no class map involved.
            Assert.Equal(new[] { "ID_КЕ_Стойка", "ID_KE_ЦОД", "Наименование2", "Адрес_ЦОД" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal("Казань", table.Rows[1]["Адрес_ЦОД"]);

            // A file with a header but no data rows gives null, not an empty table.
            Assert.Null(ReadAnyCsv(TempCsv("A;B\n")));
        }

        private static string DataFile(string fileName)
        {
            // The fixtures are looked up in a Data folder beside the test assembly.
            return Path.Combine(AppContext.BaseDirectory, "Data", fileName);
        }

        private static string TempCsv(string text)
        {
            // A Guid name keeps generated files from colliding between tests.
            string pathToFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            File.WriteAllText(pathToFile, text);
            return pathToFile;
        }

        // Как MainWindow.ImportDataFromCSV
        private static List<T> Read<T>(string pathToFile, ClassMap map)
        {
            // DetectDelimiter lets the reader accept semicolon- or comma-separated files without
            // configuration.
            var config = new CsvConfiguration(CultureInfo.InvariantCulture)
            {
                Encoding = Encoding.Default,
                DetectDelimiter = true
            };
            using (var fileStream = File.Open(pathToFile, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (var sreader = new StreamReader(fileStream, Encoding.Default))
            using (var csv = new CsvReader(sreader, config, false))
            {
                csv.Context.RegisterClassMap(map);
                // GetRecords is lazy. ToList reads every row before the using blocks dispose the
                // reader.
                return csv.GetRecords<T>().ToList();
            }
        }

        // Как MainWindow.ViewExcelFile_Button_Click
        private static DataTable ReadAnyCsv(string pathToFile)
        {
            var config = new CsvConfiguration(CultureInfo.InvariantCulture)
            {
                Encoding = Encoding.UTF8,
                DetectDelimiter = true
            };
            var swapArray = new List<Object>();
            using (var fileStream = File.Open(pathToFile, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (var sreader = new StreamReader(fileStream, Encoding.UTF8))
            using (var csv = new CsvReader(sreader, config, false))
            {
                // Object records are loaded as dynamic rows keyed by header. AddRange materialises
                // them while the stream is still open.
                swapArray.AddRange(csv.GetRecords<Object>());
            }
            // The cast makes the dynamic overload of ConvertToDataTable handle the rows.
            return ArrayAndListConverter.ConvertToDataTable((IEnumerable<dynamic>)swapArray);
        }
    }
}
