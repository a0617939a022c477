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
    public class failedEntitlementStateDataType {
        
        private entitlementStateDataType entitlementField;
        
        private string reasonField;
        
        /// <remarks/>
        public entitlementStateDataType entitlement {
            get {
                return this.entitlementField;
            }
            set {
                this.entitlementField = value;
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
