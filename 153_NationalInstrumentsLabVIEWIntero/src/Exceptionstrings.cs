/*
 * Serves the interop library's exception messages from one embedded resource table: each static
 * getter passes its own key, plus the culture field, to a shared ResourceManager that the
 * ResourceManager property creates on its first read and reuses after that. No key is computed:
 * every string is fixed in the getter's own line.
 */
namespace NationalInstruments.LabVIEW.Interop
{
    /// <summary>
    /// The strongly-typed messages of Exceptionstrings.resx. Public, because the generated clients
    /// call its getters and open the same table by its full name.
    /// </summary>
    public class Exceptionstrings
    {
        /// <summary>
        /// Null until the ResourceManager property is first read, then kept for every later lookup.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Handed to every GetString call and assigned nowhere in this class, so while it stays
        /// null each lookup uses the calling thread's current UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// With only an internal constructor, code outside the assembly cannot create an instance;
        /// everything it uses is static.
        /// </summary>
        internal Exceptionstrings()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    // The base name has to match the embedded resource's full name exactly, or the
                    // first GetString call throws MissingManifestResourceException.
                    resourceMan = new global::System.Resources.ResourceManager("NationalInstruments.LabVIEW.Interop.Exceptionstrings", typeof(Exceptionstrings).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// The key string in each getter equals the property's name, spelling included, so renaming
        /// a property without its key, or the reverse, makes GetString return null for the absent
        /// key.
        /// </summary>
        public static string AllocateMemError { get { return ResourceManager.GetString("AllocateMemError", resourceCulture); } }
        public static string CannotConvertObjecttoVariant { get { return ResourceManager.GetString("CannotConvertObjecttoVariant", resourceCulture); } }
        public static string CannotSupportRecursiveArray { get { return ResourceManager.GetString("CannotSupportRecursiveArray", resourceCulture); } }
        public static string FailedinCopyDataTDRPtr { get { return ResourceManager.GetString("FailedinCopyDataTDRPtr", resourceCulture); } }
        public static string FailedinCopyDefForLVDLL { get { return ResourceManager.GetString("FailedinCopyDefForLVDLL", resourceCulture); } }
        public static string FailedinDSSetHandleSize { get { return ResourceManager.GetString("FailedinDSSetHandleSize", resourceCulture); } }
        public static string FailedinFTextToPath { get { return ResourceManager.GetString("FailedinFTextToPath", resourceCulture); } }
        public static string FailedinGetClientCookieJar { get { return ResourceManager.GetString("FailedinGetClientCookieJar", resourceCulture); } }
        public static string FailedinGetClientLVContext { get { return ResourceManager.GetString("FailedinGetClientLVContext", resourceCulture); } }
        public static string FailedinInitLVClient { get { return ResourceManager.GetString("FailedinInitLVClient", resourceCulture); } }
        public static string FailedinLVVariantCreateLVVariantInVariant { get { return ResourceManager.GetString("FailedinLVVariantCreateLVVariantInVariant", resourceCulture); } }
        public static string FailedinLVVariantGetDataPtr { get { return ResourceManager.GetString("FailedinLVVariantGetDataPtr", resourceCulture); } }
        public static string FailedinLVVariantGetType { get { return ResourceManager.GetString("FailedinLVVariantGetType", resourceCulture); } }
        public static string InvaildInputArrayElement { get { return ResourceManager.GetString("InvaildInputArrayElement", resourceCulture); } }
        public static string InvailidInputArray { get { return ResourceManager.GetString("InvailidInputArray", resourceCulture); } }
        public static string InvalidLVClassInstance { get { return ResourceManager.GetString("InvalidLVClassInstance", resourceCulture); } }
        public static string MissingDependency { get { return ResourceManager.GetString("MissingDependency", resourceCulture); } }
        public static string VIError { get { return ResourceManager.GetString("VIError", resourceCulture); } }
        public static string VIErrorInMethod { get { return ResourceManager.GetString("VIErrorInMethod", resourceCulture); } }
    }
}
