/*
 * Main window of a WPF tool that loads six related CSV exports into one shared UnloadsFromCSPP
 * holder, builds joined report tables from them, and shows those tables in a single data grid.
 * Loading goes through ImportWorkingDataset, which locates a folder, reads each file with
 * CsvHelper into its own list, and enables the table-building controls after the first success.
 * Each report handler does the same steps in order. It folds any typed filter text into the RisId
 * and Okii lists, narrows the IT system–host rows by them, and inner-joins the other lists on CiId
 * keys. It then optionally drops duplicate rows and binds the result. Other handlers export empty
 * header tables, export the current grid through a JSON round trip, preview an arbitrary CSV, or
 * hand one loaded table and a second import of it to a comparison window.
 */
using FendaBex.Controllers;
using FendaBex.Converters;
using FendaBex.Entities;
using FendaBex.ImportAndExportData;
using FendaBex.Windows;
using CsvMaps = FendaBex.Entities.CsvMaps;
using CsvHelper;
using CsvHelper.Configuration;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace FendaBex
{
    /// <summary>
    /// Логика взаимодействия для MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Single holder shared by every handler. Import fills its six lists, reports read them,
        /// and the comparison handlers pass them on. The constructor argument is passed as given.
        /// </summary>
        UnloadsFromCSPP DataAsset = new UnloadsFromCSPP( true );
        /// <summary>
        /// Selected RisId values. An empty list places no restriction, because FilterITSystems then
        /// substitutes every distinct RisId. The selection dialog or a parse of the text box
        /// replaces the list as a whole; it is never edited in place here.
        /// </summary>
        List<int> CurrentRisIdFilters = new List<int>();
        /// <summary>
        /// Selected Okii values, with the same rules as the RisId list. An empty list means every
        /// distinct Okii in the loaded data, and the dialog or a text box parse replaces the list
        /// as a whole.
        /// </summary>
        List<int> CurrentOkiiFilters = new List<int>();
        /// <summary>
        /// Set once the user types in either filter box. It tells the report handlers to re-read
        /// both lists from the text boxes before filtering. The selection dialogs detach the
        /// TextChanged handlers before writing the boxes, so their programmatic writes never set
        /// it.
        /// </summary>
        private bool isFiltresChangesByTextBox = false;
        
        
        /// <summary>
        /// Becomes true after the first successful import and is never set back to false in this
        /// class. TablesConstructor therefore stays enabled after later imports even when they
        /// fail.
        /// </summary>
        bool IsDataSuccessullyImported = false;
        
        public MainWindow( )
        {
            InitializeComponent( );

            // Recorded at startup so that every comparison handler starts its CSV file search from
            // the directory the program was launched in.
            Settings.WorkingDirectory = Directory.GetCurrentDirectory( );

        }


        /// <summary>
        /// Locates the folder holding the exports and loads it. The default file names from
        /// Settings are handed to the finder together with the flag, which is forwarded unchanged.
        /// The one caller shown passes false.
        /// </summary>
        private void ImportWorkingDataset( bool searchInCurrentDirectory )
        {
            // While no import has succeeded, TablesConstructor is kept disabled for the attempt.
            // After the first success this branch is skipped and the control is left as it is.
            if ( !IsDataSuccessullyImported )
            {
                TablesConstructor.IsEnabled = false;
            }

            // Values of the file-name dictionary are taken as an array, so the finder receives
            // every default export name at once, in dictionary order.
            string pathToTargetFile = ImportData.FindDirectoryWithFiles( Settings.CsppUnloadDefaulFileName.Values.ToArray( ) , searchInCurrentDirectory );
            // A null or empty path skips loading entirely. The lists then keep whatever they held
            // before, and ResetLists is not called.
            if ( pathToTargetFile != null && pathToTargetFile != "" )
            {
                // The returned bool only decides whether the controls get enabled. Error reporting
                // for a failed load has already happened inside ImportDataFromCSV.
                bool isDataImported = ImportDataFromCSV( pathToTargetFile );

                // Enabling happens only on the first success. Later successes find the flag
                // already set and change nothing, and later failures do not disable anything.
                if ( isDataImported && !IsDataSuccessullyImported )
                {
                    TablesConstructor.IsEnabled = true;
                    IsDataSuccessullyImported = true;
                }
            }
        }


        // Для перемещения нужны заранее созданные объекты и классы карт под них
        private bool ImportDataFromCSV( string pathToDirectory )
        {
            // The reset runs before the try, so it happens even when the first file then fails to
            // open. The loops below only call Add, so whatever ResetLists leaves behind is what
            // this import builds on.
            DataAsset.ResetLists( );

            // One try covers all six files in a fixed order. An exception in any of them skips the
            // rest, shows the message and returns false, while lists filled by earlier files keep
            // their rows. Example: if the third file is missing, the first two lists are loaded
            // and the last four stay as reset.
            try
            {

            // Инициализируем конфиг для корректно работы с форматом csv

            var config = new CsvConfiguration( CultureInfo.InvariantCulture )
            {
                Encoding = Encoding.Default,
                DetectDelimiter = true
            };



            // Получаем данные для таблицы ИТ-системы - Хост
            string pathToFile = pathToDirectory + Settings.CsppUnloadDefaulFileName[ Settings.CsppUnloadFiles.ItSystem_Host ];
            // The path is the directory string concatenated directly with the file name, so
            // pathToDirectory must already end with a separator. FileShare.Read admits other
            // readers of the file. The stacked usings dispose reader, stream and CSV reader in
            // reverse order, and false tells CsvReader not to leave the text reader open.
            using ( var fileStream = File.Open( pathToFile, FileMode.Open, FileAccess.Read, FileShare.Read ) )
            using ( var sreader = new StreamReader( fileStream, Encoding.Default ) )
            using ( var csv = new CsvReader( sreader , config, false ) )
            {
                // The registered class map decides which CSV columns fill which ItSystem_Host
                // properties. Each reader registers the map of its own row type.
                csv.Context.RegisterClassMap( ItSystem_Host.MapForImportFromCsv );

                // ToList reads the whole file before anything is added. A parse error partway
                // through therefore leaves this list with none of this file's rows rather than a
                // partial set.
                List<ItSystem_Host> records = csv.GetRecords<ItSystem_Host>( ).ToList( );
                foreach ( ItSystem_Host record in records )
                {
                    // These rows become the base table of every report: filtering narrows them,
                    // and all joins start from them.
                    DataAsset.ItSystemsAndHostsList.Add( record );
                }
            }

            // Получаем данные для таблицы Хост - Сервер
            pathToFile = pathToDirectory + Settings.CsppUnloadDefaulFileName[ Settings.CsppUnloadFiles.Host_Server ];
            // The same read pattern for the host–server export. The single config object is reused
            // by all six readers.
            using ( var fileStream = File.Open( pathToFile, FileMode.Open, FileAccess.Read, FileShare.Read ) )
            using ( var sreader = new StreamReader( fileStream, Encoding.Default ) )
            using ( var csv = new CsvReader( sreader , config, false ) )
            {
                // The host–server map is registered on this reader only. Each CsvReader keeps its
                // own context, so the map of the previous block does not carry over.
                csv.Context.RegisterClassMap( Host_Server.MapForImportFromCsv );

                List<Host_Server> records = csv.GetRecords<Host_Server>( ).ToList( );
                foreach ( Host_Server record in records )
                {
                    // Rows feed HostsAndServersList, which the reports join on HostCiId to get
                    // from a host to its servers.
                    DataAsset.HostsAndServersList.Add( record );
                }
            }

            // Получаем данные  для таблицы ИТ-система СУБД
            pathToFile = pathToDirectory + Settings.CsppUnloadDefaulFileName[ Settings.CsppUnloadFiles.ItSystem_Dbms ];
            // IT system–DBMS export. The reports join these rows to IT systems on ItSystemCiId,
            // not through hosts.
            using ( var fileStream = File.Open( pathToFile, FileMode.Open, FileAccess.Read, FileShare.Read ) )
            using ( var sreader = new StreamReader( fileStream, Encoding.Default ) )
            using ( var csv = new CsvReader( sreader , config, false ) )
            {
                csv.Context.RegisterClassMap( ItSystem_DBMS.MapForImportFromCsv );

                List<ItSystem_DBMS> records = csv.GetRecords<ItSystem_DBMS>( ).ToList( );
                foreach ( ItSystem_DBMS record in records )
                {
                    // ItSystemsAndDbmsList is used by the tech stack report, the DBMS report and
                    // the DBMS comparison.
                    DataAsset.ItSystemsAndDbmsList.Add( record );
                }
            }

            // Получаем данные для таблицы Сервер - Стойка
            pathToFile = pathToDirectory + Settings.CsppUnloadDefaulFileName[ Settings.CsppUnloadFiles.Server_Rack ];
            // Server–rack export. The reports join these rows to servers on ServerCiId and to data
            // centres on RackCiId.
            using ( var fileStream = File.Open( pathToFile, FileMode.Open, FileAccess.Read, FileShare.Read ) )
            using ( var sreader = new StreamReader( fileStream, Encoding.Default ) )
            using ( var csv = new CsvReader( sreader , config, false ) )
            {
                csv.Context.RegisterClassMap( Server_Rack.MapForImportFromCsv );

                List<Server_Rack> records = csv.GetRecords<Server_Rack>( ).ToList( );
                foreach ( Server_Rack record in records )
                {
                    DataAsset.ServersAndRacksList.Add( record );
                }
            }

            // Получаем данные для таблицы Стойка - ЦОД
            pathToFile = pathToDirectory + Settings.CsppUnloadDefaulFileName[ Settings.CsppUnloadFiles.Rack_DataCenter ];
            // Rack–data centre export. These rows are the last link of the host → server → rack →
            // data centre chain.
            using ( var fileStream = File.Open( pathToFile, FileMode.Open, FileAccess.Read, FileShare.Read ) )
            using ( var sreader = new StreamReader( fileStream, Encoding.Default ) )
            using ( var csv = new CsvReader( sreader , config, false ) )
            {
                csv.Context.RegisterClassMap( Rack_DataCenter.MapForImportFromCsv );

                List<Rack_DataCenter> records = csv.GetRecords<Rack_DataCenter>( ).ToList( );
                foreach ( Rack_DataCenter record in records ) 
                {
                    DataAsset.RacksAndDataCentersList.Add( record );
                }
            }

            // Получаем данные для таблици Сервер - Сетевое Оборудование
            pathToFile = pathToDirectory + Settings.CsppUnloadDefaulFileName[ Settings.CsppUnloadFiles.Server_NetworkHardware ];
            // Server–network hardware export, joined to servers on ServerCiId.
            using ( var fileStream = File.Open( pathToFile, FileMode.Open, FileAccess.Read, FileShare.Read ) )
            using ( var sreader = new StreamReader( fileStream, Encoding.Default ) )
            using ( var csv = new CsvReader( sreader , config, false ) )
            {
                csv.Context.RegisterClassMap( Server_NetworkHardware.MapForImportFromCsv );

                List<Server_NetworkHardware> records = csv.GetRecords<Server_NetworkHardware>( ).ToList( );
                foreach ( Server_NetworkHardware record in records )
                {
                    DataAsset.ServersAndNetworkHardwaresList.Add( record );
                }
            }

            // Reached only when all six files were read without an exception, which lets the
            // caller enable the table controls.
            return true;
            } catch (Exception ex)
            {
                // Only the exception message is shown, so the box does not say which of the six
                // files raised it.
                MessageBox.Show( ex.Message , "Ошибка" , MessageBoxButton.OK , MessageBoxImage.Stop );
                return false;
            }

        }


        //Фильтры по умолчанию используют все доступные значения для заполнения фильтра, если данное поле не заполнено
        private List<ItSystem_Host> FilterITSystems( List<int> risIdFilter , List<int> okiiFilter )
        {
            // Matches are appended here pass by pass, in the order set by the nested loops below.
            List<ItSystem_Host> result = new List<ItSystem_Host>( );

            // A null or empty filter is widened to every distinct RisId in the loaded list, so an
            // unset filter restricts nothing. Example: with the filter empty and loaded RisIds 5,
            // 5, 7, the filter becomes the two values 5 and 7. If the loaded list is null, Select
            // throws ArgumentNullException, which the report handlers catch.
            if ( risIdFilter == null || risIdFilter.Count( ) == 0 )
            {
                risIdFilter = GetAllRisIds( DataAsset.ItSystemsAndHostsList );
            }
            // Okii follows the same rule as RisId. The two widenings are independent, so one
            // filter can be set while the other covers everything.
            if (okiiFilter == null || okiiFilter.Count( ) == 0 )
            {
                okiiFilter = GetAllOKIIs( DataAsset.ItSystemsAndHostsList );
            }

            List<ItSystem_Host> subcollection;
            // One full Where pass runs per (Okii, RisId) pair and its matches are appended. Rows
            // therefore come out grouped by Okii, then by RisId, in filter order. Example: Okii
            // [1, 2] and RisId [5, 7] give four passes in the order (1,5), (1,7), (2,5), (2,7). A
            // value listed twice in a filter adds its rows twice.
            foreach( int currentOkiiValue in okiiFilter)
            {
                foreach ( int currentRisIdValue in risIdFilter )
                {
                    // A row is added only when both its RisId and its Okii match the current pair.
                    // Work grows with the product of the two filter sizes times the list length.
                    // Where on a null list also throws ArgumentNullException.
                    subcollection = DataAsset.ItSystemsAndHostsList.Where( i => i.ItSystemRisId == currentRisIdValue && i.ItSystemOkii == currentOkiiValue ).ToList( );
                    result.AddRange( subcollection );
                }
            }

            // Result rows are the same objects held in DataAsset, not copies. The reports only
            // read them.
            return result;
        }


        /// <summary>
        /// Distinct RisId values of the given list. This widens an empty filter and also supplies
        /// the choices offered in the RisId selection dialog.
        /// </summary>
        private List<int> GetAllRisIds( List<ItSystem_Host> ItSystemsAndHostsList )
        {
            List<int> result = ItSystemsAndHostsList.Select( i => i.ItSystemRisId ).Distinct( ).ToList( );
            return result;
        }

        /// <summary>
        /// Distinct Okii values, used the same way for the Okii filter and its selection dialog.
        /// </summary>
        private List<int> GetAllOKIIs( List<ItSystem_Host> ItSystemsAndHostsList )
        {
            List<int> result = ItSystemsAndHostsList.Select( i => i.ItSystemOkii ).Distinct( ).ToList( );
            return result;
        }





        /// <summary>
        /// Parses both filter text boxes into the filter lists. The RisId handler is subscribed
        /// again first, because it detaches itself after its first change.
        /// isFiltresChangesByTextBox is not cleared here, so every later report parses the boxes
        /// again.
        /// </summary>
        private void CalculateFiltersInTextBoxs( )
        {
            RisIdFilter_TextBox.TextChanged += RisIdFilter_TextBox_TextChanged;
            // If parsing throws, the message is shown and any list assigned before the throw keeps
            // its new value. Example: bad Okii text still leaves the RisId list updated from its
            // box.
            try
            {
                CurrentRisIdFilters = ArrayAndListConverter.StringToListOfInt( RisIdFilter_TextBox.Text );
                CurrentOkiiFilters = ArrayAndListConverter.StringToListOfInt( OkiiFilter_TextBox.Text );
            } catch (Exception ex)
            {
                MessageBox.Show( ex.Message , "Ошибка" , MessageBoxButton.OK , MessageBoxImage.Stop );
            }
        }





        // Действия главного окна

        private void Window_Loaded( object sender , RoutedEventArgs e )
        {
            // Brings the window of the current process to the front once the window has loaded.
            ManipulationsWithWindows.BringWindowToFront( Process.GetCurrentProcess( ) );
            // Appends the text of the assembly version to the existing window title.
            this.Title += ProjectInfo.GetProjectAssemblyVersion( ).ToString( );
        }

        /// <summary>
        /// Lets the user pick RisId values from those present in the loaded data, then writes the
        /// choice into the text box.
        /// </summary>
        private void RisIdFilter_Button_Click( object sender , RoutedEventArgs e )
        {
            // A null list would make GetAllRisIds throw, so the handler shows a message and
            // returns instead.
            if ( DataAsset.ItSystemsAndHostsList == null ) { MessageBox.Show( "Не удалось загрузить одну из выгрузок" , "Ошибка" , MessageBoxButton.OK , MessageBoxImage.Stop ); return; }
            // Choices come from the loaded IT system–host rows. Only values that actually occur
            // can be picked.
            List<int> availableRisIdFilter = GetAllRisIds( DataAsset.ItSystemsAndHostsList );

            // The dialog receives the current selection along with the available values.
            FiltersSelection filtersSelection_Window = new FiltersSelection( CurrentRisIdFilters , availableRisIdFilter );

            // ShowDialog returns bool?, and only an explicit true replaces the filter. Cancelling
            // or closing keeps the previous selection.
            if ( filtersSelection_Window.ShowDialog( ) == true )
            {
                CurrentRisIdFilters = filtersSelection_Window.SelectedFilters;
                string stringToWrite = "";
                foreach( int filter in CurrentRisIdFilters )
                {
                    // Builds a comma-separated string. Example: [12, 40] first gives "12, 40, ",
                    // and trimming the last two characters gives "12, 40".
                    stringToWrite += filter + ", ";
                }
                // An empty selection leaves the string empty. Skipping Remove avoids calling it
                // with a negative start index.
                if ( !string.IsNullOrEmpty(stringToWrite) )
                {
                    stringToWrite = stringToWrite.Remove( stringToWrite.Length-2 , 2 );
                }
                // The handler is detached while the text is set, so this write does not mark the
                // filters as typed. The list already holds the selection and needs no reparse.
                RisIdFilter_TextBox.TextChanged -= RisIdFilter_TextBox_TextChanged;
                RisIdFilter_TextBox.Text = stringToWrite;
                // Reattached so that later typing by the user is noticed again.
                RisIdFilter_TextBox.TextChanged += RisIdFilter_TextBox_TextChanged;
            }

        }

        /// <summary>
        /// Same flow as the RisId picker, but for Okii values and OkiiFilter_TextBox.
        /// </summary>
        private void OkiiFilter_Button_Click( object sender , RoutedEventArgs e )
        {
            // Stops with a message when the IT system–host list is null, before GetAllOKIIs can
            // throw on it.
            if ( DataAsset.ItSystemsAndHostsList == null ) { MessageBox.Show( "Не удалось загрузить одну из выгрузок" , "Ошибка" , MessageBoxButton.OK , MessageBoxImage.Stop ); return; }
            List<int> availableOkiiFilter = GetAllOKIIs( DataAsset.ItSystemsAndHostsList );
            

            FiltersSelection filtersSelection_Window = new FiltersSelection( CurrentOkiiFilters , availableOkiiFilter );

            // Only an explicit true from the dialog replaces CurrentOkiiFilters. Any other result
            // leaves it unchanged.
            if ( filtersSelection_Window.ShowDialog( ) == true )
            {
                CurrentOkiiFilters = filtersSelection_Window.SelectedFilters;
                string stringToWrite = "";
                foreach( int filter in CurrentOkiiFilters )
                {
                    // Example: [1, 3] builds "1, 3, ", and the trim below turns it into "1, 3".
                    stringToWrite += filter + ", ";
                }
                // The guard keeps Remove from being called on an empty string when nothing was
                // selected.
                if ( !string.IsNullOrEmpty(stringToWrite) )
                {
                    stringToWrite = stringToWrite.Remove( stringToWrite.Length - 2 , 2 );
                }

                // The handler is detached around the write, so setting the text does not set
                // isFiltresChangesByTextBox.
                OkiiFilter_TextBox.TextChanged -= OkiiFilter_TextBox_TextChanged;
                OkiiFilter_TextBox.Text = stringToWrite;
                OkiiFilter_TextBox.TextChanged += OkiiFilter_TextBox_TextChanged;
            }
        }


        /// <summary>
        /// Runs for each column the grid generates. If the bound property carries
        /// ColumnNameAttribute, its Name becomes the header; otherwise the property name stays.
        /// Anonymous report rows carry no such attribute, so their headers are the projected
        /// property names.
        /// </summary>
        private void GeneralDataGrid_AutoGeneratedColumns( object sender , DataGridAutoGeneratingColumnEventArgs e )
        {
            PropertyDescriptor propertyDescriptor = e.PropertyDescriptor as PropertyDescriptor;
            ColumnNameAttribute attribute = propertyDescriptor.Attributes[ typeof( ColumnNameAttribute ) ] as ColumnNameAttribute;
            if ( attribute != null )
            {
                e.Column.Header = attribute.Name;
            }
        }

        
        /// <summary>
        /// Loads the exports with the search flag set to false.
        /// </summary>
        private void SelectFolderWithData_Button_Click( object sender , RoutedEventArgs e )
        {
            ImportWorkingDataset( false );
        }

        /// <summary>
        /// Shows any chosen CSV file in the grid without a class map. Columns come from the file
        /// itself rather than from an entity type.
        /// </summary>
        private void ViewExcelFile_Button_Click( object sender , RoutedEventArgs e )
        {
            var dialog = new System.Windows.Forms.OpenFileDialog( )
            {
                Filter = "CSV-файлы (*.csv)|*.csv"
            };

            var result = dialog.ShowDialog( );
            // Nothing happens unless the file dialog returns OK.
            if(result == System.Windows.Forms.DialogResult.OK)
            {

                // The preview reads as UTF-8, unlike the exports, which are read with
                // Encoding.Default. Files are therefore expected in UTF-8 here.
                var config = new CsvConfiguration( CultureInfo.InvariantCulture )
                {
                    Encoding = Encoding.UTF8,
                    DetectDelimiter = true
                };

                string pathToTargetFile = dialog.FileName;

                // swapArray collects the records so they can be cast to IEnumerable<dynamic> for
                // the converter.
                var swapArray = new List<Object>( );
                DataTable resultData;

                using ( var fileStream = File.Open( pathToTargetFile , FileMode.Open , FileAccess.Read , FileShare.Read ) )
                using ( var sreader = new StreamReader( fileStream , Encoding.UTF8 ) )
                using ( var csv = new CsvReader( sreader , config , false ) )
                {
                    // Without a map, records are read as plain objects and copied into swapArray.
                    // The file is closed before the conversion starts.
                    var records = csv.GetRecords<Object>( ).ToList( );
                    foreach ( Object record in records )
                    {
                        swapArray.Add( record );
                    }
                }
                // The converter turns the untyped records into a DataTable whose view is bound
                // below.
                resultData = ArrayAndListConverter.ConvertToDataTable( ( IEnumerable<dynamic> )swapArray );
                // If resultData is null, the null-conditional sets ItemsSource to null and the
                // grid is cleared rather than an exception being thrown.
                GeneralDataGrid.ItemsSource = resultData?.DefaultView;
                // Export is disabled while this preview is shown, so the JSON export path only
                // ever sees report rows.
                ExportToExcelButton.IsEnabled = false;
            }
           
        }

        /// <summary>
        /// Tech stack report: each filtered IT system–host row is combined with the system's DBMS
        /// rows and the host's server rows.
        /// </summary>
        private void ViewTechStack_Button_Click( object sender , RoutedEventArgs e )
        {

            try
            {
                // If a filter box was typed in since the last parse, its text replaces the filter
                // lists before filtering.
                if ( isFiltresChangesByTextBox )
                {
                    CalculateFiltersInTextBoxs( );
                }

                // Both current filter lists are passed. An empty list matches everything.
                List<ItSystem_Host> filteredITSystems = FilterITSystems( CurrentRisIdFilters , CurrentOkiiFilters );


                
                // Two inner joins are used. Each filtered host row pairs with every DBMS row of
                // its IT system and every server row of its host, giving DBMS matches × server
                // matches rows. A row with no match in either list produces nothing. Example: a
                // system with 3 DBMS rows and a host on 1 server gives 3 rows for that host.
                var customDataset = (from ITSystem_Host in filteredITSystems
                                     join DBMS in DataAsset.ItSystemsAndDbmsList
                                     on ITSystem_Host.ItSystemCiId equals DBMS.ItSystemCiId

                                     join Server in DataAsset.HostsAndServersList
                                     on ITSystem_Host.HostCiId equals Server.HostCiId

                                     select new
                                     {
                                         // The property names of the anonymous type become the
                                         // grid's column headers and later the JSON keys and table
                                         // columns on export.
                                         ItSystemRisId = ITSystem_Host.ItSystemRisId ,
                                         ItSystemName = ITSystem_Host.ItSystemName ,
                                         ItSystemStatus = ITSystem_Host.ItSystemStatus ,
                                         ItSystemEnvironment = ITSystem_Host.ItSystemEnvironment ,
                                         DbmsType = DBMS.DbmsType ,
                                         DbmsVersion = DBMS.DbmsVersion ,
                                         DbmsRevision = DBMS.DbmsRevision ,
                                         DbmsStatus = DBMS.DbmsStatus ,
                                         DbmsEnvironmentType = DBMS.DbmsEnvironmentType ,

                                         HostStatus = ITSystem_Host.HostStatus ,
                                         HostOperationSystemType = ITSystem_Host.HostOperationSystemType ,
                                         HostOperationSystemVersion = ITSystem_Host.HostOperationSystemVersion ,

                                         ServerManufacturer = Server.ServerManufacturer ,
                                         ServerModel = Server.ServerModel ,

                                     });

                // Anonymous types compare by every property value, so Distinct drops rows that are
                // equal in all projected columns. Example: two hosts of one system with the same
                // status and OS, each on servers of the same make and model, collapse to one row
                // per DBMS.
                if ( ( bool )DeleteDuplicates_CheckBox.IsChecked )
                {
                    // ToList materializes the rows, so the grid and the count below share one
                    // list. Without the checkbox, ItemsSource stays a deferred query that each
                    // enumeration runs again.
                    customDataset = customDataset.Distinct( ).ToList( );
                }

                

                GeneralDataGrid.ItemsSource = customDataset;
                // С учетом того, что мы имеем дело с неизвестными объектами в срезе, а также из-за невозможности корректного редактирования вай случае
                // использования DataTable, объект передается напрямую в GeneralDataGrid и на форму, для отображения так, как надо!

                CurrentDatatableRowCount_TextBlock.Text = "Строк: " + Convert.ToString( customDataset.Count( ) );
                // Export is enabled now that ItemsSource holds report rows.
                ExportToExcelButton.IsEnabled = true;

            } catch ( ArgumentNullException ) { MessageBox.Show( "Не удалось загрузить одну из выгрузок" , "Ошибка" , MessageBoxButton.OK , MessageBoxImage.Stop ); return; }

        }

        /// <summary>
        /// Detaches itself on the first change, so further keystrokes do not call it again. Only
        /// the flag matters until the next parse.
        /// </summary>
        private void RisIdFilter_TextBox_TextChanged( object sender , TextChangedEventArgs e )
        {
            ( sender as TextBox ).TextChanged -= RisIdFilter_TextBox_TextChanged;
            // Tells the next report to rebuild both filter lists from the text boxes.
            isFiltresChangesByTextBox = true;
        }

        /// <summary>
        /// Same self-detaching pattern as the RisId handler. CalculateFiltersInTextBoxs subscribes
        /// only the RisId handler again.
        /// </summary>
        private void OkiiFilter_TextBox_TextChanged( object sender , TextChangedEventArgs e )
        {
            ( sender as TextBox ).TextChanged -= OkiiFilter_TextBox_TextChanged;
            // Any change in the Okii box forces both boxes to be reparsed before the next report.
            isFiltresChangesByTextBox = true;
        }

        /// <summary>
        /// Exports whatever rows the grid currently shows, whatever their anonymous type.
        /// </summary>
        private void ExportToExcelButton_Click( object sender , RoutedEventArgs e )
        {

            // ItemsSource is either the materialized list or the deferred query. Cast enumerates
            // it once more here.
            System.Collections.IEnumerable getData = GeneralDataGrid.ItemsSource;
            // The rows are serialized to a JSON array of objects keyed by property name.
            string jsonData = JsonConvert.SerializeObject( getData.Cast<Object>( ).ToList( ) );
            // Json.NET turns the array back into a DataTable with one column per key, so
            // ExportData gets a table without knowing the row type. Example: the row
            // {ItSystemRisId = 5, ItSystemName = "A"} becomes
            // [{"ItSystemRisId":5,"ItSystemName":"A"}], then a table with those two columns.
            DataTable formedDatatable = ( DataTable )JsonConvert.DeserializeObject( jsonData , typeof( DataTable ) );

            // The built table is handed to ExportData, with null as the second argument.
            ExportData.ExportToExcel( formedDatatable , null );

        }

        /// <summary>
        /// An empty list yields a DataTable with columns but no rows, so only the column layout of
        /// ItSystem_Host is exported. The flag and the code string are passed as given.
        /// </summary>
        private void ExportHeader_ItSystem_Host_Click( object sender , RoutedEventArgs e )
        {
            DataTable headerDatatable = ArrayAndListConverter.ConvertToDataTable<ItSystem_Host>( new List<ItSystem_Host>( ) );
            // Each header export passes its own fixed code string. This table uses "03".
            ExportData.ExportHeaderToExcel( headerDatatable , true , "03" , null );
        }

        /// <summary>
        /// Header-only export of the Host_Server layout, built from an empty list.
        /// </summary>
        private void ExportHeader_Host_Server_Click( object sender , RoutedEventArgs e )
        {
            DataTable headerDatatable = ArrayAndListConverter.ConvertToDataTable<Host_Server>( new List<Host_Server>( ) );
            // The Host_Server layout uses the code string "04".
            ExportData.ExportHeaderToExcel( headerDatatable , true , "04" , null );
        }

        /// <summary>
        /// Header-only export of the Server_Rack layout, with code string "08".
        /// </summary>
        private void ExportHeader_Server_Rack_Click( object sender , RoutedEventArgs e )
        {
            DataTable headerDatatable = ArrayAndListConverter.ConvertToDataTable<Server_Rack>( new List<Server_Rack>( ) );
            ExportData.ExportHeaderToExcel( headerDatatable , true , "08" , null );
        }

        /// <summary>
        /// Header-only export of the Rack_DataCenter layout, with code string "09".
        /// </summary>
        private void ExportHeader_Rack_DataCenter_Click( object sender , RoutedEventArgs e )
        {
            DataTable headerDatatable = ArrayAndListConverter.ConvertToDataTable<Rack_DataCenter>( new List<Rack_DataCenter>( ) );
            ExportData.ExportHeaderToExcel( headerDatatable , true , "09" , null );
        }

        /// <summary>
        /// Header-only export of the Server_NetworkHardware layout, with code string "10".
        /// </summary>
        private void ExportHeader_Server_NetworkHardware_Click( object sender , RoutedEventArgs e )
        {
            DataTable headerDatatable = ArrayAndListConverter.ConvertToDataTable<Server_NetworkHardware>( new List<Server_NetworkHardware>( ) );
            ExportData.ExportHeaderToExcel( headerDatatable , true , "10" , null );
        }

        /// <summary>
        /// Header-only export of the ItSystem_DBMS layout, with code string "07".
        /// </summary>
        private void ExportHeader_ItSystem_Dbms_Click( object sender , RoutedEventArgs e )
        {
            DataTable headerDatatable = ArrayAndListConverter.ConvertToDataTable<ItSystem_DBMS>( new List<ItSystem_DBMS>( ) );
            ExportData.ExportHeaderToExcel( headerDatatable , true , "07" , null );
        }

        /// <summary>
        /// Runs all six header exports in sequence, passing this handler's own arguments. In call
        /// order the codes are 03, 04, 07, 08, 09, 10.
        /// </summary>
        private void ExportHeader_All_Click( object sender , RoutedEventArgs e )
        {
            ExportHeader_ItSystem_Host_Click( sender , e );
            ExportHeader_Host_Server_Click( sender , e );
            ExportHeader_ItSystem_Dbms_Click( sender , e );
            ExportHeader_Server_Rack_Click( sender , e );
            ExportHeader_Rack_DataCenter_Click( sender , e );
            ExportHeader_Server_NetworkHardware_Click( sender , e );
        }

        /// <summary>
        /// IT system report: system columns only, taken straight from the filtered rows with no
        /// joins.
        /// </summary>
        private void CustomTables_ItSystem_Button( object sender , RoutedEventArgs e )
        {



            try
            {
                // Typed filter text is parsed first, as in every report.
                if ( isFiltresChangesByTextBox )
                {
                    CalculateFiltersInTextBoxs( );
                }

                // Filtering yields one row per IT system–host pair, so a system with several hosts
                // is present several times.
                List<ItSystem_Host> filteredITSystems = FilterITSystems( CurrentRisIdFilters , CurrentOkiiFilters );



                // No join is done, so there is one output row per filtered row. A system with
                // three hosts gives three identical rows, because no host column is projected.
                var customDataset = from ITSystem_Host in filteredITSystems
                                    select new
                                    {
                                        // The ItSystemCriticalityLevel column is filled from the
                                        // ItSystemCriticalityCategory property, so the header
                                        // differs from the source property name.
                                        ItSystemCiId = ITSystem_Host.ItSystemCiId,
                                        ItSystemRisId = ITSystem_Host.ItSystemRisId ,
                                        ItSystemName = ITSystem_Host.ItSystemName ,
                                        ItSystemOkii = ITSystem_Host.ItSystemOkii,
                                        ItSystemStatus = ITSystem_Host.ItSystemStatus ,
                                        ItSystemEnvironmentType = ITSystem_Host.ItSystemEnvironmentType,
                                        ItSystemCriticalityLevel = ITSystem_Host.ItSystemCriticalityCategory,
                                        ItSystemEnvironment = ITSystem_Host.ItSystemEnvironment ,
                                  };

                // Distinct matters most in this report. With no host columns, the per-host copies
                // of a system collapse to one row.
                if ( ( bool )DeleteDuplicates_CheckBox.IsChecked )
                {
                    customDataset = customDataset.Distinct( ).ToList( );
                }



                // The materialized list, or the deferred query when Distinct is off, is bound
                // directly.
                GeneralDataGrid.ItemsSource = customDataset;
                // Count enumerates the source again when the query is deferred. The number shown
                // is the number of rows bound.
                CurrentDatatableRowCount_TextBlock.Text = "Строк: " + Convert.ToString( customDataset.Count( ) );
                ExportToExcelButton.IsEnabled = true;

            } catch ( ArgumentNullException ) { MessageBox.Show( "Не удалось загрузить одну из выгрузок" , "Ошибка" , MessageBoxButton.OK , MessageBoxImage.Stop ); return; }

        }

        /// <summary>
        /// IT system to data centre report: system columns plus the data centre reached through
        /// host, server and rack.
        /// </summary>
        private void CustomTables_ItSystem_DataCenter_Button( object sender , RoutedEventArgs e )
        {



            try
            {
                if ( isFiltresChangesByTextBox )
                {
                    CalculateFiltersInTextBoxs( );
                }

                List<ItSystem_Host> filteredITSystems = FilterITSystems( CurrentRisIdFilters , CurrentOkiiFilters );



                // Three chained inner joins walk host → server → rack → data centre. A system row
                // drops out if any link is missing and fans out where a link has several matches.
                // Example: a host on 2 servers, each in one rack of one data centre, gives 2 rows.
                var customDataset = from ITSystem_Host in filteredITSystems
                                    join Server in DataAsset.HostsAndServersList
                                    on ITSystem_Host.HostCiId equals Server.HostCiId

                                    join Rack in DataAsset.ServersAndRacksList
                                    on Server.ServerCiId equals Rack.ServerCiId

                                    join DataCenter in DataAsset.RacksAndDataCentersList
                                    on Rack.RackCiId equals DataCenter.RackCiId

                                    select new
                                    {
                                        ItSystemCiId = ITSystem_Host.ItSystemCiId,
                                        ItSystemRisId = ITSystem_Host.ItSystemRisId,
                                        ItSystemName = ITSystem_Host.ItSystemName,
                                        ItSystemOkii = ITSystem_Host.ItSystemOkii,
                                        ItSystemStatus = ITSystem_Host.ItSystemStatus,
                                        ItSystemEnvironmentType = ITSystem_Host.ItSystemEnvironmentType,
                                        ItSystemCriticalityLevel = ITSystem_Host.ItSystemCriticalityCategory,
                                        ItSystemEnvironment = ITSystem_Host.ItSystemEnvironment,
                                        DataCenterCiId = DataCenter.DataCenterCiId,
                                        DataCenterName = DataCenter.DataCenterName,
                                        DataCenterAddress = DataCenter.DataCenterAddress
                                    };

                // Only system and data centre fields are projected. With Distinct, one row remains
                // per distinct combination of system fields and data centre.
                if ( ( bool )DeleteDuplicates_CheckBox.IsChecked )
                {
                    customDataset = customDataset.Distinct( ).ToList( );
                }



                GeneralDataGrid.ItemsSource = customDataset;
                CurrentDatatableRowCount_TextBlock.Text = "Строк: " + Convert.ToString( customDataset.Count( ) );
                ExportToExcelButton.IsEnabled = true;

            } catch ( ArgumentNullException ) { MessageBox.Show( "Не удалось загрузить одну из выгрузок" , "Ошибка" , MessageBoxButton.OK , MessageBoxImage.Stop ); return; }

        }

        /// <summary>
        /// IT system to DBMS report: system columns plus the DBMS columns of that system.
        /// </summary>
        private void CustomTables_ItSystem_DBMS_Button( object sender , RoutedEventArgs e )
        {



            try
            {
                if ( isFiltresChangesByTextBox )
                {
                    CalculateFiltersInTextBoxs( );
                }

                List<ItSystem_Host> filteredITSystems = FilterITSystems( CurrentRisIdFilters , CurrentOkiiFilters );



                // The join is on ItSystemCiId directly, not through hosts. Because
                // filteredITSystems holds one row per system–host pair, each DBMS row repeats once
                // per host of its system. Example: 2 hosts and 3 DBMS give 6 rows.
                var customDataset = from ITSystem_Host in filteredITSystems
                                    join DBMS in DataAsset.ItSystemsAndDbmsList
                                    on ITSystem_Host.ItSystemCiId equals DBMS.ItSystemCiId

                                    select new
                                    {
                                        ItSystemCiId = ITSystem_Host.ItSystemCiId,
                                        ItSystemRisId = ITSystem_Host.ItSystemRisId,
                                        ItSystemName = ITSystem_Host.ItSystemName,
                                        ItSystemOkii = ITSystem_Host.ItSystemOkii,
                                        ItSystemStatus = ITSystem_Host.ItSystemStatus,
                                        ItSystemEnvironmentType = ITSystem_Host.ItSystemEnvironmentType,
                                        ItSystemCriticalityLevel = ITSystem_Host.ItSystemCriticalityCategory,
                                        ItSystemEnvironment = ITSystem_Host.ItSystemEnvironment,
                                        DbmsCiId = DBMS.DbmsCiId,
                                        DbmsName = DBMS.DbmsName,
                                        DbmsType = DBMS.DbmsType,
                                        DbmsVersion = DBMS.DbmsVersion,
                                        DbmsRevision = DBMS.DbmsRevision,
                                        DbmsEnvironmentType = DBMS.DbmsEnvironmentType
                                    };

                // Those per-host repeats are identical in every projected column, so Distinct
                // reduces the example to 3 rows.
                if ( ( bool )DeleteDuplicates_CheckBox.IsChecked )
                {
                    customDataset = customDataset.Distinct( ).ToList( );
                }



                GeneralDataGrid.ItemsSource = customDataset;
                CurrentDatatableRowCount_TextBlock.Text = "Строк: " + Convert.ToString( customDataset.Count( ) );
                ExportToExcelButton.IsEnabled = true;

            } catch ( ArgumentNullException ) { MessageBox.Show( "Не удалось загрузить одну из выгрузок" , "Ошибка" , MessageBoxButton.OK , MessageBoxImage.Stop ); return; }

        }

        /// <summary>
        /// IT system to network hardware report: system columns plus network hardware reached
        /// through the host's servers.
        /// </summary>
        private void CustomTables_ItSystem_NetworkHardware_Button( object sender , RoutedEventArgs e )
        {



            try
            {
                if ( isFiltresChangesByTextBox )
                {
                    CalculateFiltersInTextBoxs( );
                }

                List<ItSystem_Host> filteredITSystems = FilterITSystems( CurrentRisIdFilters , CurrentOkiiFilters );



                // Hardware is reached through the host's server. Systems whose servers have no
                // network hardware rows are missing from this report, and each hardware row
                // repeats once per path that reaches it.
                var customDataset = from ITSystem_Host in filteredITSystems
                                    join Server in DataAsset.HostsAndServersList
                                    on ITSystem_Host.HostCiId equals Server.HostCiId

                                    join NetworkHardware in DataAsset.ServersAndNetworkHardwaresList
                                    on Server.ServerCiId equals NetworkHardware.ServerCiId


                                    select new
                                    {
                                        ItSystemCiId = ITSystem_Host.ItSystemCiId,
                                        ItSystemRisId = ITSystem_Host.ItSystemRisId,
                                        ItSystemName = ITSystem_Host.ItSystemName,
                                        ItSystemOkii = ITSystem_Host.ItSystemOkii,
                                        ItSystemStatus = ITSystem_Host.ItSystemStatus,
                                        ItSystemEnvironmentType = ITSystem_Host.ItSystemEnvironmentType,
                                        ItSystemCriticalityLevel = ITSystem_Host.ItSystemCriticalityCategory,
                                        ItSystemEnvironment = ITSystem_Host.ItSystemEnvironment,
                                        NetworkHardwareCiId = NetworkHardware.NetworkHardwareCiId,
                                        NetworkHardwareName = NetworkHardware.NetworkHardwareName,
                                        NetworkHardwareDescription = NetworkHardware.NetworkHardwareDescription,
                                        NetworkHardwareStatus = NetworkHardware.NetworkHardwareStatus,
                                        NetworkHardwareManufacturer = NetworkHardware.NetworkHardwareManufacturer,
                                        NetworkHardwareType = NetworkHardware.NetworkHardwareType,
                                        NetworkHardwareModel = NetworkHardware.NetworkHardwareModel,
                                        NetworkHardwareFirmware = NetworkHardware.NetworkHardwareFirmware
                                    };

                // Hardware reached from several hosts or servers of one system gives identical
                // rows, which Distinct merges.
                if ( ( bool )DeleteDuplicates_CheckBox.IsChecked )
                {
                    customDataset = customDataset.Distinct( ).ToList( );
                }



                GeneralDataGrid.ItemsSource = customDataset;
                CurrentDatatableRowCount_TextBlock.Text = "Строк: " + Convert.ToString( customDataset.Count( ) );
                ExportToExcelButton.IsEnabled = true;

            } catch ( ArgumentNullException ) { MessageBox.Show( "Не удалось загрузить одну из выгрузок" , "Ошибка" , MessageBoxButton.OK , MessageBoxImage.Stop ); return; }   

        }

        /// <summary>
        /// IT system to host report: system columns plus the columns of each host.
        /// </summary>
        private void CustomTables_ItSystem_Hosts_Button( object sender , RoutedEventArgs e )
        {



            try
            {
                if ( isFiltresChangesByTextBox )
                {
                    CalculateFiltersInTextBoxs( );
                }

                List<ItSystem_Host> filteredITSystems = FilterITSystems( CurrentRisIdFilters , CurrentOkiiFilters );



                // The rows match the IT system report with host columns added. Rows are therefore
                // identical only when the same system–host pair is present more than once.
                var customDataset = from ITSystem_Host in filteredITSystems

                                    select new
                                    {
                                        ItSystemCiId = ITSystem_Host.ItSystemCiId,
                                        ItSystemRisId = ITSystem_Host.ItSystemRisId,
                                        ItSystemName = ITSystem_Host.ItSystemName,
                                        ItSystemOkii = ITSystem_Host.ItSystemOkii,
                                        ItSystemStatus = ITSystem_Host.ItSystemStatus,
                                        ItSystemEnvironmentType = ITSystem_Host.ItSystemEnvironmentType,
                                        ItSystemCriticalityLevel = ITSystem_Host.ItSystemCriticalityCategory,
                                        ItSystemEnvironment = ITSystem_Host.ItSystemEnvironment,

                                        HostCiId = ITSystem_Host.HostCiId,
                                        HostName = ITSystem_Host.HostName,
                                        HostStatus = ITSystem_Host.HostStatus ,
                                        HostOperationSystemType = ITSystem_Host.HostOperationSystemType ,
                                        HostOperationSystemVersion = ITSystem_Host.HostOperationSystemVersion ,
                                    };

                // With host columns projected, Distinct removes only exact repeats of a
                // system–host pair.
                if ( ( bool )DeleteDuplicates_CheckBox.IsChecked )
                {
                    customDataset = customDataset.Distinct( ).ToList( );
                }



                GeneralDataGrid.ItemsSource = customDataset;
                CurrentDatatableRowCount_TextBlock.Text = "Строк: " + Convert.ToString( customDataset.Count( ) );
                ExportToExcelButton.IsEnabled = true;

            } catch ( ArgumentNullException ) { MessageBox.Show( "Не удалось загрузить одну из выгрузок" , "Ошибка" , MessageBoxButton.OK , MessageBoxImage.Stop ); return; }

        }

        /// <summary>
        /// IT system, host and server report, reached through one inner join on HostCiId.
        /// </summary>
        private void CustomTables_ItSystem_Hosts_Server_Button( object sender , RoutedEventArgs e )
        {


            try
            {
                if ( isFiltresChangesByTextBox )
                {
                    CalculateFiltersInTextBoxs( );
                }

                List<ItSystem_Host> filteredITSystems = FilterITSystems( CurrentRisIdFilters , CurrentOkiiFilters );



                // One row per (system–host row, server of that host) pair. Hosts with no server
                // row are dropped.
                var customDataset = from ITSystem_Host in filteredITSystems

                                    join Server in DataAsset.HostsAndServersList
                                    on ITSystem_Host.HostCiId equals Server.HostCiId

                                    select new
                                    {
                                        ItSystemCiId = ITSystem_Host.ItSystemCiId,
                                        ItSystemRisId = ITSystem_Host.ItSystemRisId,
                                        ItSystemName = ITSystem_Host.ItSystemName,
                                        ItSystemOkii = ITSystem_Host.ItSystemOkii,
                                        ItSystemStatus = ITSystem_Host.ItSystemStatus,
                                        ItSystemEnvironmentType = ITSystem_Host.ItSystemEnvironmentType,
                                        ItSystemCriticalityLevel = ITSystem_Host.ItSystemCriticalityCategory,
                                        ItSystemEnvironment = ITSystem_Host.ItSystemEnvironment,
                                        HostCiId = ITSystem_Host.HostCiId,
                                        HostName = ITSystem_Host.HostName,
                                        HostStatus = ITSystem_Host.HostStatus ,
                                        HostOperationSystemType = ITSystem_Host.HostOperationSystemType ,
                                        HostOperationSystemVersion = ITSystem_Host.HostOperationSystemVersion ,

                                        ServerCiId = Server.ServerCiId ,
                                        ServerName = Server.ServerName ,
                                        ServerStatus = Server.ServerStatus ,
                                        ServerManufacturer = Server.ServerManufacturer ,
                                        ServerModel = Server.ServerModel
                                    };

                // Distinct merges rows only when the system, host and server fields all agree.
                if ( ( bool )DeleteDuplicates_CheckBox.IsChecked )
                {
                    customDataset = customDataset.Distinct( ).ToList( );
                }



                GeneralDataGrid.ItemsSource = customDataset;
                CurrentDatatableRowCount_TextBlock.Text = "Строк: " + Convert.ToString( customDataset.Count( ) );
                ExportToExcelButton.IsEnabled = true;

            } catch ( ArgumentNullException ) { MessageBox.Show( "Не удалось загрузить одну из выгрузок" , "Ошибка" , MessageBoxButton.OK , MessageBoxImage.Stop ); return; }

        }


        /// <summary>
        /// IT system, host, server and data centre report. The rack is used for the join but has no
        /// output column.
        /// </summary>
        private void CustomTables_ItSystem_Hosts_Server_DataCenter_Button( object sender , RoutedEventArgs e )
        {



            try
            {
                if ( isFiltresChangesByTextBox )
                {
                    CalculateFiltersInTextBoxs( );
                }

                List<ItSystem_Host> filteredITSystems = FilterITSystems( CurrentRisIdFilters , CurrentOkiiFilters );



                // The rack link is traversed but not projected. A server in two racks of the same
                // data centre therefore gives two identical rows.
                var customDataset = from ITSystem_Host in filteredITSystems
                                    join Server in DataAsset.HostsAndServersList
                                    on ITSystem_Host.HostCiId equals Server.HostCiId

                                    join Rack in DataAsset.ServersAndRacksList
                                    on Server.ServerCiId equals Rack.ServerCiId

                                    join DataCenter in DataAsset.RacksAndDataCentersList
                                    on Rack.RackCiId equals DataCenter.RackCiId

                                    select new
                                    {
                                        ItSystemCiId = ITSystem_Host.ItSystemCiId,
                                        ItSystemRisId = ITSystem_Host.ItSystemRisId,
                                        ItSystemName = ITSystem_Host.ItSystemName,
                                        ItSystemOkii = ITSystem_Host.ItSystemOkii,
                                        ItSystemStatus = ITSystem_Host.ItSystemStatus,
                                        ItSystemEnvironmentType = ITSystem_Host.ItSystemEnvironmentType,
                                        ItSystemCriticalityLevel = ITSystem_Host.ItSystemCriticalityCategory,
                                        ItSystemEnvironment = ITSystem_Host.ItSystemEnvironment,
                                        HostCiId = ITSystem_Host.HostCiId,
                                        HostName = ITSystem_Host.HostName,
                                        HostStatus = ITSystem_Host.HostStatus ,
                                        HostOperationSystemType = ITSystem_Host.HostOperationSystemType ,
                                        HostOperationSystemVersion = ITSystem_Host.HostOperationSystemVersion ,

                                        ServerCiId = Server.ServerCiId ,
                                        ServerName = Server.ServerName ,
                                        ServerStatus = Server.ServerStatus ,
                                        ServerManufacturer = Server.ServerManufacturer ,
                                        ServerModel = Server.ServerModel ,

                                        DataCenterCiId = DataCenter.DataCenterCiId,
                                        DataCenterName = DataCenter.DataCenterName,
                                        DataCenterAddress = DataCenter.DataCenterAddress
                                    };

                // Distinct merges the identical rows that the unprojected rack link produces.
                if ( ( bool )DeleteDuplicates_CheckBox.IsChecked )
                {
                    customDataset = customDataset.Distinct( ).ToList( );
                }



                GeneralDataGrid.ItemsSource = customDataset;
                CurrentDatatableRowCount_TextBlock.Text = "Строк: " + Convert.ToString( customDataset.Count( ) );
                ExportToExcelButton.IsEnabled = true;

            } catch ( ArgumentNullException ) { MessageBox.Show( "Не удалось загрузить одну из выгрузок" , "Ошибка" , MessageBoxButton.OK , MessageBoxImage.Stop ); return; }

        }

        /// <summary>
        /// IT system, host, server and rack report, joined through HostCiId and ServerCiId.
        /// </summary>
        private void CustomTables_ItSystem_Hosts_Server_Rack_Button( object sender , RoutedEventArgs e )
        {



            try
            {
                if ( isFiltresChangesByTextBox )
                {
                    CalculateFiltersInTextBoxs( );
                }

                List<ItSystem_Host> filteredITSystems = FilterITSystems( CurrentRisIdFilters , CurrentOkiiFilters );



                // Two inner joins are used. Each host row fans out over its servers, then over
                // each server's racks, and a missing link at either step removes the row.
                var customDataset = from ITSystem_Host in filteredITSystems
                                    join Server in DataAsset.HostsAndServersList
                                    on ITSystem_Host.HostCiId equals Server.HostCiId

                                    join Rack in DataAsset.ServersAndRacksList
                                    on Server.ServerCiId equals Rack.ServerCiId

                                    select new
                                    {
                                        ItSystemCiId = ITSystem_Host.ItSystemCiId,
                                        ItSystemRisId = ITSystem_Host.ItSystemRisId,
                                        ItSystemName = ITSystem_Host.ItSystemName,
                                        ItSystemOkii = ITSystem_Host.ItSystemOkii,
                                        ItSystemStatus = ITSystem_Host.ItSystemStatus,
                                        ItSystemEnvironmentType = ITSystem_Host.ItSystemEnvironmentType,
                                        ItSystemCriticalityLevel = ITSystem_Host.ItSystemCriticalityCategory,
                                        ItSystemEnvironment = ITSystem_Host.ItSystemEnvironment,
                                        HostCiId = ITSystem_Host.HostCiId,
                                        HostName = ITSystem_Host.HostName,
                                        HostStatus = ITSystem_Host.HostStatus ,
                                        HostOperationSystemType = ITSystem_Host.HostOperationSystemType ,
                                        HostOperationSystemVersion = ITSystem_Host.HostOperationSystemVersion ,

                                        ServerCiId = Server.ServerCiId ,
                                        ServerName = Server.ServerName ,
                                        ServerStatus = Server.ServerStatus ,
                                        ServerManufacturer = Server.ServerManufacturer ,
                                        ServerModel = Server.ServerModel ,

                                        RackCiId = Rack.RackCiId ,
                                        RackName = Rack.RackName
                                    };

                // Rows differ here by host, server or rack fields, so Distinct removes only full
                // repeats.
                if ( ( bool )DeleteDuplicates_CheckBox.IsChecked )
                {
                    customDataset = customDataset.Distinct( ).ToList( );
                }



                GeneralDataGrid.ItemsSource = customDataset;
                CurrentDatatableRowCount_TextBlock.Text = "Строк: " + Convert.ToString( customDataset.Count( ) );
                ExportToExcelButton.IsEnabled = true;

            } catch ( ArgumentNullException ) { MessageBox.Show( "Не удалось загрузить одну из выгрузок" , "Ошибка" , MessageBoxButton.OK , MessageBoxImage.Stop ); return; }
  
        }

        /// <summary>
        /// Full chain report: system, host, server, rack and data centre columns together.
        /// </summary>
        private void CustomTables_ItSystem_Hosts_Server_Rack_DataCenter_Button( object sender , RoutedEventArgs e )
        {


            try
            {
                if ( isFiltresChangesByTextBox )
                {
                    CalculateFiltersInTextBoxs( );
                }

                List<ItSystem_Host> filteredITSystems = FilterITSystems( CurrentRisIdFilters , CurrentOkiiFilters );



                // All three joins are projected. Each output row corresponds to one distinct path
                // from a system–host row to a data centre, and a break anywhere in the chain drops
                // the system.
                var customDataset = from ITSystem_Host in filteredITSystems
                                    join Server in DataAsset.HostsAndServersList
                                    on ITSystem_Host.HostCiId equals Server.HostCiId

                                    join Rack in DataAsset.ServersAndRacksList
                                    on Server.ServerCiId equals Rack.ServerCiId

                                    join DataCenter in DataAsset.RacksAndDataCentersList
                                    on Rack.RackCiId equals DataCenter.RackCiId

                                    select new
                                    {
                                        ItSystemCiId = ITSystem_Host.ItSystemCiId,
                                        ItSystemRisId = ITSystem_Host.ItSystemRisId,
                                        ItSystemName = ITSystem_Host.ItSystemName,
                                        ItSystemOkii = ITSystem_Host.ItSystemOkii,
                                        ItSystemStatus = ITSystem_Host.ItSystemStatus,
                                        ItSystemEnvironmentType = ITSystem_Host.ItSystemEnvironmentType,
                                        ItSystemCriticalityLevel = ITSystem_Host.ItSystemCriticalityCategory,
                                        ItSystemEnvironment = ITSystem_Host.ItSystemEnvironment,
                                        HostCiId = ITSystem_Host.HostCiId,
                                        HostName = ITSystem_Host.HostName,
                                        HostStatus = ITSystem_Host.HostStatus ,
                                        HostOperationSystemType = ITSystem_Host.HostOperationSystemType ,
                                        HostOperationSystemVersion = ITSystem_Host.HostOperationSystemVersion ,

                                        ServerCiId = Server.ServerCiId ,
                                        ServerName = Server.ServerName ,
                                        ServerStatus = Server.ServerStatus ,
                                        ServerManufacturer = Server.ServerManufacturer ,
                                        ServerModel = Server.ServerModel ,

                                        RackCiId = Rack.RackCiId ,
                                        RackName = Rack.RackName ,

                                        DataCenterCiId = DataCenter.DataCenterCiId ,
                                        DataCenterName = DataCenter.DataCenterName ,
                                        DataCenterAddress = DataCenter.DataCenterAddress
                                    };


                // With every link projected, duplicates arise only from rows repeated in the
                // exports or in the filter lists.
                if ( ( bool )DeleteDuplicates_CheckBox.IsChecked )
                {
                    customDataset = customDataset.Distinct( ).ToList( );
                }



                GeneralDataGrid.ItemsSource = customDataset;
                CurrentDatatableRowCount_TextBlock.Text = "Строк: " + Convert.ToString( customDataset.Count( ) );
                ExportToExcelButton.IsEnabled = true;

            } catch ( ArgumentNullException ) { MessageBox.Show( "Не удалось загрузить одну из выгрузок" , "Ошибка" , MessageBoxButton.OK , MessageBoxImage.Stop ); return; }

        }

        /// <summary>
        /// IT system to server report: server columns without host columns.
        /// </summary>
        private void CustomTables_ItSystem_Server_Button( object sender , RoutedEventArgs e )
        {


            try
            {
                if ( isFiltresChangesByTextBox )
                {
                    CalculateFiltersInTextBoxs( );
                }

                List<ItSystem_Host> filteredITSystems = FilterITSystems( CurrentRisIdFilters , CurrentOkiiFilters );



                // Host columns are not projected. Two hosts of one system on the same server
                // therefore give identical rows.
                var customDataset = from ITSystem_Host in filteredITSystems
                                    join Server in DataAsset.HostsAndServersList
                                    on ITSystem_Host.HostCiId equals Server.HostCiId

                                    select new
                                    {
                                        ItSystemCiId = ITSystem_Host.ItSystemCiId,
                                        ItSystemRisId = ITSystem_Host.ItSystemRisId,
                                        ItSystemName = ITSystem_Host.ItSystemName,
                                        ItSystemOkii = ITSystem_Host.ItSystemOkii,
                                        ItSystemStatus = ITSystem_Host.ItSystemStatus,
                                        ItSystemEnvironmentType = ITSystem_Host.ItSystemEnvironmentType,
                                        ItSystemCriticalityLevel = ITSystem_Host.ItSystemCriticalityCategory,
                                        ItSystemEnvironment = ITSystem_Host.ItSystemEnvironment,

                                        ServerCiId = Server.ServerCiId ,
                                        ServerName = Server.ServerName ,
                                        ServerStatus = Server.ServerStatus ,
                                        ServerManufacturer = Server.ServerManufacturer ,
                                        ServerModel = Server.ServerModel ,
                                    };


                // Distinct collapses the rows produced when several hosts of one system share a
                // server.
                if ( ( bool )DeleteDuplicates_CheckBox.IsChecked )
                {
                    customDataset = customDataset.Distinct( ).ToList( );
                }



                GeneralDataGrid.ItemsSource = customDataset;
                CurrentDatatableRowCount_TextBlock.Text = "Строк: " + Convert.ToString( customDataset.Count( ) );
                ExportToExcelButton.IsEnabled = true;

            } catch ( ArgumentNullException ) { MessageBox.Show( "Не удалось загрузить одну из выгрузок" , "Ошибка" , MessageBoxButton.OK , MessageBoxImage.Stop ); return; }

        }

        /// <summary>
        /// IT system, server and rack report, with the host used only as a join key.
        /// </summary>
        private void CustomTables_ItSystem_Server_Rack_Button( object sender , RoutedEventArgs e )
        {


            try
            {
                if ( isFiltresChangesByTextBox )
                {
                    CalculateFiltersInTextBoxs( );
                }

                List<ItSystem_Host> filteredITSystems = FilterITSystems( CurrentRisIdFilters , CurrentOkiiFilters );



                // Hosts link systems to servers but are not shown. Several hosts reaching the same
                // server and rack give repeated rows.
                var customDataset = from ITSystem_Host in filteredITSystems
                                    join Server in DataAsset.HostsAndServersList
                                    on ITSystem_Host.HostCiId equals Server.HostCiId

                                    join Rack in DataAsset.ServersAndRacksList
                                    on Server.ServerCiId equals Rack.ServerCiId

                                    select new
                                    {
                                        ItSystemCiId = ITSystem_Host.ItSystemCiId,
                                        ItSystemRisId = ITSystem_Host.ItSystemRisId,
                                        ItSystemName = ITSystem_Host.ItSystemName,
                                        ItSystemOkii = ITSystem_Host.ItSystemOkii,
                                        ItSystemStatus = ITSystem_Host.ItSystemStatus,
                                        ItSystemEnvironmentType = ITSystem_Host.ItSystemEnvironmentType,
                                        ItSystemCriticalityLevel = ITSystem_Host.ItSystemCriticalityCategory,
                                        ItSystemEnvironment = ITSystem_Host.ItSystemEnvironment,
                                        ServerCiId = Server.ServerCiId ,
                                        ServerName = Server.ServerName ,
                                        ServerStatus = Server.ServerStatus ,
                                        ServerManufacturer = Server.ServerManufacturer ,
                                        ServerModel = Server.ServerModel ,

                                        RackCiId = Rack.RackCiId ,
                                        RackName = Rack.RackName
                                    };


                // Distinct merges the repeats that the hidden host link produces.
                if ( ( bool )DeleteDuplicates_CheckBox.IsChecked )
                {
                    customDataset = customDataset.Distinct( ).ToList( );
                }



                GeneralDataGrid.ItemsSource = customDataset;
                CurrentDatatableRowCount_TextBlock.Text = "Строк: " + Convert.ToString( customDataset.Count( ) );
                ExportToExcelButton.IsEnabled = true;

            } catch ( ArgumentNullException ) { MessageBox.Show( "Не удалось загрузить одну из выгрузок" , "Ошибка" , MessageBoxButton.OK , MessageBoxImage.Stop ); return; }

        }

        /// <summary>
        /// IT system, server, rack and data centre report, with the host used only as a join key.
        /// </summary>
        private void CustomTables_ItSystem_Server_Rack_DataCenter_Button( object sender , RoutedEventArgs e )
        {


            try
            {
                if ( isFiltresChangesByTextBox )
                {
                    CalculateFiltersInTextBoxs( );
                }

                List<ItSystem_Host> filteredITSystems = FilterITSystems( CurrentRisIdFilters , CurrentOkiiFilters );



                // Three inner joins with no host columns projected. Each surviving path gives a
                // row, and paths through different hosts to the same server give equal rows.
                var customDataset = from ITSystem_Host in filteredITSystems
                                    join Server in DataAsset.HostsAndServersList
                                    on ITSystem_Host.HostCiId equals Server.HostCiId

                                    join Rack in DataAsset.ServersAndRacksList
                                    on Server.ServerCiId equals Rack.ServerCiId

                                    join DataCenter in DataAsset.RacksAndDataCentersList
                                    on Rack.RackCiId equals DataCenter.RackCiId

                                    select new
                                    {
                                        ItSystemCiId = ITSystem_Host.ItSystemCiId,
                                        ItSystemRisId = ITSystem_Host.ItSystemRisId,
                                        ItSystemName = ITSystem_Host.ItSystemName,
                                        ItSystemOkii = ITSystem_Host.ItSystemOkii,
                                        ItSystemStatus = ITSystem_Host.ItSystemStatus,
                                        ItSystemEnvironmentType = ITSystem_Host.ItSystemEnvironmentType,
                                        ItSystemCriticalityLevel = ITSystem_Host.ItSystemCriticalityCategory,
                                        ItSystemEnvironment = ITSystem_Host.ItSystemEnvironment,

                                        ServerCiId = Server.ServerCiId ,
                                        ServerName = Server.ServerName ,
                                        ServerStatus = Server.ServerStatus ,
                                        ServerManufacturer = Server.ServerManufacturer ,
                                        ServerModel = Server.ServerModel ,

                                        RackCiId = Rack.RackCiId ,
                                        RackName = Rack.RackName ,

                                        DataCenterCiId = DataCenter.DataCenterCiId ,
                                        DataCenterName = DataCenter.DataCenterName ,
                                        DataCenterAddress = DataCenter.DataCenterAddress
                                    };


                // Distinct leaves one row per distinct combination of system, server, rack and
                // data centre.
                if ( ( bool )DeleteDuplicates_CheckBox.IsChecked )
                {
                    customDataset = customDataset.Distinct( ).ToList( );
                }



                GeneralDataGrid.ItemsSource = customDataset;
                CurrentDatatableRowCount_TextBlock.Text = "Строк: " + Convert.ToString( customDataset.Count( ) );
                ExportToExcelButton.IsEnabled = true;

            } catch ( ArgumentNullException ) { MessageBox.Show( "Не удалось загрузить одну из выгрузок" , "Ошибка" , MessageBoxButton.OK , MessageBoxImage.Stop ); return; }

        }

        /// <summary>
        /// Asks for a second export of the IT system–host table and passes it, with the loaded
        /// list, to a TablesComparation window.
        /// </summary>
        private void DataComparation_ItSystem_Host_Click( object sender , RoutedEventArgs e )
        {
            // A notice is shown before the file search so the user knows which file to choose.
            MessageBox.Show( "Укажите выгрузку, с которой будут сравниваться значения" , "Уведомление" );

            // The search starts from the directory recorded at startup.
            string pathToTargetFile = ImportData.FindCsvFile( Settings.WorkingDirectory );

            // A null or empty path ends the handler without importing anything.
            if ( !string.IsNullOrEmpty( pathToTargetFile ) )
            {

                // This initial list is overwritten, because the import assigns comparedTable
                // through out.
                List<ItSystem_Host> comparedTable = new List<ItSystem_Host>( );
                // The map type, the map instance and a display name for the table are passed to
                // the import.
                ImportData.ImportDataFromCsvByTemplate<CsvMaps.ItSystem_Host_Map , ItSystem_Host>( pathToTargetFile , ItSystem_Host.MapForImportFromCsv , out comparedTable , "ИТ-система - Хост" );

                // A null result skips the comparison.
                if ( comparedTable != null )
                {
                    // The loaded list is passed first and the newly imported one second.
                    TablesComparation<ItSystem_Host> comparation_Window = new TablesComparation<ItSystem_Host>( DataAsset.ItSystemsAndHostsList , comparedTable );
                }
            }
        }

        /// <summary>
        /// The same comparison flow for the IT system–DBMS table.
        /// </summary>
        private void DataComparation_ItSystem_DBMS_Click( object sender , RoutedEventArgs e )
        {
            MessageBox.Show( "Укажите выгрузку, с которой будут сравниваться значения" , "Уведомление" );

            // The file search again starts from the startup directory, not from the folder last
            // imported.
            string pathToTargetFile = ImportData.FindCsvFile( Settings.WorkingDirectory );

            if ( !string.IsNullOrEmpty( pathToTargetFile ) )
            {

                List<ItSystem_DBMS> comparedTable = new List<ItSystem_DBMS>( );
                // The import uses the DBMS map type and instance, so columns bind as in the main
                // import of that table.
                ImportData.ImportDataFromCsvByTemplate<CsvMaps.ItSystem_DBMS_Map , ItSystem_DBMS>( pathToTargetFile , ItSystem_DBMS.MapForImportFromCsv , out comparedTable , "ИТ-система - СУБД" );

                if ( comparedTable != null )
                {
                    // The loaded DBMS list is compared with the second import.
                    TablesComparation<ItSystem_DBMS> comparation_Window = new TablesComparation<ItSystem_DBMS>( DataAsset.ItSystemsAndDbmsList , comparedTable );
                }
            }
        }
         
        /// <summary>
        /// The same comparison flow for the host–server table.
        /// </summary>
        private void DataComparation_Host_Server_Click( object sender , RoutedEventArgs e )
        {
            MessageBox.Show( "Укажите выгрузку, с которой будут сравниваться значения" , "Уведомление" );

            string pathToTargetFile = ImportData.FindCsvFile( Settings.WorkingDirectory );

            if ( !string.IsNullOrEmpty( pathToTargetFile ) )
            {

                List<Host_Server> comparedTable = new List<Host_Server>( );
                // The host–server map and display name are passed. The result arrives through out.
                ImportData.ImportDataFromCsvByTemplate<CsvMaps.Host_Server_Map , Host_Server>( pathToTargetFile , Host_Server.MapForImportFromCsv , out comparedTable , "Хост - Сервер" );

                if ( comparedTable != null )
                {
                    // The loaded host–server list is passed first and the imported one second.
                    TablesComparation<Host_Server> comparation_Window = new TablesComparation<Host_Server>( DataAsset.HostsAndServersList , comparedTable );
                }
            }
        }

        /// <summary>
        /// The same comparison flow for the server–rack table.
        /// </summary>
        private void DataComparation_Server_Rack_Click( object sender , RoutedEventArgs e )
        {
            MessageBox.Show( "Укажите выгрузку, с которой будут сравниваться значения" , "Уведомление" );

            string pathToTargetFile = ImportData.FindCsvFile( Settings.WorkingDirectory );

            if ( !string.IsNullOrEmpty( pathToTargetFile ) )
            {

                List<Server_Rack> comparedTable = new List<Server_Rack>( );
                // The server–rack rows are imported with their own map type and instance.
                ImportData.ImportDataFromCsvByTemplate<CsvMaps.Server_Rack_Map , Server_Rack>( pathToTargetFile , Server_Rack.MapForImportFromCsv , out comparedTable , "Сервер - Стойка" );

                if ( comparedTable != null )
                {
                    // The loaded server–rack list is compared with the second import.
                    TablesComparation<Server_Rack> comparation_Window = new TablesComparation<Server_Rack>( DataAsset.ServersAndRacksList , comparedTable );
                }
            }
        }

        /// <summary>
        /// The same comparison flow for the server–network hardware table.
        /// </summary>
        private void DataComparation_Server_NetworkHardware_Click( object sender , RoutedEventArgs e )
        {
            MessageBox.Show( "Укажите выгрузку, с которой будут сравниваться значения" , "Уведомление" );

            string pathToTargetFile = ImportData.FindCsvFile( Settings.WorkingDirectory );

            if ( !string.IsNullOrEmpty( pathToTargetFile ) )
            {

                List<Server_NetworkHardware> comparedTable = new List<Server_NetworkHardware>( );
                // The network hardware rows are imported with their own map and display name.
                ImportData.ImportDataFromCsvByTemplate<CsvMaps.Server_NetworkHardware_Map , Server_NetworkHardware>( pathToTargetFile , Server_NetworkHardware.MapForImportFromCsv , out comparedTable , "Сервер - Сетевое оборудование" );

                if ( comparedTable != null )
                {
                    // The loaded network hardware list is passed first and the imported one
                    // second.
                    TablesComparation<Server_NetworkHardware> comparation_Window = new TablesComparation<Server_NetworkHardware>( DataAsset.ServersAndNetworkHardwaresList , comparedTable );
                }
            }
        }

        /// <summary>
        /// Comparison for the rack–data centre table. It follows the same steps as the other
        /// comparison handlers despite its different name.
        /// </summary>
        private void Rack_DataCenter_Click( object sender , RoutedEventArgs e )
        {
            MessageBox.Show( "Укажите выгрузку, с которой будут сравниваться значения" , "Уведомление" );

            string pathToTargetFile = ImportData.FindCsvFile( Settings.WorkingDirectory );

            if ( !string.IsNullOrEmpty( pathToTargetFile ) )
            {

                List<Rack_DataCenter> comparedTable = new List<Rack_DataCenter>( );
                // The rack–data centre rows are imported with their map type, map instance and
                // display name.
                ImportData.ImportDataFromCsvByTemplate<CsvMaps.Rack_DataCenter_Map , Rack_DataCenter>( pathToTargetFile , Rack_DataCenter.MapForImportFromCsv , out comparedTable , "Стойка - ЦОД" );

                if ( comparedTable != null )
                {
                    // The loaded rack–data centre list is compared with the second import.
                    TablesComparation<Rack_DataCenter> comparation_Window = new TablesComparation<Rack_DataCenter>( DataAsset.RacksAndDataCentersList , comparedTable );
                }
            }
        }


        
    }
}
