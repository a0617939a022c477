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
    public class extraActivationDataType {
        
        private string allowedCountField;
        
        /// <remarks/>
        [XmlElementAttribute(DataType="integer")]
        public string allowedCount {
            get {
                return this.allowedCountField;
            }
            set {
                this.allowedCountField = value;
            }
        }
    }
}
