// The strings the compiler's messages read (written new, in the Designer's form).
namespace NationalInstruments.PlatformFramework.Resources {
    public partial class LocalizedStrings {
        /// <summary>
        /// Each getter looks its string up under a key equal to its own name, in resourceCulture,
        /// so renaming a property means renaming the key in the table as well.
        /// </summary>
        public static string OutOfSyncWithLinkedContextError { get { return ResourceManager.GetString("OutOfSyncWithLinkedContextError", resourceCulture); } }
        public static string TypePickerControl_ComplexFloatingPointName { get { return ResourceManager.GetString("TypePickerControl_ComplexFloatingPointName", resourceCulture); } }
        /// <summary>
        /// A key absent from the table makes GetString return null rather than throw.
        /// </summary>
        public static string StockTypeAssets_IntegerTypeName { get { return ResourceManager.GetString("StockTypeAssets_IntegerTypeName", resourceCulture); } }
        public static string StockTypeAssets_ClusterTypeName { get { return ResourceManager.GetString("StockTypeAssets_ClusterTypeName", resourceCulture); } }
    }
}
