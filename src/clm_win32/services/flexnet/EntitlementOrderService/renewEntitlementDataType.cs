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
    public class renewEntitlementDataType {
        
        private entitlementIdentifierType parentEntitlementIdentifierField;
        
        private renewLineItemDataType[] renewLineItemDataField;
        
        /// <remarks/>
        public entitlementIdentifierType parentEntitlementIdentifier {
            get {
                return this.parentEntitlementIdentifierField;
            }
            set {
                this.parentEntitlementIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute("renewLineItemData")]
        public renewLineItemDataType[] renewLineItemData {
            get {
                return this.renewLineItemDataField;
            }
            set {
                this.renewLineItemDataField = value;
            }
        }
    }
}
