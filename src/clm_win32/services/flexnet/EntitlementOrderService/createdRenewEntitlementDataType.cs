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
    public class createdRenewEntitlementDataType {
        
        private string entitlementRecordRefNoField;
        
        private entitlementIdentifierType parentEntitlementIdentifierField;
        
        private renewedEntitlementLineItemDataType[] renewedLineItemField;
        
        /// <remarks/>
        public string entitlementRecordRefNo {
            get {
                return this.entitlementRecordRefNoField;
            }
            set {
                this.entitlementRecordRefNoField = value;
            }
        }
        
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
        [XmlElementAttribute("renewedLineItem")]
        public renewedEntitlementLineItemDataType[] renewedLineItem {
            get {
                return this.renewedLineItemField;
            }
            set {
                this.renewedLineItemField = value;
            }
        }
    }
}
