namespace NationalInstruments.Core.Resources {
    
    
    /// <summary>
    ///   A strongly-typed resource class for the localized font and layout settings (LocalizedResources.resx).
    /// </summary>
    internal class LocalizedResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("NationalInstruments.Core.Resources.LocalizedResources", typeof(LocalizedResources).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Segoe UI.
        /// </summary>
        internal static string IdeFontFamily {
            get {
                return ResourceManager.GetString("IdeFontFamily", null);
            }
        }
    }
}
