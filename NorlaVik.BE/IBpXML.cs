/*
 * Contract for reading result data: SSH by IP, WMI by domain, Hyper-V from an XML path and SNMP by
 * network; only ReadResultSSH returns a single host.
 */
using System;
using System.Collections.Generic;
using NorlaVik.BE;

namespace NorlaVik.BE
{
    public interface IBpXML
    {
        BeHost ReadResultSSH(String IP);
        List<BeHost> ReadResultWMI(String Domain);
        List<BeHyperV> ReadResultHyperV(String PathXML);
        List<BeHost> ReadResultSNMP(String Rede);
    } 
}
