/*
 * Holds runtime settings for discovery: the NMAP path and parameters, thread count, interval,
 * debug flag and web service URL. The parameterless constructor reads them from
 * NorlaVik.exe.config in the application base directory, taking appSettings entries by key and the
 * URL from applicationSettings. If that file is absent, the field defaults stay in place and the
 * NMAP strings stay null. The second constructor sets only the URL.
 */
using System;
using System.IO;
using System.Xml;

namespace NorlaVik.BE
{
    public class BeConfig
    {
        #region Contrutor

        public BeConfig() 
        {
            if (File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NorlaVik.exe.config")))
            {
                XmlDocument xml = new XmlDocument();
                // A null XmlResolver keeps the loader from resolving external resources that the
                // file references.
                xml.XmlResolver = null;
                xml.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NorlaVik.exe.config"));
                // Each element child of appSettings is matched on its key attribute, and unknown
                // keys are skipped; if appSettings is missing, the foreach throws, and an element
                // without key or value attributes throws too.
                XmlNode xmlnParam = xml.SelectSingleNode("configuration/appSettings");
                foreach (XmlNode node in xmlnParam.ChildNodes)
                {
                    if (node.NodeType != XmlNodeType.Element)
                        continue;
                    switch (node.Attributes["key"].Value)
                    {
                        case "PathNMAP":
                            PathNMAP = node.Attributes["value"].Value;
                            break;
                        case "ParamNMAP":
                            ParamNMAP = node.Attributes["value"].Value;
                            break;
                        case "ParamNMAP2":
                            ParamNMAP2 = node.Attributes["value"].Value;
                            break;
                        case "NrThread":
                            // TryParse writes 0 into the field when the text is not a number, so
                            // "abc" replaces the default of 5 threads with 0.
                            Int32.TryParse(node.Attributes["value"].Value, out _NrThread);
                            break;
                        case "Intervalo":
                            Int32.TryParse(node.Attributes["value"].Value, out _Intervalo);
                            break;
                        case "Debug":
                            // An unparsable value leaves Debug false, the same as the default.
                            Boolean.TryParse(node.Attributes["value"].Value, out _Debug);
                            break;
                    }
                }

                // SelectSingleNode takes the first matching setting value, so the URL must be the
                // first setting under that section.
                _UrlWebServicePriax = xml.SelectSingleNode("configuration/applicationSettings/NorlaVik.BP.Properties.Settings/setting/value").InnerText;
                xml = null;
            }
        }

        /// <summary>
        /// All other settings keep their field defaults here, and PathNMAP, ParamNMAP and
        /// ParamNMAP2 stay null.
        /// </summary>
        public BeConfig(String UrlWebServicePriax)
        {
            _UrlWebServicePriax = UrlWebServicePriax;
        }

        #endregion

        #region Parametros

        private bool _Debug;
        /// <summary>
        /// Defaults when the file or a key is absent: interval 1, five threads, debug off, empty
        /// URL.
        /// </summary>
        private int _Intervalo = 1;
        private int _NrThread = 5;
        private String _UrlWebServicePriax = String.Empty;

        /// <summary>
        /// UrlWebServicePriax, NrThread and Debug have no setters, so only a constructor fills
        /// them; Intervalo can be reassigned later.
        /// </summary>
        public string UrlWebServicePriax
        {
            get { return _UrlWebServicePriax; }
        }
        public string PathNMAP { get; set; }
        public string ParamNMAP { get; set; }
        public string ParamNMAP2 { get; set; }
        public int NrThread
        {
            get { return _NrThread; }
        }
        public int Intervalo
        {
            get 
            { 
                return _Intervalo; 
            }
            set 
            {
                _Intervalo = value;
            }
        }
        public bool Debug
        {
            get { return _Debug; }
        }

        #endregion
    }
}
