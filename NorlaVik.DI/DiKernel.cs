using Ninject;
using Ninject.Modules;


namespace NorlaVik.DI
{
    public class DiKernel:StandardKernel
    {
        public DiKernel():base(new DiModulo())
        { 
            
        }
    }
}
