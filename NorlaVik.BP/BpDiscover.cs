using System.Collections.Concurrent;
using System.Runtime.CompilerServices;

namespace NorlaVik.BP;

public abstract class BpDiscover(IBpPriax bpPriax, IBpHost bpHost, IBpNetwork bpNetwork)
{
    protected IBpPriax bpPriax = bpPriax;
    protected IBpHost bpHost = bpHost;
    protected IBpNetwork bpNetwork = bpNetwork;
    protected CancellationTokenSource objCancela = new();
    protected ConcurrentBag<BeHost> lstResultado = new();
    protected ConcurrentDictionary<long, List<BeComponent>> lstEnviado = new();

    protected void Paralelo<T>(IEnumerable<T> lst, BeConfig beConfig, Action<T> acao, [CallerMemberName] String Metodo = "")
    {
        try
        {
            Parallel.ForEach(lst, new ParallelOptions { MaxDegreeOfParallelism = Math.Max(1, beConfig.NrThread), CancellationToken = objCancela.Token }, acao);
        }
        catch (Exception e)
        {
            BpErro.Grava(GetType().Name, Metodo, e);
        }
    }

    protected String Redes(List<BeNetwork> lstNetwork) => String.Join(",", lstNetwork.Select(n => n.Address + "/" + bpNetwork.TransformToCIDR(n.Mask)));

    protected void EnviaHosts(List<BeHost> lstBeHost, Func<List<BePriaxDiscoveredNode>> Conhecidos, BeTipoDiscover beTipoDiscover, BeConfig beConfig)
    {
        bpHost.FiltraEnviar(lstBeHost, Conhecidos(), beTipoDiscover).ForEach(h => bpPriax.AddDiscoveryInfo(h, beConfig));
        List<BePriaxDiscoveredNode> lstConhecido = Conhecidos();
        foreach (BeHost beHost in lstBeHost)
        {
            beHost.IdPriax = lstConhecido.Where(n => n.IP == beHost.IP).Select(n => n.PriaxId).FirstOrDefault();
            if (beHost.IdPriax > 0)
                Envia(beHost.IdPriax, beHost.Components, beTipoDiscover, beConfig);
            lstResultado.Add(beHost);
        }
    }

    protected void Envia(long IdPriax, List<BeComponent> lstBeComponent, BeTipoDiscover beTipoDiscover, BeConfig beConfig)
    {
        lstEnviado[IdPriax] = lstBeComponent ?? [];
        bpHost.EnviaServico(bpHost.ValidaServico(bpHost.FlatComponents(lstEnviado[IdPriax]), IdPriax, beConfig), beTipoDiscover, beConfig);
    }

    protected void Remove(BeTipoDiscover beTipoDiscover, BeConfig beConfig)
    {
        foreach (KeyValuePair<long, List<BeComponent>> item in lstEnviado)
            bpHost.ValidaComponentsRemove(item.Key, item.Value, beTipoDiscover, beConfig).ForEach(n => bpPriax.DeletedNode(n.id, beTipoDiscover, beConfig));
    }

    public virtual void Finalizar() => objCancela.Cancel();
}
