/// <summary>
/// Builds a precomputed composition catalog. An index maps one contract name to five function
/// pointers, and each pointer builds a part definition. Each part later supplies one export
/// definition carrying a command's name, help text and option help.
/// StandardDictionaryGeneratorStub.Create turns key/value argument lists into the nested metadata
/// dictionaries that all other methods pass around, while CachingStub0 forwards the actual
/// construction to three delegate fields that must be assigned first. Control runs from
/// GetCatalogIndex to a PartDefinitions0 method, then through CachingStub0.CreatePartDefinition,
/// which wraps the ExportsDefinitions0 pointer in a Func for later calls; no part declares imports,
/// since every part passes a zero imports pointer.
/// </summary>
internal abstract class StandardDictionaryGeneratorStub
{
    /// <summary>
    /// Zero-pair overload; it returns a fresh, empty, mutable dictionary on each call, so two
    /// callers never share an instance.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, object> Create()
    {
        // Capacity 0 matches the zero pairs, the same rule every overload follows: the capacity
        // equals the number of Adds that follow.
        return new System.Collections.Generic.Dictionary<string, object>(0);
    }

    /// <summary>
    /// One-pair form, used for the inner part metadata that holds only the creation policy. Keys go
    /// through Dictionary.Add, so a null key throws ArgumentNullException, while a null value is
    /// accepted and stored.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, object> Create(string key1, object value1)
    {
        // Presizing to the pair count means the Adds below never force the dictionary to grow.
        System.Collections.Generic.Dictionary<string, object> dictionary = new System.Collections.Generic.Dictionary<string, object>(1);
        dictionary.Add(key1, value1);
        return dictionary;
    }

    /// <summary>
    /// Two-pair form, used for the outer part metadata (Metadata, PartType) and for the catalog
    /// metadata (Assembly, catalog type).
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, object> Create(string key1, object value1, string key2, object value2)
    {
        System.Collections.Generic.Dictionary<string, object> dictionary = new System.Collections.Generic.Dictionary<string, object>(2);
        dictionary.Add(key1, value1);
        // If key2 equals key1 this Add throws ArgumentException instead of overwriting, and the
        // half-filled dictionary is dropped because it is never returned; every call site
        // therefore has to pass distinct keys.
        dictionary.Add(key2, value2);
        return dictionary;
    }

    /// <summary>
    /// Three-pair form, used for each outer export dictionary (ContractName, Metadata, Accessors)
    /// and for the nested assembly description in GetCatalogMetadata.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, object> Create(string key1, object value1, string key2, object value2, string key3, object value3)
    {
        System.Collections.Generic.Dictionary<string, object> dictionary = new System.Collections.Generic.Dictionary<string, object>(3);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        return dictionary;
    }

    internal static System.Collections.Generic.Dictionary<string, object> Create(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4)
    {
        System.Collections.Generic.Dictionary<string, object> dictionary = new System.Collections.Generic.Dictionary<string, object>(4);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        return dictionary;
    }

    /// <summary>
    /// Five-pair form, used for each command's inner export metadata: CommandName, CommandHelp,
    /// OptionsHelp, ExportTypeIdentity and the creation policy.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, object> Create(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5)
    {
        System.Collections.Generic.Dictionary<string, object> dictionary = new System.Collections.Generic.Dictionary<string, object>(5);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        dictionary.Add(key5, value5);
        return dictionary;
    }

    internal static System.Collections.Generic.Dictionary<string, object> Create(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6)
    {
        System.Collections.Generic.Dictionary<string, object> dictionary = new System.Collections.Generic.Dictionary<string, object>(6);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        dictionary.Add(key5, value5);
        dictionary.Add(key6, value6);
        return dictionary;
    }

    internal static System.Collections.Generic.Dictionary<string, object> Create(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7)
    {
        System.Collections.Generic.Dictionary<string, object> dictionary = new System.Collections.Generic.Dictionary<string, object>(7);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        dictionary.Add(key5, value5);
        dictionary.Add(key6, value6);
        dictionary.Add(key7, value7);
        return dictionary;
    }

    internal static System.Collections.Generic.Dictionary<string, object> Create(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7, string key8, object value8)
    {
        System.Collections.Generic.Dictionary<string, object> dictionary = new System.Collections.Generic.Dictionary<string, object>(8);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        dictionary.Add(key5, value5);
        dictionary.Add(key6, value6);
        dictionary.Add(key7, value7);
        dictionary.Add(key8, value8);
        return dictionary;
    }

    internal static System.Collections.Generic.Dictionary<string, object> Create(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7, string key8, object value8, string key9, object value9)
    {
        System.Collections.Generic.Dictionary<string, object> dictionary = new System.Collections.Generic.Dictionary<string, object>(9);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        dictionary.Add(key5, value5);
        dictionary.Add(key6, value6);
        dictionary.Add(key7, value7);
        dictionary.Add(key8, value8);
        dictionary.Add(key9, value9);
        return dictionary;
    }

    /// <summary>
    /// The class is abstract, so this public constructor can only run through a derived class; the
    /// shown code reaches the class only through its static Create methods.
    /// </summary>
    public StandardDictionaryGeneratorStub()
    {
    }
}

/// <summary>
/// Forwards to three public static delegate fields and holds the catalog's lookup data. Nothing in
/// this class assigns those fields, so they must be set from outside before any Create method or
/// part builder runs.
/// </summary>
public static class CachingStub0
{
    /// <summary>
    /// Receives the owning part and the three-key export dictionary. While this field is null,
    /// every ExportsDefinitions0 method fails with NullReferenceException at the Invoke.
    /// </summary>
    public static System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IDictionary<string, object>, System.ComponentModel.Composition.Primitives.ExportDefinition> ExportDefinitionFactory;

    /// <summary>
    /// Same shape as the export factory, but for imports; only CreateImportDefinition reads it, and
    /// no shown part supplies imports.
    /// </summary>
    public static System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IDictionary<string, object>, System.ComponentModel.Composition.Primitives.ImportDefinition> ImportDefinitionFactory;

    /// <summary>
    /// Receives the part metadata plus optional import and export producers, either of which may be
    /// null. The producers take the part definition as their argument, so the export definitions
    /// they build can be created against the part that owns them.
    /// </summary>
    public static System.Func<System.Collections.Generic.IDictionary<string, object>, System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>, System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>, System.ComponentModel.Composition.Primitives.ComposablePartDefinition> PartDefinitionFactory;

    /// <summary>
    /// Pure pass-through. The metadata arrives exactly as ExportsDefinitions0 built it and is not
    /// checked or copied here.
    /// </summary>
    internal static System.ComponentModel.Composition.Primitives.ExportDefinition CreateExportDefinition(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition, System.Collections.Generic.IDictionary<string, object> metadata)
    {
        return ExportDefinitionFactory.Invoke(partDefinition, metadata);
    }

    internal static System.ComponentModel.Composition.Primitives.ImportDefinition CreateImportDefinition(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition, System.Collections.Generic.IDictionary<string, object> metadata)
    {
        return ImportDefinitionFactory.Invoke(partDefinition, metadata);
    }

    /// <summary>
    /// Factories arrive as raw nint addresses rather than delegates. Zero means absent and maps to
    /// a null Func. A nonzero value is cast back to a managed function pointer with the exact
    /// parameter and return types written in the lambda, so the address must be that of a static
    /// method with that signature.
    /// </summary>
    internal unsafe static System.ComponentModel.Composition.Primitives.ComposablePartDefinition CreatePartDefinition(System.Collections.Generic.IDictionary<string, object> metadata, nint importsFactory, nint exportsFactory)
    {
        // For all five shown parts, importsFactory is IntPtr.Zero, so the imports argument is null
        // and only the exports argument is a real Func. The lambdas capture the pointer values, so
        // the resulting Func can be invoked any number of times later, and each call builds a new
        // export array.
        return PartDefinitionFactory.Invoke(metadata, (importsFactory != 0) ? new System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>(part => ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)importsFactory)(part)) : null, (exportsFactory != 0) ? new System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>(part => ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)exportsFactory)(part)) : null);
    }

    /// <summary>
    /// Describes the source assembly. An Assembly entry holds a nested dictionary with its
    /// location, a long timestamp and its full name, and a catalog type key names
    /// CachedAssemblyCatalog; new dictionaries are built on every call.
    /// </summary>
    public static System.Collections.Generic.IDictionary<string, object> GetCatalogMetadata()
    {
        return StandardDictionaryGeneratorStub.Create("Assembly", StandardDictionaryGeneratorStub.Create("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.CommandLineComponentBuilder.Tools.DLL", "TimeStamp", 636883056238245044L, "FullName", "NationalInstruments.CommandLineComponentBuilder.Tools, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"), "System.ComponentModel.Composition.Caching.CatalogType", typeof(System.ComponentModel.Composition.Hosting.CachedAssemblyCatalog));
    }

    /// <summary>
    /// Maps contract name to the parts exporting it, so a consumer can build only the parts
    /// registered for a requested contract. All five exports here share one contract, so the
    /// dictionary ends up with a single key.
    /// </summary>
    public unsafe static System.Collections.Generic.IDictionary<string, System.Collections.Generic.IEnumerable<nint>> GetCatalogIndex()
    {
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<nint>> index = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<nint>>();
        string contractName = "NationalInstruments.CommandLineInterface.CommandLineTool";
        // Length 5 must match the five assignments below; a slot left unassigned would stay zero.
        nint[] parts = new nint[5];
        // Each entry is the address of a parameterless static method returning a part definition,
        // stored as nint. A reader has to cast it back to delegate*<ComposablePartDefinition> to
        // call it. The order is create, applylicensing, distribution, rename, upgrade.
        parts[0] = (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.CreateComponentCommandPart);
        parts[1] = (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.ApplyLicensingCommandPart);
        parts[2] = (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.DistributionCommandPart);
        parts[3] = (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.RenameCommandPart);
        parts[4] = (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.UpgradeCommandPart);
        // The nint array is stored under its IEnumerable<nint> type, and Add would throw if the
        // same contract name were added twice.
        index.Add(contractName, parts);
        return index;
    }

    /// <summary>
    /// Constant identifier; it is the same string that EntryPoint.GetRootStub returns.
    /// </summary>
    public static string GetCatalogIdentifier()
    {
        return "0";
    }
}

/// <summary>
/// One method per command part. Each builds part metadata with CreationPolicy.NonShared and a
/// PartType number, and passes CachingStub0 the address of the matching ExportsDefinitions0 method.
/// </summary>
public static class PartDefinitions0
{
    public unsafe static System.ComponentModel.Composition.Primitives.ComposablePartDefinition CreateComponentCommandPart()
    {
        // The creation policy is nested under Metadata, beside PartType. The value 33554435 is the
        // same number as the Accessors entry in CreateComponentCommandExports, and the imports
        // pointer is IntPtr.Zero, so this part imports nothing.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create("Metadata", StandardDictionaryGeneratorStub.Create("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", 33554435), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.CreateComponentCommandExports));
    }

    public unsafe static System.ComponentModel.Composition.Primitives.ComposablePartDefinition ApplyLicensingCommandPart()
    {
        // Same layout as the create part; 33554436 equals the Accessors value in
        // ApplyLicensingCommandExports.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create("Metadata", StandardDictionaryGeneratorStub.Create("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", 33554436), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ApplyLicensingCommandExports));
    }

    public unsafe static System.ComponentModel.Composition.Primitives.ComposablePartDefinition DistributionCommandPart()
    {
        // 33554437 equals the Accessors value in DistributionCommandExports.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create("Metadata", StandardDictionaryGeneratorStub.Create("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", 33554437), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.DistributionCommandExports));
    }

    public unsafe static System.ComponentModel.Composition.Primitives.ComposablePartDefinition RenameCommandPart()
    {
        // 33554438 equals the Accessors value in RenameCommandExports.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create("Metadata", StandardDictionaryGeneratorStub.Create("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", 33554438), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.RenameCommandExports));
    }

    public unsafe static System.ComponentModel.Composition.Primitives.ComposablePartDefinition UpgradeCommandPart()
    {
        // Upgrade uses 33554440 rather than the next consecutive number after rename. It equals
        // the Accessors value in UpgradeCommandExports, so an edit to one number belongs with an
        // edit to the other.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create("Metadata", StandardDictionaryGeneratorStub.Create("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", 33554440), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.UpgradeCommandExports));
    }
}

/// <summary>
/// Each method returns a one-element array holding the single export of one command part under the
/// shared contract name. The metadata carries the command name, a one-line English help string, and
/// option help whose descriptions are in Simplified Chinese.
/// </summary>
internal static class ExportsDefinitions0
{
    /// <summary>
    /// Invoked through the Func built in CreatePartDefinition, which passes in the part being
    /// described.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> CreateComponentCommandExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // OptionsHelp holds 18 strings, nine option specs each followed by its help text: an even
        // index holds a spec such as "r|recurse", and the next odd index holds its description.
        // Adding or removing a single string would shift every later pair.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[1]
        {
        CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Create("ContractName", "NationalInstruments.CommandLineInterface.CommandLineTool", "Metadata", StandardDictionaryGeneratorStub.Create("CommandName", "create", "CommandHelp", "Creates a component file from a folder of source files", "OptionsHelp", new string[18]
        {
            "p|ppath=",
            "指定源路径。在创建模式中，该路径为要包含在新组件中的源文件的文件夹路径。在升级和重命名模式中，该路径为要升级的源文件的文件夹路径，可重复使用该参数以便一次性升级多个不同的文件夹。在发布模式中，该路径为包含要生成的.lvdist的.lvproject路径。",
            "version=",
            "在创建模式中，指定用于新组件的版本。在发布模式中，指定发布的版本。使用该参数时，发布程序版本不会自动递增。",
            "o|outputName=",
            "（仅适用于创建模式）指定要创建的组件文件的名称。",
            "n|namespaceName=",
            "（仅适用于创建模式）为新创建的组件指定顶层命名空间。",
            "nf|namespacesFromFolderHierarchy",
            "（仅适用于创建模式）指定是否将源文件的文件夹名称用作源文件的命名空间。如设置了ItemFolders选项，则不选择该选项会导致所有源文件被放在一个输出文件夹中。",
            "r|recurse",
            "指定在组件创建和升级过程中是否递归进入子文件夹查找源文件。",
            "product=",
            "（仅适用于创建模式）指定与组件相关联的产品的名称。该名称将用于附加文件路径的[Product]字段。",
            "u|upgradeFile",
            "（仅适用于创建模式）指定是否为新组件创建.upgrade文件并将升级文件应用于组件内的所有源文件。",
            "pr|protectWhenBuilt",
            "（仅适用于创建模式）指定是否为创建的组件启用“生成时保护程序框图”选项。"
        }, "ExportTypeIdentity", "NationalInstruments.CommandLineInterface.CommandLineTool", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33554435))

        };
    }

    /// <summary>
    /// Eight strings make four spec/help pairs. The compPath help text is repeated word for word in
    /// the rename and upgrade exports.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ApplyLicensingCommandExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Accessors 33554436 repeats the PartType of ApplyLicensingCommandPart.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[1]
        {
        CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Create("ContractName", "NationalInstruments.CommandLineInterface.CommandLineTool", "Metadata", StandardDictionaryGeneratorStub.Create("CommandName", "applylicensing", "CommandHelp", "Apply licensing", "OptionsHelp", new string[8]
        {
            "c|cPath|compPath=",
            "（仅适用于升级模式）指定一个或多个组件文件路径。该路径必须直接指向包含已更改API的组件或包含多个此类组件文件的文件夹。",
            "ln|licenseFeatureName=",
            "（仅适用于应用授权模式）指定许可证文件(.lc)中应与该组件相关联的组件许可证。",
            "lv|licenseVersion=",
            "（仅适用于应用授权模式）指定许可证文件(.lc)中应与组件相关联的许可证的版本。",
            "dp|dontProtectFiles",
            "（仅适用于应用授权模式）指定在对组件进行授权时无需保护其下的源文件。默认情况下，所有源文件在进行授权时均将得到保护。"
        }, "ExportTypeIdentity", "NationalInstruments.CommandLineInterface.CommandLineTool", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33554436))

        };
    }

    /// <summary>
    /// Nine spec/help pairs; the ppath and version entries carry the same help text as in the
    /// create export.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> DistributionCommandExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Accessors 33554437 repeats the PartType of DistributionCommandPart.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[1]
        {
        CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Create("ContractName", "NationalInstruments.CommandLineInterface.CommandLineTool", "Metadata", StandardDictionaryGeneratorStub.Create("CommandName", "distribution", "CommandHelp", "Builds a distribution", "OptionsHelp", new string[18]
        {
            "p|ppath=",
            "指定源路径。在创建模式中，该路径为要包含在新组件中的源文件的文件夹路径。在升级和重命名模式中，该路径为要升级的源文件的文件夹路径，可重复使用该参数以便一次性升级多个不同的文件夹。在发布模式中，该路径为包含要生成的.lvdist的.lvproject路径。",
            "dn|distributionDocumentName=",
            "（仅适用于发布模式）指定要生成的发布文档的名称。",
            "d|outputDirectory=",
            "（仅适用于发布模式）为发布指定自定义输出目录。",
            "version=",
            "在创建模式中，指定用于新组件的版本。在发布模式中，指定发布的版本。使用该参数时，发布程序版本不会自动递增。",
            "addonDirectory=",
            "（仅适用于发布模式）指定自定义附加软件的安装位置。默认情况下，该参数设置为exe目录中的\"Addons\"目录。",
            "autoAddDependencies",
            "（仅适用于发布模式）指定是否自动计算并添加依赖关系。",
            "retainIntermediaryOutputDirectory",
            "（仅适用于发布模式）指定生成程序包时是否保留中间输出目录。",
            "save",
            "（仅适用于发布模式）指定完成时是否保存发布。默认值为FALSE。",
            "do|distributionOutputType=",
            "（仅适用于发布模式）指定要生成的发布的输出类型。默认值为发布中设置的输出类型。支持的输出类型包括：directory、nipackage及nipackageinstaller。"
        }, "ExportTypeIdentity", "NationalInstruments.CommandLineInterface.CommandLineTool", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33554437))

        };
    }

    /// <summary>
    /// Rename and upgrade carry identical CommandHelp strings and identical OptionsHelp arrays;
    /// only CommandName and Accessors differ between the two exports.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> RenameCommandExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Accessors 33554438 repeats the PartType of RenameCommandPart.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[1]
        {
        CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Create("ContractName", "NationalInstruments.CommandLineInterface.CommandLineTool", "Metadata", StandardDictionaryGeneratorStub.Create("CommandName", "rename", "CommandHelp", "Applies one or more upgrade files to a folder of source files", "OptionsHelp", new string[8]
        {
            "p|ppath=",
            "指定源路径。在创建模式中，该路径为要包含在新组件中的源文件的文件夹路径。在升级和重命名模式中，该路径为要升级的源文件的文件夹路径，可重复使用该参数以便一次性升级多个不同的文件夹。在发布模式中，该路径为包含要生成的.lvdist的.lvproject路径。",
            "c|cPath|compPath=",
            "（仅适用于升级模式）指定一个或多个组件文件路径。该路径必须直接指向包含已更改API的组件或包含多个此类组件文件的文件夹。",
            "up|upgradeFilePath=",
            "（仅适用于升级和重命名模式）指定升级模式中要使用的升级文件的路径。",
            "r|recurse",
            "指定在组件创建和升级过程中是否递归进入子文件夹查找源文件。"
        }, "ExportTypeIdentity", "NationalInstruments.CommandLineInterface.CommandLineTool", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33554438))

        };
    }

    /// <summary>
    /// Same four pairs as rename, in the same order: ppath, compPath, upgradeFilePath and recurse.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> UpgradeCommandExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Accessors 33554440 repeats the PartType of UpgradeCommandPart.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[1]
        {
        CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Create("ContractName", "NationalInstruments.CommandLineInterface.CommandLineTool", "Metadata", StandardDictionaryGeneratorStub.Create("CommandName", "upgrade", "CommandHelp", "Applies one or more upgrade files to a folder of source files", "OptionsHelp", new string[8]
        {
            "p|ppath=",
            "指定源路径。在创建模式中，该路径为要包含在新组件中的源文件的文件夹路径。在升级和重命名模式中，该路径为要升级的源文件的文件夹路径，可重复使用该参数以便一次性升级多个不同的文件夹。在发布模式中，该路径为包含要生成的.lvdist的.lvproject路径。",
            "c|cPath|compPath=",
            "（仅适用于升级模式）指定一个或多个组件文件路径。该路径必须直接指向包含已更改API的组件或包含多个此类组件文件的文件夹。",
            "up|upgradeFilePath=",
            "（仅适用于升级和重命名模式）指定升级模式中要使用的升级文件的路径。",
            "r|recurse",
            "指定在组件创建和升级过程中是否递归进入子文件夹查找源文件。"
        }, "ExportTypeIdentity", "NationalInstruments.CommandLineInterface.CommandLineTool", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33554440))

        };
    }
}

/// <summary>
/// Returns the constant "0", the same string that CachingStub0.GetCatalogIdentifier returns.
/// </summary>
public static class EntryPoint
{
    public static string GetRootStub()
    {
        return "0";
    }
}
