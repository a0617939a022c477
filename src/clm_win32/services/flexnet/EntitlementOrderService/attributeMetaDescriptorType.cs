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
    public class attributeMetaDescriptorType {
        
        private string attributeNameField;
        
        private AttributeDataType attributeDataTypeField;
        
        private string namespaceField;
        
        private string[] validValuesField;
        
        /// <remarks/>
        public string attributeName {
            get {
                return this.attributeNameField;
            }
            set {
                this.attributeNameField = value;
            }
        }
        
        /// <remarks/>
        public AttributeDataType attributeDataType {
            get {
                return this.attributeDataTypeField;
            }
            set {
                this.attributeDataTypeField = value;
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute("namespace")]
        public string _namespace {
            get {
                return this.namespaceField;
            }
            set {
                this.namespaceField = value;
            }
        }
        
        /// <remarks/>
        [XmlArrayItemAttribute("value", IsNullable=false)]
        public string[] validValues {
            get {
                return this.validValuesField;
            }
            set {
                this.validValuesField = value;
            }
        }
    }
}
