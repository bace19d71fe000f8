using System.Runtime.CompilerServices;
using System.Text;
using Newtonsoft.Json;

namespace NorlaVik.BP;

public class BpPriax : IBpPriax
{
    private static readonly HttpClient objHttp = new();

    public List<BeNetwork> GetDomainDiscovery(String Host, BeConfig beConfig) => Chama<List<BeNetwork>>(beConfig, new { Host });
    public List<BeNetwork> GetLanDiscovery(String Host, BeConfig beConfig) => Chama<List<BeNetwork>>(beConfig, new { Host });
    public List<BeNetwork> GetVLanDiscovery(String Host, BeConfig beConfig) => Chama<List<BeNetwork>>(beConfig, new { Host });
    public List<BeHost> GetSNMPDiscovery(BeConfig beConfig) => Chama<List<BeHost>>(beConfig, new { });
    public List<BePriaxDiscoveredNode> GetKnownDiscoveryNodes(BeConfig beConfig) => Chama<List<BePriaxDiscoveredNode>>(beConfig, new { });
    public bool AddDiscoveryInfo(BeHost beHost, BeConfig beConfig) => Chama<bool>(beConfig, new { beHost });
    public bool AddDiscoveryServiceInfo(BePriaxDiscoveredNode bePriaxDiscoveredNode, BeHostService beHostService, BeConfig beConfig) => Chama<bool>(beConfig, new { bePriaxDiscoveredNode, beHostService });
    public bool AddDiscoveryNode(BeComponent beComponent, long PriaxId, BeTipoDiscover beTipoDiscover, BeConfig beConfig) => Chama<bool>(beConfig, new { beComponent, PriaxId, beTipoDiscover });
    public List<string> GetTagsForOS_Linux(BeConfig beConfig) => Chama<List<string>>(beConfig, new { });
    public List<BePriaxComposeNodeOf> GetComposeNodesOf(long IdPriax, BeConfig beConfig) => Chama<List<BePriaxComposeNodeOf>>(beConfig, new { IdPriax });
    public List<BeHostHyperV> GetHyperV(BeConfig beConfig) => Chama<List<BeHostHyperV>>(beConfig, new { });
    public BePriaxNode GetParentNodeByAttributes(List<BeAttribute> lstBeAttribute, BeConfig beConfig) => Chama<BePriaxNode>(beConfig, new { lstBeAttribute });
    public bool SetaValorNodo(long NodeId, string Atributo, String Valor, BeConfig beConfig) => Chama<bool>(beConfig, new { NodeId, Atributo, Valor });
    public bool SetLastDiscoveryTime(long NodeId, String discoveryType, BeConfig beConfig) => Chama<bool>(beConfig, new { NodeId, discoveryType });
    public bool SetDiscoveryToDelete(BeTipoDiscover beTipoDiscover, int TimeToLiveMin, BeConfig beConfig) => Chama<bool>(beConfig, new { beTipoDiscover, TimeToLiveMin });
    public bool DeletedNode(long NodeId, BeTipoDiscover beTipoDiscover, BeConfig beConfig) => Chama<bool>(beConfig, new { NodeId, beTipoDiscover });

    private T Chama<T>(BeConfig beConfig, object Argumentos, [CallerMemberName] String Metodo = "")
    {
        try
        {
            HttpResponseMessage objResposta = objHttp.PostAsync(beConfig.UrlWebServicePriax + Metodo, new StringContent(JsonConvert.SerializeObject(Argumentos), Encoding.UTF8, "application/json")).Result;
            return JsonConvert.DeserializeObject<T>(objResposta.EnsureSuccessStatusCode().Content.ReadAsStringAsync().Result) ?? Vazio<T>();
        }
        catch (Exception e)
        {
            BpErro.Grava("BpPriax", Metodo, e);
            return Vazio<T>();
        }
    }

    private T Vazio<T>() => typeof(T).IsGenericType ? Activator.CreateInstance<T>() : default;
}
