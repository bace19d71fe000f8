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

    private PriaxNode Node() => objPriax.Nodes.Single(n => n.attributes.GetValueOrDefault("IP") == "127.0.0.1");

    private List<String> Filhos(String Tipo) => objPriax.Nodes.Where(n => n.parent == Node().id && n.attributes["DiscoveryType"] == Tipo).Select(n => n.name).ToList();

    [Fact]
    public void Bm_GravaConsultaAlteraRemoveEMantemUltimosDias()
    {
        IBmAtividade bm = objKernel.Get<IBmAtividade>();
        BeAtividade be = new() { Mensagem = "nova", DataExecucao = DateTime.Now };
        Assert.True(bm.Insere(be).StatusBase);
        bm.Insere(new BeAtividade { Mensagem = "antiga", DataExecucao = DateTime.Now.AddDays(-10) });
        be.Mensagem = "alterada";
        bm.Update(be);
        Assert.Equal("alterada", bm.Consulta(be.IdAtividade).Mensagem);
        bm.MantemUltimosDias(DateTime.Now.AddDays(-7));
        Assert.DoesNotContain("antiga", bm.Lista().Cast<BeAtividade>().Select(a => a.Mensagem));
        bm.Delete(be);
        Assert.Null(bm.Consulta(be.IdAtividade));
        IBmLog bmLog = objKernel.Get<IBmLog>();
        bmLog.Insere(new BeLog { Mensagem = "antigo", DataExecucao = DateTime.Now.AddDays(-10) });
        bmLog.MantemUltimosDias(DateTime.Now.AddDays(-7));
        Assert.DoesNotContain("antigo", bmLog.Lista().Cast<BeLog>().Select(l => l.Mensagem));
    }

    [Fact]
    public void Criptografia_ComandoCMD_Registro()
    {
        IBpCriptografia bp = objKernel.Get<IBpCriptografia>();
        Assert.NotEqual("senha", bp.Encrypt("senha"));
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
        Assert.True(bp.IsInSameSubnet("10.0.15.9", "10.0.0.0", "20"));
        Assert.False(bp.IsInSameSubnet("10.0.16.1", "10.0.0.0", "255.255.240.0"));
        Assert.Single(bp.FiltraPertenceRedes([new BeHost { IP = "10.0.0.7" }, new BeHost { IP = "10.1.0.7" }], [new BeNetwork { Address = "10.0.0.0", Mask = "16" }]));
    }

    [Fact]
    public void Priax_SetDiscoveryToDeleteEServidorParadoRespondeVazio()
    {
        IBpPriax bp = Priax();
        bp.AddDiscoveryNode(new BeComponent { Name = "eth0" }, 1, BeTipoDiscover.WMI, beConfig);
        bp.AddDiscoveryNode(new BeComponent { Name = "eth1" }, 1, BeTipoDiscover.SNMP, beConfig);
        bp.SetDiscoveryToDelete(BeTipoDiscover.WMI, 0, beConfig);
        Assert.Equal("eth1", bp.GetComposeNodesOf(1, beConfig).Single().name);
        objPriax.Stop();
        Assert.Empty(bp.GetLanDiscovery("agente", beConfig));
        Assert.False(bp.AddDiscoveryInfo(new BeHost(), beConfig));
    }

    [Fact]
    public void DiscoverNMAP_AdicionaHostEServicoERemoveServicoParado()
    {
        Priax();
        TcpListener objServico = new(IPAddress.Loopback, 0);
        objServico.Start();
        int porta = ((IPEndPoint)objServico.LocalEndpoint).Port;
        beConfig.ParamNMAP = "-O -T4";
        beConfig.ParamNMAP2 = "-p 1-100," + porta;
        IBpDiscoverNMAP bp = objKernel.Get<IBpDiscoverNMAP>();
        bp.Executar(lstRede, "127.0.0.1", beConfig);
        Assert.Single(objPriax.Nodes);
        bp.Executar(lstRede, "", beConfig);
        Assert.StartsWith("cpe:/o", Node().attributes["OSTag"]);
        Assert.Equal([porta + "/tcp"], Filhos("NMAP"));
        objServico.Stop();
        bp.Executar(lstRede, "", beConfig);
        bp.Excluir(lstRede, beConfig);
        Assert.Empty(Filhos("NMAP"));
    }

    [Fact]
    public void DiscoverNMAP_LinuxEnviaComponentesDoNoComTagLinux()
    {
        Priax().AddDiscoveryInfo(new BeHost { IP = "127.0.0.1", HostOS = { new BeHostOS { CPE = objPriax.LinuxTags[0] } } }, beConfig);
        beConfig.ParamNMAP2 = "-p 1";
        objKernel.Get<IBpDiscoverNMAP>().Executar(lstRede, "", beConfig);
        Assert.Contains("lo", Filhos("Linux"));
    }

    [Fact]
    public void DiscoverWMI_EnviaComponentesUmaVezERemoveOsQueSumiram()
    {
        IBpPriax bpPriax = Priax();
        List<BeNetwork> lstDominio = bpPriax.GetDomainDiscovery("agente", beConfig);
        IBpDiscoverWMI bp = objKernel.Get<IBpDiscoverWMI>();
        Assert.Equal(Dns.GetHostName(), bp.Executar(lstDominio, lstRede, beConfig).Single().HostName[0].Nome);
        List<String> lst = Filhos("WMI");
        Assert.Contains("lo", lst);
        bp.Executar(lstDominio, lstRede, beConfig);
        bpPriax.AddDiscoveryNode(new BeComponent { Name = "removido" }, Node().id, BeTipoDiscover.WMI, beConfig);
        bp.Excluir(lstDominio, lstRede, beConfig);
        Assert.Equal(lst, Filhos("WMI"));
    }

    [Fact]
    public void DiscoverHyperV_EnviaHostVirtualUmaVez()
    {
        Priax().AddDiscoveryInfo(new BeHost { IP = "127.0.0.1" }, beConfig);
        objKernel.Get<IBpDiscoverHyperV>().Executar(lstRede, beConfig);
        objKernel.Get<IBpDiscoverHyperV>().Executar(lstRede, beConfig);
        Assert.Contains("GuestOS", Node().attributes.Keys);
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
