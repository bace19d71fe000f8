namespace NorlaVik.BP;

public class BpDiscoverSNMP(IBpPriax bpPriax, IBpHost bpHost, IBpNetwork bpNetwork, IBpComandoPS bpComandoPS, IBpXML bpXML)
    : BpDiscover(bpPriax, bpHost, bpNetwork), IBpDiscoverSNMP
{
    public List<BeHost> Executar(List<BeNetwork> lstNetwork, BeConfig beConfig)
    {
        lstResultado.Clear();
        IEnumerable<BeComandoPS> lstAlvo = lstNetwork.Where(n => !String.IsNullOrEmpty(n.SNMPROCommunities) && !String.IsNullOrEmpty(n.SNMPPorts))
            .Select(n => new BeComandoPS { DiscoverNetworks = Redes([n]), SNMPCommunity = n.SNMPROCommunities, SNMPPort = n.SNMPPorts })
            .Concat(bpNetwork.FiltraPertenceRedes(bpPriax.GetSNMPDiscovery(beConfig), lstNetwork).Select(h => new BeComandoPS { DiscoverNetworks = h.IP + "/32", Server = h.IP, SNMPCommunity = h.SNMPROCommunities, SNMPPort = h.SNMPPorts }));
        Paralelo(lstAlvo.DistinctBy(a => a.DiscoverNetworks), beConfig, beComandoPS =>
        {
            String rede = beComandoPS.DiscoverNetworks.Replace('/', '_');
            beComandoPS.DiscoveryType = "SNMP";
            beComandoPS.PSXFile = "SNMP_" + rede + ".xml";
            bpComandoPS.Executar(beComandoPS);
            EnviaHosts(bpNetwork.FiltraPertenceRedes(bpXML.ReadResultSNMP(rede), lstNetwork), () => bpHost.RemoveIPDuplicado(bpPriax.GetKnownDiscoveryNodes(beConfig)), BeTipoDiscover.SNMP, beConfig);
        });
        return lstResultado.ToList();
    }

    public void Excluir(List<BeNetwork> lstNetwork, BeConfig beConfig) => Remove(BeTipoDiscover.SNMP, beConfig);
}
