/*
 * Names a Hyper-V host by IdPriax, host name, domain and management IP, which IBpNetwork can
 * filter by network.
 */
namespace NorlaVik.BE
{
    public class BeHostHyperV
    {
        public long IdPriax { get; set; }
        public string Hostname { get; set; }
        public string DomainName { get; set; }
        public string ManageIPAddress { get; set; }
    }
}
