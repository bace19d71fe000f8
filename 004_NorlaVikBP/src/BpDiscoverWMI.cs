using System.Collections.Concurrent;
using NorlaVik.BE;

namespace NorlaVik.BP;

public class BpDiscoverWMI(IBpPriax bpPriax, IBpHost bpHost, IBpNetwork bpNetwork, IBpComandoPS bpComandoPS, IBpXML bpXML, IBpWMI bpWMI)
    : BpDiscover(bpPriax, bpHost, bpNetwork, bpComandoPS, bpXML), IBpDiscoverWMI
{
    public List<BeHost> Executar(List<BeNetwork> lstDomainStart, List<BeNetwork> lstNetworkStart, BeConfig beConfig)
    {
        ConcurrentBag<BeHost> lstResultado = new();
        Paralelo(lstDomainStart, beConfig, beDomain =>
        {
            bpComandoPS.Executar(new BeComandoPS { DiscoveryType = "WMI", Domain = beDomain.Domain, DiscoverNetworks = Redes(lstNetworkStart), PSXFile = "WMI_" + beDomain.Domain + ".xml" });
            EnviaHosts(bpNetwork.FiltraPertenceRedes(bpXML.ReadResultWMI(beDomain.Domain), lstNetworkStart),
                () => bpWMI.FiltraHostsImported(beDomain.Domain, bpPriax.GetKnownDiscoveryNodes(beConfig), lstNetworkStart), BeTipoDiscover.WMI, beConfig).ForEach(lstResultado.Add);
        });
        return lstResultado.ToList();
    }

    public void Excluir(List<BeNetwork> lstDomainStart, List<BeNetwork> lstNetworkStart, BeConfig beConfig) => Remove(BeTipoDiscover.WMI, beConfig);
}
