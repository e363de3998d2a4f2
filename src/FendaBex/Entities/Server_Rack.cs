/*
 * Holds one CSV row placing a server in a rack, with a shared column map and value equality over
 * server ID, rack ID and rack name.
 */
using System;
using FendaBex.Entities.CsvMaps;

namespace FendaBex.Entities
{
    public class Server_Rack
    {
        public string ServerCiId { get; set; }
        public string RackCiId { get; set; }
        public string RackName { get; set; }

        public static readonly Server_Rack_Map MapForImportFromCsv = new Server_Rack_Map();

        public override bool Equals(object obj)
        {
            if (!(obj is Server_Rack))
            {
                return false;
            }
            else
            {
                var r = obj as Server_Rack;
                return this.Equals(r);
            }
        }

        public bool Equals(Server_Rack other)
        {
            // The same server in two racks yields two unequal rows, since RackCiId differs.
            return ServerCiId == other.ServerCiId
                    && RackCiId == other.RackCiId
                    && RackName == other.RackName;
        }

        public override int GetHashCode()
        {
            // Hashes the same three fields Equals compares.
            return (ServerCiId, RackCiId, RackName).GetHashCode();
        }
    }
}
