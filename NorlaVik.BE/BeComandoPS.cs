/*
 * Gathers the string parameters that IBpComandoPS.Executar takes for one command: networks,
 * discovery type, domain, exclusions, file, server and SNMP settings.
 */
using System;

namespace NorlaVik.BE
{
    public class BeComandoPS
    {
        #region Parametros

        /// <summary>
        /// Every parameter starts as an empty string rather than null, so an unset value reads as
        /// empty.
        /// </summary>
        public string DiscoverNetworks { get; set; } = String.Empty;
        public string DiscoveryType { get; set; } = String.Empty;
        public string Domain { get; set; } = String.Empty;
        public string Exclusion { get; set; } = String.Empty;
        public string NmapCpes { get; set; } = String.Empty;
        public string PSXFile { get; set; } = String.Empty;
        public string Server { get; set; } = String.Empty;
        public string SNMPCommunity { get; set; } = String.Empty;
        public string SNMPPort { get; set; } = String.Empty;

        #endregion
    }
}
