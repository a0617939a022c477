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
    public class renewLineItemDataType {
        
        private entitlementLineItemIdentifierType parentLineItemIdentifierField;
        
        private renewParametersDataType renewParametersField;
        
        private bool isFullField;
        
        private bool isFullFieldSpecified;
        
        private bool allowActivationsOnParentField;
        
        private bool allowActivationsOnParentFieldSpecified;
        
        private bool autoDeployField;
        
        private bool autoDeployFieldSpecified;
        
        /// <remarks/>
        public entitlementLineItemIdentifierType parentLineItemIdentifier {
            get {
                return this.parentLineItemIdentifierField;
            }
            set {
                this.parentLineItemIdentifierField = value;
            }
        }
        
        /// <remarks/>
        public renewParametersDataType renewParameters {
            get {
                return this.renewParametersField;
            }
            set {
                this.renewParametersField = value;
            }
        }
        
        /// <remarks/>
        public bool isFull {
            get {
                return this.isFullField;
            }
            set {
                this.isFullField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool isFullSpecified {
            get {
                return this.isFullFieldSpecified;
            }
            set {
                this.isFullFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool allowActivationsOnParent {
            get {
                return this.allowActivationsOnParentField;
            }
            set {
                this.allowActivationsOnParentField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool allowActivationsOnParentSpecified {
            get {
                return this.allowActivationsOnParentFieldSpecified;
            }
            set {
                this.allowActivationsOnParentFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool autoDeploy {
            get {
                return this.autoDeployField;
            }
            set {
                this.autoDeployField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool autoDeploySpecified {
            get {
                return this.autoDeployFieldSpecified;
            }
            set {
                this.autoDeployFieldSpecified = value;
            }
        }
    }
}
