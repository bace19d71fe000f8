/*
 * Generic create, read, list, update and delete operations for any mapped entity type. Each method
 * opens its own stateless session from the shared factory and disposes it before returning, so
 * entities come back detached and nothing is cached between calls. Exceptions are caught and
 * appended to Error.log. Callers learn of a failure only through a BeBase whose StatusBase was
 * never set true, or through a null result.
 */
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Mapping.Attributes;
using NorlaVik.BE;
using System;
using System.Collections;
using System.Collections.Generic;

namespace NorlaVik.BM
{
    public class BmBase<TEntity> : IBmBase<TEntity> where TEntity : class
    {       
        public BeBase Insere(TEntity obj)
        {
            BeBase ObjBase = new BeBase();
            try
	        {
                using (IStatelessSession objSession = BmConnectionFactory.getConnection().OpenStatelessSession())
                {
                    objSession.Insert(obj);
                    // Reached only if Insert did not throw, so StatusBase true means the insert
                    // call completed.
                    ObjBase.StatusBase = true;
                }
	        }
	        catch (Exception e)
	        {
                System.IO.File.AppendAllText("Error.log", DateTime.Now.ToString() + " - Classe.: BmBase, Metodo.: Insere, Erro.: " + e.Message + Environment.NewLine);
	        }

            return ObjBase;
        }

        /// <summary>
        /// Get returns null when no row has this Id, and the catch also leaves null, so a null
        /// result can mean either case.
        /// </summary>
        public TEntity Consulta(int Id)
        {
            TEntity ObjBase = null;

            try
	        {
                using (IStatelessSession objSession = BmConnectionFactory.getConnection().OpenStatelessSession())
                {
                    ObjBase = objSession.Get<TEntity>(Id);
                }
	        }
	        catch (Exception e)
	        {
                System.IO.File.AppendAllText("Error.log", DateTime.Now.ToString() + " - Classe.: BmBase, Metodo.: Consulta, Erro.: " + e.Message + Environment.NewLine);
	        }

            return ObjBase;
        }

        public IList Lista()
        {
            IList ListaDeObjetos = null;

            try
	        {
                using (IStatelessSession objSession = BmConnectionFactory.getConnection().OpenStatelessSession())
                {
                    // A criteria with no restrictions selects every row of the type; a null
                    // return, rather than an empty list, marks a failed query.
                    ListaDeObjetos = objSession.CreateCriteria(typeof(TEntity)).List();                        
                }
	        }
	        catch (Exception e)
	        {
                System.IO.File.AppendAllText("Error.log", DateTime.Now.ToString() + " - Classe.: BmBase, Metodo.: Lista, Erro.: " + e.Message + Environment.NewLine);
	        }

            return ListaDeObjetos;
        }

        public BeBase Update(TEntity obj)
        {
            BeBase ObjBase = new BeBase();

            try
	        {
                using (IStatelessSession objSession = BmConnectionFactory.getConnection().OpenStatelessSession())
                {
                    // The stateless Update issues the SQL UPDATE at once, keyed by the identifier
                    // already held in obj.
                    objSession.Update(obj);
                    ObjBase.StatusBase = true;
                }
	        }
	        catch (Exception e)
	        {
                System.IO.File.AppendAllText("Error.log", DateTime.Now.ToString() + " - Classe.: BmBase, Metodo.: Update, Erro.: " + e.Message + Environment.NewLine);
	        }

            return ObjBase;
        }

        public BeBase Delete(TEntity obj)
        {
            BeBase ObjBase = new BeBase();
            try
            {
                using (IStatelessSession objSession = BmConnectionFactory.getConnection().OpenStatelessSession())
                {
                    objSession.Delete(obj);
                    // VACUUM follows each single delete to reclaim freed space; a failure here
                    // also leaves StatusBase unset.
                    objSession.CreateSQLQuery("VACUUM").ExecuteUpdate();
                    ObjBase.StatusBase = true;
                }
            }
            catch (Exception e)
            {
                System.IO.File.AppendAllText("Error.log", DateTime.Now.ToString() + " - Classe.: BmBase, Metodo.: Delete, Erro.: " + e.Message + Environment.NewLine);
            }

            return ObjBase;
        }

    }
}
