/*
 * Serves the validation texts of the resource set "Resources.ValidationMsg" in the same way as
 * Message does. It has its own lazily created ResourceManager and its own culture field. Setting
 * Culture here does not affect Message.
 */
namespace Resources {
    
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    public class ValidationMsg {
        /// <summary>
        /// Separate from Message's manager, so the two classes never share a cache or a resource
        /// set.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ValidationMsg() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // Must match the embedded resource name for this set; the same assembly as
                    // Message is searched, under a different base name.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.ValidationMsg", typeof(ValidationMsg).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Each property returns null when its key is missing in every culture of the fallback
        /// chain.
        /// </summary>
        public static string AllowOnlyOne {
            get {
                return ResourceManager.GetString("AllowOnlyOne", resourceCulture);
            }
        }

        public static string AlreadyExist {
            get {
                return ResourceManager.GetString("AlreadyExist", resourceCulture);
            }
        }

        /// <summary>
        /// Reads its text from this class's resource set, not from Message.Delete, so the text may
        /// differ.
        /// </summary>
        public static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }

        public static string EnterCinNumber {
            get {
                return ResourceManager.GetString("EnterCinNumber", resourceCulture);
            }
        }

        public static string Mergeerror {
            get {
                return ResourceManager.GetString("Mergeerror", resourceCulture);
            }
        }

        public static string Mergesuccessfully {
            get {
                return ResourceManager.GetString("Mergesuccessfully", resourceCulture);
            }
        }

        public static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }

        public static string SelectClientNotDelete {
            get {
                return ResourceManager.GetString("SelectClientNotDelete", resourceCulture);
            }
        }

        public static string Update {
            get {
                return ResourceManager.GetString("Update", resourceCulture);
            }
        }
    }
}
