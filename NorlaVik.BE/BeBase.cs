/*
 * Carries error details and a status flag; BeResult and BePriaxNode inherit it, and IBmBase write
 * methods return it.
 */
namespace NorlaVik.BE
{
    public class BeBase
    {
        virtual public string ErrMensagem { get; set; }
        virtual public string ErrTitulo { get; set; }
        virtual public string ErrClasse { get; set; }
        virtual public string ErrMetodo { get; set; }
        virtual public bool StatusBase { get; set; }
    }
}
