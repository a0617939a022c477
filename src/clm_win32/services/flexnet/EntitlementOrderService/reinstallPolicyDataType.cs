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
    public class reinstallPolicyDataType {
        
        private policyDataType defaultPolicyField;
        
        private advancedReinstallPolicyType advancedPolicyField;
        
        /// <remarks/>
        public policyDataType defaultPolicy {
            get {
                return this.defaultPolicyField;
            }
            set {
                this.defaultPolicyField = value;
            }
        }
        
        /// <remarks/>
        public advancedReinstallPolicyType advancedPolicy {
            get {
                return this.advancedPolicyField;
            }
            set {
                this.advancedPolicyField = value;
            }
        }
    }
}
