/*
 * Describes a network range to discover: address and mask, its domain, interval and start and stop
 * times, an exclusion string and SNMP ports and communities. The discovery interfaces take lists
 * of it.
 */
using System;

namespace NorlaVik.BE
{
    public class BeNetwork
    {
        public long IdPriax { get; set; }
        public string Address { get; set; }
        public string Domain { get; set; }
        public string Mask { get; set; }
        public int Interval { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime StopTime { get; set; }
        public String Exclusion { get; set; }
        public String SNMPPorts { get; set; }
        public String SNMPROCommunities { get; set; }
    }
}
