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
    public class entitlementStateDataType {
        
        private entitlementIdentifierType entitlementIdentifierField;
        
        private StateType stateToSetField;
        
        /// <remarks/>
        public entitlementIdentifierType entitlementIdentifier {
            get {
                return this.entitlementIdentifierField;
            }
            set {
                this.entitlementIdentifierField = value;
            }
        }
        
        /// <remarks/>
        public StateType stateToSet {
            get {
                return this.stateToSetField;
            }
            set {
                this.stateToSetField = value;
            }
        }
    }
}
