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
    public class policyAttributesDataType {
        
        private bool needRehostsPolicyField;
        
        private bool needReturnsPolicyField;
        
        private bool needRepairsPolicyField;
        
        private bool needExtraActivationsPolicyField;
        
        private bool needCancelLicensePolicyField;
        
        private bool needReinstallPolicyField;
        
        /// <remarks/>
        public bool needRehostsPolicy {
            get {
                return this.needRehostsPolicyField;
            }
            set {
                this.needRehostsPolicyField = value;
            }
        }
        
        /// <remarks/>
        public bool needReturnsPolicy {
            get {
                return this.needReturnsPolicyField;
            }
            set {
                this.needReturnsPolicyField = value;
            }
        }
        
        /// <remarks/>
        public bool needRepairsPolicy {
            get {
                return this.needRepairsPolicyField;
            }
            set {
                this.needRepairsPolicyField = value;
            }
        }
        
        /// <remarks/>
        public bool needExtraActivationsPolicy {
            get {
                return this.needExtraActivationsPolicyField;
            }
            set {
                this.needExtraActivationsPolicyField = value;
            }
        }
        
        /// <remarks/>
        public bool needCancelLicensePolicy {
            get {
                return this.needCancelLicensePolicyField;
            }
            set {
                this.needCancelLicensePolicyField = value;
            }
        }
        
        /// <remarks/>
        public bool needReinstallPolicy {
            get {
                return this.needReinstallPolicyField;
            }
            set {
                this.needReinstallPolicyField = value;
            }
        }
    }
}
