/*
 * Describes one virtual host by name, with components, attributes and guest OS entries held as
 * attribute triples; all three lists start null.
 */
using System;
using System.Collections.Generic;

namespace NorlaVik.BE
{
    public class BeVirtualHost
    {
        public String HostName { get; set; }
        public List<BeComponent> Components { get; set; }
        public List<BeAttribute> Attributes { get; set; }
        public List<BeAttribute> GuestOS { get; set; }
    }
}
