namespace Pelrevan.CONEXLDS.Properties {
    /// <summary>
    /// Texts of the applet window and its tabs (Resources.resx).
    /// </summary>
    internal class Resources {

        /// <summary>
        /// Cached manager. It is created on the first read of ResourceManager and reused for every
        /// later lookup in this class.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Culture passed to every lookup. While it is null, ResourceManager uses the current
        /// thread's UI culture each time a property is read, so the texts follow whatever culture
        /// is current at that moment.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // This check makes loading lazy: no resource set is opened until the first text is
                // requested.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must equal the namespace-qualified name of the embedded
                    // Resources.resx. If the file or its namespace is renamed without updating
                    // this literal, every lookup throws MissingManifestResourceException. Assembly
                    // here is Type.Assembly, reached through typeof, not the string property named
                    // Assembly further down.
                    resourceMan = new global::System.Resources.ResourceManager("Pelrevan.CONEXLDS.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// This culture is used only by this class. The StandAlone Resources class keeps its own,
        /// so both must be set to switch every text to one language.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            // A new value affects only texts read afterwards. Strings already copied onto controls
            // keep the old language until they are read again. Setting null returns to the
            // thread's UI culture.
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Each property passes its key as a literal that must match the resx entry name exactly,
        /// including case. When no culture in the fallback chain holds the key, GetString returns
        /// null rather than throwing, so a mismatch shows up as a missing text, not an error.
        /// </summary>
        internal static string AcquisitionDynamic {
            get {
                return ResourceManager.GetString("AcquisitionDynamic", resourceCulture);
            }
        }

        internal static string AcquisitionManual {
            get {
                return ResourceManager.GetString("AcquisitionManual", resourceCulture);
            }
        }

        internal static string AcquisitionNbDatas {
            get {
                return ResourceManager.GetString("AcquisitionNbDatas", resourceCulture);
            }
        }

        internal static string AcquisitionSeconds {
            get {
                return ResourceManager.GetString("AcquisitionSeconds", resourceCulture);
            }
        }

        internal static string AcquisitionXPoints {
            get {
                return ResourceManager.GetString("AcquisitionXPoints", resourceCulture);
            }
        }

        internal static string AcquisitionXY {
            get {
                return ResourceManager.GetString("AcquisitionXY", resourceCulture);
            }
        }

        internal static string AcquisitionXYPoints {
            get {
                return ResourceManager.GetString("AcquisitionXYPoints", resourceCulture);
            }
        }

        internal static string AcquisitionXandY {
            get {
                return ResourceManager.GetString("AcquisitionXandY", resourceCulture);
            }
        }

        internal static string AcquisitionXpsDone {
            get {
                return ResourceManager.GetString("AcquisitionXpsDone", resourceCulture);
            }
        }

        internal static string AcquisitionXpsFailed {
            get {
                return ResourceManager.GetString("AcquisitionXpsFailed", resourceCulture);
            }
        }

        internal static string AcquisitionYPoints {
            get {
                return ResourceManager.GetString("AcquisitionYPoints", resourceCulture);
            }
        }

        /// <summary>
        /// Returns the text stored under this key in the resx, not a value read from the loaded
        /// assembly's attributes.
        /// </summary>
        internal static string Assembly {
            get {
                return ResourceManager.GetString("Assembly", resourceCulture);
            }
        }

        /// <summary>
        /// Like Assembly, this is a stored text and does not change when the build version changes.
        /// </summary>
        internal static string AssemblyVersion {
            get {
                return ResourceManager.GetString("AssemblyVersion", resourceCulture);
            }
        }

        /// <summary>
        /// Inside this class the simple name CONEXLDS resolves to this property before the
        /// namespace segment. Code placed here must use a qualified name to reach the namespace.
        /// </summary>
        internal static string CONEXLDS {
            get {
                return ResourceManager.GetString("CONEXLDS", resourceCulture);
            }
        }

        internal static string CalibrationCheckingDate {
            get {
                return ResourceManager.GetString("CalibrationCheckingDate", resourceCulture);
            }
        }

        internal static string CalibrationCoefficientX {
            get {
                return ResourceManager.GetString("CalibrationCoefficientX", resourceCulture);
            }
        }

        internal static string CalibrationCoefficientY {
            get {
                return ResourceManager.GetString("CalibrationCoefficientY", resourceCulture);
            }
        }

        internal static string CalibrationEnd {
            get {
                return ResourceManager.GetString("CalibrationEnd", resourceCulture);
            }
        }

        internal static string CalibrationError {
            get {
                return ResourceManager.GetString("CalibrationError", resourceCulture);
            }
        }

        internal static string CalibrationManufacturerDate {
            get {
                return ResourceManager.GetString("CalibrationManufacturerDate", resourceCulture);
            }
        }

        internal static string CalibrationReferenceAngleLabel {
            get {
                return ResourceManager.GetString("CalibrationReferenceAngleLabel", resourceCulture);
            }
        }

        internal static string CalibrationSerialNumber {
            get {
                return ResourceManager.GetString("CalibrationSerialNumber", resourceCulture);
            }
        }

        /// <summary>
        /// The step number is part of the key. Each step needs its own resx entry and property, and
        /// the four steps plus the initial one are independent lookups.
        /// </summary>
        internal static string CalibrationStep1 {
            get {
                return ResourceManager.GetString("CalibrationStep1", resourceCulture);
            }
        }

        internal static string CalibrationStep2 {
            get {
                return ResourceManager.GetString("CalibrationStep2", resourceCulture);
            }
        }

        internal static string CalibrationStep3 {
            get {
                return ResourceManager.GetString("CalibrationStep3", resourceCulture);
            }
        }

        internal static string CalibrationStep4 {
            get {
                return ResourceManager.GetString("CalibrationStep4", resourceCulture);
            }
        }

        internal static string CalibrationStepInitial {
            get {
                return ResourceManager.GetString("CalibrationStepInitial", resourceCulture);
            }
        }

        internal static string CalibrationSuccessful {
            get {
                return ResourceManager.GetString("CalibrationSuccessful", resourceCulture);
            }
        }

        internal static string Command_Response {
            get {
                return ResourceManager.GetString("Command_Response", resourceCulture);
            }
        }

        internal static string Comment {
            get {
                return ResourceManager.GetString("Comment", resourceCulture);
            }
        }

        internal static string CommentDefaultMessage {
            get {
                return ResourceManager.GetString("CommentDefaultMessage", resourceCulture);
            }
        }

        internal static string CommunicationIsStopped {
            get {
                return ResourceManager.GetString("CommunicationIsStopped", resourceCulture);
            }
        }

        internal static string Config_Save {
            get {
                return ResourceManager.GetString("Config_Save", resourceCulture);
            }
        }

        internal static string Connect {
            get {
                return ResourceManager.GetString("Connect", resourceCulture);
            }
        }

        internal static string Controller_CONEXLDS_Version {
            get {
                return ResourceManager.GetString("Controller_CONEXLDS_Version", resourceCulture);
            }
        }

        internal static string Controller_XPS_Version {
            get {
                return ResourceManager.GetString("Controller_XPS_Version", resourceCulture);
            }
        }

        internal static string Copyright {
            get {
                return ResourceManager.GetString("Copyright", resourceCulture);
            }
        }

        internal static string DeviceNotExpected {
            get {
                return ResourceManager.GetString("DeviceNotExpected", resourceCulture);
            }
        }

        internal static string DeviceNotExpectedMessage {
            get {
                return ResourceManager.GetString("DeviceNotExpectedMessage", resourceCulture);
            }
        }

        internal static string Diagnostics {
            get {
                return ResourceManager.GetString("Diagnostics", resourceCulture);
            }
        }

        internal static string Disconnect {
            get {
                return ResourceManager.GetString("Disconnect", resourceCulture);
            }
        }

        internal static string Error_ComponentID {
            get {
                return ResourceManager.GetString("Error_ComponentID", resourceCulture);
            }
        }

        internal static string Error_Config_File {
            get {
                return ResourceManager.GetString("Error_Config_File", resourceCulture);
            }
        }

        internal static string Error_FileOpen {
            get {
                return ResourceManager.GetString("Error_FileOpen", resourceCulture);
            }
        }

        internal static string Error_InCommandExecution {
            get {
                return ResourceManager.GetString("Error_InCommandExecution", resourceCulture);
            }
        }

        internal static string Error_Init_Fail {
            get {
                return ResourceManager.GetString("Error_Init_Fail", resourceCulture);
            }
        }

        internal static string Error_Path {
            get {
                return ResourceManager.GetString("Error_Path", resourceCulture);
            }
        }

        internal static string Executing_Command {
            get {
                return ResourceManager.GetString("Executing_Command", resourceCulture);
            }
        }

        /// <summary>
        /// Stored text like AssemblyVersion; nothing here ties it to the file's actual version
        /// resource.
        /// </summary>
        internal static string FileVersion {
            get {
                return ResourceManager.GetString("FileVersion", resourceCulture);
            }
        }

        internal static string InitializeFailed {
            get {
                return ResourceManager.GetString("InitializeFailed", resourceCulture);
            }
        }

        internal static string Initialized {
            get {
                return ResourceManager.GetString("Initialized", resourceCulture);
            }
        }

        internal static string Instrument_Key_LDS {
            get {
                return ResourceManager.GetString("Instrument_Key_LDS", resourceCulture);
            }
        }

        internal static string Instrument_Key_XPS {
            get {
                return ResourceManager.GetString("Instrument_Key_XPS", resourceCulture);
            }
        }

        internal static string LabelButtonDynamicTrigger {
            get {
                return ResourceManager.GetString("LabelButtonDynamicTrigger", resourceCulture);
            }
        }

        internal static string LabelButtonLaserOFF {
            get {
                return ResourceManager.GetString("LabelButtonLaserOFF", resourceCulture);
            }
        }

        internal static string LabelButtonLaserON {
            get {
                return ResourceManager.GetString("LabelButtonLaserON", resourceCulture);
            }
        }

        internal static string LabelButtonStop {
            get {
                return ResourceManager.GetString("LabelButtonStop", resourceCulture);
            }
        }

        internal static string Load_Config {
            get {
                return ResourceManager.GetString("Load_Config", resourceCulture);
            }
        }

        /// <summary>
        /// The key keeps this spelling. Correcting only the property's literal, or only the resx
        /// entry name, makes the lookup return null.
        /// </summary>
        internal static string Log_Initialze {
            get {
                return ResourceManager.GetString("Log_Initialze", resourceCulture);
            }
        }

        internal static string LowPassFilterMilliseconds {
            get {
                return ResourceManager.GetString("LowPassFilterMilliseconds", resourceCulture);
            }
        }

        internal static string MainX {
            get {
                return ResourceManager.GetString("MainX", resourceCulture);
            }
        }

        internal static string MessageApplyNewConfiguration {
            get {
                return ResourceManager.GetString("MessageApplyNewConfiguration", resourceCulture);
            }
        }

        internal static string MessageBufferCapacity {
            get {
                return ResourceManager.GetString("MessageBufferCapacity", resourceCulture);
            }
        }

        internal static string MessageBufferFull {
            get {
                return ResourceManager.GetString("MessageBufferFull", resourceCulture);
            }
        }

        internal static string MessageConfigAlreadyExist {
            get {
                return ResourceManager.GetString("MessageConfigAlreadyExist", resourceCulture);
            }
        }

        internal static string MessageConfigEmpty {
            get {
                return ResourceManager.GetString("MessageConfigEmpty", resourceCulture);
            }
        }

        internal static string MessageGoingToConfigurationMode {
            get {
                return ResourceManager.GetString("MessageGoingToConfigurationMode", resourceCulture);
            }
        }

        internal static string MessageLaserOFF {
            get {
                return ResourceManager.GetString("MessageLaserOFF", resourceCulture);
            }
        }

        internal static string MessageRemoveAll {
            get {
                return ResourceManager.GetString("MessageRemoveAll", resourceCulture);
            }
        }

        internal static string MessageUpdate {
            get {
                return ResourceManager.GetString("MessageUpdate", resourceCulture);
            }
        }

        internal static string MessageUpdateOF {
            get {
                return ResourceManager.GetString("MessageUpdateOF", resourceCulture);
            }
        }

        internal static string MessageUpdateOF_NotReady {
            get {
                return ResourceManager.GetString("MessageUpdateOF_NotReady", resourceCulture);
            }
        }

        internal static string MessageUpdateOF_Ready {
            get {
                return ResourceManager.GetString("MessageUpdateOF_Ready", resourceCulture);
            }
        }

        internal static string NbPoints {
            get {
                return ResourceManager.GetString("NbPoints", resourceCulture);
            }
        }

        internal static string Period {
            get {
                return ResourceManager.GetString("Period", resourceCulture);
            }
        }

        internal static string Property {
            get {
                return ResourceManager.GetString("Property", resourceCulture);
            }
        }

        internal static string Reading_Command_File {
            get {
                return ResourceManager.GetString("Reading_Command_File", resourceCulture);
            }
        }

        internal static string Send_Command {
            get {
                return ResourceManager.GetString("Send_Command", resourceCulture);
            }
        }

        internal static string Setup {
            get {
                return ResourceManager.GetString("Setup", resourceCulture);
            }
        }

        internal static string Supported_Models {
            get {
                return ResourceManager.GetString("Supported_Models", resourceCulture);
            }
        }

        internal static string TitleUpdateOF {
            get {
                return ResourceManager.GetString("TitleUpdateOF", resourceCulture);
            }
        }

        internal static string TitleWarningDialogBox {
            get {
                return ResourceManager.GetString("TitleWarningDialogBox", resourceCulture);
            }
        }

        internal static string WaitingMessage {
            get {
                return ResourceManager.GetString("WaitingMessage", resourceCulture);
            }
        }

        internal static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }

        internal static string WarningLaserClass2 {
            get {
                return ResourceManager.GetString("WarningLaserClass2", resourceCulture);
            }
        }

        internal static string XPSWaitingMessage {
            get {
                return ResourceManager.GetString("XPSWaitingMessage", resourceCulture);
            }
        }
    }
}
