using System.Runtime.InteropServices;
using Ninject;
using NorlaVik.BE;
using NorlaVik.DI;

IBpWorker bpWorker = new DiKernel().Get<IBpWorker>();
Console.CancelKeyPress += (s, e) => { e.Cancel = true; bpWorker.Finalizar(); };
using PosixSignalRegistration objSinal = PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => { c.Cancel = true; bpWorker.Finalizar(); });
bpWorker.DoWork();
