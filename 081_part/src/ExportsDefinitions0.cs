/*
 * Builds composition export definitions for a given part definition, one definition per method.
 * Each method packs a contract name, a metadata dictionary and an integer Accessors value into a
 * key/value dictionary. It hands that dictionary and the part definition to
 * CachingStub0.CreateExportDefinition and returns the result as a one-element array. The methods
 * share no state and may be called in any order, because each call builds fresh dictionaries and a
 * fresh array. In every method the contract name equals the ExportTypeIdentity metadata entry, so
 * changing one without the other makes them disagree.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
/// <summary>
/// Holds only static methods and no fields, so nothing carries over from one call to the next.
/// </summary>
internal static class ExportsDefinitions0
{
        /// <summary>
        /// Describes one IDiagnosticCommand export. Its Accessors value is the only input that sets
        /// it apart from ab through ae, which share the same contract and metadata.
        /// </summary>
        internal static IEnumerable<ExportDefinition> aa(ComposablePartDefinition partDefinition)
        {
            // Create3 takes three key/value pairs in order (ContractName, Metadata, Accessors),
            // and the nested Create1 supplies metadata with the single ExportTypeIdentity pair.
            return new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.PlatformFramework.Diagnostics.IDiagnosticCommand", "Metadata", StandardDictionaryGeneratorStub.Create1("ExportTypeIdentity", "NationalInstruments.PlatformFramework.Diagnostics.IDiagnosticCommand"), "Accessors", (object)33554438))};
        }

        /// <summary>
        /// Differs from aa only in its Accessors value, so a change to the shared contract or
        /// metadata has to be repeated in all five IDiagnosticCommand methods.
        /// </summary>
        internal static IEnumerable<ExportDefinition> ab(ComposablePartDefinition partDefinition)
        {
            return new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.PlatformFramework.Diagnostics.IDiagnosticCommand", "Metadata", StandardDictionaryGeneratorStub.Create1("ExportTypeIdentity", "NationalInstruments.PlatformFramework.Diagnostics.IDiagnosticCommand"), "Accessors", (object)33554439))};
        }

        /// <summary>
        /// Same contract and metadata as aa, with its own Accessors value.
        /// </summary>
        internal static IEnumerable<ExportDefinition> ac(ComposablePartDefinition partDefinition)
        {
            return new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.PlatformFramework.Diagnostics.IDiagnosticCommand", "Metadata", StandardDictionaryGeneratorStub.Create1("ExportTypeIdentity", "NationalInstruments.PlatformFramework.Diagnostics.IDiagnosticCommand"), "Accessors", (object)33554440))};
        }

        /// <summary>
        /// Same contract and metadata as aa, with its own Accessors value.
        /// </summary>
        internal static IEnumerable<ExportDefinition> ad(ComposablePartDefinition partDefinition)
        {
            return new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.PlatformFramework.Diagnostics.IDiagnosticCommand", "Metadata", StandardDictionaryGeneratorStub.Create1("ExportTypeIdentity", "NationalInstruments.PlatformFramework.Diagnostics.IDiagnosticCommand"), "Accessors", (object)33554441))};
        }

        /// <summary>
        /// Last of the five IDiagnosticCommand exports; its Accessors value does not follow
        /// directly after ad's, so these values cannot be worked out by counting up from aa.
        /// </summary>
        internal static IEnumerable<ExportDefinition> ae(ComposablePartDefinition partDefinition)
        {
            return new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.PlatformFramework.Diagnostics.IDiagnosticCommand", "Metadata", StandardDictionaryGeneratorStub.Create1("ExportTypeIdentity", "NationalInstruments.PlatformFramework.Diagnostics.IDiagnosticCommand"), "Accessors", (object)33554443))};
        }

        /// <summary>
        /// Exports under the DeclareDiagnostics contract, again with only the type identity as
        /// metadata.
        /// </summary>
        internal static IEnumerable<ExportDefinition> af(ComposablePartDefinition partDefinition)
        {
            return new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.PlatformFramework.Diagnostics.DeclareDiagnostics", "Metadata", StandardDictionaryGeneratorStub.Create1("ExportTypeIdentity", "NationalInstruments.PlatformFramework.Diagnostics.DeclareDiagnostics"), "Accessors", (object)33554444))};
        }

        /// <summary>
        /// Project-initialization export whose Weight is boxed as a float (0.1f), while aj, al and
        /// an box Weight as double. Code that unboxes Weight as double would throw
        /// InvalidCastException on this entry.
        /// </summary>
        internal static IEnumerable<ExportDefinition> ag(ComposablePartDefinition partDefinition)
        {
            // Create2 builds the two metadata pairs, Weight first and then ExportTypeIdentity,
            // inside the Metadata slot of Create3.
            return new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.SourceModel.Envoys.IProjectInitialization", "Metadata", StandardDictionaryGeneratorStub.Create2("Weight", (object)0.1f, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IProjectInitialization"), "Accessors", (object)33554445))};
        }

        /// <summary>
        /// Push-command export whose BindsToKeywords metadata is a one-element string array; ai, ao
        /// and ap repeat this exact metadata and change only the Accessors value.
        /// </summary>
        internal static IEnumerable<ExportDefinition> ah(ComposablePartDefinition partDefinition)
        {
            return new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.Create2("BindsToKeywords", new [] {"StudioWindow"}, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", (object)33554447))};
        }

        /// <summary>
        /// Identical to ah apart from the Accessors value.
        /// </summary>
        internal static IEnumerable<ExportDefinition> ai(ComposablePartDefinition partDefinition)
        {
            return new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.Create2("BindsToKeywords", new [] {"StudioWindow"}, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", (object)33554448))};
        }

        /// <summary>
        /// Tool-window export whose metadata is written as an explicit dictionary of 13 entries
        /// instead of going through a Create helper. Name and MenuName carry the same text. The
        /// creation time, creation mode, location and visibility entries are enum values cast from
        /// integers.
        /// </summary>
        internal static IEnumerable<ExportDefinition> aj(ComposablePartDefinition partDefinition)
        {
            // The capacity of 13 matches the 13 entries in the initializer, so the dictionary does
            // not grow while it is filled; adding an entry without raising the capacity only costs
            // a resize.
            Dictionary<string, object> metadata = new Dictionary<string, object>(13)
            {
                { "UniqueID", "{7B4ED3BC-CF75-4994-9D5E-26A4BA71DB06}" },
                { "Name", "?: NationalInstruments.PlatformFramework.Diagnostics.DiagnosticsConfigurationPaneToolWindowType" },
                { "MenuName", "?: NationalInstruments.PlatformFramework.Diagnostics.DiagnosticsConfigurationPaneToolWindowType" },
                { "SmallImagePath", "" },
                { "LargeImagePath", "" },
                { "DefaultCreationTime", (NationalInstruments.Shell.ToolWindowCreationTime)3 },
                { "DefaultCreationMode", (NationalInstruments.Shell.ToolWindowCreationMode)0 },
                { "DefaultLocation", (NationalInstruments.Shell.ToolWindowLocation)2 },
                { "AssociatedDocumentType", "" },
                { "Weight", 0.5 },
                { "ShouldSerialize", false },
                { "VisibleInApplicationMenu", (NationalInstruments.Shell.VisibilityOption)0 },
                { "ExportTypeIdentity", "NationalInstruments.Shell.IToolWindowType" }
            };
            // The hand-built dictionary sits in the Metadata slot, where the other methods pass
            // the result of a Create helper.
            return new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.Shell.IToolWindowType", "Metadata", metadata, "Accessors", (object)33554449))};
        }

        /// <summary>
        /// Exports under the IHtmlDiagnosticTool contract, with the type identity as its only
        /// metadata.
        /// </summary>
        internal static IEnumerable<ExportDefinition> ak(ComposablePartDefinition partDefinition)
        {
            return new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.PlatformFramework.Diagnostics.IHtmlDiagnosticTool", "Metadata", StandardDictionaryGeneratorStub.Create1("ExportTypeIdentity", "NationalInstruments.PlatformFramework.Diagnostics.IHtmlDiagnosticTool"), "Accessors", (object)33554453))};
        }

        /// <summary>
        /// User-preferences export built with Create4 from four metadata pairs. Weight is boxed as
        /// the double 0.79 and HasIncompleteFeatureToggles as false, and Image is passed as null.
        /// </summary>
        internal static IEnumerable<ExportDefinition> al(ComposablePartDefinition partDefinition)
        {
            return new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.Shell.IUserPreferencesProvider", "Metadata", StandardDictionaryGeneratorStub.Create4("Image", null, "Weight", (object)0.79, "HasIncompleteFeatureToggles", (object)false, "ExportTypeIdentity", "NationalInstruments.Shell.IUserPreferencesProvider"), "Accessors", (object)33554454))};
        }

        /// <summary>
        /// Exports under the ShellScripter contract, marked NonShared through the standard MEF
        /// creation-policy metadata key, so the container builds a new instance for each request
        /// instead of reusing one.
        /// </summary>
        internal static IEnumerable<ExportDefinition> am(ComposablePartDefinition partDefinition)
        {
            return new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.PlatformFramework.Diagnostics.ShellScripter", "Metadata", StandardDictionaryGeneratorStub.Create2("ExportTypeIdentity", "NationalInstruments.PlatformFramework.Diagnostics.ShellScripter", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.NonShared), "Accessors", (object)33554465))};
        }

        /// <summary>
        /// Second tool-window export, with its own unique ID and names. Compared with aj, its
        /// creation mode is cast from 1 instead of 0 and its Weight is 0.7, and it has a
        /// ForceOpenPinned entry where aj has ShouldSerialize.
        /// </summary>
        internal static IEnumerable<ExportDefinition> an(ComposablePartDefinition partDefinition)
        {
            // Again 13 entries against a capacity of 13; the two tool-window dictionaries have the
            // same number of entries but not the same key set.
            Dictionary<string, object> metadata = new Dictionary<string, object>(13)
            {
                { "UniqueID", "{95D29A0E-0F6B-4F46-9A0D-586CC0DD8697}" },
                { "Name", "Diagnostics" },
                { "MenuName", "Diagnostics" },
                { "SmallImagePath", "" },
                { "LargeImagePath", "" },
                { "DefaultCreationTime", (NationalInstruments.Shell.ToolWindowCreationTime)3 },
                { "DefaultCreationMode", (NationalInstruments.Shell.ToolWindowCreationMode)1 },
                { "DefaultLocation", (NationalInstruments.Shell.ToolWindowLocation)2 },
                { "AssociatedDocumentType", "" },
                { "Weight", 0.7 },
                { "ForceOpenPinned", false },
                { "VisibleInApplicationMenu", (NationalInstruments.Shell.VisibilityOption)0 },
                { "ExportTypeIdentity", "NationalInstruments.Shell.IToolWindowType" }
            };
            // Same call shape as aj, so only the metadata and the Accessors value tell the two
            // tool-window exports apart.
            return new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.Shell.IToolWindowType", "Metadata", metadata, "Accessors", (object)33554477))};
        }

        /// <summary>
        /// Third of the four StudioWindow push-command exports, differing from ah only in its
        /// Accessors value.
        /// </summary>
        internal static IEnumerable<ExportDefinition> ao(ComposablePartDefinition partDefinition)
        {
            return new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.Create2("BindsToKeywords", new [] {"StudioWindow"}, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", (object)33554504))};
        }

        /// <summary>
        /// Fourth StudioWindow push-command export; a change to the keyword list has to be repeated
        /// in ah, ai and ao as well.
        /// </summary>
        internal static IEnumerable<ExportDefinition> ap(ComposablePartDefinition partDefinition)
        {
            return new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.Create2("BindsToKeywords", new [] {"StudioWindow"}, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", (object)33554514))};
        }
}
