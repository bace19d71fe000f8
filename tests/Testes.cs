using System.Net;
using System.Net.Sockets;
using Ninject;
using NorlaVik.BE;
using NorlaVik.DI;
using NorlaVik.Priax;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NorlaVik.Tests;

public class Testes : IDisposable
{
    private DiKernel objKernel = new();
    private BeConfig beConfig = new();
    private PriaxServer objPriax;
    private List<BeNetwork> lstRede;

    private IBpPriax Priax()
    {
        objPriax = PriaxServer.Start(beConfig.UrlWebServicePriax, AppContext.BaseDirectory + "seed.json");
        lstRede = objKernel.Get<IBpPriax>().GetLanDiscovery("agente", beConfig);
        return objKernel.Get<IBpPriax>();
    }

    public void Dispose() => objPriax?.Stop();

    private List<String> Filhos(String Tipo) => objPriax.Nodes.Where(n => n.attributes.GetValueOrDefault("DiscoveryType") == Tipo).Select(n => n.name).ToList();

    [Fact]
    public void Bm_GravaConsultaAlteraRemoveEMantemUltimosDias()
    {
        IBmAtividade bm = objKernel.Get<IBmAtividade>();
        BeAtividade be = new() { Mensagem = "nova", DataExecucao = DateTime.Now };
        bm.Insere(be);
        bm.Insere(new BeAtividade { Mensagem = "antiga", DataExecucao = DateTime.Now.AddDays(-10) });
        be.Mensagem = "alterada";
        bm.Update(be);
        Assert.Equal("alterada", bm.Consulta(be.IdAtividade).Mensagem);
        bm.MantemUltimosDias(DateTime.Now.AddDays(-7));
        Assert.DoesNotContain("antiga", bm.Lista().Cast<BeAtividade>().Select(a => a.Mensagem));
        bm.Delete(be);
        Assert.Null(bm.Consulta(be.IdAtividade));
        Assert.Null(new NorlaVik.BM.BmBase<BeBase>().Consulta(1));
        IBmLog bmLog = objKernel.Get<IBmLog>();
        bmLog.Insere(new BeLog { Mensagem = "antigo", DataExecucao = DateTime.Now.AddDays(-10) });
        bmLog.MantemUltimosDias(DateTime.Now.AddDays(-7));
        Assert.DoesNotContain("antigo", bmLog.Lista().Cast<BeLog>().Select(l => l.Mensagem));
    }

    [Fact]
    public void Criptografia_ComandoCMD_Registro()
    {
        IBpCriptografia bp = objKernel.Get<IBpCriptografia>();
        Assert.Equal("senha", bp.Decrypt(bp.Encrypt("senha")));
        Assert.Equal("ola\n", objKernel.Get<IBpComandoCMD>().Executar("echo", "ola").Resultado);
        Assert.False(objKernel.Get<IBpComandoCMD>().Executar("false", "").StatusBase);
        Assert.Empty(objKernel.Get<IBpRegistro>().Consulta("SOFTWARE", 0x80000002, "127.0.0.1", "usuario", "senha"));
        Assert.Contains("Classe.: BpRegistro, Metodo.: Consulta", File.ReadAllText("Error.log"));
    }

    [Fact]
    public void Network_RegrasIPv4()
    {
        IBpNetwork bp = objKernel.Get<IBpNetwork>();
        Assert.False(bp.IsIP("10.0.1"));
        Assert.Equal("255.255.240.0", bp.TransformToMask(bp.TransformToCIDR("255.255.240.0")));
        Assert.False(bp.IsInSameSubnet("10.0.16.1", "10.0.0.0", "20"));
        Assert.Single(bp.FiltraPertenceRedes([new BeHost { IP = "10.0.0.7" }, new BeHost { IP = "10.1.0.7" }], [new BeNetwork { Address = "10.0.0.0", Mask = "16" }]));
    }

    [Fact]
    public void Priax_ServidorParadoRespondeVazio()
    {
        IBpPriax bp = objKernel.Get<IBpPriax>();
        Assert.Empty(bp.GetLanDiscovery("agente", beConfig));
        Assert.False(bp.AddDiscoveryInfo(new BeHost(), beConfig));
        Assert.Null(bp.GetParentNodeByAttributes([], beConfig));
    }

    [Fact]
    public void DiscoverNMAP_AdicionaHostEServicoRemoveServicoParadoEEnviaLinux()
    {
        Priax();
        TcpListener objServico = new(IPAddress.Loopback, 0);
        objServico.Start();
        String porta = ((IPEndPoint)objServico.LocalEndpoint).Port.ToString();
        beConfig.ParamNMAP = "-O -T4";
        beConfig.ParamNMAP2 = "-p 1-100," + porta;
        IBpDiscoverNMAP bp = objKernel.Get<IBpDiscoverNMAP>();
        bp.Executar(lstRede, "127.0.0.1", beConfig);
        Assert.Single(objPriax.Nodes);
        bp.Executar(lstRede, "", beConfig);
        Assert.StartsWith("cpe:/o", objPriax.Nodes[1].attributes["OSTag"]);
        Assert.Equal([porta + "/tcp"], Filhos("NMAP"));
        objServico.Stop();
        objPriax.LinuxTags = [objPriax.Nodes[1].attributes["OSTag"]];
        bp.Executar(lstRede, "", beConfig);
        bp.Excluir(lstRede, beConfig);
        Assert.Empty(Filhos("NMAP"));
        Assert.Contains("lo", Filhos("Linux"));
    }

    [Fact]
    public void DiscoverWMI_EnviaComponentesUmaVezERemoveOsQueSumiram()
    {
        List<BeNetwork> lstDominio = Priax().GetDomainDiscovery("agente", beConfig);
        IBpDiscoverWMI bp = objKernel.Get<IBpDiscoverWMI>();
        Assert.Single(bp.Executar(lstDominio, lstRede, beConfig));
        List<String> lst = Filhos("WMI");
        bp.Executar(lstDominio, lstRede, beConfig);
        objKernel.Get<IBpPriax>().AddDiscoveryNode(new BeComponent { Name = "removido" }, 2, BeTipoDiscover.WMI, beConfig);
        bp.Excluir(lstDominio, lstRede, beConfig);
        Assert.Contains("lo", lst);
        Assert.Equal(lst, Filhos("WMI"));
    }

    [Fact]
    public void DiscoverHyperV_EnviaHostVirtualUmaVez()
    {
        Priax().AddDiscoveryInfo(new BeHost { IP = "127.0.0.1" }, beConfig);
        objKernel.Get<IBpDiscoverHyperV>().Executar(lstRede, beConfig);
        objKernel.Get<IBpDiscoverHyperV>().Executar(lstRede, beConfig);
        Assert.Contains("GuestOS", objPriax.Nodes[1].attributes.Keys);
        Assert.Single(Filhos("HyperV"), "lo");
    }

    [Fact]
    public void DiscoverSNMP_EnviaMaquinaUmaVez()
    {
        Priax();
        objKernel.Get<IBpDiscoverSNMP>().Executar(lstRede, beConfig);
        Assert.Single(objKernel.Get<IBpDiscoverSNMP>().Executar(lstRede, beConfig));
        Assert.Single(Filhos("SNMP"), "lo");
    }

    [Fact]
    public void Worker_CicloPreencheOPriaxEGravaAtividadesAteFinalizar()
    {
        Priax();
        DateTime inicio = DateTime.Now;
        IBpWorker bp = objKernel.Get<IBpWorker>();
        Task objTarefa = Task.Run(bp.DoWork);
        Func<IEnumerable<String>> Atividades = () => objKernel.Get<IBmAtividade>().Lista().Cast<BeAtividade>().Where(a => a.DataExecucao >= inicio).Select(a => a.Mensagem);
        Assert.True(SpinWait.SpinUntil(() => Atividades().Count() == 4, 120000));
        bp.Finalizar();
        Assert.True(objTarefa.Wait(10000));
        Assert.Equal(["NMAP: 1", "WMI: 1", "HyperV: 1", "SNMP: 1"], Atividades());
        Assert.Contains("lo", Filhos("WMI"));
    }
}
