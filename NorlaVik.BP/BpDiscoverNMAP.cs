using System.Collections.Concurrent;
using System.Diagnostics;

namespace NorlaVik.BP;

public class BpDiscoverNMAP(IBpPriax bpPriax, IBpHost bpHost, IBpNetwork bpNetwork, IBpComandoPS bpComandoPS, IBpXML bpXML, IBpComandoCMD bpComandoCMD, IBpNMAP bpNMAP)
    : BpDiscover(bpPriax, bpHost, bpNetwork), IBpDiscoverNMAP
{
    private String PathNMAP = "nmap";
    private ConcurrentDictionary<String, List<BeHost>> lstScan = new();

    public void Executar(List<BeNetwork> lstNetwork, String lstExclusion, BeConfig beConfig)
    {
        PathNMAP = beConfig.PathNMAP;
        Paralelo(lstNetwork, beConfig, beNetwork =>
        {
            String arquivo = Path.GetTempFileName();
            bpComandoCMD.Executar(beConfig.PathNMAP, beConfig.ParamNMAP + " -oX " + arquivo + (String.IsNullOrEmpty(lstExclusion) ? "" : " --exclude " + lstExclusion) + " " + Redes([beNetwork]) + " " + beConfig.ParamNMAP2);
            if (objCancela.IsCancellationRequested)
                return;
            List<BeHost> lstBeHost = lstScan[beNetwork.Address] = bpNetwork.FiltraPertenceRedes(bpNMAP.GetAddress(arquivo), [beNetwork]);
            File.Delete(arquivo);
            bpHost.FiltraEnviar(lstBeHost, bpHost.RemoveIPDuplicado(bpPriax.GetKnownDiscoveryNodes(beConfig)), BeTipoDiscover.Linux).ForEach(h => bpPriax.AddDiscoveryInfo(h, beConfig));
            List<BePriaxDiscoveredNode> lstConhecido = bpNMAP.FiltraHostsNMAP_Scan(bpHost.RemoveIPDuplicado(bpPriax.GetKnownDiscoveryNodes(beConfig)), beNetwork);
            foreach (BePriaxDiscoveredNode node in lstConhecido.Where(n => lstBeHost.Any(h => h.IP == n.IP)))
            {
                bpPriax.SetLastDiscoveryTime(node.PriaxId, "NMAP", beConfig);
                bpHost.ValidaEnviaServicoNMAP(lstBeHost.First(h => h.IP == node.IP).HostService, bpPriax.GetComposeNodesOf(node.PriaxId, beConfig)).ForEach(s => bpPriax.AddDiscoveryServiceInfo(node, s, beConfig));
            }
            List<String> lstTagLinux = bpPriax.GetTagsForOS_Linux(beConfig);
            foreach (BePriaxDiscoveredNode node in lstConhecido.Where(n => bpHost.FiltraPorCPE_Igual(lstTagLinux, n)))
            {
                bpComandoPS.Executar(new BeComandoPS { DiscoveryType = "Linux", Server = node.IP, PSXFile = "SSH_" + node.IP + ".xml" });
                Envia(node.PriaxId, bpXML.ReadResultSSH(node.IP).Components, BeTipoDiscover.Linux, beConfig);
            }
        });
    }

    public void Excluir(List<BeNetwork> lstNetworkStart, BeConfig beConfig)
    {
        List<BePriaxDiscoveredNode> lstConhecido = bpHost.RemoveIPDuplicado(bpPriax.GetKnownDiscoveryNodes(beConfig));
        foreach (BeNetwork beNetwork in lstNetworkStart.Where(n => lstScan.ContainsKey(n.Address)))
            foreach (BeHost beHost in bpHost.Converte(bpNMAP.FiltraHostsNMAP_Scan(lstConhecido, beNetwork)))
            {
                BeHost beScan = lstScan[beNetwork.Address].FirstOrDefault(h => h.IP == beHost.IP);
                if (beScan == null)
                    bpPriax.DeletedNode(beHost.IdPriax, BeTipoDiscover.Linux, beConfig);
                else
                    bpHost.ServicoRemovido(beScan.HostService.Select(s => new BeComponent { Name = s.Port + "/" + s.Protocol }).ToList(), beHost.IdPriax, beConfig).ForEach(n => bpPriax.DeletedNode(n.id, BeTipoDiscover.Linux, beConfig));
            }
        Remove(BeTipoDiscover.Linux, beConfig);
    }

    public override void Finalizar()
    {
        base.Finalizar();
        foreach (Process objProcess in Process.GetProcessesByName(Path.GetFileNameWithoutExtension(PathNMAP)))
            objProcess.Kill();
    }
}
