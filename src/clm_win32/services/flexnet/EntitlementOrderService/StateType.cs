namespace clm_win32.services.flexnet.EntitlementOrderService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System;
    
    
    /// <remarks/>
    [GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="urn:com.macrovision:flexnet/operations")]
    public enum StateType {
        
        /// <remarks/>
        DRAFT,
        
        /// <remarks/>
        DEPLOYED,
        
        /// <remarks/>
        INACTIVE,
        
        /// <remarks/>
        OBSOLETE,
        
        /// <remarks/>
        TEST
    }
}
