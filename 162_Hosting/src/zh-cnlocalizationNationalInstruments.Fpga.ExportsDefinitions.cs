internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Creates the export definitions from these parts.
    /// </summary>
    /// <param name="composablePartDefinition">Definition of the composable part (assembly or type).</param>
    /// <returns>The export definitions.</returns>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> CreateAddSubUnsignedBoolExportDefinitions(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePartDefinition)
        => new System.ComponentModel.Composition.Primitives.ExportDefinition[]  {
            global::CachingStub0.CreateExportDefinition(composablePartDefinition, new System.Collections.Generic.Dictionary<string, object>  {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new System.Collections.Generic.Dictionary<string, object>  {
                    { "XmlLocalName", new string[]  {
                            "AddSubUnsignedBool" } },
                    { "XmlNamespace", new string[]  {
                            "http://www.ni.com/LabVIEW.FPGA" } },
                    { "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.AddSubUnsignedBool(NationalInstruments.SourceModel.IElementCreateInfo)" } } },
                { "MembertType", System.Reflection.MemberTypes.Method },
                { "Accessors", 100665960 } }),
        };

    /// <summary>
    /// Creates the export definitions from these parts.
    /// </summary>
    /// <param name="composablePartDefinition">Definition of the composable part (assembly or type).</param>
    /// <returns>The export definitions.</returns>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> CreateAddSubSignedBoolExportDefinitions(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePartDefinition)
        => new System.ComponentModel.Composition.Primitives.ExportDefinition[]  {
            global::CachingStub0.CreateExportDefinition(composablePartDefinition, new System.Collections.Generic.Dictionary<string, object>  {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new System.Collections.Generic.Dictionary<string, object>  {
                    { "XmlLocalName", new string[]  {
                            "AddSubSignedBool" } },
                    { "XmlNamespace", new string[]  {
                            "http://www.ni.com/LabVIEW.FPGA" } },
                    { "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.AddSubSignedBool(NationalInstruments.SourceModel.IElementCreateInfo)" } } },
                { "MembertType", System.Reflection.MemberTypes.Method },
                { "Accessors", 100665963 } }),
        };

    /// <summary>
    /// Creates the export definitions from these parts.
    /// </summary>
    /// <param name="composablePartDefinition">Definition of the composable part (assembly or type).</param>
    /// <returns>The export definitions.</returns>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> CreateFpgaCloseExportDefinitions(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePartDefinition)
        => new System.ComponentModel.Composition.Primitives.ExportDefinition[]  {
            global::CachingStub0.CreateExportDefinition(composablePartDefinition, new System.Collections.Generic.Dictionary<string, object>  {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new System.Collections.Generic.Dictionary<string, object>  {
                    { "XmlLocalName", new string[]  {
                            "FPGACloseNode" } },
                    { "XmlNamespace", new string[]  {
                            "http://www.ni.com/LabVIEW.FPGA" } },
                    { "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.FpgaClose(NationalInstruments.SourceModel.IElementCreateInfo)" } } },
                { "MembertType", System.Reflection.MemberTypes.Method },
                { "Accessors", 100665966 } }),
        };

    /// <summary>
    /// Creates the export definitions from these parts.
    /// </summary>
    /// <param name="composablePartDefinition">Definition of the composable part (assembly or type).</param>
    /// <returns>The export definitions.</returns>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> CreateHighThroughputAddExportDefinitions(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePartDefinition)
        => new System.ComponentModel.Composition.Primitives.ExportDefinition[]  {
            global::CachingStub0.CreateExportDefinition(composablePartDefinition, new System.Collections.Generic.Dictionary<string, object>  {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new System.Collections.Generic.Dictionary<string, object>  {
                    { "XmlLocalName", new string[]  {
                            "HighThroughputAdd" } },
                    { "XmlNamespace", new string[]  {
                            "http://www.ni.com/LabVIEW.FPGA" } },
                    { "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.HighThroughputAdd(NationalInstruments.SourceModel.IElementCreateInfo)" } } },
                { "MembertType", System.Reflection.MemberTypes.Method },
                { "Accessors", 100665989 } }),
        };

    /// <summary>
    /// Creates the export definitions from these parts.
    /// </summary>
    /// <param name="composablePartDefinition">Definition of the composable part (assembly or type).</param>
    /// <returns>The export definitions.</returns>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> CreateHighThroughputDivideExportDefinitions(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePartDefinition)
        => new System.ComponentModel.Composition.Primitives.ExportDefinition[]  {
            global::CachingStub0.CreateExportDefinition(composablePartDefinition, new System.Collections.Generic.Dictionary<string, object>  {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new System.Collections.Generic.Dictionary<string, object>  {
                    { "XmlLocalName", new string[]  {
                            "HighThroughputDivide" } },
                    { "XmlNamespace", new string[]  {
                            "http://www.ni.com/LabVIEW.FPGA" } },
                    { "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.HighThroughputDivide(NationalInstruments.SourceModel.IElementCreateInfo)" } } },
                { "MembertType", System.Reflection.MemberTypes.Method },
                { "Accessors", 100666025 } }),
        };

    /// <summary>
    /// Creates the export definitions from these parts.
    /// </summary>
    /// <param name="composablePartDefinition">Definition of the composable part (assembly or type).</param>
    /// <returns>The export definitions.</returns>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> CreateHighThroughputExponentialExportDefinitions(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePartDefinition)
        => new System.ComponentModel.Composition.Primitives.ExportDefinition[]  {
            global::CachingStub0.CreateExportDefinition(composablePartDefinition, new System.Collections.Generic.Dictionary<string, object>  {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new System.Collections.Generic.Dictionary<string, object>  {
                    { "XmlLocalName", new string[]  {
                            "HighThroughputExponential" } },
                    { "XmlNamespace", new string[]  {
                            "http://www.ni.com/LabVIEW.FPGA" } },
                    { "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.HighThroughputExponential(NationalInstruments.SourceModel.IElementCreateInfo)" } } },
                { "MembertType", System.Reflection.MemberTypes.Method },
                { "Accessors", 100666032 } }),
        };

    /// <summary>
    /// Creates the export definitions from these parts.
    /// </summary>
    /// <param name="composablePartDefinition">Definition of the composable part (assembly or type).</param>
    /// <returns>The export definitions.</returns>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> CreateHighThroughputInverseTangent2InputExportDefinitions(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePartDefinition)
        => new System.ComponentModel.Composition.Primitives.ExportDefinition[]  {
            global::CachingStub0.CreateExportDefinition(composablePartDefinition, new System.Collections.Generic.Dictionary<string, object>  {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new System.Collections.Generic.Dictionary<string, object>  {
                    { "XmlLocalName", new string[]  {
                            "HighThroughputInverseTangent2Input" } },
                    { "XmlNamespace", new string[]  {
                            "http://www.ni.com/LabVIEW.FPGA" } },
                    { "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.HighThroughputInverseTangent2Input(NationalInstruments.SourceModel.IElementCreateInfo)" } } },
                { "MembertType", System.Reflection.MemberTypes.Method },
                { "Accessors", 100666044 } }),
        };

    /// <summary>
    /// Creates the export definitions from these parts.
    /// </summary>
    /// <param name="composablePartDefinition">Definition of the composable part (assembly or type).</param>
    /// <returns>The export definitions.</returns>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> CreateHighThroughputMultiplyExportDefinitions(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePartDefinition)
        => new System.ComponentModel.Composition.Primitives.ExportDefinition[]  {
            global::CachingStub0.CreateExportDefinition(composablePartDefinition, new System.Collections.Generic.Dictionary<string, object>  {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new System.Collections.Generic.Dictionary<string, object>  {
                    { "XmlLocalName", new string[]  {
                            "HighThroughputMultiply" } },
                    { "XmlNamespace", new string[]  {
                            "http://www.ni.com/LabVIEW.FPGA" } },
                    { "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.HighThroughputMultiply(NationalInstruments.SourceModel.IElementCreateInfo)" } } },
                { "MembertType", System.Reflection.MemberTypes.Method },
                { "Accessors", 100666066 } }),
        };

    /// <summary>
    /// Creates the export definitions from these parts.
    /// </summary>
    /// <param name="composablePartDefinition">Definition of the composable part (assembly or type).</param>
    /// <returns>The export definitions.</returns>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> CreateHighThroughputNaturalLogarithmExportDefinitions(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePartDefinition)
        => new System.ComponentModel.Composition.Primitives.ExportDefinition[]  {
            global::CachingStub0.CreateExportDefinition(composablePartDefinition, new System.Collections.Generic.Dictionary<string, object>  {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new System.Collections.Generic.Dictionary<string, object>  {
                    { "XmlLocalName", new string[]  {
                            "HighThroughputNaturalLogarithm" } },
                    { "XmlNamespace", new string[]  {
                            "http://www.ni.com/LabVIEW.FPGA" } },
                    { "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.HighThroughputNaturalLogarithm(NationalInstruments.SourceModel.IElementCreateInfo)" } } },
                { "MembertType", System.Reflection.MemberTypes.Method },
                { "Accessors", 100666083 } }),
        };

    /// <summary>
    /// Creates the export definitions from these parts.
    /// </summary>
    /// <param name="composablePartDefinition">Definition of the composable part (assembly or type).</param>
    /// <returns>The export definitions.</returns>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> CreateHighThroughputPolarToRectangularExportDefinitions(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePartDefinition)
        => new System.ComponentModel.Composition.Primitives.ExportDefinition[]  {
            global::CachingStub0.CreateExportDefinition(composablePartDefinition, new System.Collections.Generic.Dictionary<string, object>  {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new System.Collections.Generic.Dictionary<string, object>  {
                    { "XmlLocalName", new string[]  {
                            "HighThroughputPolarToRectangular" } },
                    { "XmlNamespace", new string[]  {
                            "http://www.ni.com/LabVIEW.FPGA" } },
                    { "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.HighThroughputPolarToRectangular(NationalInstruments.SourceModel.IElementCreateInfo)" } } },
                { "MembertType", System.Reflection.MemberTypes.Method },
                { "Accessors", 100666130 } }),
        };

    /// <summary>
    /// Creates the export definitions from these parts.
    /// </summary>
    /// <param name="composablePartDefinition">Definition of the composable part (assembly or type).</param>
    /// <returns>The export definitions.</returns>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> CreateHighThroughputReciprocalExportDefinitions(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePartDefinition)
        => new System.ComponentModel.Composition.Primitives.ExportDefinition[]  {
            global::CachingStub0.CreateExportDefinition(composablePartDefinition, new System.Collections.Generic.Dictionary<string, object>  {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new System.Collections.Generic.Dictionary<string, object>  {
                    { "XmlLocalName", new string[]  {
                            "HighThroughputReciprocal" } },
                    { "XmlNamespace", new string[]  {
                            "http://www.ni.com/LabVIEW.FPGA" } },
                    { "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.HighThroughputReciprocal(NationalInstruments.SourceModel.IElementCreateInfo)" } } },
                { "MembertType", System.Reflection.MemberTypes.Method },
                { "Accessors", 100666143 } }),
        };

    /// <summary>
    /// Creates the export definitions from these parts.
    /// </summary>
    /// <param name="composablePartDefinition">Definition of the composable part (assembly or type).</param>
    /// <returns>The export definitions.</returns>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> CreateHighThroughputRectangularToPolarExportDefinitions(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePartDefinition)
        => new System.ComponentModel.Composition.Primitives.ExportDefinition[]  {
            global::CachingStub0.CreateExportDefinition(composablePartDefinition, new System.Collections.Generic.Dictionary<string, object>  {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new System.Collections.Generic.Dictionary<string, object>  {
                    { "XmlLocalName", new string[]  {
                            "HighThroughputRectangularToPolar" } },
                    { "XmlNamespace", new string[]  {
                            "http://www.ni.com/LabVIEW.FPGA" } },
                    { "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.HighThroughputRectangularToPolar(NationalInstruments.SourceModel.IElementCreateInfo)" } } },
                { "MembertType", System.Reflection.MemberTypes.Method },
                { "Accessors", 100666150 } }),
        };

    /// <summary>
    /// Creates the export definitions from these parts.
    /// </summary>
    /// <param name="composablePartDefinition">Definition of the composable part (assembly or type).</param>
    /// <returns>The export definitions.</returns>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> CreateHighThroughputSineAndCosineExportDefinitions(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePartDefinition)
        => new System.ComponentModel.Composition.Primitives.ExportDefinition[]  {
            global::CachingStub0.CreateExportDefinition(composablePartDefinition, new System.Collections.Generic.Dictionary<string, object>  {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new System.Collections.Generic.Dictionary<string, object>  {
                    { "XmlLocalName", new string[]  {
                            "HighThroughputSineAndCosine" } },
                    { "XmlNamespace", new string[]  {
                            "http://www.ni.com/LabVIEW.FPGA" } },
                    { "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.HighThroughputSineAndCosine(NationalInstruments.SourceModel.IElementCreateInfo)" } } },
                { "MembertType", System.Reflection.MemberTypes.Method },
                { "Accessors", 100666162 } }),
        };

    /// <summary>
    /// Creates the export definitions from these parts.
    /// </summary>
    /// <param name="composablePartDefinition">Definition of the composable part (assembly or type).</param>
    /// <returns>The export definitions.</returns>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> CreateHighThroughputSquareRootExportDefinitions(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePartDefinition)
        => new System.ComponentModel.Composition.Primitives.ExportDefinition[]  {
            global::CachingStub0.CreateExportDefinition(composablePartDefinition, new System.Collections.Generic.Dictionary<string, object>  {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new System.Collections.Generic.Dictionary<string, object>  {
                    { "XmlLocalName", new string[]  {
                            "HighThroughputSquareRoot" } },
                    { "XmlNamespace", new string[]  {
                            "http://www.ni.com/LabVIEW.FPGA" } },
                    { "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.HighThroughputSquareRoot(NationalInstruments.SourceModel.IElementCreateInfo)" } } },
                { "MembertType", System.Reflection.MemberTypes.Method },
                { "Accessors", 100666175 } }),
        };

    /// <summary>
    /// Creates the export definitions from these parts.
    /// </summary>
    /// <param name="composablePartDefinition">Definition of the composable part (assembly or type).</param>
    /// <returns>The export definitions.</returns>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> CreateHighThroughputSubtractExportDefinitions(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePartDefinition)
        => new System.ComponentModel.Composition.Primitives.ExportDefinition[]  {
            global::CachingStub0.CreateExportDefinition(composablePartDefinition, new System.Collections.Generic.Dictionary<string, object>  {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new System.Collections.Generic.Dictionary<string, object>  {
                    { "XmlLocalName", new string[]  {
                            "HighThroughputSubtract" } },
                    { "XmlNamespace", new string[]  {
                            "http://www.ni.com/LabVIEW.FPGA" } },
                    { "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.HighThroughputSubtract(NationalInstruments.SourceModel.IElementCreateInfo)" } } },
                { "MembertType", System.Reflection.MemberTypes.Method },
                { "Accessors", 100666186 } }),
        };

    /// <summary>
    /// Creates the export definitions from these parts.
    /// </summary>
    /// <param name="composablePartDefinition">Definition of the composable part (assembly or type).</param>
    /// <returns>The export definitions.</returns>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> CreateFpgaOpenExportDefinitions(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePartDefinition)
        => new System.ComponentModel.Composition.Primitives.ExportDefinition[]  {
            global::CachingStub0.CreateExportDefinition(composablePartDefinition, new System.Collections.Generic.Dictionary<string, object>  {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new System.Collections.Generic.Dictionary<string, object>  {
                    { "XmlLocalName", new string[]  {
                            "FPGAOpenNode" } },
                    { "XmlNamespace", new string[]  {
                            "http://www.ni.com/LabVIEW.FPGA" } },
                    { "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.FpgaOpen(NationalInstruments.SourceModel.IElementCreateInfo)" } } },
                { "MembertType", System.Reflection.MemberTypes.Method },
                { "Accessors", 100666220 } }),
        };

    /// <summary>
    /// Creates the export definitions from these parts.
    /// </summary>
    /// <param name="composablePartDefinition">Definition of the composable part (assembly or type).</param>
    /// <returns>The export definitions.</returns>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> CreateDsp48EExportDefinitions(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePartDefinition)
        => new System.ComponentModel.Composition.Primitives.ExportDefinition[]  {
            global::CachingStub0.CreateExportDefinition(composablePartDefinition, new System.Collections.Generic.Dictionary<string, object>  {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new System.Collections.Generic.Dictionary<string, object>  {
                    { "XmlLocalName", new string[]  {
                            "DSP48E" } },
                    { "XmlNamespace", new string[]  {
                            "http://www.ni.com/LabVIEW.FPGA" } },
                    { "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.Deprecated.Dsp48E(NationalInstruments.SourceModel.IElementCreateInfo)" } } },
                { "MembertType", System.Reflection.MemberTypes.Method },
                { "Accessors", 100666330 } }),
        };

    /// <summary>
    /// Creates the export definitions from these parts.
    /// </summary>
    /// <param name="composablePartDefinition">Definition of the composable part (assembly or type).</param>
    /// <returns>The export definitions.</returns>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> CreatePropertyNodeDecompositionExportDefinitions(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePartDefinition)
        => new System.ComponentModel.Composition.Primitives.ExportDefinition[]  {
            global::CachingStub0.CreateExportDefinition(composablePartDefinition, new System.Collections.Generic.Dictionary<string, object>  {
                { "ContractName", "NationalInstruments.Dfir.Transforms.IPropertyNodeDecomposition" },
                { "Metadata", new System.Collections.Generic.Dictionary<string, object>  {
                    { "ExportTypeIdentity", "NationalInstruments.Dfir.Transforms.IPropertyNodeDecomposition" } } },
                { "Accessors", 33554907 } }),
        };

    /// <summary>
    /// Creates the export definitions from these parts.
    /// </summary>
    /// <param name="composablePartDefinition">Definition of the composable part (assembly or type).</param>
    /// <returns>The export definitions.</returns>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> CreateHostInterfaceErrorsExportDefinitions(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePartDefinition)
        => new System.ComponentModel.Composition.Primitives.ExportDefinition[]  {
            global::CachingStub0.CreateExportDefinition(composablePartDefinition, new System.Collections.Generic.Dictionary<string, object>  {
                { "ContractName", "NationalInstruments.CommonModel.IStringResourceProvider" },
                { "Metadata", new System.Collections.Generic.Dictionary<string, object>  {
                    { "ResourceDictionary", "NationalInstruments.Fpga.Dfir.HostInterfaceErrors" },
                    { "ExportTypeIdentity", "NationalInstruments.CommonModel.IStringResourceProvider" } } },
                { "Accessors", 33554973 } }),
        };

    /// <summary>
    /// Creates the export definitions from these parts.
    /// </summary>
    /// <param name="composablePartDefinition">Definition of the composable part (assembly or type).</param>
    /// <returns>The export definitions.</returns>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> CreateAlgorithmIntegrationErrorsExportDefinitions(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePartDefinition)
        => new System.ComponentModel.Composition.Primitives.ExportDefinition[]  {
            global::CachingStub0.CreateExportDefinition(composablePartDefinition, new System.Collections.Generic.Dictionary<string, object>  {
                { "ContractName", "NationalInstruments.CommonModel.IStringResourceProvider" },
                { "Metadata", new System.Collections.Generic.Dictionary<string, object>  {
                    { "ResourceDictionary", "NationalInstruments.Restricted.Fpga.Resources.AlgorithmIntergrationErrors" },
                    { "ExportTypeIdentity", "NationalInstruments.CommonModel.IStringResourceProvider" } } },
                { "Accessors", 33555273 } }),
        };

    /// <summary>
    /// Creates the export definitions from these parts.
    /// </summary>
    /// <param name="composablePartDefinition">Definition of the composable part (assembly or type).</param>
    /// <returns>The export definitions.</returns>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> CreateTargetCompilerServicesEnvoyExportDefinitions(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePartDefinition)
        => new System.ComponentModel.Composition.Primitives.ExportDefinition[]  {
            global::CachingStub0.CreateExportDefinition(composablePartDefinition, new System.Collections.Generic.Dictionary<string, object>  {
                { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" },
                { "Metadata", new System.Collections.Generic.Dictionary<string, object>  {
                    { "ProvidedInterface", new string[]  {
                            "NationalInstruments.Compiler.ITargetCompilerServices" } },
                    { "BindsToKeywords", new string[]  {
                            "InProcessFPGASimulationTarget",
                            "InProcessFPGATarget" } },
                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" } } },
                { "Accessors", 33555311 } }),
        };

    /// <summary>
    /// Creates the export definitions from these parts.
    /// </summary>
    /// <param name="composablePartDefinition">Definition of the composable part (assembly or type).</param>
    /// <returns>The export definitions.</returns>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> CreateTargetCompileHandlerEnvoyExportDefinitions(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePartDefinition)
        => new System.ComponentModel.Composition.Primitives.ExportDefinition[]  {
            global::CachingStub0.CreateExportDefinition(composablePartDefinition, new System.Collections.Generic.Dictionary<string, object>  {
                { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" },
                { "Metadata", new System.Collections.Generic.Dictionary<string, object>  {
                    { "ProvidedInterface", new string[]  {
                            "NationalInstruments.Compiler.ITargetCompileHandlerFactory" } },
                    { "BindsToKeywords", new string[]  {
                            "InProcessFPGASimulationTarget",
                            "InProcessFPGATarget" } },
                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" } } },
                { "Accessors", 33555320 } }),
        };

    /// <summary>
    /// Creates the export definitions from these parts.
    /// </summary>
    /// <param name="composablePartDefinition">Definition of the composable part (assembly or type).</param>
    /// <returns>The export definitions.</returns>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> CreateSimulationCompileHandlerFactoryExportDefinitions(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePartDefinition)
        => new System.ComponentModel.Composition.Primitives.ExportDefinition[]  {
            global::CachingStub0.CreateExportDefinition(composablePartDefinition, new System.Collections.Generic.Dictionary<string, object>  {
                { "ContractName", "NationalInstruments.Fpga.Compiler.Simulation.FpgaSimulationCompileHandlerFactory" },
                { "Metadata", new System.Collections.Generic.Dictionary<string, object>  {
                    { "ExportTypeIdentity", "NationalInstruments.Fpga.Compiler.Simulation.FpgaSimulationCompileHandlerFactory" },
                    { "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared } } },
                { "Accessors", 33555321 } }),
        };

    /// <summary>
    /// Creates the export definitions from these parts.
    /// </summary>
    /// <param name="composablePartDefinition">Definition of the composable part (assembly or type).</param>
    /// <returns>The export definitions.</returns>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> CreateSimulationCompileHandlerEnvoyExportDefinitions(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePartDefinition)
        => new System.ComponentModel.Composition.Primitives.ExportDefinition[]  {
            global::CachingStub0.CreateExportDefinition(composablePartDefinition, new System.Collections.Generic.Dictionary<string, object>  {
                { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" },
                { "Metadata", new System.Collections.Generic.Dictionary<string, object>  {
                    { "ProvidedInterface", new string[]  {
                            "NationalInstruments.Compiler.ITargetCompileHandlerFactory" } },
                    { "BindsToKeywords", new string[]  {
                            "InProcessFPGASimulationTarget",
                            "InProcessFPGATarget" } },
                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" } } },
                { "Accessors", 33555322 } }),
        };

    /// <summary>
    /// Creates the export definitions from these parts.
    /// </summary>
    /// <param name="composablePartDefinition">Definition of the composable part (assembly or type).</param>
    /// <returns>The export definitions.</returns>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> CreateSimulationTypeCompileHandlerFactoryExportDefinitions(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePartDefinition)
        => new System.ComponentModel.Composition.Primitives.ExportDefinition[]  {
            global::CachingStub0.CreateExportDefinition(composablePartDefinition, new System.Collections.Generic.Dictionary<string, object>  {
                { "ContractName", "NationalInstruments.Fpga.Compiler.Simulation.FpgaSimulationTypeCompileHandlerFactory" },
                { "Metadata", new System.Collections.Generic.Dictionary<string, object>  {
                    { "ExportTypeIdentity", "NationalInstruments.Fpga.Compiler.Simulation.FpgaSimulationTypeCompileHandlerFactory" },
                    { "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared } } },
                { "Accessors", 33555323 } }),
        };

    /// <summary>
    /// Creates the export definitions from these parts.
    /// </summary>
    /// <param name="composablePartDefinition">Definition of the composable part (assembly or type).</param>
    /// <returns>The export definitions.</returns>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> CreateSimulationTypeCompileHandlerEnvoyExportDefinitions(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePartDefinition)
        => new System.ComponentModel.Composition.Primitives.ExportDefinition[]  {
            global::CachingStub0.CreateExportDefinition(composablePartDefinition, new System.Collections.Generic.Dictionary<string, object>  {
                { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" },
                { "Metadata", new System.Collections.Generic.Dictionary<string, object>  {
                    { "ProvidedInterface", new string[]  {
                            "NationalInstruments.Compiler.ITargetCompileHandlerFactory" } },
                    { "BindsToKeywords", new string[]  {
                            "InProcessFPGASimulationTarget",
                            "InProcessFPGATarget" } },
                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" } } },
                { "Accessors", 33555324 } }),
        };

    /// <summary>
    /// Creates the export definitions from these parts.
    /// </summary>
    /// <param name="composablePartDefinition">Definition of the composable part (assembly or type).</param>
    /// <returns>The export definitions.</returns>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> CreateSimulationSharedLibraryCompileHandlerFactoryExportDefinitions(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePartDefinition)
        => new System.ComponentModel.Composition.Primitives.ExportDefinition[]  {
            global::CachingStub0.CreateExportDefinition(composablePartDefinition, new System.Collections.Generic.Dictionary<string, object>  {
                { "ContractName", "NationalInstruments.Fpga.Compiler.Simulation.FpgaSimulationSharedLibraryCompileHandlerFactory" },
                { "Metadata", new System.Collections.Generic.Dictionary<string, object>  {
                    { "ExportTypeIdentity", "NationalInstruments.Fpga.Compiler.Simulation.FpgaSimulationSharedLibraryCompileHandlerFactory" },
                    { "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared } } },
                { "Accessors", 33555325 } }),
        };

    /// <summary>
    /// Creates the export definitions from these parts.
    /// </summary>
    /// <param name="composablePartDefinition">Definition of the composable part (assembly or type).</param>
    /// <returns>The export definitions.</returns>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> CreateSimulationSharedLibraryCompileHandlerEnvoyExportDefinitions(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePartDefinition)
        => new System.ComponentModel.Composition.Primitives.ExportDefinition[]  {
            global::CachingStub0.CreateExportDefinition(composablePartDefinition, new System.Collections.Generic.Dictionary<string, object>  {
                { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" },
                { "Metadata", new System.Collections.Generic.Dictionary<string, object>  {
                    { "ProvidedInterface", new string[]  {
                            "NationalInstruments.Compiler.ITargetCompileHandlerFactory" } },
                    { "BindsToKeywords", new string[]  {
                            "InProcessFPGASimulationTarget",
                            "InProcessFPGATarget" } },
                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" } } },
                { "Accessors", 33555326 } }),
        };

    /// <summary>
    /// Creates the export definitions from these parts.
    /// </summary>
    /// <param name="composablePartDefinition">Definition of the composable part (assembly or type).</param>
    /// <returns>The export definitions.</returns>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> CreateAdditionalTargetCompileHandlerEnvoyExportDefinitions(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePartDefinition)
        => new System.ComponentModel.Composition.Primitives.ExportDefinition[]  {
            global::CachingStub0.CreateExportDefinition(composablePartDefinition, new System.Collections.Generic.Dictionary<string, object>  {
                { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" },
                { "Metadata", new System.Collections.Generic.Dictionary<string, object>  {
                    { "ProvidedInterface", new string[]  {
                            "NationalInstruments.Compiler.ITargetCompileHandlerFactory" } },
                    { "BindsToKeywords", new string[]  {
                            "InProcessFPGASimulationTarget",
                            "InProcessFPGATarget" } },
                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" } } },
                { "Accessors", 33555327 } }),
        };

    /// <summary>
    /// Creates the export definitions from these parts.
    /// </summary>
    /// <param name="composablePartDefinition">Definition of the composable part (assembly or type).</param>
    /// <returns>The export definitions.</returns>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> CreateAssemblyLicenseExportDefinitions(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePartDefinition)
        => new System.ComponentModel.Composition.Primitives.ExportDefinition[]  {
            global::CachingStub0.CreateExportDefinition(composablePartDefinition, new System.Collections.Generic.Dictionary<string, object>  {
                { "ContractName", "NationalInstruments.Restricted.Fpga.AssemblyLicense" },
                { "Metadata", new System.Collections.Generic.Dictionary<string, object>  {
                    { "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.AssemblyLicense" } } },
                { "Accessors", 33555348 } }),
        };

    /// <summary>
    /// Creates the export definitions from these parts.
    /// </summary>
    /// <param name="composablePartDefinition">Definition of the composable part (assembly or type).</param>
    /// <returns>The export definitions.</returns>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> CreateEventSourceProviderExportDefinitions(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePartDefinition)
        => new System.ComponentModel.Composition.Primitives.ExportDefinition[]  {
            global::CachingStub0.CreateExportDefinition(composablePartDefinition, new System.Collections.Generic.Dictionary<string, object>  {
                { "ContractName", "NationalInstruments.Core.IEventSourceProvider" },
                { "Metadata", new System.Collections.Generic.Dictionary<string, object>  {
                    { "ExportTypeIdentity", "NationalInstruments.Core.IEventSourceProvider" },
                    { "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared } } },
                { "Accessors", 33555350 } }),
        };

    /// <summary>
    /// Creates the export definitions from these parts.
    /// </summary>
    /// <param name="composablePartDefinition">Definition of the composable part (assembly or type).</param>
    /// <returns>The export definitions.</returns>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> CreateEstimatesToolWindowExportDefinitions(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePartDefinition)
        => new System.ComponentModel.Composition.Primitives.ExportDefinition[]  {
            global::CachingStub0.CreateExportDefinition(composablePartDefinition, new System.Collections.Generic.Dictionary<string, object>  {
                { "ContractName", "NationalInstruments.Shell.IToolWindowType" },
                { "Metadata", new System.Collections.Generic.Dictionary<string, object>  {
                    { "UniqueID", "{0a850a01-95fd-4501-bc64-67750f9554d5}" },
                    { "Name", "算法估计" },
                    { "MenuName", "算法估计" },
                    { "SmallImagePath", "pack://application:,,,/NationalInstruments.Fpga;component/Resources/AlgorithmEstimates.png" },
                    { "LargeImagePath", "" },
                    { "DefaultCreationTime", NationalInstruments.Shell.ToolWindowCreationTime.OnApplicationStartup },
                    { "DefaultCreationMode", NationalInstruments.Shell.ToolWindowCreationMode.FloatingContent },
                    { "DefaultLocation", NationalInstruments.Shell.ToolWindowLocation.FloatingWindow },
                    { "AssociatedDocumentType", "" },
                    { "Weight", 0.4D },
                    { "ForceOpenPinned", false },
                    { "VisibleInApplicationMenu", NationalInstruments.Shell.VisibilityOption.None },
                    { "ExportTypeIdentity", "NationalInstruments.Shell.IToolWindowType" } } },
                { "Accessors", 33555355 } }),
        };

    /// <summary>
    /// Creates the export definitions from these parts.
    /// </summary>
    /// <param name="composablePartDefinition">Definition of the composable part (assembly or type).</param>
    /// <returns>The export definitions.</returns>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> CreateEstimateManagerExportDefinitions(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePartDefinition)
        => new System.ComponentModel.Composition.Primitives.ExportDefinition[]  {
            global::CachingStub0.CreateExportDefinition(composablePartDefinition, new System.Collections.Generic.Dictionary<string, object>  {
                { "ContractName", "NationalInstruments.Restricted.Fpga.Estimates.Modeling.IEstimateManager" },
                { "Metadata", new System.Collections.Generic.Dictionary<string, object>  {
                    { "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Estimates.Modeling.IEstimateManager" } } },
                { "Accessors", 33555376 } }),
        };

    /// <summary>
    /// Creates the export definitions from these parts.
    /// </summary>
    /// <param name="composablePartDefinition">Definition of the composable part (assembly or type).</param>
    /// <returns>The export definitions.</returns>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> CreateEstimatesWindowModelExportDefinitions(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePartDefinition)
        => new System.ComponentModel.Composition.Primitives.ExportDefinition[]  {
            global::CachingStub0.CreateExportDefinition(composablePartDefinition, new System.Collections.Generic.Dictionary<string, object>  {
                { "ContractName", "NationalInstruments.Restricted.Fpga.Estimates.Modeling.IEstimatesWindowModel" },
                { "Metadata", new System.Collections.Generic.Dictionary<string, object>  {
                    { "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Estimates.Modeling.IEstimatesWindowModel" },
                    { "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared } } },
                { "Accessors", 33555390 } }),
        };
}
