/*
 * Contract for checking discovered hosts against known nodes: converting known nodes to hosts,
 * validating hosts and services, finding removed services and components, sending services, and
 * filtering host and node lists by CPE, scan scope and duplicate IPs. Most calls take the BeConfig
 * and some take a BeTipoDiscover to tell the discovery kind apart.
 */
using System;
using System.Collections.Generic;
using NorlaVik.BE;

namespace NorlaVik.BE
{
    public interface IBpHost
    {
        List<BeHost> Converte(List<BePriaxDiscoveredNode> lstBePriaxDiscoveredNode);
        bool ValidaHost(BeHost beHost, List<BePriaxDiscoveredNode> lstBePriaxDiscoveredNode, BeConfig beConfig);
        List<BeComponent> ValidaServico(List<BeComponent> lstBeComponent, long IdPriax, BeConfig beConfig);
        /// <summary>
        /// ServicoRemovido and ValidaComponentsRemove return BePriaxComposeNodeOf items, the same
        /// shape GetComposeNodesOf returns, for one node id.
        /// </summary>
        List<BePriaxComposeNodeOf> ServicoRemovido(List<BeComponent> lstBeComponent, long IdPriax, BeConfig beConfig);
        void EnviaServico(List<BeComponent> lstBeComponent, BeTipoDiscover beTipoDiscover, BeConfig beConfig);
        List<BeHostService> ValidaEnviaServicoNMAP(List<BeHostService> lstBeHostService, List<BePriaxComposeNodeOf> lstBePCN);
        List<BeHost> FiltraEnviar(List<BeHost> lstBeHost, List<BePriaxDiscoveredNode> lstBePriaxDiscoveredNode, BeTipoDiscover beTipoDiscover);
        bool FiltraPorCPE_Igual(List<string> lstTagLinux, BePriaxDiscoveredNode bePriaxDiscoveredNode);
        List<BeHost> FiltraPorCPE_Contem(String CPE, List<BeHost> lstBeHost);
        List<BePriaxDiscoveredNode> FiltraScan(string Domain, List<BePriaxDiscoveredNode> lstBePriaxDiscoveredNode, List<BeNetwork> lstBeNetwork);
        List<BePriaxDiscoveredNode> RemoveIPDuplicado(List<BePriaxDiscoveredNode> lstBePriaxDiscoveredNode);
        void VirtualHost(BeVirtualHost beVirtualHost, BeConfig beConfig);
        List<BePriaxComposeNodeOf> ValidaComponentsRemove(long PriaxId, List<BeComponent> lstBeComponents, BeTipoDiscover beTipoDiscover, BeConfig beConfig);
        /// <summary>
        /// Takes BeComponent items whose Components lists can nest and returns a single BeComponent
        /// list.
        /// </summary>
        List<BeComponent> FlatComponents(List<BeComponent> lstBeComponents);
    }
}
