/*
 * Contract for reading hosts from an XML file path and filtering known nodes for one BeNetwork.
 */
using System;
using System.Collections.Generic;
using NorlaVik.BE;

namespace NorlaVik.BE
{
    public interface IBpNMAP
    {
        List<BeHost> GetAddress(String PathXML);
        List<BePriaxDiscoveredNode> FiltraHostsNMAP_Scan(List<BePriaxDiscoveredNode> lstBePriaxDiscoveredNode, BeNetwork beNetwork);
    }
}
