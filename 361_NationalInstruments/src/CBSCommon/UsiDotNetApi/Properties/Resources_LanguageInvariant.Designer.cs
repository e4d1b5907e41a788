namespace NationalInstruments.ConfigurationUI.UsiDotNetApi.Properties {
    /// <summary>
    ///   The USI file API's exception messages (written new: the tree holds neither this class nor its table).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources_LanguageInvariant {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources_LanguageInvariant() {
        }

        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("NationalInstruments.ConfigurationUI.UsiDotNetApi.Properties.Resources_LanguageInvariant", typeof(Resources_LanguageInvariant).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string AlreadySetChannelBulkKey => ResourceManager.GetString("AlreadySetChannelBulkKey", resourceCulture);
        public static string AlreadySetChannelGroupKey => ResourceManager.GetString("AlreadySetChannelGroupKey", resourceCulture);
        public static string AlreadySetChannelGroupMatrixKey => ResourceManager.GetString("AlreadySetChannelGroupMatrixKey", resourceCulture);
        public static string AlreadySetChannelGroupParent => ResourceManager.GetString("AlreadySetChannelGroupParent", resourceCulture);
        public static string AlreadySetChannelGroups => ResourceManager.GetString("AlreadySetChannelGroups", resourceCulture);
        public static string AlreadySetChannelKey => ResourceManager.GetString("AlreadySetChannelKey", resourceCulture);
        public static string AlreadySetChannelParent => ResourceManager.GetString("AlreadySetChannelParent", resourceCulture);
        public static string AlreadySetChannels => ResourceManager.GetString("AlreadySetChannels", resourceCulture);
        public static string CGParentMustBeSetFirst => ResourceManager.GetString("CGParentMustBeSetFirst", resourceCulture);
        public static string CNParentMustBeSetFirst => ResourceManager.GetString("CNParentMustBeSetFirst", resourceCulture);
        public static string CountOutOfRange => ResourceManager.GetString("CountOutOfRange", resourceCulture);
        public static string EmptyFilePath => ResourceManager.GetString("EmptyFilePath", resourceCulture);
        public static string EmptyStoreType => ResourceManager.GetString("EmptyStoreType", resourceCulture);
        public static string InvalidCast => ResourceManager.GetString("InvalidCast", resourceCulture);
        public static string InvalidUsiFile => ResourceManager.GetString("InvalidUsiFile", resourceCulture);
        public static string NoFileExtension => ResourceManager.GetString("NoFileExtension", resourceCulture);
        public static string NullFilePath => ResourceManager.GetString("NullFilePath", resourceCulture);
        public static string NullStoreType => ResourceManager.GetString("NullStoreType", resourceCulture);
        public static string PropertyDoesNotExist => ResourceManager.GetString("PropertyDoesNotExist", resourceCulture);
        public static string StartIndexOutOfRange => ResourceManager.GetString("StartIndexOutOfRange", resourceCulture);
        public static string UnavailableMethod => ResourceManager.GetString("UnavailableMethod", resourceCulture);
        public static string UnsupportedOpenMode => ResourceManager.GetString("UnsupportedOpenMode", resourceCulture);
        public static string UsiFileClosed => ResourceManager.GetString("UsiFileClosed", resourceCulture);
    }
}
