using System.Net;

namespace NorlaVik.BP;

public class BpWorker(IBpPriax bpPriax, IBpDiscoverNMAP bpDiscoverNMAP, IBpDiscoverWMI bpDiscoverWMI, IBpDiscoverHyperV bpDiscoverHyperV, IBpDiscoverSNMP bpDiscoverSNMP, IBmAtividade bmAtividade, IBmLog bmLog) : IBpWorker
{
    private ManualResetEventSlim objFim = new();
    private Dictionary<String, DateTime> lstUltimaExecucao = new();

    public void DoWork()
    {
        while (!objFim.IsSet)
        {
            BeConfig beConfig = new BeConfig();
            try
            {
                String host = Dns.GetHostName();
                List<BeNetwork> lstNetwork = Devidas(bpPriax.GetLanDiscovery(host, beConfig).Concat(bpPriax.GetVLanDiscovery(host, beConfig)));
                List<BeNetwork> lstDomain = Devidas(bpPriax.GetDomainDiscovery(host, beConfig));
                Passo("NMAP", lstNetwork.Count, beConfig, () => { bpDiscoverNMAP.Executar(lstNetwork, String.Join(",", lstNetwork.Select(n => n.Exclusion).Where(e => !String.IsNullOrEmpty(e))), beConfig); bpDiscoverNMAP.Excluir(lstNetwork, beConfig); });
                Passo("WMI", lstDomain.Count, beConfig, () => { bpDiscoverWMI.Executar(lstDomain, lstNetwork, beConfig); bpDiscoverWMI.Excluir(lstDomain, lstNetwork, beConfig); });
                Passo("HyperV", lstNetwork.Count, beConfig, () => { bpDiscoverHyperV.Executar(lstNetwork, beConfig); bpDiscoverHyperV.Excluir(lstNetwork, beConfig); });
                Passo("SNMP", lstNetwork.Count, beConfig, () => { bpDiscoverSNMP.Executar(lstNetwork, beConfig); bpDiscoverSNMP.Excluir(lstNetwork, beConfig); });
                bmAtividade.MantemUltimosDias(DateTime.Now.AddDays(-7));
                bmLog.MantemUltimosDias(DateTime.Now.AddDays(-7));
            }
            catch (Exception e)
            {
                BpErro.Grava("BpWorker", "DoWork", e);
            }
            objFim.Wait(TimeSpan.FromMinutes(beConfig.Intervalo));
        }
    }

    public void Finalizar()
    {
        objFim.Set();
        bpDiscoverNMAP.Finalizar();
        bpDiscoverWMI.Finalizar();
        bpDiscoverSNMP.Finalizar();
    }

    private List<BeNetwork> Devidas(IEnumerable<BeNetwork> lstNetwork)
    {
        DateTime agora = DateTime.Now;
        List<BeNetwork> lstDevida = lstNetwork.Where(n => agora.TimeOfDay >= n.StartTime.TimeOfDay && agora.TimeOfDay <= n.StopTime.TimeOfDay
            && (!lstUltimaExecucao.TryGetValue(n.IdPriax + n.Domain + n.Address, out DateTime ultima) || (agora - ultima).TotalMinutes >= n.Interval)).ToList();
        lstDevida.ForEach(n => lstUltimaExecucao[n.IdPriax + n.Domain + n.Address] = agora);
        return lstDevida;
    }

    private void Passo(String Nome, int Quantidade, BeConfig beConfig, Action acao)
    {
        if (objFim.IsSet || Quantidade == 0)
            return;
        if (beConfig.Debug)
            bmLog.Insere(new BeLog { Mensagem = "Inicio " + Nome, DataExecucao = DateTime.Now });
        acao();
        bmAtividade.Insere(new BeAtividade { Mensagem = Nome + ": " + Quantidade, DataExecucao = DateTime.Now });
    }
}
