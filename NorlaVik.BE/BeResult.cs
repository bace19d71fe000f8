/*
 * Adds a result string to the BeBase error fields; the command runners return it, and Resultado
 * starts empty, not null.
 */
using System;

namespace NorlaVik.BE
{
    public class BeResult : BeBase
    {
        #region Resultado

        private String _Resultado = string.Empty;
        public string Resultado
        {
            get { return _Resultado; }
            set { _Resultado = value; }
        }

        #endregion
    }
}
