namespace NationalInstruments.Core.Resources {
    
    
    /// <summary>
    ///   A strongly-typed resource class for the strings that do not vary with the culture (LanguageInvariantResources.resx).
    /// </summary>
    internal class LanguageInvariantResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("NationalInstruments.Core.Resources.LanguageInvariantResources", typeof(LanguageInvariantResources).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NationalInstruments.
        /// </summary>
        internal static string NationalInstruments {
            get {
                return ResourceManager.GetString("NationalInstruments", null);
            }
        }
    }
}
