/*
 * Contract for reading discovery inputs and known nodes and writing discovery results back, with
 * every method taking a BeConfig. The reads cover domain, LAN, VLAN, SNMP and Hyper-V lists, Linux
 * OS tags and composed nodes.
 */
using System;
using System.Collections.Generic;
using NorlaVik.BE;

namespace NorlaVik.BE
{
    public interface IBpPriax
    {
        List<BeNetwork> GetDomainDiscovery(String Host, BeConfig beConfig);
        List<BeNetwork> GetLanDiscovery(String Host, BeConfig beConfig);
        List<BeNetwork> GetVLanDiscovery(String Host, BeConfig beConfig);
        List<BeHost> GetSNMPDiscovery(BeConfig beConfig);
        List<BePriaxDiscoveredNode> GetKnownDiscoveryNodes(BeConfig beConfig);
        /// <summary>
        /// These three write a host, a service of a known node, or a component under a PriaxId
        /// together with its discovery kind.
        /// </summary>
        bool AddDiscoveryInfo(BeHost beHost, BeConfig beConfig);
        bool AddDiscoveryServiceInfo(BePriaxDiscoveredNode bePriaxDiscoveredNode, BeHostService beHostService, BeConfig beConfig);
        bool AddDiscoveryNode(BeComponent beComponent, long PriaxId, BeTipoDiscover beTipoDiscover, BeConfig beConfig);
        List<string> GetTagsForOS_Linux(BeConfig beConfig);
        List<BePriaxComposeNodeOf> GetComposeNodesOf(long IdPriax, BeConfig beConfig);
        List<BeHostHyperV> GetHyperV(BeConfig beConfig);

        /// <summary>
        /// Takes attribute triples and returns a BePriaxNode, whose BeBase fields can carry error
        /// details.
        /// </summary>
        BePriaxNode GetParentNodeByAttributes(List<BeAttribute> lstBeAttribute, BeConfig beConfig);
        bool SetaValorNodo(long NodeId, string Atributo, String Valor, BeConfig beConfig);
        bool SetLastDiscoveryTime(long NodeId, String discoveryType, BeConfig beConfig);
        /// <summary>
        /// SetDiscoveryToDelete takes a discovery kind and a time to live in minutes; DeletedNode
        /// takes one node id and a kind.
        /// </summary>
        bool SetDiscoveryToDelete(BeTipoDiscover beTipoDiscover, int TimeToLiveMin, BeConfig beConfig);
        bool DeletedNode(long NodeId, BeTipoDiscover beTipoDiscover, BeConfig beConfig);
       
    }
}
