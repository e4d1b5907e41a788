internal static partial class ExportsDefinitions0
{
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ue(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // The contract name and the ExportTypeIdentity metadata carry the same interface name. MEF
        // matches an import by contract name and, for a typed import, also compares the import's
        // required type identity with ExportTypeIdentity, so changing only one of the two strings
        // hides this export from typed imports of the interface.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556096))};
    }
    /// <summary>
    /// Same shape as ue: same part argument, same contract, same metadata keys. The only value that
    /// differs is the Accessors number, 33556097 here against 33556096 in ue.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> uf(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // The global:: prefixes resolve every name from the root namespace, so a type or namespace
        // called System, CachingStub0 or StandardDictionaryGeneratorStub declared nearer to this
        // class cannot capture these references.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556097))};
    }
    /// <summary>
    /// Third export under the same interface contract; several parts may export one contract, and
    /// an import that takes a collection of that contract receives every one of them.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ug(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // CreationPolicy.Shared is stored in the metadata under the key MEF reads for creation
        // policy. MEF then keeps one instance per container and hands it to every import, and an
        // import that demands NonShared does not match this export.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556098))};
    }
    /// <summary>
    /// Identical to ug except for the Accessors value, 33556099, which is three above the 33556096
    /// passed in ue.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> uh(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // The metadata key must be the exact string
        // System.ComponentModel.Composition.CreationPolicy; if it is misspelled, MEF finds no
        // policy entry and treats the export as having no stated policy instead of Shared.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556099))};
    }
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ui(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // The enum value CreationPolicy.Shared is boxed into the metadata value, so a reader has
        // to cast it back to CreationPolicy rather than compare it as a string.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556100))};
    }
    /// <summary>
    /// Same contract and metadata as ue; the Accessors number is 33556101.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> uj(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556101))};
    }
    /// <summary>
    /// Same contract and metadata as ue; the Accessors number is 33556102.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> uk(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // The array literal always holds exactly one element, so a caller that counts exports per
        // method gets one from each of these methods.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556102))};
    }
    /// <summary>
    /// Same contract and metadata as ue; the Accessors number is 33556103.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ul(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556103))};
    }
    /// <summary>
    /// Same contract and metadata as ue; the Accessors number is 33556104.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> um(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556104))};
    }
    /// <summary>
    /// Same contract and metadata as ue; the Accessors number is 33556105.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> un(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556105))};
    }
    /// <summary>
    /// Same contract and metadata as ue; the Accessors number is 33556106.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> uo(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556106))};
    }
    /// <summary>
    /// Same contract and metadata as ue; the Accessors number is 33556107.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> up(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556107))};
    }
    /// <summary>
    /// Same contract and metadata as ue; the Accessors number is 33556108.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> uq(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556108))};
    }
    /// <summary>
    /// Same contract and metadata as ue; the Accessors number is 33556109.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ur(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556109))};
    }
    /// <summary>
    /// Last of the first run under the basic object conversion interface, with Accessors 33556110.
    /// From ue to here each method's number is one above the one before it.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> us(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556110))};
    }
    /// <summary>
    /// Switches to the wire coercion transformer interface. Only imports of that contract see this
    /// export; importers of the basic object conversion interface do not.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ut(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // Contract name and ExportTypeIdentity both carry the wire coercion interface name, and
        // the policy is Shared, as in the earlier methods. Accessors is 33556111, one past us.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IWireCoercionTransformer", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IWireCoercionTransformer", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556111))};
    }
    /// <summary>
    /// Second wire coercion export, with Accessors 33556112.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> uu(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IWireCoercionTransformer", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IWireCoercionTransformer", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556112))};
    }
    /// <summary>
    /// Third wire coercion export, with Accessors 33556113.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> uv(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IWireCoercionTransformer", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IWireCoercionTransformer", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556113))};
    }
    /// <summary>
    /// Accessors here is 33556115, not 33556114, so the numbers are not strictly consecutive.
    /// Nothing in these methods derives one number from another, so a value has to be edited in
    /// place, not recomputed from its neighbour.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> uw(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IWireCoercionTransformer", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IWireCoercionTransformer", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556115))};
    }
    /// <summary>
    /// Wire coercion export with Accessors 33556116.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ux(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IWireCoercionTransformer", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IWireCoercionTransformer", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556116))};
    }
    /// <summary>
    /// Last wire coercion export, with Accessors 33556117; the next method returns to the basic
    /// object conversion contract.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> uy(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IWireCoercionTransformer", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IWireCoercionTransformer", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556117))};
    }
    /// <summary>
    /// Returns to the basic object conversion interface with Accessors 33556118. Imports of that
    /// contract receive this export together with those from ue through us.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> uz(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556118))};
    }
    /// <summary>
    /// Another basic object conversion export, with Accessors 33556119, one above uz.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> va(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556119))};
    }
    /// <summary>
    /// The contract here is a class name, not an interface, with the same name in
    /// ExportTypeIdentity. Only imports that ask for that type under its own name match. Accessors
    /// jumps to 33556135.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> vb(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Conversion.Classic.Converters.ConnectorPaneConverter", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.Conversion.Classic.Converters.ConnectorPaneConverter", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556135))};
    }
    /// <summary>
    /// Unlike the methods above, the metadata is built with d and carries three pairs. The extra
    /// pair puts PaletteIdentifier with the value CurrentGenConnectorPanes beside the type identity
    /// and the Shared policy.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> vc(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // An importer of the palette loader contract whose metadata view requires
        // PaletteIdentifier matches only exports whose metadata holds that key, as this one does;
        // it can then pick this loader by comparing against the value CurrentGenConnectorPanes.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", global::StandardDictionaryGeneratorStub.d("PaletteIdentifier", "CurrentGenConnectorPanes", "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556136))};
    }
    /// <summary>
    /// Exports a helper class under its own name as the contract, with the Shared policy, so every
    /// importer in a container gets the same instance. Accessors is 33556137.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> vd(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Conversion.Classic.Converters.CreateNextGenNodeHelper", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.Conversion.Classic.Converters.CreateNextGenNodeHelper", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556137))};
    }
    /// <summary>
    /// Exports a manager class under its own full name with the Shared policy. Accessors is
    /// 33556143, again not adjacent to the number in vd.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ve(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Conversion.Classic.Converters.BasicObjectConversionTransformations.TransformationManager", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.Conversion.Classic.Converters.BasicObjectConversionTransformations.TransformationManager", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556143))};
    }
    /// <summary>
    /// Exports the basic object conversion interface once more, but the metadata comes from b with
    /// a single pair, so only ExportTypeIdentity is recorded.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> vf(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // With no creation-policy entry in the metadata, MEF treats this export's policy as Any.
        // Any accepts imports that require Shared or NonShared, unlike the Shared exports above,
        // which NonShared imports reject.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", global::StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer"), "Accessors", 33556144))};
    }
}
