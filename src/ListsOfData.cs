using FendaBex.Entities;
using System.Collections.Generic;

namespace FendaBex
{
    /// <summary>
    /// Список данных, получаемых в сборке заказа
    /// </summary>
    public static class ListsOfData
    {
        /// <summary>
        /// Список с данными сборки ПО и хостов
        /// </summary>
        public static List<ITSystem_Host> ItSystemsAndHostsList = new List<ITSystem_Host>();
        /// <summary>
        /// Список с данными сборки ПО и СУБД
        /// </summary>
        public static List<ITSystem_DBMS> ItSystemsAndDbmsList = new List<ITSystem_DBMS>();
        /// <summary>
        /// Список с данными сборки хостов и серверов
        /// </summary>
        public static List<Host_Server> HostsAndServersList = new List<Host_Server>();
        /// <summary>
        /// Список с данными сборки серверов и стоек
        /// </summary>
        public static List<Server_Rack> ServersAndRacksList = new List<Server_Rack>();
        /// <summary>
        /// Список с данными сборки серверов и сетевых элементов
        /// </summary>
        public static List<Server_NetworkHardware> ServersAndNetworkHardwaresList = new List<Server_NetworkHardware>();
        /// <summary>
        /// Список с данными сборки стоек и ЦОДов
        /// </summary>
        public static List<Rack_DataCenter> RacksAndDataCentersList = new List<Rack_DataCenter>();
    }
}
