using Ninject;
using NorlaVik.BE;
using NorlaVik.DI;

IBpWorker bpWorker = new DiKernel().Get<IBpWorker>();
Console.CancelKeyPress += (s, e) => { e.Cancel = true; bpWorker.Finalizar(); };
AppDomain.CurrentDomain.ProcessExit += (s, e) => bpWorker.Finalizar();
bpWorker.DoWork();
