namespace NationalInstruments.Core
{
    // Written new (no part declares it): the type that names this assembly (NationalInstruments.PlatformFramework) to
    // ResourceHelpers and ResourceUri when its resources are loaded, e.g. by 318's VisualDefinitionDocumentCommands. In
    // NationalInstruments.Core, the namespace that all its users import (318's and 309's placeholder models import no other).

    /// <summary>Names the platform framework's assembly for loading its resources.</summary>
    public static class PlatformFrameworkResourceKey
    {
        /// <summary>Gets the key of the style of a tool bar's drop-down buttons (looked up in the application's
        /// resources; a button keeps its own style when none is found).</summary>
        public static System.Windows.ComponentResourceKey DropDownForToolBarStyle =>
            new System.Windows.ComponentResourceKey(typeof(PlatformFrameworkResourceKey), nameof(DropDownForToolBarStyle));

        /// <summary>Gets the key of the style of a configuration pane's drop-down buttons (looked up in the application's
        /// resources, as 309's type definition header does; a button keeps its own style when none is found).</summary>
        public static System.Windows.ComponentResourceKey DropDownForConfigurationPaneStyle =>
            new System.Windows.ComponentResourceKey(typeof(PlatformFrameworkResourceKey), nameof(DropDownForConfigurationPaneStyle));
    }
}
