/*
 * Deletes log records executed before a given date, then compacts the database with VACUUM through
 * a stateless session from the shared factory; failures go to Error.log instead of being thrown.
 */
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Mapping.Attributes;
using NorlaVik.BE;
using System;

namespace NorlaVik.BM
{
    public class BmLog : BmBase<BeLog>, IBmLog
    {
        public void MantemUltimosDias(DateTime DataFiltro)
        {
            try
	        {
                using(IStatelessSession objSession = BmConnectionFactory.getConnection().OpenStatelessSession())
                {
                    // Strict less-than keeps records dated exactly at DataFiltro; the bulk delete
                    // loads no entities.
                    objSession.CreateQuery("DELETE FROM BeLog WHERE DataExecucao < :DataFiltro")
                            .SetParameter("DataFiltro", DataFiltro)                            
                            .ExecuteUpdate();
                    
                    objSession.CreateSQLQuery("VACUUM").ExecuteUpdate();
                }
	        }
	        catch (Exception e)
	        {
                System.IO.File.AppendAllText("Error.log", DateTime.Now.ToString() + " - Classe.: BmLog, Metodo.: MantemUltimosDias, Erro.: " + e.Message + Environment.NewLine);
	        }
        }
    }
}
