using System.Diagnostics;

namespace NorlaVik.BP;

public class BpComandoCMD : IBpComandoCMD
{
    public BeResult Executar(String Program, String Argumentos)
    {
        BeResult beResult = new();
        try
        {
            using Process objProcess = Process.Start(new ProcessStartInfo(Program, Argumentos) { RedirectStandardOutput = true });
            beResult.Resultado = objProcess.StandardOutput.ReadToEnd();
            objProcess.WaitForExit();
            beResult.StatusBase = objProcess.ExitCode == 0;
        }
        catch (Exception e)
        {
            beResult.ErrMensagem = e.Message;
            BpErro.Grava("BpComandoCMD", "Executar", e);
        }
        return beResult;
    }
}
