/*
 * Contract for running a command described by a BeComandoPS and returning the outcome in a
 * BeResult.
 */
using NorlaVik.BE;

namespace NorlaVik.BE
{
    public interface IBpComandoPS
    {
        BeResult Executar(BeComandoPS beComandoPS);
    }
}
