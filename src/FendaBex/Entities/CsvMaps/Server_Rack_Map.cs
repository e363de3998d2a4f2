/*
 * Column map for Server_Rack: server ID, rack ID and rack name, each matched by Russian header or
 * property name.
 */
using CsvHelper.Configuration;

namespace FendaBex.Entities.CsvMaps
{
    public class Server_Rack_Map:ClassMap<Server_Rack>
    {
        public Server_Rack_Map()
        {
            Map(i => i.ServerCiId, true).Name("ID_КЕ_Сервер", "ServerCiId");
            Map(i => i.RackCiId, true).Name("ID_KE_Стойка", "RackCiId");
            Map(i => i.RackName, true).Name("Наименование2", "RackName");
        }
    }
}
