/*
 * Lazily builds the one NHibernate session factory that every data class uses. The first
 * getConnection call runs the constructor, which reads the default configuration, adds
 * attribute-generated mappings and stores the factory in a static field.
 */
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Mapping.Attributes;
using NorlaVik.BE;
using System;

namespace NorlaVik.BM
{
    public class BmConnectionFactory
    {
        private Configuration _objConf;
        private static ISessionFactory _objFactory;

        public Configuration objConf
        {
            get { return _objConf; }
            set { _objConf = value; }
        }

        public static ISessionFactory objFactory
        {
            get { return _objFactory; }
            set { _objFactory = value; }
        }

        public BmConnectionFactory()
        {
            try
            {
                objConf = new Configuration();
                objConf.Configure();
                // HbmSerializer turns each entity's mapping attributes into hbm XML; only
                // BeAtividade and BeLog are mapped.
                objConf.AddInputStream(HbmSerializer.Default.Serialize(typeof(BeAtividade)));
                objConf.AddInputStream(HbmSerializer.Default.Serialize(typeof(BeLog)));
                objFactory = objConf.BuildSessionFactory();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public static ISessionFactory getConnection()
        {
            // The new instance is discarded; it is built only so its constructor sets objFactory.
            if (objFactory == null)
                new BmConnectionFactory();

            return objFactory;
        }
    }
}
