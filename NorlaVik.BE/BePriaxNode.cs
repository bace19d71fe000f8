/*
 * Node with an id, a name and attributes keyed uniquely by name; inheriting BeBase lets it also
 * carry error details.
 */
using System.Collections.Generic;

namespace NorlaVik.BE
{
    public class BePriaxNode : BeBase
    {
        public long id { get; set; }
        public string name { get; set; }
        public Dictionary<string, string> attributes { get; set; }

        
    }
}
