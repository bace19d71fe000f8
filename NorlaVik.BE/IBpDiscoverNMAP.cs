/*
 * Contract for NMAP discovery over networks with an exclusion string and config; Executar returns
 * nothing, Excluir takes networks and config, and Finalizar takes no arguments.
 */
using System;
using System.Collections.Generic;
using NorlaVik.BE;

namespace NorlaVik.BE
{
    public interface IBpDiscoverNMAP
    {
        void Executar(List<BeNetwork> lstNetwork, String lstExclusion, BeConfig beConfig);
        void Excluir(List<BeNetwork> lstNetworkStart, BeConfig beConfig);
        void Finalizar();
    }
}
