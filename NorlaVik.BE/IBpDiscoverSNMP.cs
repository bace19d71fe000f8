/*
 * Contract for SNMP discovery: Executar returns the BeHost list for the given networks, Excluir
 * takes the same inputs, and Finalizar takes none.
 */
using System.Collections.Generic;
using NorlaVik.BE;

namespace NorlaVik.BE
{
    public interface IBpDiscoverSNMP
    {
        List<BeHost> Executar(List<BeNetwork> lstNetwork, BeConfig beConfig);
        void Excluir(List<BeNetwork> lstNetwork, BeConfig beConfig);
        void Finalizar();
    }
}
