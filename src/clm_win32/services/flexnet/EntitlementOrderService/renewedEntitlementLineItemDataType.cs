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
    public class renewedEntitlementLineItemDataType {
        
        private string lineItemRecordRefNoField;
        
        private entitlementLineItemIdentifierType parentLineItemIdentifierField;
        
        private newEntitlementLineItemDataType newLineItemField;
        
        /// <remarks/>
        public string lineItemRecordRefNo {
            get {
                return this.lineItemRecordRefNoField;
            }
            set {
                this.lineItemRecordRefNoField = value;
            }
        }
        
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
        public newEntitlementLineItemDataType newLineItem {
            get {
                return this.newLineItemField;
            }
            set {
                this.newLineItemField = value;
            }
        }
    }
}
