using System.Xml.Serialization;

namespace NorlaVik.BP;

public class BpXML : IBpXML
{
    public BeHost ReadResultSSH(String IP) => Le<BeHost>("SSH_" + IP + ".xml");
    public List<BeHost> ReadResultWMI(String Domain) => Le<List<BeHost>>("WMI_" + Domain + ".xml");
    public List<BeHyperV> ReadResultHyperV(String PathXML) => Le<List<BeHyperV>>(PathXML);
    public List<BeHost> ReadResultSNMP(String Rede) => Le<List<BeHost>>("SNMP_" + Rede + ".xml");

    private T Le<T>(String Arquivo) where T : new()
    {
        try
        {
            return (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(File.ReadAllText(Arquivo)));
        }
        catch (Exception e)
        {
            BpErro.Grava("BpXML", "Le", e);
            return new T();
        }
        finally
        {
            File.Delete(Arquivo);
        }
    }
}
