/*
 * Repository contract for BeAtividade that adds MantemUltimosDias, which takes a filter date, to
 * the base operations.
 */
using System;
using NorlaVik.BE;

namespace NorlaVik.BE
{
    public interface IBmAtividade : IBmBase<BeAtividade>
    {
        void MantemUltimosDias(DateTime DataFiltro);
    }
}
