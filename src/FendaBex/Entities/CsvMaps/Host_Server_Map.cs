/*
 * Maps export columns onto Host_Server properties for CsvHelper. Each property accepts either the
 * Russian header or, failing that, a header equal to its own property name.
 */
using CsvHelper.Configuration;

namespace FendaBex.Entities.CsvMaps
{
    public class Host_Server_Map:ClassMap<Host_Server>
    {
        public Host_Server_Map()
        {
            //Host
            Map(i => i.HostCiId, true).Name("ID_КЕ_Хост_ОС", "HostCiId");
            // Suffix 1 marks the host's name and status columns and suffix 2 marks the server's,
            // since both sit in one row.
            Map(i => i.HostName, true).Name("Наименование1", "HostName");
            Map(i => i.HostStatus, true).Name("Статус1", "HostStatus");
            //Server
            Map(i => i.ServerCiId, true).Name("ID_KE_Сервер", "ServerCiId");
            Map(i => i.ServerName, true).Name("Наименование2", "ServerName");
            Map(i => i.ServerStatus, true).Name("Статус2", "ServerStatus");
            Map(i => i.ServerManufacturer, true).Name("Производитель", "ServerManufacturer");
            Map(i => i.ServerModel, true).Name("Модель", "ServerModel");
        }
    }
}
