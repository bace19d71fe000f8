/*
 * Deletes activity records executed before a given date, then compacts the database with VACUUM
 * through a stateless session from the shared factory; failures go to Error.log instead of being
 * thrown.
 */
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Criterion;
using NHibernate.Loader.Criteria;
using NHibernate.Mapping.Attributes;
using NorlaVik.BE;
using System;

namespace NorlaVik.BM
{
    public class BmAtividade : BmBase<BeAtividade>, IBmAtividade
    {
        public void MantemUltimosDias(DateTime DataFiltro)
        { 
            try
	        {
                using (IStatelessSession objSession = BmConnectionFactory.getConnection().OpenStatelessSession())
                {
                    // A bulk HQL delete runs in the database without loading entities; the strict
                    // comparison keeps rows dated exactly at DataFiltro.
                    objSession.CreateQuery("DELETE FROM BeAtividade WHERE DataExecucao < :DataFiltro")
                            .SetParameter("DataFiltro", DataFiltro)
                            .ExecuteUpdate();

                    objSession.CreateSQLQuery("VACUUM").ExecuteUpdate();
                }
	        }
	        catch (Exception e)
	        {
                System.IO.File.AppendAllText("Error.log", DateTime.Now.ToString() + " - Classe.: BmAtividade, Metodo.: MantemUltimosDias, Erro.: " + e.Message + Environment.NewLine);
	        }            
        }

    }
}
