/*
 * Groups a Hyper-V host name with its virtual hosts and components, as IBpXML.ReadResultHyperV
 * returns them.
 */
using System;
using System.Collections.Generic;

namespace NorlaVik.BE
{
    public class BeHyperV
    {
        public String HostName { get; set; }
        public List<BeVirtualHost> VirtualHosts { get; set; }
        public List<BeComponent> Components { get; set; }
    }
}
