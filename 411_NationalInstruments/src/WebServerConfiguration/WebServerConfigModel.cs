using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;

namespace NationalInstruments.WebServerConfiguration
{
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DebuggerStepThrough]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false, ElementName="WebServerConfig")]
    public class WebServerConfigModel {
        
        private WebServerConfigGlobalDirectives globalDirectivesField;
        
        private WebServerConfigVirtualHost[] virtualHostField;
        
        private string serverNameField;
        
        public WebServerConfigGlobalDirectives GlobalDirectives {
            get {
                return this.globalDirectivesField;
            }
            set {
                this.globalDirectivesField = value;
            }
        }
        
        [XmlElement("VirtualHost")]
        public WebServerConfigVirtualHost[] VirtualHost {
            get {
                return this.virtualHostField;
            }
            set {
                this.virtualHostField = value;
            }
        }
        
        [XmlAttribute()]
        public string ServerName {
            get {
                return this.serverNameField;
            }
            set {
                this.serverNameField = value;
            }
        }
    }
    
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DebuggerStepThrough()]
    [XmlType(AnonymousType=true)]
    public class WebServerConfigGlobalDirectives {
        
        private WebServerConfigGlobalDirectivesPorts portsField;
        
        private WebServerConfigGlobalDirectivesModule[] modulesField;
        
        public WebServerConfigGlobalDirectivesPorts Ports {
            get {
                return this.portsField;
            }
            set {
                this.portsField = value;
            }
        }
        
        [XmlArrayItem("Module", IsNullable=false)]
        public WebServerConfigGlobalDirectivesModule[] Modules {
            get {
                return this.modulesField;
            }
            set {
                this.modulesField = value;
            }
        }
    }
    
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DebuggerStepThrough()]
    [XmlType(AnonymousType=true)]
    public class WebServerConfigGlobalDirectivesPorts {
        
        private WebServerConfigGlobalDirectivesPortsListen listenField;
        
        public WebServerConfigGlobalDirectivesPortsListen Listen {
            get {
                return this.listenField;
            }
            set {
                this.listenField = value;
            }
        }
    }
    
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DebuggerStepThrough()]
    [XmlType(AnonymousType=true)]
    public class WebServerConfigGlobalDirectivesPortsListen {
        
        private bool enabledField;
        
        private bool enabledFieldSpecified;
        
        private int valueField;
        
        [XmlAttribute()]
        public bool Enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
            }
        }
        
        [XmlIgnore()]
        public bool EnabledSpecified {
            get {
                return this.enabledFieldSpecified;
            }
            set {
                this.enabledFieldSpecified = value;
            }
        }
        
        [XmlText()]
        public int Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DebuggerStepThrough()]
    [XmlType(AnonymousType=true)]
    public class WebServerConfigGlobalDirectivesModule {
        
        private string nameField;
        
        private string valueField;
        
        [XmlAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [XmlText()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DebuggerStepThrough()]
    [XmlType(AnonymousType=true)]
    public class WebServerConfigVirtualHost {
        
        private WebServerConfigVirtualHostSSL sSLField;
        
        private string hostIPField;
        
        private int hostPortField;
        
        private string hostNameField;
        
        private bool removeField;

        private bool removeFieldSpecified;
        
        public WebServerConfigVirtualHostSSL SSL {
            get {
                return this.sSLField;
            }
            set {
                this.sSLField = value;
            }
        }
        
        [XmlAttribute()]
        public string HostIP {
            get {
                return this.hostIPField;
            }
            set {
                this.hostIPField = value;
            }
        }
        
        [XmlAttribute()]
        public int HostPort {
            get {
                return this.hostPortField;
            }
            set {
                this.hostPortField = value;
            }
        }
        
        [XmlAttribute()]
        public string HostName {
            get {
                return this.hostNameField;
            }
            set {
                this.hostNameField = value;
            }
        }
        
        [XmlAttribute()]
        public bool Remove {
            get {
                return this.removeField;
            }
            set {
                this.removeField = value;
            }
        }
        
        [XmlIgnore()]
        public bool RemoveSpecified {
            get {
                return this.removeFieldSpecified;
            }
            set {
                this.removeFieldSpecified = value;
            }
        }
    }
    
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DebuggerStepThrough()]
    [XmlType(AnonymousType=true)]
    public class WebServerConfigVirtualHostSSL {
        
        private WebServerConfigVirtualHostSSLCertificate certificateField;
        
        private WebServerConfigVirtualHostSSLCertificateKey certificateKeyField;
        
        private string[] textField;
        
        private bool enabledField;
        
        public WebServerConfigVirtualHostSSLCertificate Certificate {
            get {
                return this.certificateField;
            }
            set {
                this.certificateField = value;
            }
        }
        
        public WebServerConfigVirtualHostSSLCertificateKey CertificateKey {
            get {
                return this.certificateKeyField;
            }
            set {
                this.certificateKeyField = value;
            }
        }
        
        [XmlText()]
        public string[] Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
        
        [XmlAttribute()]
        public bool Enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
            }
        }
    }
    
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DebuggerStepThrough()]
    [XmlType(AnonymousType=true)]
    public class WebServerConfigVirtualHostSSLCertificate {
        
        private string pathField;
        
        [XmlAttribute()]
        public string Path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
    }
    
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DebuggerStepThrough()]
    [XmlType(AnonymousType=true)]
    public class WebServerConfigVirtualHostSSLCertificateKey {
        
        private string pathField;
        
        [XmlAttribute()]
        public string Path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
    }
}
