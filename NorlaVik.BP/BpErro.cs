namespace NorlaVik.BP;

internal static class BpErro
{
    public static void Grava(String Classe, String Metodo, Exception e) =>
        File.AppendAllText("Error.log", DateTime.Now.ToString() + " - Classe.: " + Classe + ", Metodo.: " + Metodo + ", Erro.: " + (e.InnerException ?? e).Message + Environment.NewLine);
}
