using Ninject.Modules;
using NorlaVik.BE;
using NorlaVik.BM;
using NorlaVik.BP;


namespace NorlaVik.DI
{
    public class DiModulo: NinjectModule
    {
        public override void Load()
        {
            Bind<IBpComandoCMD>().To<BpComandoCMD>();
            Bind<IBpComandoPS>().To<BpComandoPS>();
            Bind<IBpCriptografia>().To<BpCriptografia>();
            Bind<IBpDiscoverHyperV>().To<BpDiscoverHyperV>();
            Bind<IBpDiscoverNMAP>().To<BpDiscoverNMAP>();
            Bind<IBpDiscoverSNMP>().To<BpDiscoverSNMP>();
            Bind<IBpDiscoverWMI>().To<BpDiscoverWMI>();
            Bind<IBpHost>().To<BpHost>();
            Bind<IBpNetwork>().To<BpNetwork>();
            Bind<IBpNMAP>().To<BpNMAP>();
            Bind<IBpPriax>().To<BpPriax>();
            Bind<IBpRegistro>().To<BpRegistro>();
            Bind<IBpWMI>().To<BpWMI>();
            Bind<IBpWorker>().To<BpWorker>();
            Bind<IBpXML>().To<BpXML>();
            Bind<IBmAtividade>().To<BmAtividade>();
            Bind<IBmLog>().To<BmLog>();
        }
    }
}
