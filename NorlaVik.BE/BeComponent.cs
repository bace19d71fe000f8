/*
 * Describes a discovered component as a tree: its own CPE, attributes and status, plus child
 * components of the same type.
 */
using System.Collections.Generic;

namespace NorlaVik.BE
{
    public class BeComponent
    {
        public long IdPriax { get; set; }
        public string Name { get; set; }
        public string Cpe { get; set; }
        public bool DiscoveryStatus { get; set; }
        /// <summary>
        /// Neither list is created here, so both are null until a caller assigns them.
        /// </summary>
        public List<BeAttribute> Attributes { get; set; }
        public List<BeComponent> Components { get; set; }
    }
}
