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
    public class webRegKeyCountDataType {
        
        private string totalCountField;
        
        private string redeemedCountField;
        
        /// <remarks/>
        [XmlElementAttribute(DataType="integer")]
        public string totalCount {
            get {
                return this.totalCountField;
            }
            set {
                this.totalCountField = value;
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute(DataType="integer")]
        public string redeemedCount {
            get {
                return this.redeemedCountField;
            }
            set {
                this.redeemedCountField = value;
            }
        }
    }
}
