namespace NorlaVik.BP;

public class BpWMI(IBpHost bpHost) : IBpWMI
{
    public List<BePriaxDiscoveredNode> FiltraHostsImported(String Domain, List<BePriaxDiscoveredNode> lstBePriaxDiscoveredNode, List<BeNetwork> lstBeNetwork) => FiltraHostsImported(bpHost.FiltraScan(Domain, lstBePriaxDiscoveredNode, lstBeNetwork));

    public List<BePriaxDiscoveredNode> FiltraHostsImported(List<BePriaxDiscoveredNode> lstBePriaxDiscoveredNode) => bpHost.RemoveIPDuplicado(lstBePriaxDiscoveredNode.Where(n => n.PriaxId > 0 && !String.IsNullOrEmpty(n.IP)).ToList());
}
