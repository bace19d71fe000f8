/*
 * Describes a domain to scan by name, with its IdPriax key, a repeat interval and start and stop
 * times.
 */
using System;

namespace NorlaVik.BE
{
    public class BeDomain
    {
        public long IdPriax { get; set; }
        public string Name { get; set; }
        public int Interval { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime StopTime { get; set; }
    }
}
