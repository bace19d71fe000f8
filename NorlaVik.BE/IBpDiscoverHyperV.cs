/*
 * Contract for Hyper-V discovery over a network list with a BeConfig, plus Excluir with the same
 * inputs; unlike the other discovery contracts, it has no Finalizar.
 */
using System.Collections.Generic;
using NorlaVik.BE;

namespace NorlaVik.BE
{
    public interface IBpDiscoverHyperV
    {
        void Executar(List<BeNetwork> lstNetworkStart, BeConfig beConfig);
        void Excluir(List<BeNetwork> lstNetworkStart, BeConfig beConfig);
    }
}
