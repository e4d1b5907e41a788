/*
 * Describes, as literal data, the exports that one ComposablePartDefinition offers to a MEF
 * container. Each Export_N method takes the part and returns an array of ExportDefinition objects,
 * each built by passing the part and a dictionary to CachingStub0.CreateExportDefinition. Every
 * dictionary holds a ContractName, a nested Metadata dictionary whose ExportTypeIdentity names the
 * exported contract or, for factory methods, a method signature, and an Accessors integer; method
 * exports also carry a MembertType key set to MemberTypes.Method. The class has no fields, so the
 * methods share no state, can be called in any order, and build fresh arrays and dictionaries on
 * every call. Most methods return one definition; the IDiagramTypeIdResolver exports that list
 * several identifiers return one identical entry per identifier.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Diagnostics;
using System.Reflection;
using System.ComponentModel.Composition;
using System.Linq;

#pragma warning disable 1591

namespace NationalInstruments.Controls.LabVIEW.Design.Generated
{
    /// <summary>
    /// Static holder for Export_0 through Export_143. Because it has no fields, the part argument
    /// is the only input to each method and the returned array is the only output; nothing here
    /// reads the Accessors values or inspects the metadata after building it.
    /// </summary>
    internal static class ExportsDefinitions0
    {
        /// <summary>
        /// Exports the part under the ITypeServiceProvider contract, advertising
        /// IPropertyNodeTypeHelper as the provided interface and ReferenceType as the one required
        /// keyword.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_0(ComposablePartDefinition part)
        {
            // Builds a one-element array and passes the caller's part straight into
            // CreateExportDefinition, so this definition belongs to whichever part is supplied.
            // ProvidedInterface and RequiredKeywords are string arrays even with a single item, so
            // a reader that casts either value to string rather than string[] gets an
            // InvalidCastException; Export_141 uses the same shape with ITypeAssetProvider
            // instead.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.ITypeServiceProvider"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"ProvidedInterface", new string[] {"NationalInstruments.Dfir.IPropertyNodeTypeHelper"}},
                        {"RequiredKeywords", new string[] {"ReferenceType"}},
                        {"ExportTypeIdentity", "NationalInstruments.SourceModel.ITypeServiceProvider"},
                    }},
                    {"Accessors", 33554547},
                }),
            };
        }

        /// <summary>
        /// First of four IPropertyNodeFilter exports, Export_1 to Export_4, that share one metadata
        /// shape and differ only in SupportedProxyTypeName and Accessors; this one names
        /// ControlReferenceProxy.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_1(ComposablePartDefinition part)
        {
            // SupportedProxyTypeName is a single string, not an array, so each filter entry names
            // exactly one proxy type; UniqueIdentifier is set to string.Empty in all four filter
            // exports alike.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.Dfir.IPropertyNodeFilter"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"SupportedProxyTypeName", "NationalInstruments.PanelRuntime.ControlReferenceProxy"},
                        {"UniqueIdentifier", string.Empty},
                        {"ExportTypeIdentity", "NationalInstruments.Dfir.IPropertyNodeFilter"},
                    }},
                    {"Accessors", 33554548},
                }),
            };
        }

        /// <summary>
        /// IPropertyNodeFilter export for the ListboxProxy type, built with the same keys as
        /// Export_1.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_2(ComposablePartDefinition part)
        {
            // Apart from the proxy name, its Accessors value of 33554556 is the only thing that
            // separates this entry from its three sibling filter exports.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.Dfir.IPropertyNodeFilter"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"SupportedProxyTypeName", "NationalInstruments.Controls.Runtime.ListboxProxy"},
                        {"UniqueIdentifier", string.Empty},
                        {"ExportTypeIdentity", "NationalInstruments.Dfir.IPropertyNodeFilter"},
                    }},
                    {"Accessors", 33554556},
                }),
            };
        }

        /// <summary>
        /// IPropertyNodeFilter export tied to RingSelectorProxy; the RingSelector and
        /// RingSelectorInfo elements that this proxy name echoes are registered in Export_119 and
        /// Export_81.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_3(ComposablePartDefinition part)
        {
            // Same three metadata keys as the other filter exports; only SupportedProxyTypeName
            // and Accessors change, so copying this block for a new proxy means changing just
            // those two values.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.Dfir.IPropertyNodeFilter"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"SupportedProxyTypeName", "NationalInstruments.Controls.Runtime.RingSelectorProxy"},
                        {"UniqueIdentifier", string.Empty},
                        {"ExportTypeIdentity", "NationalInstruments.Dfir.IPropertyNodeFilter"},
                    }},
                    {"Accessors", 33554559},
                }),
            };
        }

        /// <summary>
        /// IPropertyNodeFilter export tied to TextProxy, the last of the four filter entries.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_4(ComposablePartDefinition part)
        {
            // The proxy is named by its full type name as text rather than by a Type object, so
            // renaming or moving that proxy class leaves this string unchanged and out of step.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.Dfir.IPropertyNodeFilter"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"SupportedProxyTypeName", "NationalInstruments.PanelRuntime.TextProxy"},
                        {"UniqueIdentifier", string.Empty},
                        {"ExportTypeIdentity", "NationalInstruments.Dfir.IPropertyNodeFilter"},
                    }},
                    {"Accessors", 33554560},
                }),
            };
        }

        /// <summary>
        /// Exports an IControlFactory for the palette identified as Panel, with a Weight of 1 and
        /// shared creation policy.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_5(ComposablePartDefinition part)
        {
            // Weight is written as 1D, so it is boxed as a double; unboxing it as an int, for
            // example (int)metadata["Weight"], throws InvalidCastException. The CreationPolicy key
            // uses the name MEF itself gives to creation-policy metadata, here set to Shared.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.PanelCommon.SourceModel.IControlFactory"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"PanelPaletteIdentifier", "Panel"},
                        {"Weight", 1D},
                        {"ExportTypeIdentity", "NationalInstruments.PanelCommon.SourceModel.IControlFactory"},
                        {"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared},
                    }},
                    {"Accessors", 33554561},
                }),
            };
        }

        /// <summary>
        /// Exports an IControlHierarchyValidator for the same Panel palette as Export_5, also with
        /// shared creation policy.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_6(ComposablePartDefinition part)
        {
            // Apart from the contract and Accessors, the metadata matches Export_5 minus the
            // Weight key, so a reader that looks up Weight on this entry finds no such key.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.PanelCommon.SourceModel.IControlHierarchyValidator"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"PanelPaletteIdentifier", "Panel"},
                        {"ExportTypeIdentity", "NationalInstruments.PanelCommon.SourceModel.IControlHierarchyValidator"},
                        {"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared},
                    }},
                    {"Accessors", 33554563},
                }),
            };
        }

        /// <summary>
        /// Registers a method export under the XmlParserFactoryMethod contract for the XML element
        /// PlotRenderer; ExportTypeIdentity is the signature of a PlotRendererModel method taking
        /// an IElementCreateInfo.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_7(ComposablePartDefinition part)
        {
            // First entry with MembertType set to MemberTypes.Method, marking the export as a
            // method rather than a type; the key is spelled MembertType, and anything that looks
            // it up by that exact string depends on the spelling. XmlLocalName and XmlNamespace
            // are parallel one-element arrays.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"PlotRenderer"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.PlotRendererModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100664717},
                }),
            };
        }

        /// <summary>
        /// Maps the StringControl element to a StringControlModel factory method that takes
        /// IElementCreateInfo.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_8(ComposablePartDefinition part)
        {
            // Same shape as Export_7, with only XmlLocalName, the signature in ExportTypeIdentity
            // and Accessors changed. Export_121 separately exports IModelPropertyInfo for
            // StringControlModel, and Export_135 registers a StringControlForTest element.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"StringControl"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.StringControlModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100664741},
                }),
            };
        }

        /// <summary>
        /// Maps the AttitudeIndicatorNew element to the AttitudeModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_9(ComposablePartDefinition part)
        {
            // Export_11 maps the shorter element name AttitudeIndicator to a separate
            // AttitudeModelOld factory, so the two element names reach different methods;
            // Export_10 supplies property info for AttitudeModel only.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"AttitudeIndicatorNew"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.AttitudeModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100664774},
                }),
            };
        }

        /// <summary>
        /// Exports IModelPropertyInfo for the model type AttitudeModel.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_10(ComposablePartDefinition part)
        {
            // ModelType holds the full type name as a string. This is one of many
            // IModelPropertyInfo entries that differ only in ModelType and Accessors, and none of
            // them names AttitudeModelOld.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"ModelType", "NationalInstruments.Controls.SourceModel.AttitudeModel"},
                        {"ExportTypeIdentity", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    }},
                    {"Accessors", 33554571},
                }),
            };
        }

        /// <summary>
        /// Maps the AttitudeIndicator element to the AttitudeModelOld factory method.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_11(ComposablePartDefinition part)
        {
            // Keep this entry separate from Export_9: the element names differ only by the New
            // suffix, and each points at its own factory, so merging them would send both element
            // names to one method.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"AttitudeIndicator"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.AttitudeModelOld(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100664798},
                }),
            };
        }

        /// <summary>
        /// Exports an IDiagramTypeIdResolver for the single type identifier ScaleProxy_Range.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_12(ComposablePartDefinition part)
        {
            // TypeIdentifier is a string array with one item, and the method returns one
            // definition; compare Export_26, where ten identifiers come with ten entries.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"TypeIdentifier", new string[] {"ScaleProxy_Range"}},
                        {"ExportTypeIdentity", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    }},
                    {"Accessors", 33554573},
                }),
            };
        }

        /// <summary>
        /// Maps the Switch element to the BooleanSwitchModel factory; the element name and model
        /// name differ, so a search on either one alone will not turn up the other.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_13(ComposablePartDefinition part)
        {
            // Export_61 (Button) and Export_117 (LED) follow the same pattern of a short element
            // name over a Boolean-prefixed model name.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"Switch"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.BooleanSwitchModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100664856},
                }),
            };
        }

        /// <summary>
        /// Maps the Axis element to the CartesianAxisModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_14(ComposablePartDefinition part)
        {
            // Axis, Graph and Plot, in Export_14 to Export_16, all map bare element names onto
            // Cartesian-prefixed models; DigitalAxis and the two polar axis elements have entries
            // of their own.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"Axis"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.CartesianAxisModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100664882},
                }),
            };
        }

        /// <summary>
        /// Maps the Graph element to the CartesianGraphModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_15(ComposablePartDefinition part)
        {
            // GraphBaseModel gets its own IModelPropertyInfo and IHasGroupedControls entries in
            // Export_115 and Export_138; this entry registers only the parser factory.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"Graph"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.CartesianGraphModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100664940},
                }),
            };
        }

        /// <summary>
        /// Maps the Plot element to the CartesianPlotModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_16(ComposablePartDefinition part)
        {
            // Kept apart from PlotRenderer in Export_7 and PolarPlot in Export_79: each element
            // name is a distinct entry with its own Accessors value.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"Plot"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.CartesianPlotModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100664963},
                }),
            };
        }

        /// <summary>
        /// Maps the Chart element to the ChartModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_17(ComposablePartDefinition part)
        {
            // Like every parser entry in this class, it lists one XmlLocalName although the value
            // is a string array that could hold more.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"Chart"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.ChartModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100664969},
                }),
            };
        }

        /// <summary>
        /// Maps the IntensityGraph element to the IntensityGraphModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_18(ComposablePartDefinition part)
        {
            // IntensityGraphProxy_ColorScale is resolved through Export_26 and the ColorScale
            // element through Export_59; this entry covers only the graph element itself.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"IntensityGraph"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.IntensityGraphModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100665062},
                }),
            };
        }

        /// <summary>
        /// Maps the TwoStateImageButton element to the TwoStateImageButtonModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_19(ComposablePartDefinition part)
        {
            // Element and model names match apart from the Model suffix; the XmlNamespace string
            // is the same one every parser factory entry in this class uses.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"TwoStateImageButton"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.TwoStateImageButtonModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100665073},
                }),
            };
        }

        /// <summary>
        /// Exports an IDiagramTypeIdResolver for ComboBoxSelectorProxy_ItemsAndValues.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_20(ComposablePartDefinition part)
        {
            // One identifier, one definition. The identifier writes ComboBox with a capital B,
            // while the matching XML elements in Export_69 and Export_85 write Combobox; each
            // string is kept exactly as written.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"TypeIdentifier", new string[] {"ComboBoxSelectorProxy_ItemsAndValues"}},
                        {"ExportTypeIdentity", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    }},
                    {"Accessors", 33554588},
                }),
            };
        }

        /// <summary>
        /// Maps the CustomDivision element to the CustomDivisionModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_21(ComposablePartDefinition part)
        {
            // Same one-element array construction as the other parser entries; the Accessors value
            // 100665101 is passed on unchanged and is not read anywhere in this class.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"CustomDivision"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.CustomDivisionModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100665101},
                }),
            };
        }

        /// <summary>
        /// Exports a BatchRuleFactory whose SupportedDefinitionTypes names FunctionDefinition and
        /// ControlDefinition.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_22(ComposablePartDefinition part)
        {
            // SupportedDefinitionTypes is one comma-separated string rather than an array, so both
            // type names travel in a single value. Export_42 carries the identical string under
            // the same contract, and only Accessors tells the two apart.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.BatchRuleFactory"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"SupportedDefinitionTypes", "NationalInstruments.MocCommon.SourceModel.FunctionDefinition,NationalInstruments.MocCommon.SourceModel.ControlDefinition"},
                        {"ExportTypeIdentity", "NationalInstruments.SourceModel.BatchRuleFactory"},
                    }},
                    {"Accessors", 33554591},
                }),
            };
        }

        /// <summary>
        /// Exports IDiagramTypeIdResolver for DigitalTableProxy_Value and
        /// DigitalWaveformViewerProxy_Value.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_23(ComposablePartDefinition part)
        {
            // Returns two definitions with identical dictionaries, Accessors included, and each
            // lists both identifiers. The entry count equals the two strings in TypeIdentifier,
            // the same match between identifier count and entry count that Export_24, Export_26
            // and Export_31 keep.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"TypeIdentifier", new string[] {"DigitalTableProxy_Value","DigitalWaveformViewerProxy_Value"}},
                        {"ExportTypeIdentity", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    }},
                    {"Accessors", 33554593},
                }),
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"TypeIdentifier", new string[] {"DigitalTableProxy_Value","DigitalWaveformViewerProxy_Value"}},
                        {"ExportTypeIdentity", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    }},
                    {"Accessors", 33554593},
                }),
            };
        }

        /// <summary>
        /// Exports IDiagramTypeIdResolver for ControlProxy_Label and ControlProxy_Color.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_24(ComposablePartDefinition part)
        {
            // Two identical entries for two identifiers, built like Export_23. Dropping one would
            // leave fewer entries than identifiers, breaking the pattern every multi-identifier
            // resolver in this class follows.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"TypeIdentifier", new string[] {"ControlProxy_Label","ControlProxy_Color"}},
                        {"ExportTypeIdentity", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    }},
                    {"Accessors", 33554594},
                }),
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"TypeIdentifier", new string[] {"ControlProxy_Label","ControlProxy_Color"}},
                        {"ExportTypeIdentity", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    }},
                    {"Accessors", 33554594},
                }),
            };
        }

        /// <summary>
        /// Exports a BatchRuleFactory for the general Definition type.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_25(ComposablePartDefinition part)
        {
            // Unlike Export_22 and Export_42, SupportedDefinitionTypes here holds a single type
            // name with no comma.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.BatchRuleFactory"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"SupportedDefinitionTypes", "NationalInstruments.SourceModel.Definition"},
                        {"ExportTypeIdentity", "NationalInstruments.SourceModel.BatchRuleFactory"},
                    }},
                    {"Accessors", 33554595},
                }),
            };
        }

        /// <summary>
        /// Exports IDiagramTypeIdResolver for ten graph-related proxy identifiers spanning the
        /// Cartesian, polar, digital and intensity graph proxies plus GraphProxy_Cursor.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_26(ComposablePartDefinition part)
        {
            // Returns ten definitions, one per identifier in the TypeIdentifier array; each
            // carries the full list of ten names and the same Accessors value 33554597. Adding or
            // removing an identifier means editing every copy of the list and the number of
            // entries together, or the copies and the count no longer agree.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"TypeIdentifier", new string[] {"CartesianGraphProxy_Scale","CartesianGraphProxy_Plot","GraphProxy_Cursor","PolarGraphProxy_Plot","PolarGraphProxy_AngularScale","PolarGraphProxy_RadiusScale","DigitalGraphProxy_Bus","DigitalGraphProxy_YScale","DigitalPlotProxy_Signals","IntensityGraphProxy_ColorScale"}},
                        {"ExportTypeIdentity", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    }},
                    {"Accessors", 33554597},
                }),
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"TypeIdentifier", new string[] {"CartesianGraphProxy_Scale","CartesianGraphProxy_Plot","GraphProxy_Cursor","PolarGraphProxy_Plot","PolarGraphProxy_AngularScale","PolarGraphProxy_RadiusScale","DigitalGraphProxy_Bus","DigitalGraphProxy_YScale","DigitalPlotProxy_Signals","IntensityGraphProxy_ColorScale"}},
                        {"ExportTypeIdentity", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    }},
                    {"Accessors", 33554597},
                }),
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"TypeIdentifier", new string[] {"CartesianGraphProxy_Scale","CartesianGraphProxy_Plot","GraphProxy_Cursor","PolarGraphProxy_Plot","PolarGraphProxy_AngularScale","PolarGraphProxy_RadiusScale","DigitalGraphProxy_Bus","DigitalGraphProxy_YScale","DigitalPlotProxy_Signals","IntensityGraphProxy_ColorScale"}},
                        {"ExportTypeIdentity", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    }},
                    {"Accessors", 33554597},
                }),
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"TypeIdentifier", new string[] {"CartesianGraphProxy_Scale","CartesianGraphProxy_Plot","GraphProxy_Cursor","PolarGraphProxy_Plot","PolarGraphProxy_AngularScale","PolarGraphProxy_RadiusScale","DigitalGraphProxy_Bus","DigitalGraphProxy_YScale","DigitalPlotProxy_Signals","IntensityGraphProxy_ColorScale"}},
                        {"ExportTypeIdentity", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    }},
                    {"Accessors", 33554597},
                }),
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"TypeIdentifier", new string[] {"CartesianGraphProxy_Scale","CartesianGraphProxy_Plot","GraphProxy_Cursor","PolarGraphProxy_Plot","PolarGraphProxy_AngularScale","PolarGraphProxy_RadiusScale","DigitalGraphProxy_Bus","DigitalGraphProxy_YScale","DigitalPlotProxy_Signals","IntensityGraphProxy_ColorScale"}},
                        {"ExportTypeIdentity", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    }},
                    {"Accessors", 33554597},
                }),
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"TypeIdentifier", new string[] {"CartesianGraphProxy_Scale","CartesianGraphProxy_Plot","GraphProxy_Cursor","PolarGraphProxy_Plot","PolarGraphProxy_AngularScale","PolarGraphProxy_RadiusScale","DigitalGraphProxy_Bus","DigitalGraphProxy_YScale","DigitalPlotProxy_Signals","IntensityGraphProxy_ColorScale"}},
                        {"ExportTypeIdentity", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    }},
                    {"Accessors", 33554597},
                }),
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"TypeIdentifier", new string[] {"CartesianGraphProxy_Scale","CartesianGraphProxy_Plot","GraphProxy_Cursor","PolarGraphProxy_Plot","PolarGraphProxy_AngularScale","PolarGraphProxy_RadiusScale","DigitalGraphProxy_Bus","DigitalGraphProxy_YScale","DigitalPlotProxy_Signals","IntensityGraphProxy_ColorScale"}},
                        {"ExportTypeIdentity", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    }},
                    {"Accessors", 33554597},
                }),
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"TypeIdentifier", new string[] {"CartesianGraphProxy_Scale","CartesianGraphProxy_Plot","GraphProxy_Cursor","PolarGraphProxy_Plot","PolarGraphProxy_AngularScale","PolarGraphProxy_RadiusScale","DigitalGraphProxy_Bus","DigitalGraphProxy_YScale","DigitalPlotProxy_Signals","IntensityGraphProxy_ColorScale"}},
                        {"ExportTypeIdentity", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    }},
                    {"Accessors", 33554597},
                }),
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"TypeIdentifier", new string[] {"CartesianGraphProxy_Scale","CartesianGraphProxy_Plot","GraphProxy_Cursor","PolarGraphProxy_Plot","PolarGraphProxy_AngularScale","PolarGraphProxy_RadiusScale","DigitalGraphProxy_Bus","DigitalGraphProxy_YScale","DigitalPlotProxy_Signals","IntensityGraphProxy_ColorScale"}},
                        {"ExportTypeIdentity", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    }},
                    {"Accessors", 33554597},
                }),
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"TypeIdentifier", new string[] {"CartesianGraphProxy_Scale","CartesianGraphProxy_Plot","GraphProxy_Cursor","PolarGraphProxy_Plot","PolarGraphProxy_AngularScale","PolarGraphProxy_RadiusScale","DigitalGraphProxy_Bus","DigitalGraphProxy_YScale","DigitalPlotProxy_Signals","IntensityGraphProxy_ColorScale"}},
                        {"ExportTypeIdentity", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    }},
                    {"Accessors", 33554597},
                }),
            };
        }

        /// <summary>
        /// Exports an ExposeExportedPropertySymbolsAttribute entry for the LVCheckBoxThemeHelper
        /// type.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_27(ComposablePartDefinition part)
        {
            // This is the only non-method entry whose ExportTypeIdentity names a type other than
            // its ContractName. BindingKeyword packs several comma-separated parts, ending with a
            // trailing comma, into one string inside a one-element array.
            // AssemblyQualifiedTypeName holds the full assembly-qualified name, so renaming the
            // type or changing its assembly identity leaves this string stale.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.DynamicProperties.ExposeExportedPropertySymbolsAttribute"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"BindingKeyword", new string[] {"NationalInstruments.SourceModel.ExposeAttachedPropertiesAttribute,http://www.ni.com/Controls.LabVIEW.Design,"}},
                        {"AssemblyQualifiedTypeName", new string[] {"NationalInstruments.Controls.SourceModel.LVCheckBoxThemeHelper, NationalInstruments.Controls.LabVIEW.Design, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.LVCheckBoxThemeHelper"},
                    }},
                    {"Accessors", 33554601},
                }),
            };
        }

        /// <summary>
        /// Maps the LVDataGrid element to the LVDataGridModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_28(ComposablePartDefinition part)
        {
            // The grid is described across three entries: this factory, the LVDataGridColumn
            // element in Export_49, and the IModelPropertyInfo for LVDataGridModel in Export_71.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"LVDataGrid"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.LVDataGridModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100665149},
                }),
            };
        }

        /// <summary>
        /// Maps the MultiColumnListBox element to the MultiColumnListBoxModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_29(ComposablePartDefinition part)
        {
            // Paired with Export_30, which exports IModelPropertyInfo for the same model type,
            // linked only by the shared model name.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"MultiColumnListBox"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.MultiColumnListBoxModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100665234},
                }),
            };
        }

        /// <summary>
        /// Exports IModelPropertyInfo for MultiColumnListBoxModel.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_30(ComposablePartDefinition part)
        {
            // ModelType is plain text, so renaming the model class changes neither this string nor
            // the signature text in Export_29.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"ModelType", "NationalInstruments.Controls.SourceModel.MultiColumnListBoxModel"},
                        {"ExportTypeIdentity", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    }},
                    {"Accessors", 33554605},
                }),
            };
        }

        /// <summary>
        /// Exports IDiagramTypeIdResolver for PathSelectorProxy_Value and
        /// PathSelectorProxy_StartPath.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_31(ComposablePartDefinition part)
        {
            // Two identical entries for the two identifiers, following Export_23. The PathSelector
            // element and its property info are in Export_74 and Export_75, and its test element
            // is in Export_133.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"TypeIdentifier", new string[] {"PathSelectorProxy_Value","PathSelectorProxy_StartPath"}},
                        {"ExportTypeIdentity", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    }},
                    {"Accessors", 33554606},
                }),
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"TypeIdentifier", new string[] {"PathSelectorProxy_Value","PathSelectorProxy_StartPath"}},
                        {"ExportTypeIdentity", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    }},
                    {"Accessors", 33554606},
                }),
            };
        }

        /// <summary>
        /// Maps the StatusIndicator element to the StatusIndicatorModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_32(ComposablePartDefinition part)
        {
            // Followed by Export_33, which adds the matching IModelPropertyInfo entry.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"StatusIndicator"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.StatusIndicatorModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100665270},
                }),
            };
        }

        /// <summary>
        /// Exports IModelPropertyInfo for StatusIndicatorModel.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_33(ComposablePartDefinition part)
        {
            // Unlike Export_5, Export_6, Export_63 and Export_68, this entry has no CreationPolicy
            // key; its metadata holds only ModelType and ExportTypeIdentity.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"ModelType", "NationalInstruments.Controls.SourceModel.StatusIndicatorModel"},
                        {"ExportTypeIdentity", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    }},
                    {"Accessors", 33554608},
                }),
            };
        }

        /// <summary>
        /// Exports IDiagramTypeIdResolver for TabControlProxy_Tab.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_34(ComposablePartDefinition part)
        {
            // Single identifier, single entry; the TabControl and TabItem elements are registered
            // in Export_91 and Export_93.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"TypeIdentifier", new string[] {"TabControlProxy_Tab"}},
                        {"ExportTypeIdentity", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    }},
                    {"Accessors", 33554609},
                }),
            };
        }

        /// <summary>
        /// Maps the NIListBox element to the NIListBoxModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_35(ComposablePartDefinition part)
        {
            // Its property info is Export_36. The ListboxProxy filter in Export_2 is a different
            // contract keyed by proxy name, not by this element.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"NIListBox"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.NIListBoxModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100665334},
                }),
            };
        }

        /// <summary>
        /// Exports IModelPropertyInfo for NIListBoxModel.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_36(ComposablePartDefinition part)
        {
            // Uses the two metadata keys shared by every IModelPropertyInfo entry here: ModelType
            // and ExportTypeIdentity.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"ModelType", "NationalInstruments.Controls.SourceModel.NIListBoxModel"},
                        {"ExportTypeIdentity", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    }},
                    {"Accessors", 33554612},
                }),
            };
        }

        /// <summary>
        /// Maps the Table element to the TableModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_37(ComposablePartDefinition part)
        {
            // TableProxy_TopLeftVisibleCell is resolved separately in Export_88, and the model's
            // property info is Export_38.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"Table"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.TableModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100665362},
                }),
            };
        }

        /// <summary>
        /// Exports IModelPropertyInfo for TableModel.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_38(ComposablePartDefinition part)
        {
            // Like the other property-info entries, it returns exactly one definition built from
            // the given part.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"ModelType", "NationalInstruments.Controls.SourceModel.TableModel"},
                        {"ExportTypeIdentity", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    }},
                    {"Accessors", 33554614},
                }),
            };
        }

        /// <summary>
        /// Maps the ByteViewer element to the ByteViewerModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_39(ComposablePartDefinition part)
        {
            // Export_40 exports the matching IModelPropertyInfo, linked only by the model name.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"ByteViewer"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.ByteViewerModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100665418},
                }),
            };
        }

        /// <summary>
        /// Exports IModelPropertyInfo for ByteViewerModel.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_40(ComposablePartDefinition part)
        {
            // The Accessors value 33554617 is passed through unchanged, and this class attaches no
            // meaning to it.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"ModelType", "NationalInstruments.Controls.SourceModel.ByteViewerModel"},
                        {"ExportTypeIdentity", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    }},
                    {"Accessors", 33554617},
                }),
            };
        }

        /// <summary>
        /// Maps the RangeLimit element to the RangeLimitModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_41(ComposablePartDefinition part)
        {
            // No IModelPropertyInfo entry in this class names RangeLimitModel, so this parser
            // entry is the model's only registration here.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"RangeLimit"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.RangeLimitModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100665451},
                }),
            };
        }

        /// <summary>
        /// Exports a second BatchRuleFactory with the same SupportedDefinitionTypes string as
        /// Export_22.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_42(ComposablePartDefinition part)
        {
            // The two entries agree on every metadata value; Accessors, 33554622 here against
            // 33554591 in Export_22, is their only difference.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.BatchRuleFactory"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"SupportedDefinitionTypes", "NationalInstruments.MocCommon.SourceModel.FunctionDefinition,NationalInstruments.MocCommon.SourceModel.ControlDefinition"},
                        {"ExportTypeIdentity", "NationalInstruments.SourceModel.BatchRuleFactory"},
                    }},
                    {"Accessors", 33554622},
                }),
            };
        }

        /// <summary>
        /// Maps the RadioButtonGroupInfo element to the RadioButtonGroupInfoModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_43(ComposablePartDefinition part)
        {
            // The group itself is Export_44 and the single LVRadioButton element is Export_98;
            // each has its own factory.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"RadioButtonGroupInfo"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.RadioButtonGroupInfoModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100665508},
                }),
            };
        }

        /// <summary>
        /// Maps the RadioButtonGroup element to the RadioButtonGroupModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_44(ComposablePartDefinition part)
        {
            // RadioButtonGroup and RadioButtonGroupInfo share a prefix but are separate strings,
            // and each entry lists only its own.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"RadioButtonGroup"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.RadioButtonGroupModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100665511},
                }),
            };
        }

        /// <summary>
        /// Maps the ListBoxSelectorInfo element to the ListBoxSelectorInfoModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_45(ComposablePartDefinition part)
        {
            // Info and non-Info selector elements come in pairs: ListBoxSelector with Export_46,
            // RingSelector across Export_81 and Export_119, EnumSelector across Export_82 and
            // Export_70, and ComboboxSelector across Export_69 and Export_85.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"ListBoxSelectorInfo"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.ListBoxSelectorInfoModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100665556},
                }),
            };
        }

        /// <summary>
        /// Maps the ListBoxSelector element to the ListBoxSelectorModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_46(ComposablePartDefinition part)
        {
            // Pairs with the Info entry in Export_45; property info is given for LVSelectorModel
            // in Export_84, not for ListBoxSelectorModel.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"ListBoxSelector"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.ListBoxSelectorModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100665560},
                }),
            };
        }

        /// <summary>
        /// Maps the LVColorBox element to the LVColorBoxModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_47(ComposablePartDefinition part)
        {
            // Export_48 exports the matching property info.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"LVColorBox"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.LVColorBoxModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100665582},
                }),
            };
        }

        /// <summary>
        /// Exports IModelPropertyInfo for LVColorBoxModel.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_48(ComposablePartDefinition part)
        {
            // ModelType names the type with its full namespace, the same form every ModelType
            // value in this class uses.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"ModelType", "NationalInstruments.Controls.SourceModel.LVColorBoxModel"},
                        {"ExportTypeIdentity", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    }},
                    {"Accessors", 33554632},
                }),
            };
        }

        /// <summary>
        /// Maps the LVDataGridColumn element to the LVDataGridColumnModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_49(ComposablePartDefinition part)
        {
            // Column and grid are separate elements with separate factories; the grid is
            // Export_28.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"LVDataGridColumn"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.LVDataGridColumnModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100665619},
                }),
            };
        }

        /// <summary>
        /// Maps the DigitalAxis element to the DigitalAxisModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_50(ComposablePartDefinition part)
        {
            // Distinct from the Axis element in Export_14; DigitalGraphProxy_YScale is resolved in
            // Export_26.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"DigitalAxis"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.DigitalAxisModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100665631},
                }),
            };
        }

        /// <summary>
        /// Maps the DigitalGraph element to the DigitalGraphModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_51(ComposablePartDefinition part)
        {
            // The digital graph spans several entries: this factory, DigitalPlot in Export_52,
            // DigitalPlotRenderer in Export_53, DigitalSignalPlot in Export_54, and the
            // DigitalGraphProxy identifiers in Export_26.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"DigitalGraph"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.DigitalGraphModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100665658},
                }),
            };
        }

        /// <summary>
        /// Maps the DigitalPlot element to the DigitalPlotModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_52(ComposablePartDefinition part)
        {
            // DigitalPlotProxy_Signals is resolved through Export_26, not here.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"DigitalPlot"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.DigitalPlotModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100665684},
                }),
            };
        }

        /// <summary>
        /// Maps the DigitalPlotRenderer element to the DigitalPlotRendererModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_53(ComposablePartDefinition part)
        {
            // A separate element from PlotRenderer in Export_7, with its own factory and Accessors
            // value.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"DigitalPlotRenderer"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.DigitalPlotRendererModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100665707},
                }),
            };
        }

        /// <summary>
        /// Maps the DigitalSignalPlot element to the DigitalSignalPlotModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_54(ComposablePartDefinition part)
        {
            // Uses the same one-element XmlLocalName and XmlNamespace arrays as every parser
            // entry.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"DigitalSignalPlot"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.DigitalSignalPlotModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100665715},
                }),
            };
        }

        /// <summary>
        /// Maps the DigitalTable element to the DigitalTableModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_55(ComposablePartDefinition part)
        {
            // DigitalTableProxy_Value is resolved in Export_23; property info is given for
            // DigitalViewerModelBase in Export_56, not for DigitalTableModel.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"DigitalTable"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.DigitalTableModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100665727},
                }),
            };
        }

        /// <summary>
        /// Exports IModelPropertyInfo for DigitalViewerModelBase.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_56(ComposablePartDefinition part)
        {
            // No XmlParserFactoryMethod entry in this class returns DigitalViewerModelBase, so
            // this ModelType does not match any factory signature here.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"ModelType", "NationalInstruments.Controls.SourceModel.DigitalViewerModelBase"},
                        {"ExportTypeIdentity", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    }},
                    {"Accessors", 33554641},
                }),
            };
        }

        /// <summary>
        /// Maps the DigitalWaveform element to the DigitalWaveformViewerModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_57(ComposablePartDefinition part)
        {
            // The element name leaves out Viewer while the model name includes it;
            // DigitalWaveformViewerProxy_Value is resolved in Export_23.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"DigitalWaveform"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.DigitalWaveformViewerModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100665749},
                }),
            };
        }

        /// <summary>
        /// Maps the GraphTools element to the GraphToolsModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_58(ComposablePartDefinition part)
        {
            // Same shape as the other parser entries; Accessors 100665765 is handed on as written.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"GraphTools"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.GraphToolsModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100665765},
                }),
            };
        }

        /// <summary>
        /// Maps the ColorScale element to the ColorScaleModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_59(ComposablePartDefinition part)
        {
            // IntensityGraphProxy_ColorScale in Export_26 is a resolver identifier under a
            // different contract from this parser entry.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"ColorScale"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.ColorScaleModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100665784},
                }),
            };
        }

        /// <summary>
        /// Exports IModelPropertyInfo for BooleanControlModel.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_60(ComposablePartDefinition part)
        {
            // No parser factory here returns BooleanControlModel itself; the Button, Switch and
            // LED elements map to BooleanButtonModel, BooleanSwitchModel and BooleanLEDModel.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"ModelType", "NationalInstruments.Controls.SourceModel.BooleanControlModel"},
                        {"ExportTypeIdentity", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    }},
                    {"Accessors", 33554647},
                }),
            };
        }

        /// <summary>
        /// Maps the Button element to the BooleanButtonModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_61(ComposablePartDefinition part)
        {
            // Element and model names differ, so a search for Button alone will not turn up the
            // model name.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"Button"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.BooleanButtonModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100665837},
                }),
            };
        }

        /// <summary>
        /// Maps the CursorLegend element to the CursorLegendModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_62(ComposablePartDefinition part)
        {
            // Cursor itself is Export_64, and GraphProxy_Cursor is resolved in Export_26.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"CursorLegend"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.CursorLegendModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100665890},
                }),
            };
        }

        /// <summary>
        /// Exports an INamespaceSchema with shared creation policy, naming the same XML namespace
        /// string the parser entries use along with a schema version string.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_63(ComposablePartDefinition part)
        {
            // NamespaceName is a single string here, while parser entries hold the namespace in a
            // one-element array. Both hold the same text, so changing one without the others
            // leaves them out of step.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"NamespaceName", "http://www.ni.com/Controls.LabVIEW.Design"},
                        {"SchemaVersion", "6.2.0f0"},
                        {"ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema"},
                        {"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared},
                    }},
                    {"Accessors", 33554655},
                }),
            };
        }

        /// <summary>
        /// Maps the Cursor element to the CursorModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_64(ComposablePartDefinition part)
        {
            // Paired with the CursorLegend element in Export_62.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"Cursor"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.CursorModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100665939},
                }),
            };
        }

        /// <summary>
        /// Maps the GridLines element to the GridLinesModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_65(ComposablePartDefinition part)
        {
            // Returns the same one-definition array as the other parser entries.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"GridLines"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.GridLinesModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100665960},
                }),
            };
        }

        /// <summary>
        /// Maps the IONameControl element to the IONameControlModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_66(ComposablePartDefinition part)
        {
            // Export_67 adds its property info and Export_131 a ForTest element.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"IONameControl"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.IONameControlModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100666011},
                }),
            };
        }

        /// <summary>
        /// Exports IModelPropertyInfo for IONameControlModel.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_67(ComposablePartDefinition part)
        {
            // Matches the model named in Export_66's signature by name only.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"ModelType", "NationalInstruments.Controls.SourceModel.IONameControlModel"},
                        {"ExportTypeIdentity", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    }},
                    {"Accessors", 33554668},
                }),
            };
        }

        /// <summary>
        /// Exports IGroupedControlInfoService with shared creation policy and no metadata beyond
        /// ExportTypeIdentity.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_68(ComposablePartDefinition part)
        {
            // The grouping relation is exported elsewhere: Export_138 gives IHasGroupedControls
            // for GraphBaseModel and Export_139 gives IGroupedControl for GraphFollowerModel.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.IGroupedControlInfoService"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"ExportTypeIdentity", "NationalInstruments.SourceModel.IGroupedControlInfoService"},
                        {"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared},
                    }},
                    {"Accessors", 33554669},
                }),
            };
        }

        /// <summary>
        /// Maps the ComboboxSelectorInfo element to the ComboBoxSelectorInfoModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_69(ComposablePartDefinition part)
        {
            // The element name has a lower-case b where the model name has a capital B; the two
            // strings are independent and each is kept as written.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"ComboboxSelectorInfo"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.ComboBoxSelectorInfoModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100666072},
                }),
            };
        }

        /// <summary>
        /// Maps the EnumSelector element to the EnumSelectorModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_70(ComposablePartDefinition part)
        {
            // Its Info element is Export_82 and its ForTest element is Export_130.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"EnumSelector"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.EnumSelectorModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100666075},
                }),
            };
        }

        /// <summary>
        /// Exports IModelPropertyInfo for LVDataGridModel.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_71(ComposablePartDefinition part)
        {
            // Linked to the LVDataGrid parser entry in Export_28 only by the shared model name.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"ModelType", "NationalInstruments.Controls.SourceModel.LVDataGridModel"},
                        {"ExportTypeIdentity", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    }},
                    {"Accessors", 33554672},
                }),
            };
        }

        /// <summary>
        /// Maps the OpaqueRefnum element to the OpaqueRefnumModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_72(ComposablePartDefinition part)
        {
            // Export_73 adds the matching property info.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"OpaqueRefnum"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.OpaqueRefnumModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100666088},
                }),
            };
        }

        /// <summary>
        /// Exports IModelPropertyInfo for OpaqueRefnumModel.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_73(ComposablePartDefinition part)
        {
            // One definition, with metadata holding only ModelType and ExportTypeIdentity.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"ModelType", "NationalInstruments.Controls.SourceModel.OpaqueRefnumModel"},
                        {"ExportTypeIdentity", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    }},
                    {"Accessors", 33554675},
                }),
            };
        }

        /// <summary>
        /// Maps the PathSelector element to the PathSelectorModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_74(ComposablePartDefinition part)
        {
            // Its resolver identifiers are in Export_31 and its property info is in Export_75.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"PathSelector"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.PathSelectorModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100666112},
                }),
            };
        }

        /// <summary>
        /// Exports IModelPropertyInfo for PathSelectorModel.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_75(ComposablePartDefinition part)
        {
            // Same two-key metadata as the other property-info entries.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"ModelType", "NationalInstruments.Controls.SourceModel.PathSelectorModel"},
                        {"ExportTypeIdentity", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    }},
                    {"Accessors", 33554677},
                }),
            };
        }

        /// <summary>
        /// Maps the PlotLegend element to the PlotLegendModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_76(ComposablePartDefinition part)
        {
            // Legends come as three separate elements: PlotLegend here, CursorLegend in Export_62
            // and ScaleLegend in Export_83.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"PlotLegend"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.PlotLegendModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100666157},
                }),
            };
        }

        /// <summary>
        /// Maps the PolarAngularAxis element to the PolarAngularAxisModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_77(ComposablePartDefinition part)
        {
            // The polar graph uses four parser entries, Export_77 to Export_80, plus the
            // PolarGraphProxy identifiers in Export_26.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"PolarAngularAxis"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.PolarAngularAxisModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100666166},
                }),
            };
        }

        /// <summary>
        /// Maps the PolarGraph element to the PolarGraphModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_78(ComposablePartDefinition part)
        {
            // One element, one factory; the angular and radius axes have their own entries.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"PolarGraph"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.PolarGraphModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100666201},
                }),
            };
        }

        /// <summary>
        /// Maps the PolarPlot element to the PolarPlotModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_79(ComposablePartDefinition part)
        {
            // Separate from the Plot element in Export_16.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"PolarPlot"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.PolarPlotModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100666210},
                }),
            };
        }

        /// <summary>
        /// Maps the PolarRadiusAxis element to the PolarRadiusAxisModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_80(ComposablePartDefinition part)
        {
            // Completes the four polar parser entries that begin at Export_77.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"PolarRadiusAxis"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.PolarRadiusAxisModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100666218},
                }),
            };
        }

        /// <summary>
        /// Maps the RingSelectorInfo element to the RingSelectorInfoModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_81(ComposablePartDefinition part)
        {
            // The RingSelector element is Export_119, and RingSelectorProxy has its property node
            // filter in Export_3.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"RingSelectorInfo"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.RingSelectorInfoModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100666238},
                }),
            };
        }

        /// <summary>
        /// Maps the EnumSelectorInfo element to the EnumSelectorInfoModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_82(ComposablePartDefinition part)
        {
            // Pairs with the EnumSelector element in Export_70.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"EnumSelectorInfo"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.EnumSelectorInfoModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100666243},
                }),
            };
        }

        /// <summary>
        /// Maps the ScaleLegend element to the ScaleLegendModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_83(ComposablePartDefinition part)
        {
            // Same shape as the other two legend entries.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"ScaleLegend"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.ScaleLegendModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100666260},
                }),
            };
        }

        /// <summary>
        /// Exports IModelPropertyInfo for LVSelectorModel.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_84(ComposablePartDefinition part)
        {
            // No parser entry here returns LVSelectorModel directly; the selector factories return
            // the ListBox, Ring, Enum and ComboBox selector models.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"ModelType", "NationalInstruments.Controls.SourceModel.LVSelectorModel"},
                        {"ExportTypeIdentity", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    }},
                    {"Accessors", 33554691},
                }),
            };
        }

        /// <summary>
        /// Maps the ComboboxSelector element to the ComboBoxSelectorModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_85(ComposablePartDefinition part)
        {
            // Has the same b/B case difference between element and model name as Export_69; the
            // resolver identifier for this control is in Export_20.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"ComboboxSelector"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.ComboBoxSelectorModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100666338},
                }),
            };
        }

        /// <summary>
        /// Maps the Compass element to the CompassModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_86(ComposablePartDefinition part)
        {
            // One definition with the usual parser metadata.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"Compass"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.CompassModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100666358},
                }),
            };
        }

        /// <summary>
        /// Maps the RangeLabeledDivisions element to the RangeLabeledDivisionsModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_87(ComposablePartDefinition part)
        {
            // Stands beside CustomDivision in Export_21 and RangeLimit in Export_41 as a separate
            // parser entry.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"RangeLabeledDivisions"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.RangeLabeledDivisionsModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100666400},
                }),
            };
        }

        /// <summary>
        /// Exports IDiagramTypeIdResolver for TableProxy_TopLeftVisibleCell.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_88(ComposablePartDefinition part)
        {
            // A single identifier, so a single entry.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"TypeIdentifier", new string[] {"TableProxy_TopLeftVisibleCell"}},
                        {"ExportTypeIdentity", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    }},
                    {"Accessors", 33554703},
                }),
            };
        }

        /// <summary>
        /// Maps the TimeStampTextBox element to the TimeStampTextBoxModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_89(ComposablePartDefinition part)
        {
            // Export_90 gives its property info and Export_106 the TimeStampTextBoxProxy_Value
            // resolver.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"TimeStampTextBox"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.TimeStampTextBoxModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100666422},
                }),
            };
        }

        /// <summary>
        /// Exports IModelPropertyInfo for TimeStampTextBoxModel.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_90(ComposablePartDefinition part)
        {
            // Matches the model named in Export_89's signature.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"ModelType", "NationalInstruments.Controls.SourceModel.TimeStampTextBoxModel"},
                        {"ExportTypeIdentity", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    }},
                    {"Accessors", 33554705},
                }),
            };
        }

        /// <summary>
        /// Maps the TabControl element to the LVTabControlModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_91(ComposablePartDefinition part)
        {
            // The model name adds an LV prefix that the element name lacks, and Export_92 uses the
            // prefixed name.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"TabControl"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.LVTabControlModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100666467},
                }),
            };
        }

        /// <summary>
        /// Exports IModelPropertyInfo for LVTabControlModel.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_92(ComposablePartDefinition part)
        {
            // One definition, linked to Export_91 by the prefixed model name.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"ModelType", "NationalInstruments.Controls.SourceModel.LVTabControlModel"},
                        {"ExportTypeIdentity", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    }},
                    {"Accessors", 33554707},
                }),
            };
        }

        /// <summary>
        /// Maps the TabItem element to the LVTabItemModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_93(ComposablePartDefinition part)
        {
            // Same LV-prefix difference as Export_91; no property-info entry in this class names
            // LVTabItemModel.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"TabItem"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.LVTabItemModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100666503},
                }),
            };
        }

        /// <summary>
        /// Maps the LVHyperlinkControl element to the HyperlinkControlModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_94(ComposablePartDefinition part)
        {
            // Here the element carries the LV prefix and the model does not, the reverse of the
            // tab entries.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"LVHyperlinkControl"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.HyperlinkControlModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100666535},
                }),
            };
        }

        /// <summary>
        /// Exports IModelPropertyInfo for HyperlinkControlModel.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_95(ComposablePartDefinition part)
        {
            // Uses the unprefixed model name from Export_94's signature.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"ModelType", "NationalInstruments.Controls.SourceModel.HyperlinkControlModel"},
                        {"ExportTypeIdentity", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    }},
                    {"Accessors", 33554710},
                }),
            };
        }

        /// <summary>
        /// Maps the MaskedInput element to the MaskedInputControlModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_96(ComposablePartDefinition part)
        {
            // Export_97 adds property info for the same model.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"MaskedInput"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.MaskedInputControlModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100666567},
                }),
            };
        }

        /// <summary>
        /// Exports IModelPropertyInfo for MaskedInputControlModel.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_97(ComposablePartDefinition part)
        {
            // Standard property-info shape with two metadata keys.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"ModelType", "NationalInstruments.Controls.SourceModel.MaskedInputControlModel"},
                        {"ExportTypeIdentity", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    }},
                    {"Accessors", 33554712},
                }),
            };
        }

        /// <summary>
        /// Maps the LVRadioButton element to the LVRadioButtonModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_98(ComposablePartDefinition part)
        {
            // Radio button groups and their info elements are Export_44 and Export_43.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"LVRadioButton"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.LVRadioButtonModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100666594},
                }),
            };
        }

        /// <summary>
        /// Maps the LVRadialProgressBar element to the LVRadialProgressBarModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_99(ComposablePartDefinition part)
        {
            // The linear variant is Export_102; property info in Export_100 names
            // LVProgressBarModel rather than either variant.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"LVRadialProgressBar"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.LVRadialProgressBarModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100666601},
                }),
            };
        }

        /// <summary>
        /// Exports IModelPropertyInfo for LVProgressBarModel.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_100(ComposablePartDefinition part)
        {
            // No parser factory in this class returns LVProgressBarModel; the radial and linear
            // progress bars have model names of their own.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"ModelType", "NationalInstruments.Controls.SourceModel.LVProgressBarModel"},
                        {"ExportTypeIdentity", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    }},
                    {"Accessors", 33554716},
                }),
            };
        }

        /// <summary>
        /// Maps the FuelGauge element to the FuelGaugeModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_101(ComposablePartDefinition part)
        {
            // One of several dial and level elements with separate factories, alongside Odometer,
            // Tachometer, Speedometer, Meter, Tank, Gauge and Knob.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"FuelGauge"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.FuelGaugeModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100666632},
                }),
            };
        }

        /// <summary>
        /// Maps the LVLinearProgressBar element to the LVLinearProgressBarModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_102(ComposablePartDefinition part)
        {
            // Counterpart of the radial entry in Export_99.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"LVLinearProgressBar"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.LVLinearProgressBarModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100666644},
                }),
            };
        }

        /// <summary>
        /// Maps the Odometer element to the OdometerModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_103(ComposablePartDefinition part)
        {
            // Standard parser entry with one definition.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"Odometer"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.OdometerModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100666653},
                }),
            };
        }

        /// <summary>
        /// Maps the Tachometer element to the TachometerModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_104(ComposablePartDefinition part)
        {
            // Standard parser entry; Accessors 100666675 is passed on as written.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"Tachometer"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.TachometerModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100666675},
                }),
            };
        }

        /// <summary>
        /// Maps the Speedometer element to the SpeedometerModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_105(ComposablePartDefinition part)
        {
            // Same metadata shape as the neighbouring Tachometer and Odometer entries.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"Speedometer"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.SpeedometerModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100666770},
                }),
            };
        }

        /// <summary>
        /// Exports IDiagramTypeIdResolver for TimeStampTextBoxProxy_Value.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_106(ComposablePartDefinition part)
        {
            // Single identifier, single entry; the element and property info are Export_89 and
            // Export_90.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"TypeIdentifier", new string[] {"TimeStampTextBoxProxy_Value"}},
                        {"ExportTypeIdentity", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    }},
                    {"Accessors", 33554723},
                }),
            };
        }

        /// <summary>
        /// Maps the VariantControl element to the VariantControlModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_107(ComposablePartDefinition part)
        {
            // Export_108 and Export_109 add property info and the VariantProxy_Value resolver.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"VariantControl"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.VariantControlModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100666808},
                }),
            };
        }

        /// <summary>
        /// Exports IModelPropertyInfo for VariantControlModel.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_108(ComposablePartDefinition part)
        {
            // One definition, linked to Export_107 by model name.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"ModelType", "NationalInstruments.Controls.SourceModel.VariantControlModel"},
                        {"ExportTypeIdentity", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    }},
                    {"Accessors", 33554727},
                }),
            };
        }

        /// <summary>
        /// Exports IDiagramTypeIdResolver for VariantProxy_Value.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_109(ComposablePartDefinition part)
        {
            // The identifier omits the Control that appears in the model name; the two strings are
            // independent.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"TypeIdentifier", new string[] {"VariantProxy_Value"}},
                        {"ExportTypeIdentity", "NationalInstruments.DataTypes.IDiagramTypeIdResolver"},
                    }},
                    {"Accessors", 33554728},
                }),
            };
        }

        /// <summary>
        /// Maps the Meter element to the MeterModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_110(ComposablePartDefinition part)
        {
            // Standard parser entry with one definition.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"Meter"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.MeterModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100666851},
                }),
            };
        }

        /// <summary>
        /// Maps the LVCheckBox element to the LVCheckBoxModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_111(ComposablePartDefinition part)
        {
            // Property info is Export_112, and the theme helper export for LVCheckBoxThemeHelper
            // is Export_27.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"LVCheckBox"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.LVCheckBoxModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100666863},
                }),
            };
        }

        /// <summary>
        /// Exports IModelPropertyInfo for LVCheckBoxModel.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_112(ComposablePartDefinition part)
        {
            // Standard two-key property-info entry.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"ModelType", "NationalInstruments.Controls.SourceModel.LVCheckBoxModel"},
                        {"ExportTypeIdentity", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    }},
                    {"Accessors", 33554732},
                }),
            };
        }

        /// <summary>
        /// Maps the Tank element to the TankModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_113(ComposablePartDefinition part)
        {
            // Standard parser entry with one definition.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"Tank"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.TankModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100666879},
                }),
            };
        }

        /// <summary>
        /// Maps the Gauge element to the GaugeModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_114(ComposablePartDefinition part)
        {
            // Distinct from the FuelGauge element in Export_101.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"Gauge"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.GaugeModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100666889},
                }),
            };
        }

        /// <summary>
        /// Exports IModelPropertyInfo for GraphBaseModel.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_115(ComposablePartDefinition part)
        {
            // The same ModelType string appears in Export_138 under IHasGroupedControls; the
            // contracts differ, so the two entries are not copies of one another.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"ModelType", "NationalInstruments.Controls.SourceModel.GraphBaseModel"},
                        {"ExportTypeIdentity", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    }},
                    {"Accessors", 33554736},
                }),
            };
        }

        /// <summary>
        /// Maps the Knob element to the KnobModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_116(ComposablePartDefinition part)
        {
            // Standard parser entry with one definition.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"Knob"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.KnobModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100666900},
                }),
            };
        }

        /// <summary>
        /// Maps the LED element to the BooleanLEDModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_117(ComposablePartDefinition part)
        {
            // Export_128 maps LEDForTest to a separate BooleanLEDModelForTest.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"LED"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.BooleanLEDModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100666915},
                }),
            };
        }

        /// <summary>
        /// Exports IModelPropertyInfo for NumericControlModel.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_118(ComposablePartDefinition part)
        {
            // No parser factory in this class returns NumericControlModel itself; the NumericText
            // element, for one, maps to NumericTextBoxModel.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"ModelType", "NationalInstruments.Controls.SourceModel.NumericControlModel"},
                        {"ExportTypeIdentity", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    }},
                    {"Accessors", 33554740},
                }),
            };
        }

        /// <summary>
        /// Maps the RingSelector element to the RingSelectorModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_119(ComposablePartDefinition part)
        {
            // Pairs with RingSelectorInfo in Export_81 and RingSelectorForTest in Export_134.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"RingSelector"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.RingSelectorModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100666979},
                }),
            };
        }

        /// <summary>
        /// Maps the Slider element to the SliderModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_120(ComposablePartDefinition part)
        {
            // Standard parser entry with one definition.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"Slider"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.SliderModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100667024},
                }),
            };
        }

        /// <summary>
        /// Exports IModelPropertyInfo for StringControlModel.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_121(ComposablePartDefinition part)
        {
            // Pairs with the StringControl parser entry in Export_8.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"ModelType", "NationalInstruments.Controls.SourceModel.StringControlModel"},
                        {"ExportTypeIdentity", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    }},
                    {"Accessors", 33554744},
                }),
            };
        }

        /// <summary>
        /// Maps the NumericText element to the NumericTextBoxModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_122(ComposablePartDefinition part)
        {
            // The element name omits Box; Export_123 gives property info and Export_132 a ForTest
            // element.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"NumericText"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.NumericTextBoxModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100667042},
                }),
            };
        }

        /// <summary>
        /// Exports IModelPropertyInfo for NumericTextBoxModel.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_123(ComposablePartDefinition part)
        {
            // Standard two-key property-info entry.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"ModelType", "NationalInstruments.Controls.SourceModel.NumericTextBoxModel"},
                        {"ExportTypeIdentity", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    }},
                    {"Accessors", 33554746},
                }),
            };
        }

        /// <summary>
        /// Maps the Waveform element to the WaveformViewerModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_124(ComposablePartDefinition part)
        {
            // The element name omits Viewer, as DigitalWaveform does in Export_57.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"Waveform"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.WaveformViewerModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100667104},
                }),
            };
        }

        /// <summary>
        /// Exports IModelPropertyInfo for WaveformViewerModel.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_125(ComposablePartDefinition part)
        {
            // Linked to Export_124 by the model name only.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"ModelType", "NationalInstruments.Controls.SourceModel.WaveformViewerModel"},
                        {"ExportTypeIdentity", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    }},
                    {"Accessors", 33554749},
                }),
            };
        }

        /// <summary>
        /// Maps the Picture element to the PictureControlModel factory.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_126(ComposablePartDefinition part)
        {
            // Export_127 adds the matching property info.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"Picture"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.PictureControlModel(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100667132},
                }),
            };
        }

        /// <summary>
        /// Exports IModelPropertyInfo for PictureControlModel.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_127(ComposablePartDefinition part)
        {
            // Standard two-key property-info entry.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"ModelType", "NationalInstruments.Controls.SourceModel.PictureControlModel"},
                        {"ExportTypeIdentity", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"},
                    }},
                    {"Accessors", 33554753},
                }),
            };
        }

        /// <summary>
        /// Maps the LEDForTest element to BooleanLEDModelForTest, a factory in an Internal
        /// namespace.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_128(ComposablePartDefinition part)
        {
            // First of eight ForTest entries, Export_128 to Export_135, each adding a ForTest
            // suffix to an element name registered elsewhere in this class and pointing at a
            // separate Internal factory.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"LEDForTest"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.Internal.BooleanLEDModelForTest(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100667157},
                }),
            };
        }

        /// <summary>
        /// Maps the ComboboxSelectorForTest element to ComboBoxSelectorModelForTest.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_129(ComposablePartDefinition part)
        {
            // Keeps the lower-case b of the base element name from Export_85.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"ComboboxSelectorForTest"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.Internal.ComboBoxSelectorModelForTest(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100667161},
                }),
            };
        }

        /// <summary>
        /// Maps the EnumSelectorForTest element to EnumSelectorModelForTest.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_130(ComposablePartDefinition part)
        {
            // Test counterpart of EnumSelector in Export_70.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"EnumSelectorForTest"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.Internal.EnumSelectorModelForTest(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100667165},
                }),
            };
        }

        /// <summary>
        /// Maps the IONameControlForTest element to IONameControlModelForTest.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_131(ComposablePartDefinition part)
        {
            // Test counterpart of IONameControl in Export_66.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"IONameControlForTest"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.Internal.IONameControlModelForTest(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100667188},
                }),
            };
        }

        /// <summary>
        /// Maps the NumericTextForTest element to NumericTextBoxModelForTest.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_132(ComposablePartDefinition part)
        {
            // Test counterpart of NumericText in Export_122.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"NumericTextForTest"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.Internal.NumericTextBoxModelForTest(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100667192},
                }),
            };
        }

        /// <summary>
        /// Maps the PathSelectorForTest element to PathSelectorModelForTest.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_133(ComposablePartDefinition part)
        {
            // Test counterpart of PathSelector in Export_74.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"PathSelectorForTest"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.Internal.PathSelectorModelForTest(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100667196},
                }),
            };
        }

        /// <summary>
        /// Maps the RingSelectorForTest element to RingSelectorModelForTest.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_134(ComposablePartDefinition part)
        {
            // Test counterpart of RingSelector in Export_119.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"RingSelectorForTest"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.Internal.RingSelectorModelForTest(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100667200},
                }),
            };
        }

        /// <summary>
        /// Maps the StringControlForTest element to StringControlModelForTest.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_135(ComposablePartDefinition part)
        {
            // Last of the eight ForTest parser entries; test counterpart of StringControl in
            // Export_8.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"XmlLocalName", new string[] {"StringControlForTest"}},
                        {"XmlNamespace", new string[] {"http://www.ni.com/Controls.LabVIEW.Design"}},
                        {"ExportTypeIdentity", "NationalInstruments.Controls.SourceModel.Internal.StringControlModelForTest(NationalInstruments.SourceModel.IElementCreateInfo)"},
                    }},
                    {"MembertType", MemberTypes.Method},
                    {"Accessors", 100667204},
                }),
            };
        }

        /// <summary>
        /// Exports one IFeatureTogglesProvider that describes nine feature toggles through parallel
        /// metadata arrays, with a Weight of 0 boxed as a double.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_136(ComposablePartDefinition part)
        {
            // FeatureCategory, FeatureName, FeatureTogglePreferenceName, RequiredFeatureToggles,
            // EnabledAtReadiness and UserVisibleAtReadiness each hold nine items, and index i of
            // each describes the same toggle. Index 6, the preference ending in
            // IndeterminateProgressBarCommand, has EnabledAtReadiness 1 and UserVisibleAtReadiness
            // 2; index 8, ending in SaveControlStyle, has 3 and 2. Adding a toggle means appending
            // to every array. Categories and names are all null, and each RequiredFeatureToggles
            // item is Enumerable.Empty<string>().
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"Weight", 0D},
                        {"FeatureCategory", new string[] {null,null,null,null,null,null,null,null,null}},
                        {"FeatureName", new string[] {null,null,null,null,null,null,null,null,null}},
                        {"FeatureTogglePreferenceName", new string[] {"Controls.LabVIEW.Design.FeatureToggle.NumericTables","Controls.LabVIEW.Design.FeatureToggle.GridLineColorCommands","Controls.LabVIEW.Design.FeatureToggle.TabControlColorCommands","Controls.LabVIEW.Design.FeatureToggle.UserConfigurableThemeColors","Controls.LabVIEW.Design.FeatureToggle.NumericPointerUserConfigurableThemeColors","Controls.LabVIEW.Design.FeatureToggle.RadioButtonTextColor","Controls.LabVIEW.Design.FeatureToggle.IndeterminateProgressBarCommand","Controls.LabVIEW.Design.FeatureToggle.TimeStampTextBoxForAxisMinMaxValue","Controls.LabVIEW.Design.FeatureToggle.SaveControlStyle"}},
                        {"RequiredFeatureToggles", new IEnumerable<string>[] {Enumerable.Empty<string>(),Enumerable.Empty<string>(),Enumerable.Empty<string>(),Enumerable.Empty<string>(),Enumerable.Empty<string>(),Enumerable.Empty<string>(),Enumerable.Empty<string>(),Enumerable.Empty<string>(),Enumerable.Empty<string>()}},
                        {"EnabledAtReadiness", new int[] {0,0,0,0,0,0,1,2,3}},
                        {"UserVisibleAtReadiness", new int[] {2,2,2,2,2,2,2,2,2}},
                        {"ExportTypeIdentity", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider"},
                    }},
                    {"Accessors", 33554769},
                }),
            };
        }

        /// <summary>
        /// Exports the part as an IApplicationWarmUp.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_137(ComposablePartDefinition part)
        {
            // The metadata holds only ExportTypeIdentity, the smallest dictionary in this class.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.Shell.IApplicationWarmUp"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"ExportTypeIdentity", "NationalInstruments.Shell.IApplicationWarmUp"},
                    }},
                    {"Accessors", 33554784},
                }),
            };
        }

        /// <summary>
        /// Exports IHasGroupedControls for GraphBaseModel.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_138(ComposablePartDefinition part)
        {
            // Forms a pair with Export_139, which exports IGroupedControl for GraphFollowerModel;
            // both use the ModelType key.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.IHasGroupedControls"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"ModelType", "NationalInstruments.Controls.SourceModel.GraphBaseModel"},
                        {"ExportTypeIdentity", "NationalInstruments.SourceModel.IHasGroupedControls"},
                    }},
                    {"Accessors", 33554785},
                }),
            };
        }

        /// <summary>
        /// Exports IGroupedControl for GraphFollowerModel.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_139(ComposablePartDefinition part)
        {
            // No parser factory in this class returns GraphFollowerModel; this entry and its
            // Accessors value are its only registration here.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.IGroupedControl"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"ModelType", "NationalInstruments.Controls.SourceModel.GraphFollowerModel"},
                        {"ExportTypeIdentity", "NationalInstruments.SourceModel.IGroupedControl"},
                    }},
                    {"Accessors", 33554786},
                }),
            };
        }

        /// <summary>
        /// Exports IAssemblyResources for the assembly named in AssemblyName.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_140(ComposablePartDefinition part)
        {
            // AssemblyName repeats, as a separate literal, the assembly named inside Export_27's
            // assembly-qualified type name, so renaming the assembly means editing both.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.Core.IAssemblyResources"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"AssemblyName", "NationalInstruments.Controls.LabVIEW.Design"},
                        {"ProvidedResourcesPrefix", ""},
                        {"ExportTypeIdentity", "NationalInstruments.Core.IAssemblyResources"},
                    }},
                    {"Accessors", 33554806},
                }),
            };
        }

        /// <summary>
        /// Exports the part under ITypeServiceProvider again, this time advertising
        /// ITypeAssetProvider with the same ReferenceType keyword as Export_0.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_141(ComposablePartDefinition part)
        {
            // Differs from Export_0 only in ProvidedInterface and Accessors; both keep their
            // values in string arrays.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.SourceModel.ITypeServiceProvider"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"ProvidedInterface", new string[] {"NationalInstruments.SourceModel.ITypeAssetProvider"}},
                        {"RequiredKeywords", new string[] {"ReferenceType"}},
                        {"ExportTypeIdentity", "NationalInstruments.SourceModel.ITypeServiceProvider"},
                    }},
                    {"Accessors", 33554840},
                }),
            };
        }

        /// <summary>
        /// Exports IProvidePresentationResources for the dictionary type PanelDocumentEditControl.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_142(ComposablePartDefinition part)
        {
            // PresentationTypes is stored as null, so any reader of this key has to allow for a
            // null value.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.Shell.IProvidePresentationResources"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"DictionaryType", "NationalInstruments.PanelCommon.Design.PanelDocumentEditControl"},
                        {"PresentationTypes", null},
                        {"ExportTypeIdentity", "NationalInstruments.Shell.IProvidePresentationResources"},
                    }},
                    {"Accessors", 33554860},
                }),
            };
        }

        /// <summary>
        /// Exports IProvideViewModels for the diagram type DocumentEditControl.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export_143(ComposablePartDefinition part)
        {
            // PresentationTypes holds string.Empty here where Export_142 holds null, so a plain
            // null check treats the two entries differently.
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
                {
                    {"ContractName", "NationalInstruments.Shell.IProvideViewModels"},
                    {"Metadata", new Dictionary<string, object>
                    {
                        {"DiagramType", "NationalInstruments.Shell.DocumentEditControl"},
                        {"PresentationTypes", string.Empty},
                        {"ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels"},
                    }},
                    {"Accessors", 33554861},
                }),
            };
        }
    }
}
