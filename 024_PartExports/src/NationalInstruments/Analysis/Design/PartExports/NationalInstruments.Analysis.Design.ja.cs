#pragma warning disable 1591

namespace NationalInstruments.Analysis.Design.PartExports {
    
    
    internal static partial class ExportsDefinitions0 {
        
        /// <summary>
        ///Signal Processing:Normalize Export.
        ///</summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePart) {
            // Builds a new array on every call, so each caller gets its own two entries, with the
            // node export first and the parser export second. Both are created from
            // composablePart, which ties them to the same part. The Normalize group is used by no
            // other method in this class. The parser export binds the local name NormalizeDBL to
            // the factory signature NormalizeDBLNode(IElementCreateInfo). Each Accessors value is
            // a plain integer: 33554776 for the node entry and 100666028 for the parser entry.
            return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Node",
                    "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Normalize", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
                    "Accessors", 33554776)),
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.e(
                    "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                    "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "NormalizeDBL" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.NormalizeDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
                    "MembertType", System.Reflection.MemberTypes.Method,
                    "Accessors", 100666028))
            };
        }
        
        /// <summary>
        ///Signal Processing:Scale Export.
        ///</summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePart) {
            // Starts a run of four methods, this one through ahu, that all put NI:Analysis:Signal
            // Processing:Scale in OverloadGroup. Their node exports share one group, while each
            // parser export names a different XML element. This one maps ScaleSingleChannel to
            // ScaleSingleChannelNode. Between these methods only the local name, the factory
            // signature and the two Accessors values change. The contract names, the namespace
            // array and the MemberTypes.Method entry are identical in all of them, so changing one
            // shared value means changing it in every method.
            return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Node",
                    "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Scale", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
                    "Accessors", 33554777)),
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.e(
                    "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                    "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ScaleSingleChannel" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ScaleSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
                    "MembertType", System.Reflection.MemberTypes.Method,
                    "Accessors", 100666036))
            };
        }
        
        /// <summary>
        ///Signal Processing:Scale Export.
        ///</summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahs(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePart) {
            // Multiple-channel member of the Scale group, mapping the element
            // ScaleMultipleChannel. ExportTypeIdentity is used two ways here. On the node export
            // it equals the contract name NationalInstruments.SourceModel.Node. On the parser
            // export it is a method signature taking
            // NationalInstruments.SourceModel.IElementCreateInfo, which matches that entry also
            // carrying MemberTypes.Method under the MembertType key. The Accessors values are
            // 33554778 and 100666044.
            return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Node",
                    "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Scale", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
                    "Accessors", 33554778)),
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.e(
                    "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                    "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ScaleMultipleChannel" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ScaleMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
                    "MembertType", System.Reflection.MemberTypes.Method,
                    "Accessors", 100666044))
            };
        }
        
        /// <summary>
        ///Signal Processing:Scale Export.
        ///</summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aht(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePart) {
            // 1D double-array member of the Scale group, mapping Scale1DDBL to Scale1DDBLNode with
            // Accessors 33554779 and 100666052. XmlLocalName and XmlNamespace are each passed as a
            // string array, not a single string, and each array holds exactly one element here, as
            // in every other method of this class. The node entry's metadata passes its values as
            // plain strings, so the two exports of one method do not share a metadata shape.
            return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Node",
                    "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Scale", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
                    "Accessors", 33554779)),
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.e(
                    "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                    "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "Scale1DDBL" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.Scale1DDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
                    "MembertType", System.Reflection.MemberTypes.Method,
                    "Accessors", 100666052))
            };
        }
        
        /// <summary>
        ///Signal Processing:Scale Export.
        ///</summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePart) {
            // Last of the four Scale methods, mapping Scale2DDBL. The Accessors values follow a
            // fixed step across the class: the node value rises by 1 per method and the parser
            // value by 8. For this fifth method the node value is 33554776 + 4 = 33554780, and the
            // parser value is 100666028 + 4 × 8 = 100666060. No two methods in this class repeat
            // either value.
            return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Node",
                    "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Scale", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
                    "Accessors", 33554780)),
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.e(
                    "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                    "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "Scale2DDBL" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.Scale2DDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
                    "MembertType", System.Reflection.MemberTypes.Method,
                    "Accessors", 100666060))
            };
        }
        
        /// <summary>
        ///Signal Processing:Quick Scale Export.
        ///</summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePart) {
            // Opens the Quick Scale group, whose OverloadGroup string differs from the Scale one.
            // These nodes are therefore grouped apart from those above even though their element
            // names look alike. This one maps QuickScaleSingleChannel to
            // QuickScaleSingleChannelNode, with Accessors 33554781 and 100666068.
            return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Node",
                    "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Quick Scale", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
                    "Accessors", 33554781)),
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.e(
                    "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                    "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "QuickScaleSingleChannel" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.QuickScaleSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
                    "MembertType", System.Reflection.MemberTypes.Method,
                    "Accessors", 100666068))
            };
        }
        
        /// <summary>
        ///Signal Processing:Quick Scale Export.
        ///</summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePart) {
            // Multiple-channel form in the Quick Scale group. The node export's metadata holds
            // only OverloadGroup and ExportTypeIdentity, so it is identical to that of the other
            // Quick Scale node exports. Only its Accessors value, 33554782, sets it apart. On the
            // parser side the XmlLocalName QuickScaleMultipleChannel and the Accessors value
            // 100666076 distinguish it.
            return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Node",
                    "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Quick Scale", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
                    "Accessors", 33554782)),
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.e(
                    "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                    "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "QuickScaleMultipleChannel" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.QuickScaleMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
                    "MembertType", System.Reflection.MemberTypes.Method,
                    "Accessors", 100666076))
            };
        }
        
        /// <summary>
        ///Signal Processing:Quick Scale Export.
        ///</summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePart) {
            // 1D double-array form in the Quick Scale group, mapping QuickScale1DDBL to
            // QuickScale1DDBLNode with Accessors 33554783 and 100666084. The call shapes are the
            // same in every method. The node export passes three name-value pairs to d:
            // ContractName, Metadata and Accessors. The parser export passes four pairs to e,
            // where the extra pair is MembertType with MemberTypes.Method.
            return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Node",
                    "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Quick Scale", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
                    "Accessors", 33554783)),
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.e(
                    "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                    "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "QuickScale1DDBL" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.QuickScale1DDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
                    "MembertType", System.Reflection.MemberTypes.Method,
                    "Accessors", 100666084))
            };
        }
        
        /// <summary>
        ///Signal Processing:Quick Scale Export.
        ///</summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahy(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePart) {
            // 2D double-array form in the Quick Scale group, mapping QuickScale2DDBL with
            // Accessors 33554784 and 100666092. The declared result is
            // IEnumerable<ExportDefinition>, but the concrete value is an array. Callers can
            // therefore enumerate it more than once and see the same two entries in the same order
            // each time.
            return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Node",
                    "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Quick Scale", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
                    "Accessors", 33554784)),
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.e(
                    "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                    "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "QuickScale2DDBL" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.QuickScale2DDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
                    "MembertType", System.Reflection.MemberTypes.Method,
                    "Accessors", 100666092))
            };
        }
        
        /// <summary>
        ///Signal Processing:Quick Scale Export.
        ///</summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePart) {
            // Fifth and last Quick Scale method, mapping QuickScaleDBL to QuickScaleDBLNode with
            // Accessors 33554785 and 100666100. The Quick Scale group thus spans five methods, ahv
            // through ahz, one more than the Scale group. Its extra member is this element, whose
            // name carries no channel or dimension marker.
            return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Node",
                    "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Quick Scale", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
                    "Accessors", 33554785)),
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.e(
                    "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                    "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "QuickScaleDBL" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.QuickScaleDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
                    "MembertType", System.Reflection.MemberTypes.Method,
                    "Accessors", 100666100))
            };
        }
        
        /// <summary>
        ///Signal Processing:Resample Constant to Constant Continuous Export.
        ///</summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aia(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePart) {
            // Opens the Resample Constant to Constant Continuous group with
            // ResampleConstantToConstantContinuousCDB. In every method of this class the factory
            // name in ExportTypeIdentity is the XmlLocalName with Node appended. Here that gives
            // ResampleConstantToConstantContinuousCDBNode, so a rename has to change both strings
            // together. Accessors are 33554786 and 100666108.
            return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Node",
                    "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Resample Constant to Constant Continuous", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
                    "Accessors", 33554786)),
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.e(
                    "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                    "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ResampleConstantToConstantContinuousCDB" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ResampleConstantToConstantContinuousCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
                    "MembertType", System.Reflection.MemberTypes.Method,
                    "Accessors", 100666108))
            };
        }
        
        /// <summary>
        ///Signal Processing:Resample Constant to Constant Continuous Export.
        ///</summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aib(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePart) {
            // 2D form of the Continuous group, mapping ResampleConstantToConstantContinuous2DCDB.
            // As the twelfth method in the class, its values trace from the first: 33554776 + 11 =
            // 33554787 for the node entry, and 100666028 + 11 × 8 = 100666116 for the parser
            // entry.
            return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Node",
                    "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Resample Constant to Constant Continuous", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
                    "Accessors", 33554787)),
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.e(
                    "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                    "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ResampleConstantToConstantContinuous2DCDB" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ResampleConstantToConstantContinuous2DCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
                    "MembertType", System.Reflection.MemberTypes.Method,
                    "Accessors", 100666116))
            };
        }
        
        /// <summary>
        ///Signal Processing:Resample Constant to Constant Continuous Export.
        ///</summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aic(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePart) {
            // Single-channel form of the Continuous group, mapping
            // ResampleConstantToConstantContinuousSingleChannelCDB with Accessors 33554788 and
            // 100666124. Every parser export in this class uses the same XmlNamespace value. Only
            // the local names separate them, and every local name appears just once across the
            // class.
            return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Node",
                    "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Resample Constant to Constant Continuous", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
                    "Accessors", 33554788)),
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.e(
                    "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                    "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ResampleConstantToConstantContinuousSingleChannelCDB" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ResampleConstantToConstantContinuousSingleChannelCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
                    "MembertType", System.Reflection.MemberTypes.Method,
                    "Accessors", 100666124))
            };
        }
        
        /// <summary>
        ///Signal Processing:Resample Constant to Constant Continuous Export.
        ///</summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aid(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePart) {
            // Multiple-channel form and the fourth, last member of the Continuous group. It maps
            // ResampleConstantToConstantContinuousMultipleChannelCDB to its Node factory with
            // Accessors 33554789 and 100666132. All four local names in this group end in CDB.
            return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Node",
                    "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Resample Constant to Constant Continuous", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
                    "Accessors", 33554789)),
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.e(
                    "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                    "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ResampleConstantToConstantContinuousMultipleChannelCDB" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ResampleConstantToConstantContinuousMultipleChannelCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
                    "MembertType", System.Reflection.MemberTypes.Method,
                    "Accessors", 100666132))
            };
        }
        
        /// <summary>
        ///Signal Processing:Resample Constant to Constant Single-shot Export.
        ///</summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aie(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePart) {
            // Opens the Resample Constant to Constant Single-shot group with the element
            // ResampleConstantToConstantSingleShotSingleChannel. The group string spells
            // Single-shot with a hyphen, while the element and factory names use SingleShot. These
            // are separate strings that need not match each other. Accessors are 33554790 and
            // 100666140.
            return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Node",
                    "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Resample Constant to Constant Single-shot", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
                    "Accessors", 33554790)),
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.e(
                    "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                    "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ResampleConstantToConstantSingleShotSingleChannel" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ResampleConstantToConstantSingleShotSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
                    "MembertType", System.Reflection.MemberTypes.Method,
                    "Accessors", 100666140))
            };
        }
        
        /// <summary>
        ///Signal Processing:Resample Constant to Constant Single-shot Export.
        ///</summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aif(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePart) {
            // Multiple-channel form of the Single-shot group, mapping
            // ResampleConstantToConstantSingleShotMultipleChannel with Accessors 33554791 and
            // 100666148. Unlike the Continuous group, neither element name in this two-method
            // group ends in a DBL or CDB suffix.
            return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Node",
                    "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Resample Constant to Constant Single-shot", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
                    "Accessors", 33554791)),
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.e(
                    "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                    "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ResampleConstantToConstantSingleShotMultipleChannel" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ResampleConstantToConstantSingleShotMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
                    "MembertType", System.Reflection.MemberTypes.Method,
                    "Accessors", 100666148))
            };
        }
        
        /// <summary>
        ///Signal Processing:Resample Constant to Variable Export.
        ///</summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aig(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePart) {
            // Opens the Resample Constant to Variable group, the largest in the class, which
            // covers seven methods from this one through aim. This one maps
            // ResampleConstantToVariableDBL to ResampleConstantToVariableDBLNode, with Accessors
            // 33554792 and 100666156.
            return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Node",
                    "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Resample Constant to Variable", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
                    "Accessors", 33554792)),
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.e(
                    "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                    "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ResampleConstantToVariableDBL" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ResampleConstantToVariableDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
                    "MembertType", System.Reflection.MemberTypes.Method,
                    "Accessors", 100666156))
            };
        }
        
        /// <summary>
        ///Signal Processing:Resample Constant to Variable Export.
        ///</summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aih(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePart) {
            // CDB member of the Constant to Variable group, mapping ResampleConstantToVariableCDB
            // with Accessors 33554793 and 100666164. It shares its OverloadGroup with the DBL
            // entry above. The two still map to separate factory signatures through their
            // different local names, so the group string alone does not tell them apart.
            return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Node",
                    "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Resample Constant to Variable", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
                    "Accessors", 33554793)),
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.e(
                    "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                    "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ResampleConstantToVariableCDB" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ResampleConstantToVariableCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
                    "MembertType", System.Reflection.MemberTypes.Method,
                    "Accessors", 100666164))
            };
        }
        
        /// <summary>
        ///Signal Processing:Resample Constant to Variable Export.
        ///</summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aii(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePart) {
            // 2D double-array member of the Constant to Variable group, mapping
            // ResampleConstantToVariable2DDBL to its Node factory. Traced from the first method,
            // as the nineteenth entry it gets 33554776 + 18 = 33554794 and 100666028 + 18 × 8 =
            // 100666172.
            return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Node",
                    "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Resample Constant to Variable", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
                    "Accessors", 33554794)),
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.e(
                    "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                    "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ResampleConstantToVariable2DDBL" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ResampleConstantToVariable2DDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
                    "MembertType", System.Reflection.MemberTypes.Method,
                    "Accessors", 100666172))
            };
        }
        
        /// <summary>
        ///Signal Processing:Resample Constant to Variable Export.
        ///</summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aij(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePart) {
            // 2D CDB member of the Constant to Variable group, mapping
            // ResampleConstantToVariable2DCDB with Accessors 33554795 and 100666180. Only the DBL
            // or CDB part of the name separates it from the previous method.
            return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Node",
                    "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Resample Constant to Variable", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
                    "Accessors", 33554795)),
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.e(
                    "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                    "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ResampleConstantToVariable2DCDB" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ResampleConstantToVariable2DCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
                    "MembertType", System.Reflection.MemberTypes.Method,
                    "Accessors", 100666180))
            };
        }
        
        /// <summary>
        ///Signal Processing:Resample Constant to Variable Export.
        ///</summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aik(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePart) {
            // Single-channel member of the Constant to Variable group, mapping
            // ResampleConstantToVariableSingleChannel with Accessors 33554796 and 100666188. Like
            // the Single-shot elements, this name has no DBL or CDB suffix.
            return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Node",
                    "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Resample Constant to Variable", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
                    "Accessors", 33554796)),
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.e(
                    "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                    "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ResampleConstantToVariableSingleChannel" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ResampleConstantToVariableSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
                    "MembertType", System.Reflection.MemberTypes.Method,
                    "Accessors", 100666188))
            };
        }
        
        /// <summary>
        ///Signal Processing:Resample Constant to Variable Export.
        ///</summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ail(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePart) {
            // Single-channel CDB member of the Constant to Variable group, mapping
            // ResampleConstantToVariableSingleChannelCDB with Accessors 33554797 and 100666196.
            // Its name ends the same way as the Continuous group's SingleChannelCDB element. The
            // two differ in their prefix, so their local names do not collide.
            return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Node",
                    "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Resample Constant to Variable", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
                    "Accessors", 33554797)),
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.e(
                    "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                    "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ResampleConstantToVariableSingleChannelCDB" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ResampleConstantToVariableSingleChannelCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
                    "MembertType", System.Reflection.MemberTypes.Method,
                    "Accessors", 100666196))
            };
        }
        
        /// <summary>
        ///Signal Processing:Resample Constant to Variable Export.
        ///</summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aim(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePart) {
            // Last method of the class and of the Constant to Variable group, mapping
            // ResampleConstantToVariableMultipleChannel. As the twenty-third entry its values
            // trace to 33554776 + 22 = 33554798 and 100666028 + 22 × 8 = 100666204.
            return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Node",
                    "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Resample Constant to Variable", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
                    "Accessors", 33554798)),
                CachingStub0.CreateExportDefinition(composablePart, StandardDictionaryGeneratorStub.e(
                    "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                    "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ResampleConstantToVariableMultipleChannel" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ResampleConstantToVariableMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
                    "MembertType", System.Reflection.MemberTypes.Method,
                    "Accessors", 100666204))
            };
        }
    }
}
