namespace NationalInstruments.Core
{
    // Written new (no part declares it): the type that names this assembly (NationalInstruments.PlatformFramework) to
    // ResourceHelpers and ResourceUri when its resources are loaded, e.g. by 318's VisualDefinitionDocumentCommands. In
    // NationalInstruments.Core, the namespace that all its users import (318's and 309's placeholder models import no other).

    /// <summary>Names the platform framework's assembly for loading its resources.</summary>
    public static class PlatformFrameworkResourceKey
    {
    }
}
