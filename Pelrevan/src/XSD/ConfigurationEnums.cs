namespace XSD {
    
    
    /// <remarks/>
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum PelrevanCONEXLDSConfigurationLoggingConfigurationLevel {
        
        /// <remarks/>
        Trace,
        
        /// <remarks/>
        Detail,
        
        /// <remarks/>
        EquipmentMessage,
        
        /// <remarks/>
        Info,
        
        /// <remarks/>
        Warning,
        
        /// <remarks/>
        Error,
        
        /// <remarks/>
        CriticalError,
        
        /// <remarks/>
        Deactivate,
    }
    
    /// <remarks/>
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum PelrevanCONEXLDSConfigurationModelsInstrumentInfoCommunicationChannelLDS {
        
        /// <remarks/>
        USB,
    }
    
    /// <remarks/>
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum PelrevanCONEXLDSConfigurationModelsInstrumentInfoCommunicationChannelXPS {
        
        /// <remarks/>
        TCP,
    }
    
    /// <remarks/>
    [global::System.SerializableAttribute()]
    public enum Direction {
        
        /// <remarks/>
        Positive,
        
        /// <remarks/>
        negative,
    }
    
    /// <remarks/>
    [global::System.SerializableAttribute()]
    public enum Orientation {
        
        /// <remarks/>
        Normal,
        
        /// <remarks/>
        inverse,
    }
    
    /// <remarks/>
    [global::System.SerializableAttribute()]
    public enum DigitalInput {
        
        /// <remarks/>
        GPIO1_DI,
    }
    
    /// <remarks/>
    [global::System.SerializableAttribute()]
    public enum AnalogInput {
        
        /// <remarks/>
        GPIO2_ADC1,
        
        /// <remarks/>
        GPIO2_ADC2,
    }
}
