/*
 * A CsvHelper map for server and network hardware rows. Each field accepts the Russian header or
 * the property name. The server takes the name and status columns numbered 1, and the network
 * hardware takes those numbered 2 plus its own description, maker, type, model and firmware
 * columns.
 */
namespace FendaBex.Entities.ImportFromCsvMap
{
    public class Server_NetworkHardware_Map : CsvHelper.Configuration.ClassMap<Server_NetworkHardware>
    {
        public Server_NetworkHardware_Map()
        {
            Map(i => i.ServerCiId).Name("ID_КЕ_Сервер", "ServerCiId");
            Map(i => i.ServerName).Name("Наименование1", "ServerName");
            Map(i => i.ServerStatus).Name("Статус1", "ServerStatus");
            Map(i => i.NetworkHardwareCiId).Name("ID_KE_Сетевое_оборудование", "NetworkHardwareCiId");
            Map(i => i.NetworkHardwareName).Name("Наименование2", "NetworkHardwareName");
            Map(i => i.NetworkHardwareDescription).Name("Описание", "NetworkHardwareDescription");
            Map(i => i.NetworkHardwareStatus).Name("Статус2", "NetworkHardwareStatus");
            Map(i => i.NetworkHardwareManufacturer).Name("Производитель", "NetworkHardwareManufacturer");
            Map(i => i.NetworkHardwareType).Name("Тип_оборудования", "NetworkHardwareType");
            Map(i => i.NetworkHardwareModel).Name("Модель", "NetworkHardwareModel");
            // The firmware column is matched by the header "FirmWare" or by the property name.
            Map(i => i.NetworkHardwareFirmware).Name("FirmWare", "NetworkHardwareFirmware");




        }
    }
}
