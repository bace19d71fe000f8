using System.Buffers.Binary;
using System.Net;
using System.Net.Sockets;
using System.Numerics;

namespace NorlaVik.BP;

public class BpNetwork : IBpNetwork
{
    public bool IsIP(String IP) => IPAddress.TryParse(IP, out IPAddress objIP) && objIP.AddressFamily == AddressFamily.InterNetwork && IP.Count(c => c == '.') == 3;

    public int TransformToCIDR(String Mask) => IsIP(Mask) ? BitOperations.PopCount(Numero(Mask)) : Int32.Parse(Mask);

    public String TransformToMask(int CIDR) => new IPAddress(BinaryPrimitives.ReverseEndianness(CIDR == 0 ? 0 : UInt32.MaxValue << (32 - CIDR))).ToString();

    public bool IsInSameSubnet(String IP, String Rede, String Mascara)
    {
        uint mascara = Numero(TransformToMask(TransformToCIDR(Mascara)));
        return IsIP(IP) && (Numero(IP) & mascara) == (Numero(Rede) & mascara);
    }

    public List<BeHost> FiltraPertenceRedes(List<BeHost> lstBeHost, List<BeNetwork> lstNetwork) => lstBeHost.Where(h => Pertence(h.IP, lstNetwork)).ToList();

    public List<BePriaxDiscoveredNode> FiltraPertenceRedes(List<BePriaxDiscoveredNode> lstBePriaxDiscoveredNode, List<BeNetwork> lstNetwork) => lstBePriaxDiscoveredNode.Where(n => Pertence(n.IP, lstNetwork)).ToList();

    public List<BeHostHyperV> FiltraPertenceRedes(List<BeHostHyperV> lstBeHostHyperV, List<BeNetwork> lstNetwork) => lstBeHostHyperV.Where(h => Pertence(h.ManageIPAddress, lstNetwork)).ToList();

    private bool Pertence(String IP, List<BeNetwork> lstNetwork) => lstNetwork.Any(n => IsInSameSubnet(IP, n.Address, n.Mask));

    private uint Numero(String IP) => BinaryPrimitives.ReadUInt32BigEndian(IPAddress.Parse(IP).GetAddressBytes());
}
