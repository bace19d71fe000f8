namespace NorlaVik.BP;

public class BpDiscoverHyperV(IBpPriax bpPriax, IBpHost bpHost, IBpNetwork bpNetwork, IBpComandoPS bpComandoPS, IBpXML bpXML)
    : BpDiscover(bpPriax, bpHost, bpNetwork), IBpDiscoverHyperV
{
    public void Executar(List<BeNetwork> lstNetworkStart, BeConfig beConfig) => Paralelo(bpNetwork.FiltraPertenceRedes(bpPriax.GetHyperV(beConfig), lstNetworkStart), beConfig, beHostHyperV =>
    {
        String arquivo = "HyperV_" + beHostHyperV.ManageIPAddress + ".xml";
        bpComandoPS.Executar(new BeComandoPS { DiscoveryType = "HyperV", Server = beHostHyperV.ManageIPAddress, Domain = beHostHyperV.DomainName, DiscoverNetworks = Redes(lstNetworkStart), PSXFile = arquivo });
        foreach (BeHyperV beHyperV in bpXML.ReadResultHyperV(arquivo))
        {
            foreach (BeVirtualHost beVirtualHost in beHyperV.VirtualHosts ?? [])
            {
                bpHost.VirtualHost(beVirtualHost, beConfig);
                BePriaxNode node = bpPriax.GetParentNodeByAttributes(beVirtualHost.Attributes, beConfig);
                if (node != null)
                    lstEnviado[node.id] = beVirtualHost.Components ?? [];
            }
            Envia(beHostHyperV.IdPriax, beHyperV.Components, BeTipoDiscover.HyperV, beConfig);
        }
    });

    public void Excluir(List<BeNetwork> lstNetworkStart, BeConfig beConfig) => Remove(BeTipoDiscover.HyperV, beConfig);
}
