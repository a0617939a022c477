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
    public class failedRenewEntitlementDataType {
        
        private renewEntitlementDataType entitlementDataField;
        
        private string reasonField;
        
        /// <remarks/>
        public renewEntitlementDataType entitlementData {
            get {
                return this.entitlementDataField;
            }
            set {
                this.entitlementDataField = value;
            }
        }
        
        /// <remarks/>
        public string reason {
            get {
                return this.reasonField;
            }
            set {
                this.reasonField = value;
            }
        }
    }
}
