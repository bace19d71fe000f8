using System.Management;
using System.Runtime.CompilerServices;

namespace NorlaVik.BP;

public class BpRegistro : IBpRegistro
{
    public String[] Lista(String PathRegistro, UInt32 hDefKey, String Host) => Lista(PathRegistro, hDefKey, Host, null, null);

    public String[] Lista(String PathRegistro, UInt32 hDefKey, String Host, String User, String Pass) => Registro(Host, User, Pass, [], r => (String[])Invoca(r, "EnumKey", hDefKey, PathRegistro, null)["sNames"]);

    public List<KeyValuePair<String, String>> Consulta(String PathRegistro, UInt32 hDefKey, String Host) => Consulta(PathRegistro, hDefKey, Host, null, null);

    public List<KeyValuePair<String, String>> Consulta(String PathRegistro, UInt32 hDefKey, String Host, String User, String Pass) => Registro(Host, User, Pass, [], r =>
    {
        ManagementBaseObject objValores = Invoca(r, "EnumValues", hDefKey, PathRegistro, null);
        return ((String[])objValores["sNames"] ?? []).Select((nome, i) =>
        {
            String metodo = ((int[])objValores["Types"])[i] switch { 1 => "GetStringValue", 2 => "GetExpandedStringValue", 3 => "GetBinaryValue", 4 => "GetDWORDValue", 7 => "GetMultiStringValue", _ => "GetQWORDValue" };
            object valor = Invoca(r, metodo, hDefKey, PathRegistro, nome)[metodo.Contains("String") ? "sValue" : "uValue"];
            return new KeyValuePair<String, String>(nome, valor is Array lst ? String.Join(";", lst.Cast<object>()) : Convert.ToString(valor));
        }).ToList();
    });

    private T Registro<T>(String Host, String User, String Pass, T Vazio, Func<ManagementClass, T> Acao, [CallerMemberName] String Metodo = "")
    {
        try
        {
            return Acao(new ManagementClass(new ManagementScope(@"\\" + Host + @"\root\default", new ConnectionOptions { Username = User, Password = Pass }), new ManagementPath("StdRegProv"), null)) ?? Vazio;
        }
        catch (Exception e)
        {
            BpErro.Grava("BpRegistro", Metodo, e);
            return Vazio;
        }
    }

    private ManagementBaseObject Invoca(ManagementClass objRegistro, String Metodo, UInt32 hDefKey, String PathRegistro, String Valor)
    {
        ManagementBaseObject objEntrada = objRegistro.GetMethodParameters(Metodo);
        objEntrada["hDefKey"] = hDefKey;
        objEntrada["sSubKeyName"] = PathRegistro;
        if (Valor != null)
            objEntrada["sValueName"] = Valor;
        return objRegistro.InvokeMethod(Metodo, objEntrada, null);
    }
}
