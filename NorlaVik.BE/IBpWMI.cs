/*
 * Contract with two FiltraHostsImported overloads: one narrows known nodes by domain and network
 * list, the other takes the node list alone.
 */
using System;
using System.Collections.Generic;
using NorlaVik.BE;

namespace NorlaVik.BE
{
    public interface IBpWMI
    {
        List<BePriaxDiscoveredNode> FiltraHostsImported(String Domain, List<BePriaxDiscoveredNode> lstBePriaxDiscoveredNode, List<BeNetwork> lstBeNetwork);
        List<BePriaxDiscoveredNode> FiltraHostsImported(List<BePriaxDiscoveredNode> lstBePriaxDiscoveredNode);
    }
}
