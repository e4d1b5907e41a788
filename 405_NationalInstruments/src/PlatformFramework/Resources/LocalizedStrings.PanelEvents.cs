// The strings the panel's diagram events (part 318) read that the Designer file's piece of LocalizedStrings does not
// declare (written new, in the Designer's form).
namespace NationalInstruments.PlatformFramework.Resources {
    public partial class LocalizedStrings {
        public static string EventDataDiscardField { get { return ResourceManager.GetString("EventDataDiscardField", resourceCulture); } }
        public static string PanelControl_CategoryName { get { return ResourceManager.GetString("PanelControl_CategoryName", resourceCulture); } }
    }
}
