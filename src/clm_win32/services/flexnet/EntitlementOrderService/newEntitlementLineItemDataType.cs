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
    public class newEntitlementLineItemDataType {
        
        private idType activationIdField;
        
        private entitlementLineItemIdentifierType lineItemIdentifierField;
        
        /// <remarks/>
        public idType activationId {
            get {
                return this.activationIdField;
            }
            set {
                this.activationIdField = value;
            }
        }
        
        /// <remarks/>
        public entitlementLineItemIdentifierType lineItemIdentifier {
            get {
                return this.lineItemIdentifierField;
            }
            set {
                this.lineItemIdentifierField = value;
            }
        }
    }
}
