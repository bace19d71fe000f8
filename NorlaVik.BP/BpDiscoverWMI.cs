namespace NorlaVik.BP;

public class BpDiscoverWMI(IBpPriax bpPriax, IBpHost bpHost, IBpNetwork bpNetwork, IBpComandoPS bpComandoPS, IBpXML bpXML, IBpWMI bpWMI)
    : BpDiscover(bpPriax, bpHost, bpNetwork), IBpDiscoverWMI
{
    public List<BeHost> Executar(List<BeNetwork> lstDomainStart, List<BeNetwork> lstNetworkStart, BeConfig beConfig)
    {
        lstResultado.Clear();
        Paralelo(lstDomainStart, beConfig, beDomain =>
        {
            bpComandoPS.Executar(new BeComandoPS { DiscoveryType = "WMI", Domain = beDomain.Domain, DiscoverNetworks = Redes(lstNetworkStart), PSXFile = "WMI_" + beDomain.Domain + ".xml" });
            EnviaHosts(bpNetwork.FiltraPertenceRedes(bpXML.ReadResultWMI(beDomain.Domain), lstNetworkStart),
                () => bpWMI.FiltraHostsImported(beDomain.Domain, bpPriax.GetKnownDiscoveryNodes(beConfig), lstNetworkStart), BeTipoDiscover.WMI, beConfig);
        });
        return lstResultado.ToList();
    }

    public void Excluir(List<BeNetwork> lstDomainStart, List<BeNetwork> lstNetworkStart, BeConfig beConfig) => Remove(BeTipoDiscover.WMI, beConfig);
}
