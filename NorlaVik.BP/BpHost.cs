namespace NorlaVik.BP;

public class BpHost(IBpPriax bpPriax, IBpNetwork bpNetwork) : IBpHost
{
    public List<BeHost> Converte(List<BePriaxDiscoveredNode> lstBePriaxDiscoveredNode) => lstBePriaxDiscoveredNode.Select(n => new BeHost
    {
        IdPriax = n.PriaxId, IP = n.IP, HostName = { new BeHostName { Nome = n.Host, Selected = true } }, HostOS = { new BeHostOS { CPE = n.OSTag, Selected = true } }, HWCpe = { new BeHostHW { CPE = n.HWTag } }
    }).ToList();

    public bool ValidaHost(BeHost beHost, List<BePriaxDiscoveredNode> lstBePriaxDiscoveredNode, BeConfig beConfig)
    {
        BePriaxDiscoveredNode node = lstBePriaxDiscoveredNode.FirstOrDefault(n => n.IP == beHost.IP);
        return node == null || new[] { (beHost.HostName.OrderByDescending(n => n.Selected).Select(n => n.Nome).FirstOrDefault(), node.Host),
            (beHost.HostOS.OrderByDescending(o => o.Selected).Select(o => o.CPE).FirstOrDefault(), node.OSTag), (beHost.HWCpe.Select(h => h.CPE).FirstOrDefault(), node.HWTag) }.Any(v => v.Item1 != null && v.Item1 != v.Item2);
    }

    public List<BeHost> FiltraEnviar(List<BeHost> lstBeHost, List<BePriaxDiscoveredNode> lstBePriaxDiscoveredNode, BeTipoDiscover beTipoDiscover) => lstBeHost.Where(h => ValidaHost(h, lstBePriaxDiscoveredNode, null)).ToList();

    public List<BeComponent> ValidaServico(List<BeComponent> lstBeComponent, long IdPriax, BeConfig beConfig)
    {
        List<BePriaxComposeNodeOf> lstNode = bpPriax.GetComposeNodesOf(IdPriax, beConfig);
        return lstBeComponent.Where(c => !lstNode.Any(n => n.name == c.Name)).Select(c => { c.IdPriax = IdPriax; return c; }).ToList();
    }

    public List<BePriaxComposeNodeOf> ServicoRemovido(List<BeComponent> lstBeComponent, long IdPriax, BeConfig beConfig) => Removidos(IdPriax, lstBeComponent, "NMAP", beConfig);

    public List<BePriaxComposeNodeOf> ValidaComponentsRemove(long PriaxId, List<BeComponent> lstBeComponents, BeTipoDiscover beTipoDiscover, BeConfig beConfig) => Removidos(PriaxId, FlatComponents(lstBeComponents), beTipoDiscover.ToString(), beConfig);

    private List<BePriaxComposeNodeOf> Removidos(long IdPriax, List<BeComponent> lstBeComponent, String Tipo, BeConfig beConfig) =>
        bpPriax.GetComposeNodesOf(IdPriax, beConfig).Where(n => n.attributes.Contains(new("DiscoveryType", Tipo)) && !lstBeComponent.Any(c => c.Name == n.name)).ToList();

    public void EnviaServico(List<BeComponent> lstBeComponent, BeTipoDiscover beTipoDiscover, BeConfig beConfig) => lstBeComponent.ForEach(c => bpPriax.AddDiscoveryNode(c, c.IdPriax, beTipoDiscover, beConfig));

    public List<BeHostService> ValidaEnviaServicoNMAP(List<BeHostService> lstBeHostService, List<BePriaxComposeNodeOf> lstBePCN) => lstBeHostService.Where(s => !lstBePCN.Any(n => n.name == s.Port + "/" + s.Protocol)).ToList();

    public bool FiltraPorCPE_Igual(List<string> lstTagLinux, BePriaxDiscoveredNode bePriaxDiscoveredNode) => lstTagLinux.Contains(bePriaxDiscoveredNode.OSTag);

    public List<BeHost> FiltraPorCPE_Contem(String CPE, List<BeHost> lstBeHost) => lstBeHost.Where(h => h.HostOS.Any(o => o.CPE != null && o.CPE.Contains(CPE))).ToList();

    public List<BePriaxDiscoveredNode> FiltraScan(string Domain, List<BePriaxDiscoveredNode> lstBePriaxDiscoveredNode, List<BeNetwork> lstBeNetwork) => bpNetwork.FiltraPertenceRedes(lstBePriaxDiscoveredNode, lstBeNetwork)
        .Where(n => !(n.Host ?? "").Contains('.') || n.Host.EndsWith("." + Domain, StringComparison.OrdinalIgnoreCase)).ToList();

    public List<BePriaxDiscoveredNode> RemoveIPDuplicado(List<BePriaxDiscoveredNode> lstBePriaxDiscoveredNode) => lstBePriaxDiscoveredNode.GroupBy(n => n.IP).Select(n => n.First()).ToList();

    public void VirtualHost(BeVirtualHost beVirtualHost, BeConfig beConfig)
    {
        BePriaxNode node = bpPriax.GetParentNodeByAttributes(beVirtualHost.Attributes, beConfig);
        if (node == null)
            return;
        beVirtualHost.GuestOS?.ForEach(a => bpPriax.SetaValorNodo(node.id, a.Attribute, a.Value, beConfig));
        EnviaServico(ValidaServico(FlatComponents(beVirtualHost.Components ?? []), node.id, beConfig), BeTipoDiscover.HyperV, beConfig);
    }

    public List<BeComponent> FlatComponents(List<BeComponent> lstBeComponents) => lstBeComponents.SelectMany(c => FlatComponents(c.Components ?? []).Prepend(c)).ToList();
}
