namespace clm_win32.services.flexnet.EntitlementOrderService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System;
    
    
    /// <remarks/>
    [GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public class versionDateAttributesType {
        
        private VersionDateOptionType versionOptionField;
        
        private DurationType durationField;
        
        /// <remarks/>
        public VersionDateOptionType versionOption {
            get {
                return this.versionOptionField;
            }
            set {
                this.versionOptionField = value;
            }
        }
        
        /// <remarks/>
        public DurationType duration {
            get {
                return this.durationField;
            }
            set {
                this.durationField = value;
            }
        }
    }
}
