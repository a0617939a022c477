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
    public class advancedReinstallPolicyType {
        
        private policyDataType umn1PolicyField;
        
        private policyDataType umn2PolicyField;
        
        private policyDataType midPolicyField;
        
        /// <remarks/>
        public policyDataType umn1Policy {
            get {
                return this.umn1PolicyField;
            }
            set {
                this.umn1PolicyField = value;
            }
        }
        
        /// <remarks/>
        public policyDataType umn2Policy {
            get {
                return this.umn2PolicyField;
            }
            set {
                this.umn2PolicyField = value;
            }
        }
        
        /// <remarks/>
        public policyDataType midPolicy {
            get {
                return this.midPolicyField;
            }
            set {
                this.midPolicyField = value;
            }
        }
    }
}
