internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// GetCandidates gives part definition pd a single export: a method export under the
    /// XmlParserFactoryMethod contract, which ties the XML element GetWindowHandle in the
    /// LabVIEW.VI namespace to a factory method that takes IElementCreateInfo. pd is handed
    /// straight to CreateExportDefinition and nothing here reads it, so no null or validity check
    /// on pd happens at this level.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetCandidates(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        // Each call allocates a new array. The arguments to e alternate between string keys and
        // values, four pairs here: ContractName, Metadata, MembertType and Accessors. The
        // Accessors number is passed on unchanged and nothing in this class reads or computes it.
        return new[]
        {
            CachingStub0.CreateExportDefinition(pd, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{@"GetWindowHandle",},"XmlNamespace", new[]{@"http://www.ni.com/LabVIEW.VI",},"ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.GetWindowHandle(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType", global::System.Reflection.MemberTypes.Method,"Accessors", 100668264))
        };
    }
    /// <summary>
    /// GetCandidates1 has the same shape as GetCandidates but serves InsertMenuItems. Across the
    /// factory exports in this class, only XmlLocalName, the ExportTypeIdentity string and
    /// Accessors vary, so adding another entry of this kind means copying one of these methods and
    /// changing those three values.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetCandidates1(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        // XmlLocalName and XmlNamespace are one-element string arrays, while ExportTypeIdentity is
        // a single string. Every factory entry in this class keeps that array-versus-string
        // layout, and a copied entry should keep it too.
        return new[]
        {
            CachingStub0.CreateExportDefinition(pd, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{@"InsertMenuItems",},"XmlNamespace", new[]{@"http://www.ni.com/LabVIEW.VI",},"ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.InsertMenuItems(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType", global::System.Reflection.MemberTypes.Method,"Accessors", 100668288))
        };
    }
    /// <summary>
    /// GetCandidates2 maps the EventPropertyItemTerminal element to the factory of the same name.
    /// Its metadata shares its ContractName, XmlNamespace and MembertType values with the other
    /// factory exports.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetCandidates2(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        // ExportTypeIdentity for a method export is a full signature string, with the parameter
        // list in parentheses. Here, as in every factory entry below, that parameter is
        // NationalInstruments.SourceModel.IElementCreateInfo.
        return new[]
        {
            CachingStub0.CreateExportDefinition(pd, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{@"EventPropertyItemTerminal",},"XmlNamespace", new[]{@"http://www.ni.com/LabVIEW.VI",},"ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.EventPropertyItemTerminal(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType", global::System.Reflection.MemberTypes.Method,"Accessors", 100668301))
        };
    }
    /// <summary>
    /// GetCandidates3 is a type export, not a method export. It has no MembertType key, and the
    /// outer call is d with three pairs instead of e with four. The contract is
    /// ITypeServiceProvider. ProvidedInterface names IPropertyNodeTypeHelper and RequiredKeywords
    /// names Cluster, each as a one-element array.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetCandidates3(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        // The inner call to e carries four pairs. ExportTypeIdentity repeats the contract name
        // exactly, and the entry under MEF's standard CreationPolicy key is Shared, which asks a
        // MEF container to reuse one instance for all imports instead of creating one per import.
        return new[]
        {
            CachingStub0.CreateExportDefinition(pd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SourceModel.ITypeServiceProvider","Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new[]{"NationalInstruments.Dfir.IPropertyNodeTypeHelper",},"RequiredKeywords", new[]{"Cluster",},"ExportTypeIdentity", "NationalInstruments.SourceModel.ITypeServiceProvider","System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors", 33554835))
        };
    }
    /// <summary>
    /// GetCandidates4 exports EventPropertyNodeTypeHelper under a contract equal to its own full
    /// type name. Its metadata holds only two pairs, the type identity and Shared creation policy,
    /// passed through c.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetCandidates4(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        // ProvidedInterface and RequiredKeywords are absent here, unlike the ITypeServiceProvider
        // entry in GetCandidates3. This export is described only by its contract name and
        // identity.
        return new[]
        {
            CachingStub0.CreateExportDefinition(pd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.VI.SourceModel.EventPropertyNodeTypeHelper","Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.VI.SourceModel.EventPropertyNodeTypeHelper","System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors", 33554836))
        };
    }
    /// <summary>
    /// GetCandidates5 is the first entry whose element name and factory name differ. XmlLocalName
    /// is CreateControl while ExportTypeIdentity names CreateControlNode, so neither string can be
    /// derived from the other when editing this entry.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetCandidates5(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        // Renaming the factory method would change only the ExportTypeIdentity string. The
        // XmlLocalName value CreateControl is a separate literal and would stay as written.
        return new[]
        {
            CachingStub0.CreateExportDefinition(pd, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{@"CreateControl",},"XmlNamespace", new[]{@"http://www.ni.com/LabVIEW.VI",},"ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.CreateControlNode(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType", global::System.Reflection.MemberTypes.Method,"Accessors", 100668368))
        };
    }
    /// <summary>
    /// GetCandidates6 uses the dotted local name EventStructure.EventFilter, the only XmlLocalName
    /// in this class that contains a dot. Its factory identity is EventFilterNode, so the element
    /// name and the method name differ here as well.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetCandidates6(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        return new[]
        {
            CachingStub0.CreateExportDefinition(pd, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{@"EventStructure.EventFilter",},"XmlNamespace", new[]{@"http://www.ni.com/LabVIEW.VI",},"ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.EventFilterNode(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType", global::System.Reflection.MemberTypes.Method,"Accessors", 100668389))
        };
    }
    /// <summary>
    /// GetCandidates7 maps EventParameterTerminal to the factory of the same name. It sits beside
    /// the other event terminal entries in GetCandidates2 and GetCandidates15.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetCandidates7(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        return new[]
        {
            CachingStub0.CreateExportDefinition(pd, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{@"EventParameterTerminal",},"XmlNamespace", new[]{@"http://www.ni.com/LabVIEW.VI",},"ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.EventParameterTerminal(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType", global::System.Reflection.MemberTypes.Method,"Accessors", 100668395))
        };
    }
    /// <summary>
    /// GetCandidates8 exports the GetControlValue factory. Its counterpart SetControlValue is a
    /// separate export in GetCandidates22, with its own Accessors value, rather than a second entry
    /// in this array.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetCandidates8(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        return new[]
        {
            CachingStub0.CreateExportDefinition(pd, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{@"GetControlValue",},"XmlNamespace", new[]{@"http://www.ni.com/LabVIEW.VI",},"ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.GetControlValue(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType", global::System.Reflection.MemberTypes.Method,"Accessors", 100668422))
        };
    }
    /// <summary>
    /// GetCandidates9 covers GetMenuItemInfo. The matching SetMenuItemInfo entry is in
    /// GetCandidates28 and has the same metadata layout.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetCandidates9(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        return new[]
        {
            CachingStub0.CreateExportDefinition(pd, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{@"GetMenuItemInfo",},"XmlNamespace", new[]{@"http://www.ni.com/LabVIEW.VI",},"ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.GetMenuItemInfo(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType", global::System.Reflection.MemberTypes.Method,"Accessors", 100668429))
        };
    }
    /// <summary>
    /// GetCandidates10 maps the GetPanelImage element to the factory of the same name. Apart from
    /// the names and the Accessors number, it matches the other single-entry factory exports.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetCandidates10(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        return new[]
        {
            CachingStub0.CreateExportDefinition(pd, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{@"GetPanelImage",},"XmlNamespace", new[]{@"http://www.ni.com/LabVIEW.VI",},"ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.GetPanelImage(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType", global::System.Reflection.MemberTypes.Method,"Accessors", 100668436))
        };
    }
    /// <summary>
    /// GetCandidates11 returns two exports for one part, in a fixed order: first a Node type export
    /// in OverloadGroup NI:FitScaleOnceNode, then the factory export for the FitScaleOnce element.
    /// Anyone enumerating the result sees the Node entry first.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetCandidates11(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        // The Node entry's metadata has only OverloadGroup and ExportTypeIdentity, passed through
        // c. There is no CreationPolicy key, unlike the type exports in GetCandidates4 and
        // GetCandidates20.
        return new[]
        {
            CachingStub0.CreateExportDefinition(pd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SourceModel.Node","Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:FitScaleOnceNode","ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),"Accessors", 33554844)), 
            CachingStub0.CreateExportDefinition(pd, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{@"FitScaleOnce",},"XmlNamespace", new[]{@"http://www.ni.com/LabVIEW.VI",},"ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.FitScaleOnce(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType", global::System.Reflection.MemberTypes.Method,"Accessors", 100668449))
        };
    }
    /// <summary>
    /// GetCandidates12 exports the GetImage factory. Its XmlLocalName and its method name in
    /// ExportTypeIdentity are the same string.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetCandidates12(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        return new[]
        {
            CachingStub0.CreateExportDefinition(pd, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{@"GetImage",},"XmlNamespace", new[]{@"http://www.ni.com/LabVIEW.VI",},"ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.GetImage(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType", global::System.Reflection.MemberTypes.Method,"Accessors", 100668533))
        };
    }
    /// <summary>
    /// GetCandidates13 exports a System.ComponentModel.TypeConverter. Its metadata gives the
    /// converted type twice: ConvertedType holds the full name
    /// NationalInstruments.SourceModel.Direction and ConvertedTypeTag holds the short form
    /// Direction, both as plain strings rather than arrays.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetCandidates13(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        // This is the only TypeConverter contract in the class. No CreationPolicy entry is
        // supplied, so unlike GetCandidates4 and GetCandidates20 its metadata does not ask for a
        // shared instance.
        return new[]
        {
            CachingStub0.CreateExportDefinition(pd, StandardDictionaryGeneratorStub.d("ContractName", @"System.ComponentModel.TypeConverter","Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.SourceModel.Direction","ConvertedTypeTag", "Direction","ExportTypeIdentity", "System.ComponentModel.TypeConverter"),"Accessors", 33554852))
        };
    }
    /// <summary>
    /// GetCandidates14 maps LeftTimingErrorBorderNode to the factory of the same name. Here the
    /// element name itself ends in Node, unlike GetCandidates5 and GetCandidates6, where only the
    /// method name does.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetCandidates14(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        return new[]
        {
            CachingStub0.CreateExportDefinition(pd, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{@"LeftTimingErrorBorderNode",},"XmlNamespace", new[]{@"http://www.ni.com/LabVIEW.VI",},"ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.LeftTimingErrorBorderNode(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType", global::System.Reflection.MemberTypes.Method,"Accessors", 100668553))
        };
    }
    /// <summary>
    /// GetCandidates15 covers EventSourceTerminal. Together with GetCandidates2 and GetCandidates7,
    /// it is one of three event terminal factories with identical metadata layout.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetCandidates15(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        return new[]
        {
            CachingStub0.CreateExportDefinition(pd, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{@"EventSourceTerminal",},"XmlNamespace", new[]{@"http://www.ni.com/LabVIEW.VI",},"ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.EventSourceTerminal(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType", global::System.Reflection.MemberTypes.Method,"Accessors", 100668564))
        };
    }
    /// <summary>
    /// GetCandidates16 exports the factory whose XmlLocalName and method name are both
    /// OpenGllByPath. Both literals must stay identical to each other if either one is edited.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetCandidates16(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        return new[]
        {
            CachingStub0.CreateExportDefinition(pd, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{@"OpenGllByPath",},"XmlNamespace", new[]{@"http://www.ni.com/LabVIEW.VI",},"ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.OpenGllByPath(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType", global::System.Reflection.MemberTypes.Method,"Accessors", 100668581))
        };
    }
    /// <summary>
    /// GetCandidates17 exports the CloseWindow factory. The paired OpenWindow entry follows in
    /// GetCandidates18 as a separate method.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetCandidates17(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        return new[]
        {
            CachingStub0.CreateExportDefinition(pd, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{@"CloseWindow",},"XmlNamespace", new[]{@"http://www.ni.com/LabVIEW.VI",},"ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.CloseWindow(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType", global::System.Reflection.MemberTypes.Method,"Accessors", 100668589))
        };
    }
    /// <summary>
    /// GetCandidates18 maps the OpenWindow element to the factory of the same name. It is a single
    /// method export with its own Accessors value.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetCandidates18(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        return new[]
        {
            CachingStub0.CreateExportDefinition(pd, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{@"OpenWindow",},"XmlNamespace", new[]{@"http://www.ni.com/LabVIEW.VI",},"ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.OpenWindow(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType", global::System.Reflection.MemberTypes.Method,"Accessors", 100668595))
        };
    }
    /// <summary>
    /// GetCandidates19 covers OpenVIReference. Only the names and the Accessors number set it apart
    /// from the neighbouring window entries.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetCandidates19(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        return new[]
        {
            CachingStub0.CreateExportDefinition(pd, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{@"OpenVIReference",},"XmlNamespace", new[]{@"http://www.ni.com/LabVIEW.VI",},"ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.OpenVIReference(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType", global::System.Reflection.MemberTypes.Method,"Accessors", 100668604))
        };
    }
    /// <summary>
    /// GetCandidates20 exports FrontPanelLayoutManager as a shared type export under its own type
    /// name. Its metadata is shaped exactly like that of GetCandidates4.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetCandidates20(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        return new[]
        {
            CachingStub0.CreateExportDefinition(pd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.VI.SourceModel.FrontPanelLayoutManager","Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.VI.SourceModel.FrontPanelLayoutManager","System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors", 33554864))
        };
    }
    /// <summary>
    /// GetCandidates21 reuses the OverloadGroup string NI:FitScaleOnceNode from GetCandidates11
    /// with a different Accessors value, so two Node exports in this class share one group name.
    /// Its factory entry is RadiusFitScaleOnce.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetCandidates21(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        // The group string here must match the one in GetCandidates11 character for character for
        // the two Node exports to carry the same OverloadGroup value.
        return new[]
        {
            CachingStub0.CreateExportDefinition(pd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SourceModel.Node","Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:FitScaleOnceNode","ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),"Accessors", 33554870)), 
            CachingStub0.CreateExportDefinition(pd, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{@"RadiusFitScaleOnce",},"XmlNamespace", new[]{@"http://www.ni.com/LabVIEW.VI",},"ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.RadiusFitScaleOnce(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType", global::System.Reflection.MemberTypes.Method,"Accessors", 100668665))
        };
    }
    /// <summary>
    /// GetCandidates22 exports SetControlValue, the counterpart of the GetControlValue entry in
    /// GetCandidates8. Both factories take IElementCreateInfo.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetCandidates22(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        return new[]
        {
            CachingStub0.CreateExportDefinition(pd, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{@"SetControlValue",},"XmlNamespace", new[]{@"http://www.ni.com/LabVIEW.VI",},"ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.SetControlValue(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType", global::System.Reflection.MemberTypes.Method,"Accessors", 100668680))
        };
    }
    /// <summary>
    /// GetCandidates23 covers RegisterEventCallback. It is the first of three related entries,
    /// followed by the terminal entries in GetCandidates24 and GetCandidates25.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetCandidates23(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        return new[]
        {
            CachingStub0.CreateExportDefinition(pd, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{@"RegisterEventCallback",},"XmlNamespace", new[]{@"http://www.ni.com/LabVIEW.VI",},"ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.RegisterEventCallback(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType", global::System.Reflection.MemberTypes.Method,"Accessors", 100668690))
        };
    }
    /// <summary>
    /// GetCandidates24 maps RegisterEventCallbackNodeTerminal to the factory of the same name. It
    /// has the same single-entry shape as the surrounding methods.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetCandidates24(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        return new[]
        {
            CachingStub0.CreateExportDefinition(pd, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{@"RegisterEventCallbackNodeTerminal",},"XmlNamespace", new[]{@"http://www.ni.com/LabVIEW.VI",},"ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.RegisterEventCallbackNodeTerminal(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType", global::System.Reflection.MemberTypes.Method,"Accessors", 100668731))
        };
    }
    /// <summary>
    /// GetCandidates25 exports the RegisterEventSelectionTerminal factory. Its element name and
    /// method name are identical.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetCandidates25(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        return new[]
        {
            CachingStub0.CreateExportDefinition(pd, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{@"RegisterEventSelectionTerminal",},"XmlNamespace", new[]{@"http://www.ni.com/LabVIEW.VI",},"ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.RegisterEventSelectionTerminal(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType", global::System.Reflection.MemberTypes.Method,"Accessors", 100668748))
        };
    }
    /// <summary>
    /// GetCandidates26 covers SetMatrixDiagonal. The related SetMatrixElements entry follows in
    /// GetCandidates27.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetCandidates26(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        return new[]
        {
            CachingStub0.CreateExportDefinition(pd, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{@"SetMatrixDiagonal",},"XmlNamespace", new[]{@"http://www.ni.com/LabVIEW.VI",},"ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.SetMatrixDiagonal(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType", global::System.Reflection.MemberTypes.Method,"Accessors", 100668760))
        };
    }
    /// <summary>
    /// GetCandidates27 exports the SetMatrixElements factory. It is a single method export under
    /// the same contract and namespace as the others.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetCandidates27(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        return new[]
        {
            CachingStub0.CreateExportDefinition(pd, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{@"SetMatrixElements",},"XmlNamespace", new[]{@"http://www.ni.com/LabVIEW.VI",},"ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.SetMatrixElements(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType", global::System.Reflection.MemberTypes.Method,"Accessors", 100668783))
        };
    }
    /// <summary>
    /// GetCandidates28 maps SetMenuItemInfo to its factory. It pairs with GetMenuItemInfo in
    /// GetCandidates9.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetCandidates28(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        return new[]
        {
            CachingStub0.CreateExportDefinition(pd, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{@"SetMenuItemInfo",},"XmlNamespace", new[]{@"http://www.ni.com/LabVIEW.VI",},"ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.SetMenuItemInfo(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType", global::System.Reflection.MemberTypes.Method,"Accessors", 100668802))
        };
    }
    /// <summary>
    /// GetCandidates29 starts a run of three two-entry methods. Each pairs a Node export in a
    /// rounding OverloadGroup with a factory whose XML name adds a Timestamp prefix. Here the group
    /// is NI:RoundTowardNegativeInfinity and the element is TimestampRoundTowardNegativeInfinity.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetCandidates29(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        // The group string has no Timestamp prefix, so the OverloadGroup value and the XML element
        // name are independent literals that must be edited separately.
        return new[]
        {
            CachingStub0.CreateExportDefinition(pd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SourceModel.Node","Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:RoundTowardNegativeInfinity","ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),"Accessors", 33554880)), 
            CachingStub0.CreateExportDefinition(pd, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{@"TimestampRoundTowardNegativeInfinity",},"XmlNamespace", new[]{@"http://www.ni.com/LabVIEW.VI",},"ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.TimestampRoundTowardNegativeInfinity(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType", global::System.Reflection.MemberTypes.Method,"Accessors", 100668811))
        };
    }
    /// <summary>
    /// GetCandidates30 follows the same pattern for rounding toward positive infinity. The Node
    /// entry's Accessors value is the next number after GetCandidates29's, 33554881 after 33554880.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetCandidates30(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        // As in GetCandidates29, the Node entry comes first and the
        // TimestampRoundTowardPositiveInfinity factory export second.
        return new[]
        {
            CachingStub0.CreateExportDefinition(pd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SourceModel.Node","Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:RoundTowardPositiveInfinity","ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),"Accessors", 33554881)), 
            CachingStub0.CreateExportDefinition(pd, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{@"TimestampRoundTowardPositiveInfinity",},"XmlNamespace", new[]{@"http://www.ni.com/LabVIEW.VI",},"ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.TimestampRoundTowardPositiveInfinity(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType", global::System.Reflection.MemberTypes.Method,"Accessors", 100668815))
        };
    }
    /// <summary>
    /// GetCandidates31 completes the rounding trio with NI:RoundToNearest and the
    /// TimestampRoundToNearest factory. Its Node Accessors value, 33554882, continues the
    /// consecutive run.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetCandidates31(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        // Like every method in this class, this one builds its array afresh and forwards pd
        // unchanged to both CreateExportDefinition calls.
        return new[]
        {
            CachingStub0.CreateExportDefinition(pd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SourceModel.Node","Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:RoundToNearest","ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),"Accessors", 33554882)), 
            CachingStub0.CreateExportDefinition(pd, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{@"TimestampRoundToNearest",},"XmlNamespace", new[]{@"http://www.ni.com/LabVIEW.VI",},"ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.TimestampRoundToNearest(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType", global::System.Reflection.MemberTypes.Method,"Accessors", 100668819))
        };
    }
}
