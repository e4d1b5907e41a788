/// <summary>
/// Builds export definitions for composition. Each method takes the owning part definition and
/// returns a new one-element array. The array holds whatever CachingStub0.CreateExportDefinition
/// produces from three inputs: a contract name, a metadata set and an integer Accessors value cast
/// to object. Many methods share a contract name and identical metadata and differ only in that
/// integer. Every metadata set carries ExportTypeIdentity equal to its ContractName. The methods
/// keep no state, so they can be called in any order and as often as needed.
/// </summary>
internal static class ExportsDefinitions0
{
    /// <summary>
    /// Returns the single export for the envoy service factory contract. Its metadata is the only
    /// set here with three pairs, adding ProvidedInterface and BindsToModelDefinitionType to
    /// ExportTypeIdentity.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // ProvidedInterface is one array element holding two comma-joined interface names rather
        // than two elements, so it reaches the metadata as a single string.
        // BindsToModelDefinitionType is likewise a one-element string array.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
        CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{
                    "NationalInstruments.VI.Design.ILockVIDocument,NationalInstruments.SourceModel.Envoys.ILockDocument"}, "BindsToModelDefinitionType", new string[]{
                    "NationalInstruments.Restricted.VersionManagement.Comparison.CompareEngine.CompareDocument"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554442))};
    }

    /// <summary>
    /// Returns the one export for the definition compare engine type contract. Its metadata ties
    /// the export to a single model definition type name.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ar(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Two metadata pairs go to c here: BindsToModelDefinitionType as a one-element string
        // array, then ExportTypeIdentity repeating the contract name. The accessor, 33554447, is
        // five above the value aq uses.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
        CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Comparison.IDefinitionCompareEngineType", "Metadata", StandardDictionaryGeneratorStub.c("BindsToModelDefinitionType", new string[]{
                    "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument"}, "ExportTypeIdentity", "NationalInstruments.Comparison.IDefinitionCompareEngineType"), "Accessors", (object)33554447))};
    }

    /// <summary>
    /// Opens a run of methods that export the compare wrapper factory contract with identical
    /// metadata. Only the Accessors integer, here 33554456, tells one of these exports from
    /// another.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> at(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The metadata call to b receives a single pair, ExportTypeIdentity, whose value must stay
        // equal to ContractName. Editing one of the two strings alone would make them disagree.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
        CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"), "Accessors", (object)33554456))};
    }

    /// <summary>
    /// Wrapper factory export with accessor 33554457, one above the previous method's value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> au(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // A new array is built on every call, so each caller gets its own one-element sequence
        // rather than a shared instance.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
        CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"), "Accessors", (object)33554457))};
    }

    /// <summary>
    /// Wrapper factory export with accessor 33554458.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> av(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The outer call passes ContractName, Metadata and Accessors in that order, each key
        // followed by its value, the same layout every method here uses.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
        CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"), "Accessors", (object)33554458))};
    }

    /// <summary>
    /// Wrapper factory export with accessor 33554459. Its body matches its neighbours character for
    /// character apart from that integer.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // partDefinition is only passed through, so which part this export belongs to is decided
        // entirely by the caller.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
        CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"), "Accessors", (object)33554459))};
    }

    /// <summary>
    /// Wrapper factory export with accessor 33554460.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ax(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Because these bodies differ in one literal only, any change to the shared contract or
        // metadata has to be repeated in every wrapper factory method to keep them consistent.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
        CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"), "Accessors", (object)33554460))};
    }

    /// <summary>
    /// Wrapper factory export with accessor 33554461.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ay(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
        CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"), "Accessors", (object)33554461))};
    }

    /// <summary>
    /// Wrapper factory export with accessor 33554462, the last value before a gap in the sequence.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> az(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The next method, ba, passes 33554464, so no method in this class passes 33554463.
        // Accessor values therefore cannot be worked out from a method's position.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
        CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"), "Accessors", (object)33554462))};
    }

    /// <summary>
    /// Wrapper factory export with accessor 33554464, resuming the run after the gap.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ba(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
        CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"), "Accessors", (object)33554464))};
    }

    /// <summary>
    /// Wrapper factory export with accessor 33554465.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
        CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"), "Accessors", (object)33554465))};
    }

    /// <summary>
    /// Wrapper factory export with accessor 33554466.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
        CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"), "Accessors", (object)33554466))};
    }

    /// <summary>
    /// Wrapper factory export with accessor 33554467.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
        CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"), "Accessors", (object)33554467))};
    }

    /// <summary>
    /// Wrapper factory export with accessor 33554468.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> be(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
        CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"), "Accessors", (object)33554468))};
    }

    /// <summary>
    /// Wrapper factory export with accessor 33554469.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
        CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"), "Accessors", (object)33554469))};
    }

    /// <summary>
    /// Wrapper factory export with accessor 33554470.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
        CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"), "Accessors", (object)33554470))};
    }

    /// <summary>
    /// Wrapper factory export with accessor 33554471.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
        CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"), "Accessors", (object)33554471))};
    }

    /// <summary>
    /// Wrapper factory export with accessor 33554472.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bi(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
        CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"), "Accessors", (object)33554472))};
    }

    /// <summary>
    /// Wrapper factory export with accessor 33554473.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
        CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"), "Accessors", (object)33554473))};
    }

    /// <summary>
    /// Wrapper factory export with accessor 33554474.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
        CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"), "Accessors", (object)33554474))};
    }

    /// <summary>
    /// Wrapper factory export with accessor 33554475.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
        CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"), "Accessors", (object)33554475))};
    }

    /// <summary>
    /// Wrapper factory export with accessor 33554476.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
        CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"), "Accessors", (object)33554476))};
    }

    /// <summary>
    /// Wrapper factory export with accessor 33554477.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
        CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"), "Accessors", (object)33554477))};
    }

    /// <summary>
    /// Wrapper factory export with accessor 33554478.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bo(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
        CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"), "Accessors", (object)33554478))};
    }

    /// <summary>
    /// Wrapper factory export with accessor 33554479, the last of the unbroken run that began at
    /// ba.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // From ba through this method the accessor rises by exactly one per method, from 33554464
        // to 33554479, while the contract and metadata stay fixed.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
        CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"), "Accessors", (object)33554479))};
    }

    /// <summary>
    /// Starts a run for the compare view decorator contract, again with ExportTypeIdentity as the
    /// only metadata pair. Its accessor, 33554480, follows directly after bp's 33554479.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
        CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator.ICompareViewDecorator", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator.ICompareViewDecorator"), "Accessors", (object)33554480))};
    }

    /// <summary>
    /// Compare view decorator export with accessor 33554481. Apart from that integer it is
    /// identical to bq.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> br(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
        CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator.ICompareViewDecorator", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator.ICompareViewDecorator"), "Accessors", (object)33554481))};
    }

    /// <summary>
    /// Compare view decorator export with accessor 33554483, so 33554482 is skipped between br and
    /// this method.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bs(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
        CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator.ICompareViewDecorator", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator.ICompareViewDecorator"), "Accessors", (object)33554483))};
    }

    /// <summary>
    /// Returns the one export for the results sorter contract. Its accessor, 33554488, leaves
    /// 33554484 through 33554487 unused by any method in this class.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bt(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
        CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Comparison.ViewModel.ResultsSorter.IResultsSorter", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Comparison.ViewModel.ResultsSorter.IResultsSorter"), "Accessors", (object)33554488))};
    }

    /// <summary>
    /// Returns one export for the editor screen capture generator contract. Unlike the other
    /// metadata sets, this one names the editor type it supports.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // SupportedEditorTypes holds System.Type objects from typeof rather than type-name
        // strings, so this class cannot compile without a reference to the assembly that defines
        // the diagram control type.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
        CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Comparison.Shell.IEditorScreenCaptureGenerator", "Metadata", StandardDictionaryGeneratorStub.c("SupportedEditorTypes", new System.Type[]{
                    typeof(NationalInstruments.VI.Design.VIDiagramControl)}, "ExportTypeIdentity", "NationalInstruments.Comparison.Shell.IEditorScreenCaptureGenerator"), "Accessors", (object)33554497))};
    }

    /// <summary>
    /// Second export of the screen capture generator contract, with accessor 33554499. It differs
    /// from bu in supporting the panel control type instead of the diagram control type.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // bu and bv share a contract name and ExportTypeIdentity. In their metadata only the
        // one-element SupportedEditorTypes array tells them apart.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
        CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Comparison.Shell.IEditorScreenCaptureGenerator", "Metadata", StandardDictionaryGeneratorStub.c("SupportedEditorTypes", new System.Type[]{
                    typeof(NationalInstruments.VI.Design.VIPanelControl)}, "ExportTypeIdentity", "NationalInstruments.Comparison.Shell.IEditorScreenCaptureGenerator"), "Accessors", (object)33554499))};
    }

    /// <summary>
    /// Returns to the compare wrapper factory contract with accessor 33554505, well after the
    /// earlier run. Exports of one contract are therefore not grouped by position in this class.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The metadata here is the same single ExportTypeIdentity pair used by every other wrapper
        // factory method, so it needs the same edits whenever that contract changes.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
        CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"), "Accessors", (object)33554505))};
    }
}
