/*
 * Serves the launcher's and device interfaces' texts by key: every string property asks one shared
 * ResourceManager for the resource whose key matches the property name, passing the culture held
 * in Culture. The manager is created on the first lookup from this assembly's embedded resources
 * and then reused by every later lookup. While Culture is null, each lookup follows the calling
 * thread's current UI culture. No text is cached in the class, so each property read is a fresh
 * lookup.
 */
namespace Pelrevan.CONEXLDS.StandAlone.Properties {
    /// <summary>
    /// Texts of the launcher and the device interfaces (Resources.resx).
    /// </summary>
    internal class Resources {

        /// <summary>
        /// Null until ResourceManager is first read; after that it holds the single manager that
        /// every text property uses.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Stays null unless Culture is set, and a null culture makes GetString use the thread's
        /// CurrentUICulture on each call, so a later change of UI culture shows in later reads.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // ReferenceEquals tests for null without any overloaded equality operator; the
                // manager is built once here and then returned as is.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must be the embedded .resx name, namespace and file together;
                    // if no resources exist under it, GetString throws
                    // MissingManifestResourceException instead of returning a text.
                    resourceMan = new global::System.Resources.ResourceManager("Pelrevan.CONEXLDS.StandAlone.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            // A culture set here overrides the thread's UI culture for every text property at
            // once; setting null returns to following the thread.
            set {
                resourceCulture = value;
            }
        }

        internal static string CommentDefaultMessage {
            get {
                // GetString returns null when neither the chosen culture nor any fallback up to
                // the neutral resources has this key, so callers can receive null.
                return ResourceManager.GetString("CommentDefaultMessage", resourceCulture);
            }
        }

        internal static string CommunicationIsStopped {
            get {
                return ResourceManager.GetString("CommunicationIsStopped", resourceCulture);
            }
        }

        internal static string Communication_Initialization_Fail {
            get {
                return ResourceManager.GetString("Communication_Initialization_Fail", resourceCulture);
            }
        }

        internal static string ControllerStatusConfiguration {
            get {
                return ResourceManager.GetString("ControllerStatusConfiguration", resourceCulture);
            }
        }

        internal static string ControllerStatusMeasurement {
            get {
                return ResourceManager.GetString("ControllerStatusMeasurement", resourceCulture);
            }
        }

        internal static string ControllerStatusNotDefined {
            get {
                return ResourceManager.GetString("ControllerStatusNotDefined", resourceCulture);
            }
        }

        internal static string ControllerStatusReady {
            get {
                return ResourceManager.GetString("ControllerStatusReady", resourceCulture);
            }
        }

        internal static string Error_AppletLaunch {
            get {
                return ResourceManager.GetString("Error_AppletLaunch", resourceCulture);
            }
        }

        internal static string Error_CD_Response_Invalid {
            get {
                return ResourceManager.GetString("Error_CD_Response_Invalid", resourceCulture);
            }
        }

        internal static string Error_EmptyInstrumentList {
            get {
                return ResourceManager.GetString("Error_EmptyInstrumentList", resourceCulture);
            }
        }

        internal static string Error_InCommandExecution {
            get {
                return ResourceManager.GetString("Error_InCommandExecution", resourceCulture);
            }
        }

        internal static string Error_In_Command {
            get {
                return ResourceManager.GetString("Error_In_Command", resourceCulture);
            }
        }

        internal static string Error_Invalid_Device {
            get {
                return ResourceManager.GetString("Error_Invalid_Device", resourceCulture);
            }
        }

        internal static string Error_MultipleInstrumentSelected {
            get {
                return ResourceManager.GetString("Error_MultipleInstrumentSelected", resourceCulture);
            }
        }

        internal static string Error_NoDevices {
            get {
                return ResourceManager.GetString("Error_NoDevices", resourceCulture);
            }
        }

        internal static string Error_Reset_Controller {
            get {
                return ResourceManager.GetString("Error_Reset_Controller", resourceCulture);
            }
        }

        internal static string Error_SelectInstrument {
            get {
                return ResourceManager.GetString("Error_SelectInstrument", resourceCulture);
            }
        }

        internal static string InstrumentType {
            get {
                return ResourceManager.GetString("InstrumentType", resourceCulture);
            }
        }

        internal static string LabelButtonFreeze {
            get {
                return ResourceManager.GetString("LabelButtonFreeze", resourceCulture);
            }
        }

        internal static string LabelButtonResume {
            get {
                return ResourceManager.GetString("LabelButtonResume", resourceCulture);
            }
        }

        /// <summary>
        /// The key string is the property name, as everywhere here; renaming a property or a .resx
        /// entry without the other leaves the compiler silent and the lookup returning null.
        /// </summary>
        internal static string RS {
            get {
                return ResourceManager.GetString("RS", resourceCulture);
            }
        }

        internal static string Reset_Controller_Success {
            get {
                return ResourceManager.GetString("Reset_Controller_Success", resourceCulture);
            }
        }

        internal static string Success {
            get {
                return ResourceManager.GetString("Success", resourceCulture);
            }
        }

        internal static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }

        internal static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }

        internal static string WarningLaserON {
            get {
                return ResourceManager.GetString("WarningLaserON", resourceCulture);
            }
        }
    }
}
