/*
 * Contract for address helpers: subnet membership, conversion between a mask and a CIDR number, IP
 * validation, and three overloads that keep only the hosts, known nodes or Hyper-V hosts that fall
 * in a network list.
 */
using System;
using System.Collections.Generic;
using NorlaVik.BE;

namespace NorlaVik.BE
{
    public interface IBpNetwork
    {
        bool IsInSameSubnet(String IP, String Rede, String Mascara);
        int TransformToCIDR(String Mask);
        String TransformToMask(int CIDR);
        bool IsIP(String IP);
        List<BeHost> FiltraPertenceRedes(List<BeHost> lstBeHost, List<BeNetwork> lstNetwork);
        List<BePriaxDiscoveredNode> FiltraPertenceRedes(List<BePriaxDiscoveredNode> lstBePriaxDiscoveredNode, List<BeNetwork> lstNetwork);
        List<BeHostHyperV> FiltraPertenceRedes(List<BeHostHyperV> lstBeHostHyperV, List<BeNetwork> lstNetwork);
    }
}
