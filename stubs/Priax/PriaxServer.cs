// Stand-in for the Priax server, which can't be had here: a small HTTP server (HttpListener) that keeps Priax's data in
// memory, seeded from a JSON file, and answers NorlaVik.BP.BpPriax's calls (POST <url><Method>). GET answers the whole state.
using System.Net;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NorlaVik.BE;

namespace NorlaVik.Priax;

public class PriaxNetwork : BeNetwork
{
    public string Kind;
    public string Host;
}

public class PriaxNode
{
    public long id;
    public string name;
    public long parent;
    public string[] tag = [];
    public Dictionary<string, string> attributes = [];
    public Dictionary<string, DateTime> discovery = [];
}

public class PriaxServer
{
    public List<PriaxNetwork> Networks = [];
    public List<BeHost> SNMPHosts = [];
    public List<BeHostHyperV> HyperVHosts = [];
    public List<string> LinuxTags = [];
    public List<PriaxNode> Nodes = [];
    private HttpListener objListener = new();

    public static void Main(string[] args)
    {
        Start(args[0], args[1]);
        Thread.Sleep(Timeout.Infinite);
    }

    public static PriaxServer Start(string Url, string Seed)
    {
        PriaxServer objServer = JsonConvert.DeserializeObject<PriaxServer>(File.ReadAllText(Seed));
        objServer.objListener.Prefixes.Add(Url);
        objServer.objListener.Start();
        new Thread(objServer.Atende) { IsBackground = true }.Start();
        return objServer;
    }

    public void Stop() => objListener.Close();

    private void Atende()
    {
        while (objListener.IsListening)
        {
            try
            {
                HttpListenerContext objContexto = objListener.GetContext();
                String corpo = new StreamReader(objContexto.Request.InputStream).ReadToEnd();
                JObject objArgumentos = JObject.Parse(corpo == "" ? "{}" : corpo);
                MethodInfo objMetodo = GetType().GetMethod(objContexto.Request.Url.Segments.Last());
                object resposta = corpo == "" ? this : objMetodo.Invoke(this, objMetodo.GetParameters().Select(p => objArgumentos[p.Name]?.ToObject(p.ParameterType)).ToArray());
                objContexto.Response.OutputStream.Write(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(resposta)));
                objContexto.Response.Close();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
            }
        }
    }

    public IEnumerable<BeNetwork> GetDomainDiscovery(string Host) => Redes("Domain", Host);
    public IEnumerable<BeNetwork> GetLanDiscovery(string Host) => Redes("LAN", Host);
    public IEnumerable<BeNetwork> GetVLanDiscovery(string Host) => Redes("VLAN", Host);
    public List<BeHost> GetSNMPDiscovery() => SNMPHosts;
    public List<BeHostHyperV> GetHyperV() => HyperVHosts;
    public List<string> GetTagsForOS_Linux() => LinuxTags;

    public IEnumerable<BePriaxDiscoveredNode> GetKnownDiscoveryNodes() => Nodes.Where(n => n.parent == 0 && n.attributes.ContainsKey("IP"))
        .Select(n => new BePriaxDiscoveredNode { PriaxId = n.id, Host = n.name, IP = n.attributes["IP"], OSTag = n.attributes.GetValueOrDefault("OSTag"), HWTag = n.attributes.GetValueOrDefault("HWTag") });

    public bool AddDiscoveryInfo(BeHost beHost)
    {
        PriaxNode node = Nodes.Find(n => n.parent == 0 && n.attributes.GetValueOrDefault("IP") == beHost.IP) ?? Novo(0, beHost.IP, null, [new BeAttribute { Attribute = "IP", Value = beHost.IP }], null);
        node.name = beHost.HostName.OrderByDescending(n => n.Selected).Select(n => n.Nome).FirstOrDefault() ?? node.name;
        Atributo(node, "OSTag", beHost.HostOS.OrderByDescending(o => o.Selected).Select(o => o.CPE).FirstOrDefault());
        return Atributo(node, "HWTag", beHost.HWCpe.Select(c => c.CPE).FirstOrDefault());
    }

    public bool AddDiscoveryServiceInfo(BePriaxDiscoveredNode bePriaxDiscoveredNode, BeHostService beHostService) => Novo(bePriaxDiscoveredNode.PriaxId, beHostService.Port + "/" + beHostService.Protocol, beHostService.CPE, [], "NMAP") != null;

    public bool AddDiscoveryNode(BeComponent beComponent, long PriaxId, BeTipoDiscover beTipoDiscover) => Novo(PriaxId, beComponent.Name, beComponent.Cpe, beComponent.Attributes ?? [], beTipoDiscover.ToString()) != null;

    public IEnumerable<BePriaxComposeNodeOf> GetComposeNodesOf(long IdPriax) => Nodes.Where(n => n.parent == IdPriax).Select(n => new BePriaxComposeNodeOf { id = n.id, name = n.name, tag = n.tag, attributes = [.. n.attributes] });

    public BePriaxNode GetParentNodeByAttributes(List<BeAttribute> lstBeAttribute) => Nodes.Where(n => lstBeAttribute.Count > 0 && lstBeAttribute.All(t => n.attributes.GetValueOrDefault(t.Attribute) == t.Value))
        .Select(n => new BePriaxNode { id = n.id, name = n.name, attributes = n.attributes }).FirstOrDefault();

    public bool SetaValorNodo(long NodeId, string Atributo, String Valor) => this.Atributo(Nodes.Find(n => n.id == NodeId), Atributo, Valor);

    public bool SetLastDiscoveryTime(long NodeId, String discoveryType)
    {
        PriaxNode node = Nodes.Find(n => n.id == NodeId);
        node?.discovery[discoveryType] = DateTime.Now;
        return node != null;
    }

    public bool SetDiscoveryToDelete(BeTipoDiscover beTipoDiscover, int TimeToLiveMin)
    {
        Nodes.Where(n => n.discovery.GetValueOrDefault(beTipoDiscover.ToString(), DateTime.MaxValue) < DateTime.Now.AddMinutes(-TimeToLiveMin)).Select(n => n.id).ToList().ForEach(n => Remove(n));
        return true;
    }

    public bool DeletedNode(long NodeId, BeTipoDiscover beTipoDiscover) => Remove(NodeId);

    private IEnumerable<BeNetwork> Redes(String Kind, String Host) => Networks.Where(n => n.Kind == Kind && (String.IsNullOrEmpty(n.Host) || n.Host == Host));

    private PriaxNode Novo(long Parent, String Nome, String Cpe, List<BeAttribute> lstBeAttribute, String Tipo)
    {
        PriaxNode node = new() { id = Nodes.Select(n => n.id).DefaultIfEmpty().Max() + 1, parent = Parent, name = Nome, tag = Cpe == null ? [] : [Cpe] };
        lstBeAttribute.ForEach(t => Atributo(node, t.Attribute, t.Value));
        if (Tipo != null)
        {
            node.attributes["DiscoveryType"] = Tipo;
            node.discovery[Tipo] = DateTime.Now;
        }
        Nodes.Add(node);
        return node;
    }

    private bool Atributo(PriaxNode node, String Nome, String Valor)
    {
        if (node != null && Valor != null)
            node.attributes[Nome] = Valor;
        return node != null;
    }

    private bool Remove(long Id)
    {
        Nodes.Where(n => n.parent == Id).Select(n => n.id).ToList().ForEach(f => Remove(f));
        return Nodes.RemoveAll(n => n.id == Id) > 0;
    }
}
