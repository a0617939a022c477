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
    public class idType {
        
        private string idField;
        
        private bool autoGenerateField;
        
        private bool autoGenerateFieldSpecified;
        
        /// <remarks/>
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public bool autoGenerate {
            get {
                return this.autoGenerateField;
            }
            set {
                this.autoGenerateField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool autoGenerateSpecified {
            get {
                return this.autoGenerateFieldSpecified;
            }
            set {
                this.autoGenerateFieldSpecified = value;
            }
        }
    }
}
