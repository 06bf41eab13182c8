/*
 * Serves the localized message texts of the compiled resource set "Resources.Message" as static
 * read-only string properties. Each property sends its own key and the class-wide culture to one
 * shared ResourceManager. That manager is created on first use. Setting Culture therefore changes
 * the language of every later lookup made through this class. No instance is needed: every member
 * is static and the constructor is internal.
 */
namespace Resources {
    
    
    /// <summary>
    /// Adding a message means adding an entry to the resource set and a property here whose key
    /// string matches that entry.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    public class Message {
        /// <summary>
        /// Stays null until the ResourceManager getter first runs; after that every property in
        /// this class shares this one manager.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// Null by default, and a null culture makes each GetString call use the current thread's
        /// UI culture at the moment of the lookup.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Instances would carry no state, since every member is static; the internal constructor
        /// keeps code outside this assembly from creating them.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Message() {
        }

        /// <summary>
        /// Builds the manager only when resourceMan is still null, then returns the cached one on
        /// every later call. The manager itself loads per-culture resource sets on demand and falls
        /// back to parent cultures and then the neutral set.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must equal the embedded resource's namespace-qualified name in
                    // this class's assembly. A mismatch does not fail here but at the first
                    // GetString, as a MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.Message", typeof(Message).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// The field is static, so a value set here applies to all threads and to every later read
        /// from Message, but not to ValidationMsg, which keeps its own culture. For example, with
        /// fr-FR set, a lookup tries fr-FR, then fr, then the neutral resources.
        /// </summary>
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
        /// Every property follows this pattern: it passes its key and resourceCulture to GetString
        /// and returns null when no culture in the fallback chain holds that key. The text is
        /// fetched again on each read and is not cached by this class.
        /// </summary>
        public static string Administrator {
            get {
                return ResourceManager.GetString("Administrator", resourceCulture);
            }
        }

        public static string AllowExists {
            get {
                return ResourceManager.GetString("AllowExists", resourceCulture);
            }
        }

        public static string AlreadyExists {
            get {
                return ResourceManager.GetString("AlreadyExists", resourceCulture);
            }
        }

        public static string AlreadyExistsChild {
            get {
                return ResourceManager.GetString("AlreadyExistsChild", resourceCulture);
            }
        }

        public static string AlreadyExistsParent {
            get {
                return ResourceManager.GetString("AlreadyExistsParent", resourceCulture);
            }
        }

        public static string AlreadyUsed {
            get {
                return ResourceManager.GetString("AlreadyUsed", resourceCulture);
            }
        }

        public static string BanExists {
            get {
                return ResourceManager.GetString("BanExists", resourceCulture);
            }
        }

        public static string BannedUser {
            get {
                return ResourceManager.GetString("BannedUser", resourceCulture);
            }
        }

        public static string Browser {
            get {
                return ResourceManager.GetString("Browser", resourceCulture);
            }
        }

        public static string CheckPRN {
            get {
                return ResourceManager.GetString("CheckPRN", resourceCulture);
            }
        }

        public static string CompanyAvailable {
            get {
                return ResourceManager.GetString("CompanyAvailable", resourceCulture);
            }
        }

        public static string CompanyNotAvailable {
            get {
                return ResourceManager.GetString("CompanyNotAvailable", resourceCulture);
            }
        }

        public static string ConfirmPasswordNotMatch {
            get {
                return ResourceManager.GetString("ConfirmPasswordNotMatch", resourceCulture);
            }
        }

        public static string DeductorSelected {
            get {
                return ResourceManager.GetString("DeductorSelected", resourceCulture);
            }
        }

        /// <summary>
        /// Delete, Save and Update also exist in ValidationMsg, but they are read from a different
        /// resource set, so the same name can yield different text.
        /// </summary>
        public static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }

        public static string ExceedFileLength {
            get {
                return ResourceManager.GetString("ExceedFileLength", resourceCulture);
            }
        }

        /// <summary>
        /// Only the string literal has to match the resource entry; renaming the property alone
        /// leaves the lookup working.
        /// </summary>
        public static string ExceedMaxLengh {
            get {
                return ResourceManager.GetString("ExceedMaxLengh", resourceCulture);
            }
        }

        public static string FileNotFound {
            get {
                return ResourceManager.GetString("FileNotFound", resourceCulture);
            }
        }

        public static string FileTypeNotAllowed {
            get {
                return ResourceManager.GetString("FileTypeNotAllowed", resourceCulture);
            }
        }

        /// <summary>
        /// Inside this class the plain name FormatException refers to this string property and not
        /// to System.FormatException, so code here that needs the exception type must qualify it.
        /// </summary>
        public static string FormatException {
            get {
                return ResourceManager.GetString("FormatException", resourceCulture);
            }
        }

        public static string GroupExist {
            get {
                return ResourceManager.GetString("GroupExist", resourceCulture);
            }
        }

        public static string InvalidCaptcha {
            get {
                return ResourceManager.GetString("InvalidCaptcha", resourceCulture);
            }
        }

        public static string InvalidCurrentPassword {
            get {
                return ResourceManager.GetString("InvalidCurrentPassword", resourceCulture);
            }
        }

        public static string InvalidImage {
            get {
                return ResourceManager.GetString("InvalidImage", resourceCulture);
            }
        }

        public static string LoginFail {
            get {
                return ResourceManager.GetString("LoginFail", resourceCulture);
            }
        }

        public static string NoFieldsRights {
            get {
                return ResourceManager.GetString("NoFieldsRights", resourceCulture);
            }
        }

        public static string NoRights {
            get {
                return ResourceManager.GetString("NoRights", resourceCulture);
            }
        }

        public static string NotFound {
            get {
                return ResourceManager.GetString("NotFound", resourceCulture);
            }
        }

        public static string NotSelected {
            get {
                return ResourceManager.GetString("NotSelected", resourceCulture);
            }
        }

        public static string PasswordUpdated {
            get {
                return ResourceManager.GetString("PasswordUpdated", resourceCulture);
            }
        }

        public static string PasswordWrong {
            get {
                return ResourceManager.GetString("PasswordWrong", resourceCulture);
            }
        }

        public static string RefrentialDataFound {
            get {
                return ResourceManager.GetString("RefrentialDataFound", resourceCulture);
            }
        }

        public static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }

        public static string SaveError {
            get {
                return ResourceManager.GetString("SaveError", resourceCulture);
            }
        }

        public static string SelectionMode {
            get {
                return ResourceManager.GetString("SelectionMode", resourceCulture);
            }
        }

        public static string SendMail {
            get {
                return ResourceManager.GetString("SendMail", resourceCulture);
            }
        }

        public static string TableEmpty {
            get {
                return ResourceManager.GetString("TableEmpty", resourceCulture);
            }
        }

        public static string UnauthorizedUser {
            get {
                return ResourceManager.GetString("UnauthorizedUser", resourceCulture);
            }
        }

        public static string Update {
            get {
                return ResourceManager.GetString("Update", resourceCulture);
            }
        }

        public static string UserAlreadyLogin {
            get {
                return ResourceManager.GetString("UserAlreadyLogin", resourceCulture);
            }
        }

        public static string UserExists {
            get {
                return ResourceManager.GetString("UserExists", resourceCulture);
            }
        }

        public static string UserNotExist {
            get {
                return ResourceManager.GetString("UserNotExist", resourceCulture);
            }
        }

        /// <summary>
        /// Like every property here, this returns the raw stored text; any placeholders in it must
        /// be filled in by the caller.
        /// </summary>
        public static string WordVerification {
            get {
                return ResourceManager.GetString("WordVerification", resourceCulture);
            }
        }
    }
}
