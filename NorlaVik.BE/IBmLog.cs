/*
 * Repository contract for BeLog that adds MantemUltimosDias, which takes a filter date, to the
 * base operations.
 */
using System;
using NorlaVik.BE;

namespace NorlaVik.BE
{
    public interface IBmLog : IBmBase<BeLog>
    {
        void MantemUltimosDias(DateTime DataFiltro);
    }
}
