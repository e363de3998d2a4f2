/*
 * Column map for Server_NetworkHardware rows pairing a server with a piece of network hardware.
 * Each property reads the Russian export header first and its own property name otherwise.
 */
using CsvHelper.Configuration;

namespace FendaBex.Entities.CsvMaps
{
    public class Server_NetworkHardware_Map:ClassMap<Server_NetworkHardware>
    {
        public Server_NetworkHardware_Map()
        {
            //Server
            Map(i => i.ServerCiId, true).Name("ID_КЕ_Сервер", "ServerCiId");
            Map(i => i.ServerName, true).Name("Наименование1", "ServerName");
            Map(i => i.ServerStatus, true).Name("Статус1", "ServerStatus");
            //NetworkHardware
            Map(i => i.NetworkHardwareCiId, true).Name("ID_KE_Сетевое_оборудование", "NetworkHardwareCiId");
            // Name and status columns are split by suffix, 1 for the server and 2 for the network
            // hardware; unsuffixed ones such as manufacturer and model belong to the hardware.
            Map(i => i.NetworkHardwareName, true).Name("Наименование2", "NetworkHardwareName");
            Map(i => i.NetworkHardwareDescription, true).Name("Описание", "NetworkHardwareDescription");
            Map(i => i.NetworkHardwareStatus, true).Name("Статус2", "NetworkHardwareStatus");
            Map(i => i.NetworkHardwareManufacturer, true).Name("Производитель", "NetworkHardwareManufacturer");
            Map(i => i.NetworkHardwareType, true).Name("Тип_оборудования", "NetworkHardwareType");
            Map(i => i.NetworkHardwareModel, true).Name("Модель", "NetworkHardwareModel");
            Map(i => i.NetworkHardwareFirmware, true).Name("FirmWare", "NetworkHardwareFirmware");
        }
    }
}
