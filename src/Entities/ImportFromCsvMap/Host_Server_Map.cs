/*
 * A CsvHelper map for host and server rows. Each field accepts either the Russian header or the
 * English property name, so either header style loads. The suffixes 1 and 2 separate the host's
 * and the server's name and status columns.
 */
namespace FendaBex.Entities.ImportFromCsvMap
{
    public class Host_Server_Map : CsvHelper.Configuration.ClassMap<Host_Server>
    {
        public Host_Server_Map()
        {
            Map(i => i.HostCiId).Name("ID_КЕ_Хост_ОС", "HostCiId");
            Map(i => i.HostName).Name("Наименование1","HostName");
            Map(i => i.HostStatus).Name("Статус1","HostStatus");
            Map(i => i.ServerCiId).Name("ID_KE_Сервер","ServerCiId");
            Map(i => i.ServerName).Name("Наименование2","ServerName");
            Map(i => i.ServerStatus).Name("Статус2","ServerStatus");
            Map(i => i.ServerManufacturer).Name("Производитель","ServerManufacturer");
            Map(i => i.ServerModel).Name("Модель","ServerModel");
        }
    }
}
