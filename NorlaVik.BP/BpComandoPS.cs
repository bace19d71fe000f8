namespace NorlaVik.BP;

public class BpComandoPS(IBpComandoCMD bpComandoCMD) : IBpComandoPS
{
    public BeResult Executar(BeComandoPS beComandoPS) => bpComandoCMD.Executar("pwsh", "-NoProfile -File \"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NorlaVik.ps1") + "\""
        + String.Concat(typeof(BeComandoPS).GetProperties().Select(p => (p.Name, Valor: (String)p.GetValue(beComandoPS))).Where(p => !String.IsNullOrEmpty(p.Valor)).Select(p => " -" + p.Name + " \"" + p.Valor + "\"")));
}
