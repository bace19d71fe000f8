using System.Xml.Linq;

namespace NorlaVik.BP;

public class BpNMAP(IBpNetwork bpNetwork) : IBpNMAP
{
    public List<BeHost> GetAddress(String PathXML) => XDocument.Load(PathXML).Descendants("host").Where(h => (String)h.Element("status")?.Attribute("state") == "up").Select(h =>
    {
        BeHost beHost = new BeHost { IP = h.Elements("address").Where(a => (String)a.Attribute("addrtype") == "ipv4").Select(a => (String)a.Attribute("addr")).FirstOrDefault() };
        var lstCpe = h.Descendants("osmatch").SelectMany((m, i) => m.Descendants("cpe").Select(c => (Cpe: c.Value, Melhor: i == 0))).ToList();
        beHost.HostName.AddRange(h.Descendants("hostname").Select((n, i) => new BeHostName { Nome = (String)n.Attribute("name"), Selected = i == 0 }));
        beHost.HostOS.AddRange(lstCpe.Where(c => c.Cpe.StartsWith("cpe:/o")).GroupBy(c => c.Cpe).Select(c => new BeHostOS { CPE = c.Key, Selected = c.First().Melhor }));
        beHost.HWCpe.AddRange(lstCpe.Where(c => c.Cpe.StartsWith("cpe:/h")).Select(c => c.Cpe).Distinct().Select(c => new BeHostHW { CPE = c }));
        beHost.HostService.AddRange(h.Descendants("port").Where(p => (String)p.Element("state")?.Attribute("state") == "open")
            .Select(p => new BeHostService { Port = (String)p.Attribute("portid"), Protocol = (String)p.Attribute("protocol"), CPE = (String)p.Descendants("cpe").FirstOrDefault(), Selected = true }));
        return beHost;
    }).Where(h => h.IP != null).ToList();

    public List<BePriaxDiscoveredNode> FiltraHostsNMAP_Scan(List<BePriaxDiscoveredNode> lstBePriaxDiscoveredNode, BeNetwork beNetwork) => bpNetwork.FiltraPertenceRedes(lstBePriaxDiscoveredNode, [beNetwork]);
}
