/*
 * Holds six lists of rows read from CSV unload files. Each list links two kinds of items: IT
 * system and host, IT system and DBMS, host and server, server and rack, server and network
 * hardware, or rack and data center. Each property getter loads its list lazily while the backing
 * field is null. It builds the path from Settings.WorkingDirectory and a file name looked up by a
 * CsppUnloadFiles key, then passes a CsvHelper class map and a caption to
 * ImportData.ImportDataFromCsvByTemplate. The constructor flag chooses between this lazy loading
 * and starting with empty lists through ResetLists.
 */
using FendaBex.Entities;
using FendaBex.Entities.CsvMaps;
using FendaBex.ImportAndExportData;
using System.Collections.Generic;

namespace FendaBex
{
    public class UnloadsFromCSPP
    {
        /// <summary>
        /// true - списки остаются пустыми (null) и загружаются из выгрузок при первом обращении,
        /// false - списки сразу создаются пустыми (ResetLists)
        /// </summary>
        public UnloadsFromCSPP(bool loadOnFirstUse)
        {
            // With false, ResetLists makes every field non-null at once, so no getter reads a file
            // until a field is set back to null. With true, the fields stay null and the first
            // read of each property imports its file.
            if (!loadOnFirstUse)
            {
                ResetLists();
            }
        }

        #region Свойства доступа.
        /// <summary>
        /// Null here means the list has not been loaded yet; an empty list counts as loaded.
        /// </summary>
        private List<ItSystem_Host> _itSystemsAndHostsList;

        public List<ItSystem_Host> ItSystemsAndHostsList
        {
            get
            {
                // Only null triggers the import, so a file that gave no rows is not read again on
                // later calls.
                if (_itSystemsAndHostsList == null)
                {
                    ItSystem_Host_Map itSystem_Host_Map = new ItSystem_Host_Map();

                    // The list is filled through the out argument, so after this call the field
                    // holds whatever the import produced; the last argument is the caption handed
                    // to the import.
                    ImportData.ImportDataFromCsvByTemplate(System.IO.Path.Combine(Settings.WorkingDirectory, Settings.CsppUnloadDefaulFileName[Settings.CsppUnloadFiles.ItSystem_Host]), itSystem_Host_Map, out _itSystemsAndHostsList, "ИТ-система - Хост");
                }

                return _itSystemsAndHostsList;
            }
            // Assigning null makes the next read of the property import the file again.
            set { _itSystemsAndHostsList = value; }
        }


        /// <summary>
        /// Uses the same lazy pattern as the host list, with the DBMS map and file key.
        /// </summary>
        private List<ItSystem_DBMS> _itSystemsAndDBMSList;

        public List<ItSystem_DBMS> ItSystemsAndDbmsList
        {
            get
            {
                if (_itSystemsAndDBMSList == null)
                {
                    ItSystem_DBMS_Map itSystem_DBMS_Map = new ItSystem_DBMS_Map();

                    ImportData.ImportDataFromCsvByTemplate(System.IO.Path.Combine(Settings.WorkingDirectory, Settings.CsppUnloadDefaulFileName[Settings.CsppUnloadFiles.ItSystem_Dbms]), itSystem_DBMS_Map, out _itSystemsAndDBMSList, "ИТ-система - СУБД");
                }

                return _itSystemsAndDBMSList;
            }
            set { _itSystemsAndDBMSList = value; }
        }


        private List<Host_Server> _hostsAndServersList;

        public List<Host_Server> HostsAndServersList
        {
            get
            {
                if (_hostsAndServersList == null)
                {
                    Host_Server_Map host_Server_Map = new Host_Server_Map();

                    ImportData.ImportDataFromCsvByTemplate(System.IO.Path.Combine(Settings.WorkingDirectory, Settings.CsppUnloadDefaulFileName[Settings.CsppUnloadFiles.Host_Server]), host_Server_Map, out _hostsAndServersList, "Хост - Сервер");
                }

                return _hostsAndServersList;
            }
            set { _hostsAndServersList = value; }
        }


        private List<Server_Rack> _serversAndRacksList;
        public List<Server_Rack> ServersAndRacksList
        {
            get
            {
                if (_serversAndRacksList == null)
                {
                    Server_Rack_Map server_Rack_Map = new Server_Rack_Map();

                    ImportData.ImportDataFromCsvByTemplate(System.IO.Path.Combine(Settings.WorkingDirectory, Settings.CsppUnloadDefaulFileName[Settings.CsppUnloadFiles.Server_Rack]), server_Rack_Map, out _serversAndRacksList, "Сервер - Стойка");
                }

                return _serversAndRacksList;
            }
            set { _serversAndRacksList = value; }
        }


        /// <summary>
        /// The same lazy pattern is used here and for the rack and data center list below; each
        /// reads its own file key.
        /// </summary>
        private List<Server_NetworkHardware> _serversAndNetworkHardwaresList;
        public List<Server_NetworkHardware> ServersAndNetworkHardwaresList
        {
            get
            {
                if (_serversAndNetworkHardwaresList == null)
                {
                    Server_NetworkHardware_Map server_NetworkHardware_Map = new Server_NetworkHardware_Map();

                    ImportData.ImportDataFromCsvByTemplate(System.IO.Path.Combine(Settings.WorkingDirectory, Settings.CsppUnloadDefaulFileName[Settings.CsppUnloadFiles.Server_NetworkHardware]), server_NetworkHardware_Map, out _serversAndNetworkHardwaresList, "Сервер - Сетевое оборудование");
                }

                return _serversAndNetworkHardwaresList;
            }
            set { _serversAndNetworkHardwaresList = value; }
        }

        private List<Rack_DataCenter> _racksAndDataCenterList;
        public List<Rack_DataCenter> RacksAndDataCentersList
        {
            get
            {
                if (_racksAndDataCenterList == null)
                {
                    Rack_DataCenter_Map rack_DataCenter_Map= new Rack_DataCenter_Map();

                    ImportData.ImportDataFromCsvByTemplate(System.IO.Path.Combine(Settings.WorkingDirectory, Settings.CsppUnloadDefaulFileName[Settings.CsppUnloadFiles.Rack_DataCenter]), rack_DataCenter_Map, out _racksAndDataCenterList, "Стойка - ЦОД");
                }

                return _racksAndDataCenterList;
            }
            set { _racksAndDataCenterList = value; }
        }

        #endregion--------------------------------

        /// <summary>
        /// Сбрасывает списки всех выгрузок (заполняет - new/new/new...)
        /// </summary>
        public void ResetLists()
        {
            // Every field gets a new empty list, so all six getters return empty lists without
            // touching the unload files. Lists that callers obtained earlier are not cleared; they
            // are only detached.
            _itSystemsAndHostsList = new List<ItSystem_Host>();
            _itSystemsAndDBMSList = new List<ItSystem_DBMS>();
            _hostsAndServersList = new List<Host_Server>();
            _serversAndRacksList = new List<Server_Rack>();
            _serversAndNetworkHardwaresList = new List<Server_NetworkHardware>();
            _racksAndDataCenterList = new List<Rack_DataCenter>();
        }
    }
}
