/*
 * Holds the imported rows as process-wide static lists, one per relationship type, plus six
 * default CSV file names. Any code can read or add to the lists directly; ResetLists swaps in
 * fresh empty lists rather than clearing the existing ones.
 */
using System.Collections.Generic;
using FendaBex.Entities;

namespace FendaBex
{
    public static class GeneralDatasets
    {
        public static List<ITSystem_Host> ItSystemsAndHostsList = new List<ITSystem_Host>();
        public static List<ITSystem_DBMS> ItSystemsAndDbmsList = new List<ITSystem_DBMS>();
        public static List<Host_Server> HostsAndServersList = new List<Host_Server>();
        public static List<Server_Rack> ServersAndRacksList = new List<Server_Rack>();
        public static List<Server_NetworkHardware> ServersAndNetworkHardwaresList = new List<Server_NetworkHardware>();
        public static List<Rack_DataCenter> RacksAndDataCentersList = new List<Rack_DataCenter>();

        public static string[] DefaultFilesNames =
        {
            "03.csv",
            "04.csv",
            "07.csv",
            "08.csv",
            "09.csv",
            "10.csv"
        };

        /// <summary>
        /// Because new instances replace the old ones, a caller that kept a reference to a previous
        /// list keeps its old contents and does not see rows added afterwards.
        /// </summary>
        public static void ResetLists()
        {
            ItSystemsAndHostsList = new List<ITSystem_Host>();
            ItSystemsAndDbmsList = new List<ITSystem_DBMS>();
            HostsAndServersList = new List<Host_Server>();
            ServersAndRacksList = new List<Server_Rack>();
            ServersAndNetworkHardwaresList = new List<Server_NetworkHardware>();
            RacksAndDataCentersList = new List<Rack_DataCenter>();
        }
    }
}
