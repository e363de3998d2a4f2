/*
 * Column map for Rack_DataCenter: rack ID plus data-center ID, name and address, each read from a
 * Russian header or from the property name.
 */
using CsvHelper.Configuration;

namespace FendaBex.Entities.CsvMaps
{
    public class Rack_DataCenter_Map:ClassMap<Rack_DataCenter>
    {
        public Rack_DataCenter_Map()
        {
            Map(i => i.RackCiId, true).Name("ID_КЕ_Стойка", "RackCiId");
            Map(i => i.DataCenterCiId, true).Name("ID_KE_ЦОД", "DataCenterCiId");
            Map(i => i.DataCenterName, true).Name("Наименование2", "DataCenterName");
            Map(i => i.DataCenterAddress, true).Name("Адрес_ЦОД", "DataCenterAddress");
        }
    }
}
