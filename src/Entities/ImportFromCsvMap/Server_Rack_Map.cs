/*
 * Maps server and rack rows; the rack name is read from the second name column, or from the
 * property name.
 */
namespace FendaBex.Entities.ImportFromCsvMap
{
    public class Server_Rack_Map : CsvHelper.Configuration.ClassMap<Server_Rack>
    {
        public Server_Rack_Map()
        {
            Map(i => i.ServerCiId).Name("ID_КЕ_Сервер","ServerCiId");
            Map(i => i.RackCiId).Name("ID_KE_Стойка","RackCiId");
            Map(i => i.RackName).Name("Наименование2","RackName");
        }
    }
}
