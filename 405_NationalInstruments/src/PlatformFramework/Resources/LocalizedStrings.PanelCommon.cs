// The feature set name of the panel's namespace schema (part 318) that the Designer file's piece of LocalizedStrings does
// not declare (written new, in the Designer's form).
namespace NationalInstruments.PlatformFramework.Resources {
    public partial class LocalizedStrings {
        public static string ParsableNamespaceFeatureName { get { return ResourceManager.GetString("ParsableNamespaceFeatureName", resourceCulture); } }
    }
}
