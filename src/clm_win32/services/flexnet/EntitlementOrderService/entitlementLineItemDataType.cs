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
    public class entitlementLineItemDataType : createEntitlementLineItemDataType {
        
        private string numberOfRemainingCopiesField;
        
        private bool isTrustedTypeField;
        
        private bool isTrustedTypeFieldSpecified;
        
        private StateType stateField;
        
        private bool stateFieldSpecified;
        
        private licenseTechnologyIdentifierType licenseTechnologyField;
        
        private entitlementLineItemIdentifierType parentLineItemField;
        
        /// <remarks/>
        [XmlElementAttribute(DataType="integer")]
        public string numberOfRemainingCopies {
            get {
                return this.numberOfRemainingCopiesField;
            }
            set {
                this.numberOfRemainingCopiesField = value;
            }
        }
        
        /// <remarks/>
        public bool isTrustedType {
            get {
                return this.isTrustedTypeField;
            }
            set {
                this.isTrustedTypeField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool isTrustedTypeSpecified {
            get {
                return this.isTrustedTypeFieldSpecified;
            }
            set {
                this.isTrustedTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public StateType state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool stateSpecified {
            get {
                return this.stateFieldSpecified;
            }
            set {
                this.stateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public licenseTechnologyIdentifierType licenseTechnology {
            get {
                return this.licenseTechnologyField;
            }
            set {
                this.licenseTechnologyField = value;
            }
        }
        
        /// <remarks/>
        public entitlementLineItemIdentifierType parentLineItem {
            get {
                return this.parentLineItemField;
            }
            set {
                this.parentLineItemField = value;
            }
        }
    }
}
