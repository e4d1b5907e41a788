public static unsafe partial class CachingStub0
{
    /// <summary>
    /// Maps each contract name to the part definitions that serve it, stored as raw addresses of
    /// parameterless static PartDefinitions0 methods that return a ComposablePartDefinition. No
    /// part is built here: a caller must cast an IntPtr back to
    /// delegate*&lt;ComposablePartDefinition&gt; and call it to get the part. One contract can list
    /// many parts, in the order written, such as the sixty-five CompareWrapperFactoryPart entries
    /// numbered 0 to 64. One part can also sit under more than one key: both XmlParserFactoryPart
    /// methods appear under the XmlParserFactoryMethod contract and again under the
    /// "ExportDefinitionFactory" key.
    /// </summary>
    public static System.Collections.Generic.IDictionary<string, System.Collections.Generic.IEnumerable<System.IntPtr>> GetCatalogIndex()
    {
        // A new dictionary and new arrays are built on every call, so a caller may change the
        // result without affecting later calls, and each call pays the cost of building it again.
        // The initializer adds entries through Add, so two equal keys would throw
        // ArgumentException at run time. Keys use the default ordinal, case-sensitive string
        // comparer, so a lookup must match the full namespace-qualified name exactly. The arrays
        // are exposed only as IEnumerable<IntPtr>, so callers see enumeration rather than
        // indexing.
        return new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<System.IntPtr>>
        {
            {
                    "NationalInstruments.FeatureToggles.IFeatureTogglesProvider",
                    new System.IntPtr[] { (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.FeatureTogglesProviderPart }
            },
            {
                    "NationalInstruments.Core.IEventSourceProvider",
                    new System.IntPtr[] { (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.EventSourceProviderPart }
            },
            {
                    "NationalInstruments.Comparison.Shell.IEditorScreenCaptureGenerator",
                    new System.IntPtr[]
                    {
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.ScreenCaptureGeneratorPart0,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.ScreenCaptureGeneratorPart1,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.ScreenCaptureGeneratorPart2,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.ScreenCaptureGeneratorPart3,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.ScreenCaptureGeneratorPart4
                    }
            },
            {
                    "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
                    new System.IntPtr[]
                    {
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart0,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart1,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart2,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart3,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart4,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart5,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart6,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart7,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart8,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart9,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart10,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart11,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart12,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart13,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart14,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart15,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart16,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart17,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart18,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart19,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart20,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart21,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart22,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart23,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart24,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart25,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart26,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart27,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart28,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart29,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart30,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart31,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart32,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart33,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart34,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart35,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart36,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart37,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart38,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart39,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart40,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart41,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart42,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart43,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart44,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart45,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart46,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart47,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart48,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart49,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart50,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart51,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart52,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart53,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart54,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart55,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart56,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart57,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart58,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart59,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart60,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart61,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart62,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart63,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareWrapperFactoryPart64
                    }
            },
            {
                    "NationalInstruments.Restricted.Comparison.ViewModel.ResultsSorter.IResultsSorter",
                    new System.IntPtr[] { (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.ResultsSorterPart }
            },
            {
                    "NationalInstruments.Restricted.Comparison.ViewModel.Preferences.ICompareViewTemporaryConfiguration",
                    new System.IntPtr[] { (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.TemporaryConfigurationPart }
            },
            {
                    "NationalInstruments.Restricted.Comparison.ViewModel.ComparableValueConverter.IComparableValueConverterManager",
                    new System.IntPtr[] { (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.ComparableValueConverterManagerPart }
            },
            {
                    "NationalInstruments.Restricted.Comparison.ViewModel.ComparableValueConverter.IComparableValueConverter",
                    new System.IntPtr[] { (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.ComparableValueConverterPart0, (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.ComparableValueConverterPart1 }
            },
            {
                    "NationalInstruments.Comparison.ICompareEngineManager",
                    new System.IntPtr[] { (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareEngineManagerPart }
            },
            {
                    "NationalInstruments.Comparison.IDefinitionCompareEngineType",
                    new System.IntPtr[] { (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.DefinitionCompareEngineTypePart0, (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.DefinitionCompareEngineTypePart1 }
            },
            {
                    "NationalInstruments.Shell.IPushCommandContent",
                    new System.IntPtr[] { (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.PushCommandContentPart0, (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.PushCommandContentPart1 }
            },
            {
                    "NationalInstruments.ContextualHelp.IOnlineHelpSupport",
                    new System.IntPtr[] { (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.OnlineHelpSupportPart }
            },
            {
                    "NationalInstruments.Shell.IUserPreferencesProvider",
                    new System.IntPtr[] { (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.UserPreferencesProviderPart0, (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.UserPreferencesProviderPart1 }
            },
            {
                    "NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.Preferences.ICompareFiltersTab",
                    new System.IntPtr[] { (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareFiltersTabPart0, (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareFiltersTabPart1, (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareFiltersTabPart2 }
            },
            {
                    "NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator.ICompareViewDecorator",
                    new System.IntPtr[]
                    {
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareViewDecoratorPart0,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareViewDecoratorPart1,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareViewDecoratorPart2,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareViewDecoratorPart3,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareViewDecoratorPart4,
                        (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareViewDecoratorPart5
                    }
            },
            {
                    "NationalInstruments.Restricted.Comparison.CompareEngine.UI.FileSelection.IRecentComparisonFilesManager",
                    new System.IntPtr[] { (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.RecentComparisonFilesManagerPart }
            },
            {
                    "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
                    new System.IntPtr[] { (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.EnvoyServiceFactoryPart0, (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.EnvoyServiceFactoryPart1 }
            },
            {
                    "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                    new System.IntPtr[] { (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.XmlParserFactoryPart0, (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.XmlParserFactoryPart1 }
            },
            {
                    "ExportDefinitionFactory",
                    new System.IntPtr[] { (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.XmlParserFactoryPart0, (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.XmlParserFactoryPart1 }
            },
            {
                    "NationalInstruments.SourceModel.Envoys.IProjectInitialization",
                    new System.IntPtr[] { (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.ProjectInitializationPart }
            },
            {
                    "NationalInstruments.DynamicProperties.INamespaceSchema",
                    new System.IntPtr[] { (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.NamespaceSchemaPart }
            },
            {
                    "NationalInstruments.Restricted.Comparison.CompareEngine.Report.IReportGenerator",
                    new System.IntPtr[] { (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.ReportGeneratorPart }
            },
            {
                    "NationalInstruments.Restricted.Comparison.CompareEngine.Design.CompareDocument",
                    new System.IntPtr[] { (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CompareDocumentPart }
            },
            {
                    "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey",
                    new System.IntPtr[] { (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.DocumentAndFileTypeKeyPart }
            },
            {
                    "NationalInstruments.Shell.IProvideViewModels",
                    new System.IntPtr[] { (System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.ProvideViewModelsPart }
            }
        };
    }
}
