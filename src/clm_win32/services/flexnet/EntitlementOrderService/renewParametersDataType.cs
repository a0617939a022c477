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
    public class renewParametersDataType {
        
        private idType activationIdField;
        
        private bool isPermanentField;
        
        private bool isPermanentFieldSpecified;
        
        private expirationTermsDataType expirationTermsField;
        
        private string numberOfCopiesField;
        
        private System.DateTime versionDateField;
        
        private bool versionDateFieldSpecified;
        
        private versionDateAttributesType versionDateAttributesField;
        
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
        public bool isPermanent {
            get {
                return this.isPermanentField;
            }
            set {
                this.isPermanentField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool isPermanentSpecified {
            get {
                return this.isPermanentFieldSpecified;
            }
            set {
                this.isPermanentFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public expirationTermsDataType expirationTerms {
            get {
                return this.expirationTermsField;
            }
            set {
                this.expirationTermsField = value;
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
        [XmlElementAttribute(DataType="date")]
        public System.DateTime versionDate {
            get {
                return this.versionDateField;
            }
            set {
                this.versionDateField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool versionDateSpecified {
            get {
                return this.versionDateFieldSpecified;
            }
            set {
                this.versionDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public versionDateAttributesType versionDateAttributes {
            get {
                return this.versionDateAttributesField;
            }
            set {
                this.versionDateAttributesField = value;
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
