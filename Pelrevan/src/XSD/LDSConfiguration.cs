namespace XSD {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class PelrevanCONEXLDSConfigurationLDSUnitConfiguration : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string selectedConfigurationField;
        
        private string configurationFactoryField;
        
        private string configurationArcSecField;
        
        private string configurationMDegField;
        
        private string configuration1Field;
        
        private string configuration2Field;
        
        private string configuration3Field;
        
        private string configuration4Field;
        
        private string configuration5Field;
        
        private string configuration6Field;
        
        private string configuration7Field;
        
        private string configuration8Field;
        
        private string configuration9Field;
        
        private string configuration10Field;
        
        public PelrevanCONEXLDSConfigurationLDSUnitConfiguration() {
            this.selectedConfigurationField = "ConfigurationFactory";
            this.configurationFactoryField = "FactoryConfiguration;urad;2000;1;1";
            this.configurationArcSecField = "ArcSecConfiguration;arcsec;400;0.206265;0.206265";
            this.configurationMDegField = "MDegConfiguration;mdeg;100;0.057296;0.057296";
            this.configuration1Field = ";;;;";
            this.configuration2Field = ";;;;";
            this.configuration3Field = ";;;;";
            this.configuration4Field = ";;;;";
            this.configuration5Field = ";;;;";
            this.configuration6Field = ";;;;";
            this.configuration7Field = ";;;;";
            this.configuration8Field = ";;;;";
            this.configuration9Field = ";;;;";
            this.configuration10Field = ";;;;";
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("ConfigurationFactory")]
        public string SelectedConfiguration {
            get {
                return this.selectedConfigurationField;
            }
            set {
                this.selectedConfigurationField = value;
                this.RaisePropertyChanged("SelectedConfiguration");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("FactoryConfiguration;urad;2000;1;1")]
        public string ConfigurationFactory {
            get {
                return this.configurationFactoryField;
            }
            set {
                this.configurationFactoryField = value;
                this.RaisePropertyChanged("ConfigurationFactory");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("ArcSecConfiguration;arcsec;400;0.206265;0.206265")]
        public string ConfigurationArcSec {
            get {
                return this.configurationArcSecField;
            }
            set {
                this.configurationArcSecField = value;
                this.RaisePropertyChanged("ConfigurationArcSec");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("MDegConfiguration;mdeg;100;0.057296;0.057296")]
        public string ConfigurationMDeg {
            get {
                return this.configurationMDegField;
            }
            set {
                this.configurationMDegField = value;
                this.RaisePropertyChanged("ConfigurationMDeg");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(";;;;")]
        public string Configuration1 {
            get {
                return this.configuration1Field;
            }
            set {
                this.configuration1Field = value;
                this.RaisePropertyChanged("Configuration1");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(";;;;")]
        public string Configuration2 {
            get {
                return this.configuration2Field;
            }
            set {
                this.configuration2Field = value;
                this.RaisePropertyChanged("Configuration2");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(";;;;")]
        public string Configuration3 {
            get {
                return this.configuration3Field;
            }
            set {
                this.configuration3Field = value;
                this.RaisePropertyChanged("Configuration3");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(";;;;")]
        public string Configuration4 {
            get {
                return this.configuration4Field;
            }
            set {
                this.configuration4Field = value;
                this.RaisePropertyChanged("Configuration4");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(";;;;")]
        public string Configuration5 {
            get {
                return this.configuration5Field;
            }
            set {
                this.configuration5Field = value;
                this.RaisePropertyChanged("Configuration5");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(";;;;")]
        public string Configuration6 {
            get {
                return this.configuration6Field;
            }
            set {
                this.configuration6Field = value;
                this.RaisePropertyChanged("Configuration6");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(";;;;")]
        public string Configuration7 {
            get {
                return this.configuration7Field;
            }
            set {
                this.configuration7Field = value;
                this.RaisePropertyChanged("Configuration7");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(";;;;")]
        public string Configuration8 {
            get {
                return this.configuration8Field;
            }
            set {
                this.configuration8Field = value;
                this.RaisePropertyChanged("Configuration8");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(";;;;")]
        public string Configuration9 {
            get {
                return this.configuration9Field;
            }
            set {
                this.configuration9Field = value;
                this.RaisePropertyChanged("Configuration9");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(";;;;")]
        public string Configuration10 {
            get {
                return this.configuration10Field;
            }
            set {
                this.configuration10Field = value;
                this.RaisePropertyChanged("Configuration10");
            }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class PelrevanCONEXLDSConfigurationLDS : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string xAxisNameField;
        
        private string yAxisNameField;
        
        private Direction xDirectionField;
        
        private Direction yDirectionField;
        
        private Orientation xYOrientationField;
        
        public PelrevanCONEXLDSConfigurationLDS() {
            this.xAxisNameField = "X";
            this.yAxisNameField = "Y";
            this.xDirectionField = Direction.Positive;
            this.yDirectionField = Direction.Positive;
            this.xYOrientationField = Orientation.Normal;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("X")]
        public string XAxisName {
            get {
                return this.xAxisNameField;
            }
            set {
                this.xAxisNameField = value;
                this.RaisePropertyChanged("XAxisName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("Y")]
        public string YAxisName {
            get {
                return this.yAxisNameField;
            }
            set {
                this.yAxisNameField = value;
                this.RaisePropertyChanged("YAxisName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(Direction.Positive)]
        public Direction XDirection {
            get {
                return this.xDirectionField;
            }
            set {
                this.xDirectionField = value;
                this.RaisePropertyChanged("XDirection");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(Direction.Positive)]
        public Direction YDirection {
            get {
                return this.yDirectionField;
            }
            set {
                this.yDirectionField = value;
                this.RaisePropertyChanged("YDirection");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(Orientation.Normal)]
        public Orientation XYOrientation {
            get {
                return this.xYOrientationField;
            }
            set {
                this.xYOrientationField = value;
                this.RaisePropertyChanged("XYOrientation");
            }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class PelrevanCONEXLDSConfigurationXPS : object, System.ComponentModel.INotifyPropertyChanged {
        
        private PelrevanCONEXLDSConfigurationXPSXPSDataLogger xPSDataLoggerField;
        
        public PelrevanCONEXLDSConfigurationXPSXPSDataLogger XPSDataLogger {
            get {
                return this.xPSDataLoggerField;
            }
            set {
                this.xPSDataLoggerField = value;
                this.RaisePropertyChanged("XPSDataLogger");
            }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class PelrevanCONEXLDSConfigurationXPSXPSDataLogger : object, System.ComponentModel.INotifyPropertyChanged {
        
        private DigitalInput externalTriggerField;
        
        private AnalogInput xAnalogInputField;
        
        private AnalogInput yAnalogInputField;
        
        public PelrevanCONEXLDSConfigurationXPSXPSDataLogger() {
            this.externalTriggerField = DigitalInput.GPIO1_DI;
            this.xAnalogInputField = AnalogInput.GPIO2_ADC1;
            this.yAnalogInputField = AnalogInput.GPIO2_ADC2;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(DigitalInput.GPIO1_DI)]
        public DigitalInput ExternalTrigger {
            get {
                return this.externalTriggerField;
            }
            set {
                this.externalTriggerField = value;
                this.RaisePropertyChanged("ExternalTrigger");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(AnalogInput.GPIO2_ADC1)]
        public AnalogInput XAnalogInput {
            get {
                return this.xAnalogInputField;
            }
            set {
                this.xAnalogInputField = value;
                this.RaisePropertyChanged("XAnalogInput");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(AnalogInput.GPIO2_ADC2)]
        public AnalogInput YAnalogInput {
            get {
                return this.yAnalogInputField;
            }
            set {
                this.yAnalogInputField = value;
                this.RaisePropertyChanged("YAnalogInput");
            }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class PelrevanCONEXLDSConfigurationLDSPerformanceVerification : object, System.ComponentModel.INotifyPropertyChanged {
        
        private PelrevanCONEXLDSConfigurationLDSPerformanceVerificationPerformanceVerificationKit performanceVerificationKitField;
        
        public PelrevanCONEXLDSConfigurationLDSPerformanceVerificationPerformanceVerificationKit PerformanceVerificationKit {
            get {
                return this.performanceVerificationKitField;
            }
            set {
                this.performanceVerificationKitField = value;
                this.RaisePropertyChanged("PerformanceVerificationKit");
            }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class PelrevanCONEXLDSConfigurationLDSPerformanceVerificationPerformanceVerificationKit : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string kitSerialNumberField;
        
        private double referenceAngleValueField;
        
        public PelrevanCONEXLDSConfigurationLDSPerformanceVerificationPerformanceVerificationKit() {
            this.kitSerialNumberField = "0";
            this.referenceAngleValueField = 1;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("0")]
        public string KitSerialNumber {
            get {
                return this.kitSerialNumberField;
            }
            set {
                this.kitSerialNumberField = value;
                this.RaisePropertyChanged("KitSerialNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(1)]
        public double ReferenceAngleValue {
            get {
                return this.referenceAngleValueField;
            }
            set {
                this.referenceAngleValueField = value;
                this.RaisePropertyChanged("ReferenceAngleValue");
            }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class PelrevanCONEXLDSConfigurationLDSInformation : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string lDSSerialNumberField;
        
        public PelrevanCONEXLDSConfigurationLDSInformation() {
            this.lDSSerialNumberField = "";
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string LDSSerialNumber {
            get {
                return this.lDSSerialNumberField;
            }
            set {
                this.lDSSerialNumberField = value;
                this.RaisePropertyChanged("LDSSerialNumber");
            }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
