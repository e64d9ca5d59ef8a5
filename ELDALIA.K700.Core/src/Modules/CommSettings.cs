/*
 * XML-serializable communication settings: CommSettings is the root element holding one
 * NetworkCommSettings, which keeps transfer flags as attributes and one WebProxySettings, whose
 * proxy entries are Protocol elements. Each class has a public parameterless constructor, which
 * XmlSerializer needs to rebuild it; the other constructors fill fields for settings built in
 * code.
 */
using System;
using System.Xml.Serialization;
using System.Collections;

namespace ELDALIA.K700.Core.Modules
{
    [Serializable]
    [XmlRoot("CommSettings")]
    public class CommSettings
    {
        /// <summary>
        /// Null unless set by the second constructor or the property; XmlSerializer then writes no
        /// NetworkCommSettings element.
        /// </summary>
        private NetworkCommSettings networkCommSettings;

        public CommSettings()
        {

        }

        public CommSettings(NetworkCommSettings nwCommSettings)
        {
            networkCommSettings = nwCommSettings;
        }

        [XmlElement("NetworkCommSettings")]
        public NetworkCommSettings NetworkCommSetting
        {
            get
            {
                return networkCommSettings;
            }
            set
            {
                networkCommSettings = value;
            }
        }
    }

    [Serializable]
    public class NetworkCommSettings
    {
        [XmlElement("WebProxySettings")]
        public WebProxySettings WebProxySetting
        {
            get
            {
                return webProxy;
            }
            set
            {
                webProxy = value;
            }
        }

        /// <summary>
        /// Public fields serialize as attributes of the NetworkCommSettings element.
        /// </summary>
        [XmlAttribute("ChunkedHttpTransferEncoding")]
        public bool ChunkedHttpTransferEncoding;

        [XmlAttribute("ActiveFtp")]
        public bool ActiveFtp;

        /// <summary>
        /// Private, so it is serialized only through WebProxySetting.
        /// </summary>
        WebProxySettings webProxy;
        /// <summary>
        /// Serialized as the enum member's name; the three-argument constructor leaves it at the
        /// enum's zero value.
        /// </summary>
        [XmlAttribute("DownloadType")]
        public FileTransferMode DownloadType;

        public NetworkCommSettings()
        {

        }

        public NetworkCommSettings(bool httpChunk, bool ftpActive, WebProxySettings prxSettings)
        {
            webProxy = prxSettings;
            ChunkedHttpTransferEncoding = httpChunk;
            ActiveFtp = ftpActive;
        }

        public NetworkCommSettings(bool httpChunk, bool ftpActive, WebProxySettings prxSettings, FileTransferMode downloadType)
        {
            webProxy = prxSettings;
            ChunkedHttpTransferEncoding = httpChunk;
            ActiveFtp = ftpActive;
            DownloadType = downloadType;
        }



    }

    [Serializable]
    public class WebProxySettings
    {
        [XmlAttribute("Type")]
        public int SettingsType;
        [XmlAttribute("UserName")]
        public string UserName;
        [XmlAttribute("Password")]
        public string Password;
        [XmlAttribute("UseHttpAddressForAll")]
        public bool UseHttpAddressForAll;
        /// <summary>
        /// Each Protocol becomes a repeated Protocols element. The getter returns a copy, so
        /// changing the returned array does not change the settings; the setter replaces the whole
        /// list and ignores null.
        /// </summary>
        [XmlElement("Protocols")]
        public Protocol[] Protocols
        {
            get
            {
                Protocol[] proSettings = new Protocol[ProtocolSettings.Count];
                ProtocolSettings.CopyTo(proSettings);
                return proSettings;
            }
            set
            {
                if (value == null) return;
                Protocol[] proSettings = (Protocol[])value;
                ProtocolSettings.Clear();
                foreach (Protocol proSetting in proSettings)
                    ProtocolSettings.Add(proSetting);
            }
        }

        /// <summary>
        /// Backing list; every constructor creates it, so the property never finds it null.
        /// </summary>
        ArrayList ProtocolSettings;

        public WebProxySettings()
        {
            ProtocolSettings = new ArrayList();
        }

        public WebProxySettings(string usrName, string pwd, bool userHttpForAll)
        {
            ProtocolSettings = new ArrayList();
            UserName = usrName;
            Password = pwd;
            UseHttpAddressForAll = userHttpForAll;
        }

        public WebProxySettings(EnumWebProxySettingType prxType, string usrName, string pwd, bool userHttpForAll)
        {
            ProtocolSettings = new ArrayList();
            SettingsType = (int)prxType;
            UserName = usrName;
            Password = pwd;
            UseHttpAddressForAll = userHttpForAll;

        }

        /// <summary>
        /// Appends without checking for duplicates or null.
        /// </summary>
        public void AddProtocols(Protocol protocol)
        {
            ProtocolSettings.Add(protocol);
        }
    }

    /// <summary>
    /// One proxy entry: protocol type, address and port, each written as an attribute.
    /// </summary>
    [Serializable]
    public class Protocol
    {
        [XmlAttribute("Type")]
        public string Type;
        [XmlAttribute("Address")]
        public string Address;
        [XmlAttribute("Port")]
        public int Port;

        public Protocol()
        {

        }

        public Protocol(string type, string address, int port)
        {
            Type = type;
            Address = address;
            Port = port;
        }

    }
}
