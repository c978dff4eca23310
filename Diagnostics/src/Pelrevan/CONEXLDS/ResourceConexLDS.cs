/*
 * Exposes strings from this assembly's embedded resource table as static properties, and each
 * getter passes its key and the Culture override to one lazily created ResourceManager. While
 * Culture is null, lookups follow the calling thread's CurrentUICulture; setting it redirects
 * every later lookup in the process.
 */
using System.Reflection;

namespace Pelrevan.CONEXLDS {
    /// <summary>
    /// Strongly typed accessor over the embedded resource table
    /// "Pelrevan.CONEXLDS.ResourceConexLDS". Each property returns the localized string for its key,
    /// or null when the key is absent for every culture in the fallback chain.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ResourceConexLDS {

        /// <summary>
        /// Built on the first read of ResourceManager and reused by every property afterwards.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// Every other member is static, so no instance is needed to read a resource.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ResourceConexLDS() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // No lock surrounds this check, so threads that arrive together on first use may
                // each create a manager; the last assignment is kept, and either manager reads the
                // same table.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the manifest resource name compiled into the
                    // assembly, otherwise GetString throws MissingManifestResourceException on the
                    // first lookup.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pelrevan.CONEXLDS.ResourceConexLDS", typeof(ResourceConexLDS).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Each read performs a fresh lookup rather than keeping the string, so a Culture change
        /// shows on the next read of any property.
        /// </summary>
        internal static string CMD_TS {
            get {
                return ResourceManager.GetString("CMD_TS", resourceCulture);
            }
        }

        internal static string CMD_VE {
            get {
                return ResourceManager.GetString("CMD_VE", resourceCulture);
            }
        }

        /// <summary>
        /// Keys are matched as exact text, so Error_001 and Error_0011 are separate entries, and
        /// each property name equals the key it reads.
        /// </summary>
        internal static string Error_001 {
            get {
                return ResourceManager.GetString("Error_001", resourceCulture);
            }
        }

        internal static string Error_0011 {
            get {
                return ResourceManager.GetString("Error_0011", resourceCulture);
            }
        }

        internal static string Error_002 {
            get {
                return ResourceManager.GetString("Error_002", resourceCulture);
            }
        }

        internal static string Error_0021 {
            get {
                return ResourceManager.GetString("Error_0021", resourceCulture);
            }
        }

        internal static string Error_003 {
            get {
                return ResourceManager.GetString("Error_003", resourceCulture);
            }
        }

        internal static string Error_0031 {
            get {
                return ResourceManager.GetString("Error_0031", resourceCulture);
            }
        }

        internal static string Error_004 {
            get {
                return ResourceManager.GetString("Error_004", resourceCulture);
            }
        }

        internal static string Error_005 {
            get {
                return ResourceManager.GetString("Error_005", resourceCulture);
            }
        }

        internal static string Error_006 {
            get {
                return ResourceManager.GetString("Error_006", resourceCulture);
            }
        }

        internal static string Error_007 {
            get {
                return ResourceManager.GetString("Error_007", resourceCulture);
            }
        }

        /// <summary>
        /// The letter in these keys is part of the key text, so renaming an entry in the resource
        /// file without changing the string here makes the property return null.
        /// </summary>
        internal static string Error_00B1 {
            get {
                return ResourceManager.GetString("Error_00B1", resourceCulture);
            }
        }

        internal static string Error_00B2 {
            get {
                return ResourceManager.GetString("Error_00B2", resourceCulture);
            }
        }

        internal static string Error_00C1 {
            get {
                return ResourceManager.GetString("Error_00C1", resourceCulture);
            }
        }

        internal static string Error_00C2 {
            get {
                return ResourceManager.GetString("Error_00C2", resourceCulture);
            }
        }

        internal static string Error_00C3 {
            get {
                return ResourceManager.GetString("Error_00C3", resourceCulture);
            }
        }

        internal static string Error_00C4 {
            get {
                return ResourceManager.GetString("Error_00C4", resourceCulture);
            }
        }

        internal static string Error_00D1 {
            get {
                return ResourceManager.GetString("Error_00D1", resourceCulture);
            }
        }

        internal static string Error_00D2 {
            get {
                return ResourceManager.GetString("Error_00D2", resourceCulture);
            }
        }

        internal static string Error_00D3 {
            get {
                return ResourceManager.GetString("Error_00D3", resourceCulture);
            }
        }

        internal static string Error_00D4 {
            get {
                return ResourceManager.GetString("Error_00D4", resourceCulture);
            }
        }

        internal static string Info_end_CMD {
            get {
                return ResourceManager.GetString("Info_end_CMD", resourceCulture);
            }
        }

        internal static string Info_start_CMD {
            get {
                return ResourceManager.GetString("Info_start_CMD", resourceCulture);
            }
        }

        /// <summary>
        /// The suffix after Info_State is only key text: Info_State0A and Info_State10 are
        /// unrelated entries, and a missing one never falls back to another.
        /// </summary>
        internal static string Info_State0A {
            get {
                return ResourceManager.GetString("Info_State0A", resourceCulture);
            }
        }

        internal static string Info_State0B {
            get {
                return ResourceManager.GetString("Info_State0B", resourceCulture);
            }
        }

        internal static string Info_State0C {
            get {
                return ResourceManager.GetString("Info_State0C", resourceCulture);
            }
        }

        internal static string Info_State0D {
            get {
                return ResourceManager.GetString("Info_State0D", resourceCulture);
            }
        }

        internal static string Info_State0E {
            get {
                return ResourceManager.GetString("Info_State0E", resourceCulture);
            }
        }

        internal static string Info_State0F {
            get {
                return ResourceManager.GetString("Info_State0F", resourceCulture);
            }
        }

        internal static string Info_State10 {
            get {
                return ResourceManager.GetString("Info_State10", resourceCulture);
            }
        }

        internal static string Info_State14 {
            get {
                return ResourceManager.GetString("Info_State14", resourceCulture);
            }
        }

        internal static string Info_State1E {
            get {
                return ResourceManager.GetString("Info_State1E", resourceCulture);
            }
        }

        internal static string Info_State28 {
            get {
                return ResourceManager.GetString("Info_State28", resourceCulture);
            }
        }

        internal static string Info_State32 {
            get {
                return ResourceManager.GetString("Info_State32", resourceCulture);
            }
        }

        internal static string Info_State33 {
            get {
                return ResourceManager.GetString("Info_State33", resourceCulture);
            }
        }

        internal static string Info_State34 {
            get {
                return ResourceManager.GetString("Info_State34", resourceCulture);
            }
        }

        internal static string Info_State3C {
            get {
                return ResourceManager.GetString("Info_State3C", resourceCulture);
            }
        }

        internal static string Info_State3D {
            get {
                return ResourceManager.GetString("Info_State3D", resourceCulture);
            }
        }

        internal static string QMark {
            get {
                return ResourceManager.GetString("QMark", resourceCulture);
            }
        }
    }
}
