/*
 * Holds one node from IBpPriax.GetComposeNodesOf: id, name, tags and attributes as ordered
 * key/value pairs, where a key may repeat.
 */
using System.Collections.Generic;

namespace NorlaVik.BE
{
    public class BePriaxComposeNodeOf
    {
        public long id { get; set; }
        public string name { get; set; }
        public string[] tag { get; set; }
        public List<KeyValuePair<string, string>> attributes { get; set; }
    }
}
