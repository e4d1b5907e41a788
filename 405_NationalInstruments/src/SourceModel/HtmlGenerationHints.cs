using System;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Hints given by the executor of the conversion of a panel to UI code as to what the options are.
    /// </summary>
    [Flags]
    public enum HtmlGenerationHints : long
    {
        /// <summary>No hint: the panel's controls are generated as JSON properties.</summary>
        None = 0,

        /// <summary>The controls are generated as HTML elements with attributes and CSS styles.</summary>
        HtmlGeneration = 1,

        /// <summary>The HTML is generated for the panel's editor.</summary>
        ForEditor = 2,

        /// <summary>The styles are written inline on the elements.</summary>
        RequiresInlineStyles = 4,

        /// <summary>The JSON of a panel is generated for an end point (362's axes then write the time epoch's offset).</summary>
        EndPoint = 8,

        /// <summary>The properties are written as HTML attributes (rather than as JSON).</summary>
        GenerateHtmlProperties = 16,

        /// <summary>The elements are named by their code identifiers (compiled names) rather than their display names.</summary>
        UseCodeIdentifiers = 32,

        /// <summary>The HTML is generated for the running panel, which names its elements by their code identifiers.</summary>
        Runtime = 64 | UseCodeIdentifiers,

        // Values 351's nodes name (plain values; nothing here gives them behaviour of their own).
        DisableBindings = 1 << 7,
        ClearTransformPropertyForRotationRadius = 1 << 8,
        NoClientSideCodeSupport = 1 << 9,

        /// <summary>The HTML is generated for a preview (219's flexible layout components write no resize data).</summary>
        PreviewMode = 1 << 10,

        // Values 219's HTML models and view models name (plain values, as above).
        UserInteraction = 1 << 11,
        IncludeElementDependencies = 1 << 12,
        UseFlatDataStructure = 1 << 13,
        IncludeOnlySetProperties = 1 << 14,
        ForceValueGeneration = 1 << 15,
        FlaggedAsInternalProperty = 1 << 16,
        // Named by 219's view models (in-process values).
        Dynamic = 1 << 17,
        HtmlDead = 1 << 18,
        ForFrontPanel = 1 << 19,
        HasConnectionHelper = 1 << 20,
        ResourceReferencesSupported = 1 << 21,
        IncludeRecursive = 1 << 22,
        LVIConsumingRuntime = 1 << 23,
        IncludeAllDispatchables = 1 << 24,
        ForRuntimeHtml = 1 << 25,
        BundleResourcesForLocalPage = 1 << 26,
        SetViaCachedPropertyQueue = 1 << 27,
        SerializeDefaultValues = 1 << 28,
        PreferGenericProperties = 1 << 29,
        ExecutionHints = 1 << 30,
        CdfProperty = 1L << 31,
        // Named by 235's HTML panel's control generator (in-process, set by nothing in the tree; no number given).
        GenerateJsonObject = 1L << 32,
        // Named by 351's native front panel view model: the JSON is for the running panel's update (number not in the tree).
        PanelRuntime = 1L << 33,
        // Named by 235's HTML panel control view model for its class attributes' JSON (in-process; number not in the tree).
        NamespacesInGlobalAttributes = 1L << 34,
        // 235's HTML front panel view model: property JSON sent to the editor's browser, as 219's view models send with ForEditor.
        HtmlBrowser = ForEditor,
    }

    /// <summary>
    /// Tests of <see cref="HtmlGenerationHints"/>.
    /// </summary>
    public static class HtmlGenerationHintsExtensions
    {
        /// <summary>
        /// Gets whether all the given flags are set.
        /// </summary>
        /// <param name="hints">The hints.</param>
        /// <param name="flags">The flags.</param>
        /// <returns>Whether they are.</returns>
        public static bool AreFlagsSet(this HtmlGenerationHints hints, HtmlGenerationHints flags)
        {
            return (hints & flags) == flags;
        }
    }

    /// <summary>
    /// Where a generated HTML property is written.
    /// </summary>
    public enum HtmlAttributeLocation
    {
        /// <summary>As an attribute of the element.</summary>
        Attribute,

        /// <summary>As a CSS property of the element's style.</summary>
        Css,

        /// <summary>In the style definition of the element.</summary>
        Style,

        /// <summary>On a sibling element.</summary>
        Sibling
    }
}
