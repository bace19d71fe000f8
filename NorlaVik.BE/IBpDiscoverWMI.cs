/*
 * Contract for WMI discovery that takes two BeNetwork lists, one for domains and one for networks,
 * and returns discovered hosts; Excluir takes the same inputs, Finalizar none.
 */
using System.Collections.Generic;
using NorlaVik.BE;

namespace NorlaVik.BE
{
    public interface IBpDiscoverWMI
    {
        List<BeHost> Executar(List<BeNetwork> lstDomainStart, List<BeNetwork> lstNetworkStart, BeConfig beConfig);
        void Excluir(List<BeNetwork> lstDomainStart, List<BeNetwork> lstNetworkStart, BeConfig beConfig);
        void Finalizar();
    }
}
