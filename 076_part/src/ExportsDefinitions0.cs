/*
 * Describes, as plain data, the MEF exports of one composable part. Each GetExportDefinitionsN
 * method builds a dictionary holding a contract name, a nested metadata dictionary and an
 * Accessors integer. It hands that dictionary, together with the part it was given, to
 * CachingStub0.CreateExportDefinition and returns the result as a one-element array. The methods
 * share no state and need no call order, since every call builds fresh dictionaries and arrays.
 * Most entries advertise XML parser factories keyed by an element local name and namespace. The
 * rest advertise type converters, control factories, a feature-toggle provider and a few single
 * services.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;

/// <summary>
/// The class has no fields, so one method's call can never change what another returns. The part
/// argument is never read here; it is only forwarded to CachingStub0.CreateExportDefinition
/// alongside the dictionary.
/// </summary>
internal static class ExportsDefinitions0
{
    /// <summary>
    /// Publishes an IControlFactory export for the palette identified as HtmlPanel, with Weight
    /// 0.2. GetExportDefinitions54 publishes the same contract and the same palette identifier with
    /// Weight 1.0, and the two differ only in Weight and Accessors. So anything that reads Weight
    /// sees two distinct factories for one palette. The CreationPolicy key carries Shared, which in
    /// MEF means a container gives one instance to all its importers rather than a new one per
    /// import.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions0(ComposablePartDefinition part)
    {
        // The returned array always holds exactly one element. To publish a second export from
        // this method, append another CreateExportDefinition call to this initializer rather than
        // changing the dictionary.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.PanelCommon.SourceModel.IControlFactory" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "PanelPaletteIdentifier", "HtmlPanel" },
                        { "Weight", 0.2D },
                        { "ExportTypeIdentity", "NationalInstruments.PanelCommon.SourceModel.IControlFactory" },
                        { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                    }
                },
                { "Accessors", 33554442 }
            })
        };
    }

    /// <summary>
    /// Declares one feature-toggle provider whose metadata describes four toggles as parallel
    /// arrays. FeatureCategory, FeatureName, FeatureTogglePreferenceName, RequiredFeatureToggles,
    /// EnabledAtReadiness and UserVisibleAtReadiness each have four entries and are read together
    /// by position. For example, position 1 pairs the preference name ending in
    /// FlexibleHtmlPanelLayout with a null category, a null name, an empty requirement list, the
    /// value 0 and the value 2.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions1(ComposablePartDefinition part)
    {
        // To add or remove a toggle, edit all six arrays at the same index; a length mismatch
        // breaks the pairing by position. Every position here has null category and name, no
        // required toggles, 0 for EnabledAtReadiness and 2 for UserVisibleAtReadiness. Weight is
        // 0, and this entry sets no CreationPolicy key.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "Weight", 0D },
                        { "FeatureCategory", new string[]
                            {
                                null,
                                null,
                                null,
                                null
                            }
                        },
                        { "FeatureName", new string[]
                            {
                                null,
                                null,
                                null,
                                null
                            }
                        },
                        { "FeatureTogglePreferenceName", new string[]
                            {
                                "HtmlControls.FeatureToggle.ControlReference",
                                "HtmlControls.FeatureToggle.FlexibleHtmlPanelLayout",
                                "HtmlControls.FeatureToggle.ValueChangedEvents",
                                "HtmlControls.FeatureToggle.OnlineStatusChangedEvent"
                            }
                        },
                        { "RequiredFeatureToggles", new IEnumerable<string>[]
                            {
                                new string[] {},
                                new string[] {},
                                new string[] {},
                                new string[] {}
                            }
                        },
                        { "EnabledAtReadiness", new int[]
                            {
                                0,
                                0,
                                0,
                                0
                            }
                        },
                        { "UserVisibleAtReadiness", new int[]
                            {
                                2,
                                2,
                                2,
                                2
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider" }
                    }
                },
                { "Accessors", 33554443 }
            })
        };
    }

    /// <summary>
    /// Registers a TypeConverter export for FlexibleLayoutDirection. ConvertedType holds the full
    /// type name and ConvertedTypeTag holds its last dotted segment. Unlike the control factory and
    /// toggle entries, the converter entries set no Weight and no CreationPolicy.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions2(ComposablePartDefinition part)
    {
        // ContractName and ExportTypeIdentity are both the framework TypeConverter name, so this
        // entry shares its contract with GetExportDefinitions3, 4, 57, 58 and 59. Only the
        // ConvertedType and ConvertedTypeTag metadata, plus Accessors, set these six entries
        // apart.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "System.ComponentModel.TypeConverter" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "ConvertedType", "NationalInstruments.HtmlVI.SourceModel.FlexibleLayoutDirection" },
                        { "ConvertedTypeTag", "FlexibleLayoutDirection" },
                        { "ExportTypeIdentity", "System.ComponentModel.TypeConverter" }
                    }
                },
                { "Accessors", 33554452 }
            })
        };
    }

    /// <summary>
    /// Has the same shape as GetExportDefinitions2 but for
    /// FlexibleLayoutHorizontalContentAlignment. The tag is the text after the last dot of
    /// ConvertedType: "...SourceModel.FlexibleLayoutHorizontalContentAlignment" gives
    /// "FlexibleLayoutHorizontalContentAlignment". When a converted type is renamed, both strings
    /// must change together.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions3(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "System.ComponentModel.TypeConverter" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "ConvertedType", "NationalInstruments.HtmlVI.SourceModel.FlexibleLayoutHorizontalContentAlignment" },
                        { "ConvertedTypeTag", "FlexibleLayoutHorizontalContentAlignment" },
                        { "ExportTypeIdentity", "System.ComponentModel.TypeConverter" }
                    }
                },
                { "Accessors", 33554453 }
            })
        };
    }

    /// <summary>
    /// Is the third flexible-layout converter entry. It differs from GetExportDefinitions3 only by
    /// "Vertical" in place of "Horizontal" in both ConvertedType and ConvertedTypeTag, and by its
    /// Accessors value. A copy that updated one string but not the other would leave the tag
    /// pointing at the horizontal type's name.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions4(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "System.ComponentModel.TypeConverter" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "ConvertedType", "NationalInstruments.HtmlVI.SourceModel.FlexibleLayoutVerticalContentAlignment" },
                        { "ConvertedTypeTag", "FlexibleLayoutVerticalContentAlignment" },
                        { "ExportTypeIdentity", "System.ComponentModel.TypeConverter" }
                    }
                },
                { "Accessors", 33554454 }
            })
        };
    }

    /// <summary>
    /// Registers a BatchRuleFactory export limited by SupportedDefinitionTypes to the Definition
    /// type name. The value is one plain string, whereas the XML parser entries store their keys as
    /// string arrays.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions5(ComposablePartDefinition part)
    {
        // The metadata holds only the supported definition type and the type identity; neither
        // Weight nor CreationPolicy is set, so any default for those applies.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.BatchRuleFactory" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "SupportedDefinitionTypes", "NationalInstruments.SourceModel.Definition" },
                        { "ExportTypeIdentity", "NationalInstruments.SourceModel.BatchRuleFactory" }
                    }
                },
                { "Accessors", 33554457 }
            })
        };
    }

    /// <summary>
    /// Registers the parser factory for XML elements whose local name is HtmlArrayViewer in the
    /// design namespace string shared by every parser entry. XmlLocalName and XmlNamespace are
    /// one-element arrays read together by position. To have one factory cover a second element,
    /// grow both arrays by one entry at the same index.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions6(ComposablePartDefinition part)
    {
        // ExportTypeIdentity here is a method-like signature, not a type name: the
        // HtmlArrayViewerModel name followed by one IElementCreateInfo parameter in parentheses.
        // The entry also adds MembertType set to MemberTypes.Method. The type-kind entries, such
        // as the converters and control factories, omit that key and use the contract name as
        // their identity.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlArrayViewer"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlArrayViewerModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663449 }
            })
        };
    }

    /// <summary>
    /// The element name and the model name match once the Model suffix is dropped: HtmlBooleanLED
    /// goes with HtmlBooleanLEDModel. Nothing enforces that pattern. GetExportDefinitions8 pairs
    /// HtmlButton with HtmlBooleanButtonModel, so always read the element name from XmlLocalName
    /// and never derive it from the model.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions7(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlBooleanLED"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlBooleanLEDModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663460 }
            })
        };
    }

    /// <summary>
    /// The local name HtmlButton differs from the model name HtmlBooleanButtonModel. Renaming the
    /// model means editing only ExportTypeIdentity. Changing XmlLocalName alone changes which
    /// element name this entry advertises, while the factory behind it stays the same.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions8(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlButton"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlBooleanButtonModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663470 }
            })
        };
    }

    /// <summary>
    /// Sits beside the LED (7) and button (8) entries and shares their namespace. The three are
    /// told apart only by XmlLocalName, the model named in ExportTypeIdentity and Accessors. A
    /// copy-paste that left HtmlBooleanSwitch unchanged would register two factories for one name
    /// pair.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions9(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlBooleanSwitch"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlBooleanSwitchModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663487 }
            })
        };
    }

    /// <summary>
    /// The names differ again here: the element is HtmlAxis, while the model is
    /// HtmlCartesianAxisModel. A search for "HtmlCartesianAxis" in XML data will not find these
    /// elements; search for HtmlAxis instead.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions10(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlAxis"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlCartesianAxisModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663497 }
            })
        };
    }

    /// <summary>
    /// The element name and the model name line up here, HtmlCartesianGraph and
    /// HtmlCartesianGraphModel. The axis (10) and plot (12) entries on either side do not follow
    /// that pattern.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions11(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlCartesianGraph"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlCartesianGraphModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663511 }
            })
        };
    }

    /// <summary>
    /// The element HtmlPlot maps to HtmlCartesianPlotModel. HtmlPlotRenderer (13) and
    /// HtmlPlotLegend (46) begin with the same text but are separate local names with their own
    /// entries, because each distinct element name needs its own export.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions12(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlPlot"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlCartesianPlotModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663525 }
            })
        };
    }

    /// <summary>
    /// Registers the factory for HtmlPlotRenderer, backed by HtmlPlotRendererModel. Its name pair
    /// differs from GetExportDefinitions12 only in the local name, so the two must stay distinct
    /// strings.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions13(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlPlotRenderer"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlPlotRendererModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663546 }
            })
        };
    }

    /// <summary>
    /// Registers HtmlChart with HtmlChartModel. Its metadata has the same three keys as every other
    /// parser entry: XmlLocalName, XmlNamespace and the method-style ExportTypeIdentity. Only their
    /// values and Accessors change from entry to entry.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions14(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlChart"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlChartModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663557 }
            })
        };
    }

    /// <summary>
    /// Registers HtmlCheckBox with HtmlCheckBoxModel. Its metadata matches the other Boolean-style
    /// entries (7, 8, 9) except for the local name and model, so anything that filters parser
    /// exports by namespace alone sees all of them together.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions15(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlCheckBox"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlCheckBoxModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663572 }
            })
        };
    }

    /// <summary>
    /// Registers HtmlCluster with HtmlClusterModel. The local name is case-sensitive text, so
    /// spelling it "HTMLCluster" or "htmlCluster" would advertise a different name from the one
    /// listed here.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions16(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlCluster"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlClusterModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663586 }
            })
        };
    }

    /// <summary>
    /// Registers HtmlCursor with HtmlCursorModel. HtmlCursorLegend (47) is its own element name
    /// with its own factory; this entry does not cover it.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions17(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlCursor"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlCursorModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663597 }
            })
        };
    }

    /// <summary>
    /// Registers HtmlLVLinearProgressBar with HtmlLVLinearProgressBarModel. GetExportDefinitions19
    /// follows with the radial variant; the two names differ only in "Linear" versus "Radial".
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions18(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlLVLinearProgressBar"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlLVLinearProgressBarModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663609 }
            })
        };
    }

    /// <summary>
    /// Is the radial counterpart of GetExportDefinitions18, pairing HtmlLVRadialProgressBar with
    /// HtmlLVRadialProgressBarModel. It keeps the same namespace and the method-style identity with
    /// one IElementCreateInfo parameter.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions19(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlLVRadialProgressBar"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlLVRadialProgressBarModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663621 }
            })
        };
    }

    /// <summary>
    /// Registers HtmlDataGrid with HtmlDataGridModel. The grid's column (21), column aggregates
    /// (52) and column aggregate (53) elements each have their own entries, and
    /// GetExportDefinitions57 adds a converter for the aggregate type.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions20(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlDataGrid"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlDataGridModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663633 }
            })
        };
    }

    /// <summary>
    /// Registers HtmlDataGridColumn with HtmlDataGridColumnModel. Its local name extends
    /// HtmlDataGrid by "Column", yet it is listed separately; this export never covers HtmlDataGrid
    /// itself, nor the reverse.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions21(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlDataGridColumn"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlDataGridColumnModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663660 }
            })
        };
    }

    /// <summary>
    /// The element HtmlDropDown maps to HtmlDropDownSelectorModel, so the "Selector" part appears
    /// only in the model name. GetExportDefinitions23 follows the same pattern for the list box.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions22(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlDropDown"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlDropDownSelectorModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663684 }
            })
        };
    }

    /// <summary>
    /// The element HtmlListBox maps to HtmlListBoxSelectorModel. Ring (34) and enum (35) selectors,
    /// by contrast, keep "Selector" in both the element name and the model name.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions23(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlListBox"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlListBoxSelectorModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663697 }
            })
        };
    }

    /// <summary>
    /// Registers HtmlFlexibleLayoutComponent, the first of four flexible-layout element entries (24
    /// to 27). The converters for the flexible-layout direction and alignments are in
    /// GetExportDefinitions2 to 4.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions24(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlFlexibleLayoutComponent"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlFlexibleLayoutComponentModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663710 }
            })
        };
    }

    /// <summary>
    /// Registers HtmlFlexibleLayoutContainer with HtmlFlexibleLayoutContainerModel. Its metadata
    /// matches GetExportDefinitions24 except for the word after "FlexibleLayout" and for Accessors.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions25(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlFlexibleLayoutContainer"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlFlexibleLayoutContainerModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663721 }
            })
        };
    }

    /// <summary>
    /// Registers HtmlFlexibleLayoutGroup with HtmlFlexibleLayoutGroupModel. When adding another
    /// flexible-layout element, follow this pattern with a new local name, a matching model
    /// signature and its own Accessors value.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions26(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlFlexibleLayoutGroup"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlFlexibleLayoutGroupModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663739 }
            })
        };
    }

    /// <summary>
    /// Registers HtmlFlexibleLayoutWrapper with HtmlFlexibleLayoutWrapperModel, the last of the
    /// four flexible-layout parser entries.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions27(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlFlexibleLayoutWrapper"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlFlexibleLayoutWrapperModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663749 }
            })
        };
    }

    /// <summary>
    /// Registers HtmlGauge with HtmlGaugeModel. The identity string carries the full
    /// namespace-qualified model name and the full name of its IElementCreateInfo parameter, not
    /// short names.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions28(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlGauge"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlGaugeModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663761 }
            })
        };
    }

    /// <summary>
    /// Registers HtmlPathSelector with HtmlPathSelectorModel. The element and model names match
    /// once the Model suffix is dropped.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions29(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlPathSelector"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlPathSelectorModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663783 }
            })
        };
    }

    /// <summary>
    /// Registers HtmlHyperlinkControl with HtmlHyperlinkControlModel. The word "Control" is part of
    /// both names here, unlike most other elements in this class.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions30(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlHyperlinkControl"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlHyperlinkControlModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663794 }
            })
        };
    }

    /// <summary>
    /// Registers HtmlUrlImage with HtmlUrlImageModel. GetExportDefinitions60 refers to the same
    /// model type through its ModelType metadata, so renaming the model means updating both
    /// entries.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions31(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlUrlImage"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlUrlImageModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663805 }
            })
        };
    }

    /// <summary>
    /// Registers HtmlLayoutPanel with HtmlLayoutPanelModel. This entry is separate from the
    /// HtmlPanel palette identifier used by the control factory entries (0 and 54); the two strings
    /// play different roles and are never compared here.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions32(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlLayoutPanel"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlLayoutPanelModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663823 }
            })
        };
    }

    /// <summary>
    /// The element HtmlNumericText maps to HtmlNumericTextBoxModel, so the "Box" part exists only
    /// in the model name. Compare HtmlTimeStampTextBox (44), where "TextBox" appears in both.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions33(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlNumericText"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlNumericTextBoxModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663835 }
            })
        };
    }

    /// <summary>
    /// Registers HtmlRingSelector with HtmlRingSelectorModel. It is the first of three neighbouring
    /// selection elements, followed by enum (35) and radio button group (36).
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions34(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlRingSelector"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlRingSelectorModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663848 }
            })
        };
    }

    /// <summary>
    /// Registers HtmlEnumSelector with HtmlEnumSelectorModel. Its metadata differs from the ring
    /// entry (34) only in the "Enum" word and Accessors.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions35(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlEnumSelector"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlEnumSelectorModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663858 }
            })
        };
    }

    /// <summary>
    /// Registers HtmlRadioButtonGroup with HtmlRadioButtonGroupModel. Although its name contains
    /// "Button", this entry is independent of the HtmlButton entry in GetExportDefinitions8.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions36(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlRadioButtonGroup"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlRadioButtonGroupModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663868 }
            })
        };
    }

    /// <summary>
    /// Registers HtmlSlider with HtmlSliderModel. The one-element XmlLocalName and XmlNamespace
    /// arrays keep the same positional pairing as every other parser entry.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions37(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlSlider"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlSliderModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663879 }
            })
        };
    }

    /// <summary>
    /// Registers HtmlTank with HtmlTankModel. Its metadata keys are identical to those of the gauge
    /// (28) and slider (37) entries; only the names and Accessors vary.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions38(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlTank"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlTankModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663893 }
            })
        };
    }

    /// <summary>
    /// Registers HtmlStringControl with HtmlStringControlModel. HtmlText (42) is a different
    /// element with a different model, so the two must not be merged when text handling is edited.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions39(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlStringControl"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlStringControlModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663906 }
            })
        };
    }

    /// <summary>
    /// Registers HtmlTabControl with HtmlTabControlModel. HtmlTabItem is registered on its own in
    /// GetExportDefinitions41, so this factory is advertised only for the tab control name.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions40(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlTabControl"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlTabControlModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663917 }
            })
        };
    }

    /// <summary>
    /// Registers HtmlTabItem with HtmlTabItemModel. It is a separate name pair from HtmlTabControl
    /// (40) and needs its own export even though both belong to tabs.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions41(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlTabItem"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlTabItemModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663932 }
            })
        };
    }

    /// <summary>
    /// Registers HtmlText with HtmlTextModel. Because HtmlTextModel is a prefix of other type
    /// names, edits to the identity string should keep the full text up to the parenthesis.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions42(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlText"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlTextModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663942 }
            })
        };
    }

    /// <summary>
    /// Registers HtmlLabel with HtmlLabelModel. Like all the parser entries, it sets no Weight, so
    /// there is nothing here to rank two factories for one name.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions43(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlLabel"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlLabelModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663954 }
            })
        };
    }

    /// <summary>
    /// Registers HtmlTimeStampTextBox with HtmlTimeStampTextBoxModel. Here the local name keeps
    /// "TextBox", unlike the numeric entry (33).
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions44(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlTimeStampTextBox"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlTimeStampTextBoxModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663966 }
            })
        };
    }

    /// <summary>
    /// Registers HtmlOpaqueRefnum with HtmlOpaqueRefnumModel. Its metadata has the same shape as
    /// every other parser entry, with only the names and Accessors changed.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions45(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlOpaqueRefnum"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlOpaqueRefnumModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663976 }
            })
        };
    }

    /// <summary>
    /// Registers HtmlPlotLegend with HtmlPlotLegendModel. It is the first of three legend elements,
    /// followed by cursor (47) and scale (48), and each legend needs its own export.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions46(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlPlotLegend"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlPlotLegendModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100663986 }
            })
        };
    }

    /// <summary>
    /// Registers HtmlCursorLegend with HtmlCursorLegendModel. Its name begins with HtmlCursor (17),
    /// but the two are separate exports, so neither one's factory is advertised for the other's
    /// name.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions47(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlCursorLegend"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlCursorLegendModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100664003 }
            })
        };
    }

    /// <summary>
    /// Registers HtmlScaleLegend with HtmlScaleLegendModel, the last of the three legend entries.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions48(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlScaleLegend"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlScaleLegendModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100664017 }
            })
        };
    }

    /// <summary>
    /// Registers HtmlGraphTools with HtmlGraphToolsModel. The plural "Tools" appears in both the
    /// element name and the model name.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions49(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlGraphTools"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlGraphToolsModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100664031 }
            })
        };
    }

    /// <summary>
    /// Registers HtmlIntensityGraph with HtmlIntensityGraphModel. It is distinct from
    /// HtmlCartesianGraph (11); the two graph elements share only the namespace and the shape of
    /// their metadata.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions50(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlIntensityGraph"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlIntensityGraphModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100664045 }
            })
        };
    }

    /// <summary>
    /// Registers HtmlColorScale with HtmlColorScaleModel. This entry appears right after the
    /// intensity graph entry (50), but nothing here ties the two together.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions51(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlColorScale"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlColorScaleModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100664057 }
            })
        };
    }

    /// <summary>
    /// Registers HtmlDataGridColumnAggregates, the plural form. It differs from
    /// GetExportDefinitions53 by a single trailing "s" in both the local name and the model name,
    /// so edits must keep the two apart.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions52(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlDataGridColumnAggregates"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlDataGridColumnAggregatesModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100664073 }
            })
        };
    }

    /// <summary>
    /// Registers the singular HtmlDataGridColumnAggregate with HtmlDataGridColumnAggregateModel.
    /// The converter for HtmlDataGridColumnAggregateType (57) is a separate export with a separate
    /// contract.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions53(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlDataGridColumnAggregate"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlDataGridColumnAggregateModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100664087 }
            })
        };
    }

    /// <summary>
    /// Is the second IControlFactory export for the HtmlPanel palette identifier, with Weight 1.0
    /// against 0.2 in GetExportDefinitions0. Its metadata keys are the same four, and it also asks
    /// for the Shared creation policy.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions54(ComposablePartDefinition part)
    {
        // Anything that keeps only one factory per palette identifier and orders by Weight would
        // see this entry's 1.0 as larger than the 0.2 on the other; the code here only supplies
        // the numbers.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.PanelCommon.SourceModel.IControlFactory" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "PanelPaletteIdentifier", "HtmlPanel" },
                        { "Weight", 1D },
                        { "ExportTypeIdentity", "NationalInstruments.PanelCommon.SourceModel.IControlFactory" },
                        { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                    }
                },
                { "Accessors", 33554513 }
            })
        };
    }

    /// <summary>
    /// Registers HtmlGridLines with HtmlGridLinesModel. It comes after the second control factory
    /// (54) in the method order, and nothing in this class depends on that order.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions55(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlGridLines"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlGridLinesModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100664161 }
            })
        };
    }

    /// <summary>
    /// Registers HtmlRangeLabeledDivisions with HtmlRangeLabeledDivisionsModel, the last parser
    /// entry in this class.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions56(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "XmlLocalName", new string[]
                            {
                                "HtmlRangeLabeledDivisions"
                            }
                        },
                        { "XmlNamespace", new string[]
                            {
                                "http://www.ni.com/Controls.LabVIEW.Design"
                            }
                        },
                        { "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HtmlRangeLabeledDivisionsModel(NationalInstruments.SourceModel.IElementCreateInfo)" }
                    }
                },
                { "MembertType", MemberTypes.Method },
                { "Accessors", 100664168 }
            })
        };
    }

    /// <summary>
    /// Registers a converter for HtmlDataGridColumnAggregateType. The tag is the last dotted
    /// segment of ConvertedType: "...SourceModel.HtmlDataGridColumnAggregateType" gives
    /// "HtmlDataGridColumnAggregateType", following the rule seen in GetExportDefinitions3.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions57(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "System.ComponentModel.TypeConverter" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "ConvertedType", "NationalInstruments.VI.SourceModel.HtmlDataGridColumnAggregateType" },
                        { "ConvertedTypeTag", "HtmlDataGridColumnAggregateType" },
                        { "ExportTypeIdentity", "System.ComponentModel.TypeConverter" }
                    }
                },
                { "Accessors", 33554520 }
            })
        };
    }

    /// <summary>
    /// Registers a converter for AnalogDisplayType, with the tag "AnalogDisplayType" taken from the
    /// last segment of the full name. Its contract and identity are the same TypeConverter strings
    /// as the other five converter entries.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions58(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "System.ComponentModel.TypeConverter" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "ConvertedType", "NationalInstruments.VI.SourceModel.AnalogDisplayType" },
                        { "ConvertedTypeTag", "AnalogDisplayType" },
                        { "ExportTypeIdentity", "System.ComponentModel.TypeConverter" }
                    }
                },
                { "Accessors", 33554525 }
            })
        };
    }

    /// <summary>
    /// Registers a converter for DigitalDisplayPosition. As with all six converter entries,
    /// ConvertedTypeTag equals the text after the last dot of ConvertedType.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions59(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "System.ComponentModel.TypeConverter" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "ConvertedType", "NationalInstruments.VI.SourceModel.DigitalDisplayPosition" },
                        { "ConvertedTypeTag", "DigitalDisplayPosition" },
                        { "ExportTypeIdentity", "System.ComponentModel.TypeConverter" }
                    }
                },
                { "Accessors", 33554527 }
            })
        };
    }

    /// <summary>
    /// Publishes an IModelPropertyInfo export whose ModelType metadata names HtmlUrlImageModel as a
    /// plain type name. This is the same model that GetExportDefinitions31 names inside its
    /// method-style identity string.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions60(ComposablePartDefinition part)
    {
        // Here ModelType holds only the full type name with no parameter list. Copying the
        // signature form from a parser entry into this key would give a different string.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "ModelType", "NationalInstruments.VI.SourceModel.HtmlUrlImageModel" },
                        { "ExportTypeIdentity", "NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo" }
                    }
                },
                { "Accessors", 33554532 }
            })
        };
    }

    /// <summary>
    /// Publishes an IProvideSettings export whose metadata holds nothing but its type identity. So
    /// there is no Weight, no tag and no creation policy to tell it apart from other exports of the
    /// same contract.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions61(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.Core.IProvideSettings" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "ExportTypeIdentity", "NationalInstruments.Core.IProvideSettings" }
                    }
                },
                { "Accessors", 33554621 }
            })
        };
    }

    /// <summary>
    /// Publishes an IAssemblyResources export. Its AssemblyName metadata names the design assembly,
    /// and it also carries a ProvidedResourcesPrefix key.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions62(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.Core.IAssemblyResources" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "AssemblyName", "NationalInstruments.Html.Controls.LabVIEW.Design" },
                        { "ProvidedResourcesPrefix", "" },
                        { "ExportTypeIdentity", "NationalInstruments.Core.IAssemblyResources" }
                    }
                },
                { "Accessors", 33554625 }
            })
        };
    }

    /// <summary>
    /// Publishes the AssemblyLicense contract, the last entry in this class. Like the settings
    /// entry (61), its metadata holds only the type identity, which equals the contract name.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExportDefinitions63(ComposablePartDefinition part)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
            {
                { "ContractName", "NationalInstruments.Restricted.HtmlControls.Design.AssemblyLicense" },
                { "Metadata", new Dictionary<string, object>
                    {
                        { "ExportTypeIdentity", "NationalInstruments.Restricted.HtmlControls.Design.AssemblyLicense" }
                    }
                },
                { "Accessors", 33554626 }
            })
        };
    }
}
