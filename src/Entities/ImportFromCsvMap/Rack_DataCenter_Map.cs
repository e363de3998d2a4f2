/*
 * Maps rack and data center rows. The rack side supplies only its id, and the data center name is
 * read from the second name column, or from the property name.
 */
namespace FendaBex.Entities.ImportFromCsvMap
{
    public class Rack_DataCenter_Map : CsvHelper.Configuration.ClassMap<Rack_DataCenter>
    {
        public Rack_DataCenter_Map()
        {
            Map(i => i.RackCiId).Name("ID_КЕ_Стойка", "RackCiId");
            Map(i => i.DataCenterCiId).Name("ID_KE_ЦОД", "DataCenterCiId");
            Map(i => i.DataCenterName).Name("Наименование2", "DataCenterName");
            Map(i => i.DataCenterAddress).Name("Адрес_ЦОД", "DataCenterAddress");

        }
    }
}
