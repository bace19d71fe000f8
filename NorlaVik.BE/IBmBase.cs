/*
 * Generic CRUD contract for mapped entity classes; writes report their outcome through BeBase, and
 * reads return the entity or an untyped IList.
 */
using System.Collections;
using NorlaVik.BE;

namespace NorlaVik.BE
{
    public interface IBmBase<TEntity> where TEntity : class
    {
        BeBase Insere(TEntity obj);
        TEntity Consulta(int Id);
        IList Lista();
        BeBase Update(TEntity obj);
        BeBase Delete(TEntity obj);
    }
}
