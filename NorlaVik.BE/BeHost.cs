/*
 * Models one discovered host: its IP and IdPriax key, CPE-tagged hardware, operating systems, host
 * names and services, plus components, attributes and SNMP settings. The constructor creates every
 * list empty so callers can add to them straight away. The small classes below are the list item
 * types, and all but BeHostHW carry a Selected flag.
 */
using System;
using System.Collections.Generic;

namespace NorlaVik.BE
{
    public class BeHost
    {
        /// <summary>
        /// A freshly built host has no null collections, unlike BeComponent, whose lists start
        /// null.
        /// </summary>
        public BeHost()
        {
            HWCpe = new List<BeHostHW>();
            HostOS = new List<BeHostOS>();
            HostName = new List<BeHostName>();
            HostService = new List<BeHostService>();
            Components = new List<BeComponent>();
            Attributes = new List<BeAttribute>();
        }

        public long IdPriax { get; set; }
        public String IP { get; set; }
        public List<BeHostHW> HWCpe { get; set; }
        public List<BeHostOS> HostOS { get; set; }
        public List<BeHostName> HostName { get; set; }
        public List<BeHostService> HostService { get; set; }
        public List<BeComponent> Components { get; set; }
        public List<BeAttribute> Attributes { get; set; }
        /// <summary>
        /// SNMPPorts and SNMPROCommunities are single strings, matching the same fields on
        /// BeNetwork.
        /// </summary>
        public String SNMPPorts { get; set; }
        public String SNMPROCommunities { get; set; }
    }

    public class BeHostHW
    {
        public String CPE { get; set; }
    }

    public class BeHostOS
    {
        public String CPE { get; set; }
        public bool Selected { get; set; }
    }

    public class BeHostName
    {
        public String Nome { get; set; }
        public bool Selected { get; set; }
    }

    public class BeHostService
    {
        /// <summary>
        /// Port is a string, not a number, like the SNMP port fields elsewhere.
        /// </summary>
        public String Port { get; set; }
        public String Protocol { get; set; }
        public String CPE { get; set; }
        public bool Selected { get; set; }
    }
}
