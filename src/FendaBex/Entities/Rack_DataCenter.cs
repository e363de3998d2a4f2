/*
 * Holds one CSV row placing a rack in a data center, with a shared column map and value equality
 * over its four strings.
 */
using System;
using FendaBex.Entities.CsvMaps;

namespace FendaBex.Entities
{
    public class Rack_DataCenter
    {
        public string RackCiId { get; set; }

        public string DataCenterCiId { get; set; }
        public string DataCenterName { get; set; }
        public string DataCenterAddress { get; set; }

        public static readonly Rack_DataCenter_Map MapForImportFromCsv = new Rack_DataCenter_Map();

        public override bool Equals(object obj)
        {
            if (!(obj is Rack_DataCenter))
            {
                return false;
            }
            else
            {
                var r = obj as Rack_DataCenter;
                // r is non-null here because the is test passed.
                return this.Equals(r);
            }
        }

        public bool Equals(Rack_DataCenter other)
        {
            // A rack listed twice with different addresses gives two unequal objects.
            return RackCiId == other.RackCiId
                    && DataCenterCiId == other.DataCenterCiId
                    && DataCenterName == other.DataCenterName
                    && DataCenterAddress == other.DataCenterAddress;
        }

        public override int GetHashCode()
        {
            // The hash uses the same four fields as Equals, so equal rows hash alike.
            return (RackCiId, DataCenterCiId, DataCenterName, DataCenterAddress).GetHashCode();
        }
    }
}
