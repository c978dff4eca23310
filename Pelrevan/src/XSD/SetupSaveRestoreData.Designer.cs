namespace XSD {
    using System;
    
    
    /// <remarks/>
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [global::System.Xml.Serialization.XmlRootAttribute("Pelrevan.CONEXLDS.Configuration", Namespace="", IsNullable=false)]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class PelrevanCONEXLDSConfiguration : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        private PelrevanCONEXLDSConfigurationLoggingConfiguration loggingConfigurationField;
        
        private PelrevanCONEXLDSConfigurationInstrumentInformation instrumentInformationField;
        
        private PelrevanCONEXLDSConfigurationDiagnostics diagnosticsField;
        
        private PelrevanCONEXLDSConfigurationCharts chartsField;
        
        private PelrevanCONEXLDSConfigurationModels modelsField;
        
        private PelrevanCONEXLDSConfigurationLDSUnitConfiguration lDSUnitConfigurationField;
        
        private PelrevanCONEXLDSConfigurationLDS lDSField;
        
        private PelrevanCONEXLDSConfigurationXPS xPSField;
        
        private PelrevanCONEXLDSConfigurationLDSPerformanceVerification lDSPerformanceVerificationField;
        
        private PelrevanCONEXLDSConfigurationLDSInformation lDSInformationField;
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        public PelrevanCONEXLDSConfiguration() {
        }
        
        /// <remarks/>
        public PelrevanCONEXLDSConfigurationLoggingConfiguration LoggingConfiguration {
            get {
                return this.loggingConfigurationField;
            }
            set {
                this.loggingConfigurationField = value;
                this.RaisePropertyChanged("LoggingConfiguration");
            }
        }
        
        /// <remarks/>
        public PelrevanCONEXLDSConfigurationInstrumentInformation InstrumentInformation {
            get {
                return this.instrumentInformationField;
            }
            set {
                this.instrumentInformationField = value;
                this.RaisePropertyChanged("InstrumentInformation");
            }
        }
        
        /// <remarks/>
        public PelrevanCONEXLDSConfigurationDiagnostics Diagnostics {
            get {
                return this.diagnosticsField;
            }
            set {
                this.diagnosticsField = value;
                this.RaisePropertyChanged("Diagnostics");
            }
        }
        
        /// <remarks/>
        public PelrevanCONEXLDSConfigurationCharts Charts {
            get {
                return this.chartsField;
            }
            set {
                this.chartsField = value;
                this.RaisePropertyChanged("Charts");
            }
        }
        
        /// <remarks/>
        public PelrevanCONEXLDSConfigurationModels Models {
            get {
                return this.modelsField;
            }
            set {
                this.modelsField = value;
                this.RaisePropertyChanged("Models");
            }
        }
        
        /// <remarks/>
        public PelrevanCONEXLDSConfigurationLDSUnitConfiguration LDSUnitConfiguration {
            get {
                return this.lDSUnitConfigurationField;
            }
            set {
                this.lDSUnitConfigurationField = value;
                this.RaisePropertyChanged("LDSUnitConfiguration");
            }
        }
        
        /// <remarks/>
        public PelrevanCONEXLDSConfigurationLDS LDS {
            get {
                return this.lDSField;
            }
            set {
                this.lDSField = value;
                this.RaisePropertyChanged("LDS");
            }
        }
        
        /// <remarks/>
        public PelrevanCONEXLDSConfigurationXPS XPS {
            get {
                return this.xPSField;
            }
            set {
                this.xPSField = value;
                this.RaisePropertyChanged("XPS");
            }
        }
        
        /// <remarks/>
        public PelrevanCONEXLDSConfigurationLDSPerformanceVerification LDSPerformanceVerification {
            get {
                return this.lDSPerformanceVerificationField;
            }
            set {
                this.lDSPerformanceVerificationField = value;
                this.RaisePropertyChanged("LDSPerformanceVerification");
            }
        }
        
        /// <remarks/>
        public PelrevanCONEXLDSConfigurationLDSInformation LDSInformation {
            get {
                return this.lDSInformationField;
            }
            set {
                this.lDSInformationField = value;
                this.RaisePropertyChanged("LDSInformation");
            }
        }

        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class PelrevanCONEXLDSConfigurationLoggingConfiguration : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        private string logFileNameField;
        
        private string logPathField;
        
        private byte[] permissionField;
        
        private PelrevanCONEXLDSConfigurationLoggingConfigurationLevel levelField;
        
        public PelrevanCONEXLDSConfigurationLoggingConfiguration() {
            this.logFileNameField = "Pelrevan.CONEXLDS.Log";
            this.logPathField = "\\\\Log";
            this.levelField = PelrevanCONEXLDSConfigurationLoggingConfigurationLevel.Trace;
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        [global::System.ComponentModel.DefaultValueAttribute("\\\\Log")]
        public string LogPath {
            get {
                return this.logPathField;
            }
            set {
                this.logPathField = value;
                this.RaisePropertyChanged("LogPath");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        [global::System.ComponentModel.DefaultValueAttribute(PelrevanCONEXLDSConfigurationLoggingConfigurationLevel.Trace)]
        public PelrevanCONEXLDSConfigurationLoggingConfigurationLevel Level {
            get {
                return this.levelField;
            }
            set {
                this.levelField = value;
                this.RaisePropertyChanged("Level");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute(DataType="hexBinary")]
        public byte[] Permission {
            get {
                return this.permissionField;
            }
            set {
                this.permissionField = value;
                this.RaisePropertyChanged("Permission");
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class PelrevanCONEXLDSConfigurationInstrumentInformation : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        private int pollingIntervalField;
        
        public PelrevanCONEXLDSConfigurationInstrumentInformation() {
            this.pollingIntervalField = 200;
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        [global::System.ComponentModel.DefaultValueAttribute(200)]
        public int PollingInterval {
            get {
                return this.pollingIntervalField;
            }
            set {
                this.pollingIntervalField = value;
                this.RaisePropertyChanged("PollingInterval");
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class PelrevanCONEXLDSConfigurationDiagnostics : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        private int delayField;
        
        public PelrevanCONEXLDSConfigurationDiagnostics() {
            this.delayField = 1000;
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        [global::System.ComponentModel.DefaultValueAttribute(1000)]
        public int Delay {
            get {
                return this.delayField;
            }
            set {
                this.delayField = value;
                this.RaisePropertyChanged("Delay");
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class PelrevanCONEXLDSConfigurationCharts : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        private PelrevanCONEXLDSConfigurationChartsConfiguration configurationField;
        
        private PelrevanCONEXLDSConfigurationChartsPositions positionsField;
        
        public PelrevanCONEXLDSConfigurationCharts() {
        }
        
        /// <remarks/>
        public PelrevanCONEXLDSConfigurationChartsConfiguration Configuration {
            get {
                return this.configurationField;
            }
            set {
                this.configurationField = value;
                this.RaisePropertyChanged("Configuration");
            }
        }
        
        /// <remarks/>
        public PelrevanCONEXLDSConfigurationChartsPositions Positions {
            get {
                return this.positionsField;
            }
            set {
                this.positionsField = value;
                this.RaisePropertyChanged("Positions");
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class PelrevanCONEXLDSConfigurationChartsConfiguration : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        private int bufferDepthField;
        
        public PelrevanCONEXLDSConfigurationChartsConfiguration() {
            this.bufferDepthField = 200;
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        [global::System.ComponentModel.DefaultValueAttribute(200)]
        public int BufferDepth {
            get {
                return this.bufferDepthField;
            }
            set {
                this.bufferDepthField = value;
                this.RaisePropertyChanged("BufferDepth");
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class PelrevanCONEXLDSConfigurationChartsPositions : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        private double xMaxField;
        
        private double xMinField;
        
        private double yMaxField;
        
        private double yMinField;
        
        public PelrevanCONEXLDSConfigurationChartsPositions() {
            this.xMaxField = 2000D;
            this.xMinField = -2000D;
            this.yMaxField = 2000D;
            this.yMinField = -2000D;
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        [global::System.ComponentModel.DefaultValueAttribute(2000)]
        public double XMax {
            get {
                return this.xMaxField;
            }
            set {
                this.xMaxField = value;
                this.RaisePropertyChanged("XMax");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        [global::System.ComponentModel.DefaultValueAttribute(-2000)]
        public double XMin {
            get {
                return this.xMinField;
            }
            set {
                this.xMinField = value;
                this.RaisePropertyChanged("XMin");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        [global::System.ComponentModel.DefaultValueAttribute(2000)]
        public double YMax {
            get {
                return this.yMaxField;
            }
            set {
                this.yMaxField = value;
                this.RaisePropertyChanged("YMax");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        [global::System.ComponentModel.DefaultValueAttribute(-2000)]
        public double YMin {
            get {
                return this.yMinField;
            }
            set {
                this.yMinField = value;
                this.RaisePropertyChanged("YMin");
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class PelrevanCONEXLDSConfigurationModels : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        private PelrevanCONEXLDSConfigurationModelsInstrumentInfo instrumentInfoField;
        
        public PelrevanCONEXLDSConfigurationModels() {
        }
        
        /// <remarks/>
        public PelrevanCONEXLDSConfigurationModelsInstrumentInfo InstrumentInfo {
            get {
                return this.instrumentInfoField;
            }
            set {
                this.instrumentInfoField = value;
                this.RaisePropertyChanged("InstrumentInfo");
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class PelrevanCONEXLDSConfigurationModelsInstrumentInfo : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        private string instrumentTypeField;
        
        private int noOfInstrumentsField;
        
        private string instrument1Field;
        
        private string instrument2Field;
        
        private PelrevanCONEXLDSConfigurationModelsInstrumentInfoCommunicationChannelLDS communicationChannelLDSField;
        
        private PelrevanCONEXLDSConfigurationModelsInstrumentInfoCommunicationChannelXPS communicationChannelXPSField;
        
        public PelrevanCONEXLDSConfigurationModelsInstrumentInfo() {
            this.instrumentTypeField = "CONEX-LDS";
            this.noOfInstrumentsField = 2;
            this.instrument1Field = "CONEX-LDS";
            this.instrument2Field = "XPS";
            this.communicationChannelLDSField = PelrevanCONEXLDSConfigurationModelsInstrumentInfoCommunicationChannelLDS.USB;
            this.communicationChannelXPSField = PelrevanCONEXLDSConfigurationModelsInstrumentInfoCommunicationChannelXPS.TCP;
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        [global::System.ComponentModel.DefaultValueAttribute("CONEX-LDS")]
        public string InstrumentType {
            get {
                return this.instrumentTypeField;
            }
            set {
                this.instrumentTypeField = value;
                this.RaisePropertyChanged("InstrumentType");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        [global::System.ComponentModel.DefaultValueAttribute(2)]
        public int NoOfInstruments {
            get {
                return this.noOfInstrumentsField;
            }
            set {
                this.noOfInstrumentsField = value;
                this.RaisePropertyChanged("NoOfInstruments");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        [global::System.ComponentModel.DefaultValueAttribute("CONEX-LDS")]
        public string Instrument1 {
            get {
                return this.instrument1Field;
            }
            set {
                this.instrument1Field = value;
                this.RaisePropertyChanged("Instrument1");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        [global::System.ComponentModel.DefaultValueAttribute("XPS")]
        public string Instrument2 {
            get {
                return this.instrument2Field;
            }
            set {
                this.instrument2Field = value;
                this.RaisePropertyChanged("Instrument2");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        [global::System.ComponentModel.DefaultValueAttribute(PelrevanCONEXLDSConfigurationModelsInstrumentInfoCommunicationChannelLDS.USB)]
        public PelrevanCONEXLDSConfigurationModelsInstrumentInfoCommunicationChannelLDS CommunicationChannelLDS {
            get {
                return this.communicationChannelLDSField;
            }
            set {
                this.communicationChannelLDSField = value;
                this.RaisePropertyChanged("CommunicationChannelLDS");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        [global::System.ComponentModel.DefaultValueAttribute(PelrevanCONEXLDSConfigurationModelsInstrumentInfoCommunicationChannelXPS.TCP)]
        public PelrevanCONEXLDSConfigurationModelsInstrumentInfoCommunicationChannelXPS CommunicationChannelXPS {
            get {
                return this.communicationChannelXPSField;
            }
            set {
                this.communicationChannelXPSField = value;
                this.RaisePropertyChanged("CommunicationChannelXPS");
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
