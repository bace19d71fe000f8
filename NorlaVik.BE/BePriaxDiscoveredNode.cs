/*
 * Describes a known node as IBpPriax.GetKnownDiscoveryNodes returns it: PriaxId, host, IP,
 * hardware and OS tags and a status string.
 */
namespace NorlaVik.BE
{
    public class BePriaxDiscoveredNode
    {
        public long PriaxId { get; set; }
        public string Host { get; set; }
        public string IP { get; set; }
        public string HWTag { get; set; }
        public string OSTag { get; set; }
        public string Status { get; set; }
    }
}
