namespace clm_win32.services.flexnet.EntitlementOrderService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System;
    
    
    /// <remarks/>
    [XmlIncludeAttribute(typeof(entitlementLineItemDataType))]
    [GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public class createEntitlementLineItemDataType {
        
        private idType activationIdField;
        
        private string descriptionField;
        
        private string numberOfCopiesField;
        
        private policyAttributesDataType policyAttributesField;
        
        private string orderIdField;
        
        private string orderLineNumberField;
        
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
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute(DataType="integer")]
        public string numberOfCopies {
            get {
                return this.numberOfCopiesField;
            }
            set {
                this.numberOfCopiesField = value;
            }
        }
        
        /// <remarks/>
        public policyAttributesDataType policyAttributes {
            get {
                return this.policyAttributesField;
            }
            set {
                this.policyAttributesField = value;
            }
        }
        
        /// <remarks/>
        public string orderId {
            get {
                return this.orderIdField;
            }
            set {
                this.orderIdField = value;
            }
        }
        
        /// <remarks/>
        public string orderLineNumber {
            get {
                return this.orderLineNumberField;
            }
            set {
                this.orderLineNumberField = value;
            }
        }
    }
}
