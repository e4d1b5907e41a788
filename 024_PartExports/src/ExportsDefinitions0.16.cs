internal static partial class ExportsDefinitions0
{
    // Methods
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> AnalysisProviderExports1(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Returns a one-element array whose only export pairs partDefinition with the
        // IProvideAnalysis contract. The arguments to StandardDictionaryGeneratorStub.d are
        // written as name, value pairs: "ContractName", "Metadata" and "Accessors" each sit
        // directly before their value, so inserting or dropping one argument would shift every
        // later pairing. The metadata holds only ExportTypeIdentity, which MEF compares with an
        // importer's required type identity, and its value is kept identical to the contract name.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataManagement.SourceModel.IProvideAnalysis", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.DataManagement.SourceModel.IProvideAnalysis"), "Accessors", 33554980)) };
    }

    /// <summary>
    /// Registers one ITestPanelProviderFactory export whose SpecificKinds metadata lists eight
    /// filter kinds: lowpass, highpass, bandpass and bandstop, each in a single-channel form and an
    /// NChan form.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ButterworthFilterTestPanelExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // SpecificKinds is passed to StandardDictionaryGeneratorStub.c together with
        // ExportTypeIdentity. The provider exports use StandardDictionaryGeneratorStub.b with
        // ExportTypeIdentity alone, so the kind array is the only extra metadata in the test panel
        // exports. Every kind string has the colon-separated form prefix:Analysis:category:name,
        // and here the category segment is Filtering.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.TestPanel.Design.ITestPanelProviderFactory", "Metadata", StandardDictionaryGeneratorStub.c("SpecificKinds", new string[] { "NI:Analysis:Filtering:Butterworth Lowpass Filter (Waveform).gvi", "NI:Analysis:Filtering:Butterworth Lowpass Filter NChan (Waveform).gvi", "NI:Analysis:Filtering:Butterworth Highpass Filter (Waveform).gvi", "NI:Analysis:Filtering:Butterworth Highpass Filter NChan (Waveform).gvi", "NI:Analysis:Filtering:Butterworth Bandpass Filter (Waveform).gvi", "NI:Analysis:Filtering:Butterworth Bandpass Filter NChan (Waveform).gvi", "NI:Analysis:Filtering:Butterworth Bandstop Filter (Waveform).gvi", "NI:Analysis:Filtering:Butterworth Bandstop Filter NChan (Waveform).gvi" }, "ExportTypeIdentity", "NationalInstruments.TestPanel.Design.ITestPanelProviderFactory"), "Accessors", 33554981)) };
    }

    /// <summary>
    /// Uses the same contract and metadata as AnalysisProviderExports1. Only the Accessors value
    /// differs: 33554986 here, 33554980 there.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> AnalysisProviderExports2(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Each call allocates a new array. A caller may enumerate one result as often as it likes,
        // but two calls give two distinct arrays.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataManagement.SourceModel.IProvideAnalysis", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.DataManagement.SourceModel.IProvideAnalysis"), "Accessors", 33554986)) };
    }

    /// <summary>
    /// Advertises eight histogram kinds. They are single-shot and continuous variants, each for
    /// Wfm, Wfms, DBL Array and 2D DBL input.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> HistogramTestPanelExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The Statistics category is shared with StatisticsTestPanelExports further down. The two
        // lists have no string in common, so moving a kind from one array to the other changes
        // which factory export advertises it.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.TestPanel.Design.ITestPanelProviderFactory", "Metadata", StandardDictionaryGeneratorStub.c("SpecificKinds", new string[] { "NI:Analysis:Statistics:Histogram (single-shot)(Wfm).gvi", "NI:Analysis:Statistics:Histogram (single-shot)(Wfms).gvi", "NI:Analysis:Statistics:Histogram (single-shot)(DBL Array).gvi", "NI:Analysis:Statistics:Histogram (single-shot)(2D DBL).gvi", "NI:Analysis:Statistics:Histogram (continuous)(Wfm).gvi", "NI:Analysis:Statistics:Histogram (continuous)(Wfms).gvi", "NI:Analysis:Statistics:Histogram (continuous)(DBL Array).gvi", "NI:Analysis:Statistics:Histogram (continuous)(2D DBL).gvi" }, "ExportTypeIdentity", "NationalInstruments.TestPanel.Design.ITestPanelProviderFactory"), "Accessors", 33554987)) };
    }

    /// <summary>
    /// Advertises two constant limit testing kinds in the time domain: a single-channel form and an
    /// NChan form.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> LimitTestingTestPanelExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // This list and the one in OnOffControllerTestPanelExports are the two shortest kind lists
        // in the file. The Measurement category also appears in the pulse, FFT and tone methods,
        // and none of those lists repeats a string from this one.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.TestPanel.Design.ITestPanelProviderFactory", "Metadata", StandardDictionaryGeneratorStub.c("SpecificKinds", new string[] { "NI:Analysis:Measurement:Constant Limit Testing (Time).gvi", "NI:Analysis:Measurement:Constant Limit Testing NChan (Time).gvi" }, "ExportTypeIdentity", "NationalInstruments.TestPanel.Design.ITestPanelProviderFactory"), "Accessors", 33554991)) };
    }

    /// <summary>
    /// Advertises four noise generators: uniform and Gaussian white noise, each as a plain variant
    /// and a Waveform variant.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> WhiteNoiseTestPanelExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The Generation category is shared with RampPatternTestPanelExports and
        // WaveformGenerationTestPanelExports. The kind strings in the three methods are all
        // different from one another.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.TestPanel.Design.ITestPanelProviderFactory", "Metadata", StandardDictionaryGeneratorStub.c("SpecificKinds", new string[] { "NI:Analysis:Generation:Uniform White Noise.gvi", "NI:Analysis:Generation:Uniform White Noise Waveform.gvi", "NI:Analysis:Generation:Gaussian White Noise.gvi", "NI:Analysis:Generation:Gaussian White Noise Waveform.gvi" }, "ExportTypeIdentity", "NationalInstruments.TestPanel.Design.ITestPanelProviderFactory"), "Accessors", 33554999)) };
    }

    /// <summary>
    /// Advertises two on-off controller kinds, one for DBL input and one for 1D DBL input.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> OnOffControllerTestPanelExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // These are the only kind strings in the file with an extra segment between the category
        // and the name: Control:Controller. They have five colon-separated parts, while every
        // other kind string here has four.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.TestPanel.Design.ITestPanelProviderFactory", "Metadata", StandardDictionaryGeneratorStub.c("SpecificKinds", new string[] { "NI:Analysis:Control:Controller:On-Off Controller (DBL).gvi", "NI:Analysis:Control:Controller:On-Off Controller (1D DBL).gvi" }, "ExportTypeIdentity", "NationalInstruments.TestPanel.Design.ITestPanelProviderFactory"), "Accessors", 33555002)) };
    }

    /// <summary>
    /// Another IProvideAnalysis export with the same metadata as the earlier ones. Its Accessors
    /// value is 33555005.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> AnalysisProviderExports3(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Among the shown values, each AnalysisProviderExports method carries a number just below
        // that of the test panel method after it. For example, 33554980 comes before 33554981, and
        // 33555005 before 33555007.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataManagement.SourceModel.IProvideAnalysis", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.DataManagement.SourceModel.IProvideAnalysis"), "Accessors", 33555005)) };
    }

    /// <summary>
    /// Advertises four measurement kinds: pulse measurements and transition measurements, each for
    /// 1 chan and N chan.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> PulseMeasurementsTestPanelExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The strings are passed through unchanged, and nothing in this method parses them.
        // Spacing and casing, such as "1 chan" here against "1 Chan" in the FFT and tone lists,
        // are part of each value.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.TestPanel.Design.ITestPanelProviderFactory", "Metadata", StandardDictionaryGeneratorStub.c("SpecificKinds", new string[] { "NI:Analysis:Measurement:Pulse Measurements 1 chan.gvi", "NI:Analysis:Measurement:Pulse Measurements N chan.gvi", "NI:Analysis:Measurement:Transition Measurements 1 chan.gvi", "NI:Analysis:Measurement:Transition Measurements N chan.gvi" }, "ExportTypeIdentity", "NationalInstruments.TestPanel.Design.ITestPanelProviderFactory"), "Accessors", 33555007)) };
    }

    /// <summary>
    /// Advertises four ramp generators: by samples and by increment, each as a plain variant and a
    /// Waveform variant.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> RampPatternTestPanelExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // A kind and its Waveform counterpart differ only by a suffix before the extension, so
        // they are two separate entries in the array.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.TestPanel.Design.ITestPanelProviderFactory", "Metadata", StandardDictionaryGeneratorStub.c("SpecificKinds", new string[] { "NI:Analysis:Generation:Ramp Pattern by Samples.gvi", "NI:Analysis:Generation:Ramp Pattern by Samples Waveform.gvi", "NI:Analysis:Generation:Ramp Pattern by Increment.gvi", "NI:Analysis:Generation:Ramp Pattern by Increment Waveform.gvi" }, "ExportTypeIdentity", "NationalInstruments.TestPanel.Design.ITestPanelProviderFactory"), "Accessors", 33555012)) };
    }

    /// <summary>
    /// IProvideAnalysis export with Accessors value 33555018. It is otherwise identical to the
    /// other AnalysisProviderExports methods.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> AnalysisProviderExports4(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // partDefinition goes straight to CachingStub0.CreateExportDefinition, and nothing in this
        // method checks it first.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataManagement.SourceModel.IProvideAnalysis", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.DataManagement.SourceModel.IProvideAnalysis"), "Accessors", 33555018)) };
    }

    /// <summary>
    /// Advertises four constant-to-constant resampling kinds. Two are tagged by data type (Wfm DBL
    /// and Wfms DBL), and two are tagged by channel count (single-channel and multi-channel).
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ResampleTestPanelExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Nested parentheses and an inner comma appear inside these strings. They are ordinary
        // characters in a C# string literal, not separators.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.TestPanel.Design.ITestPanelProviderFactory", "Metadata", StandardDictionaryGeneratorStub.c("SpecificKinds", new string[] { "NI:Analysis:Resampling:Resample (constant to constant) (Wfm DBL).gvi", "NI:Analysis:Resampling:Resample (constant to constant, single-channel).gvi", "NI:Analysis:Resampling:Resample (constant to constant) (Wfms DBL).gvi", "NI:Analysis:Resampling:Resample (constant to constant, multi-channel).gvi" }, "ExportTypeIdentity", "NationalInstruments.TestPanel.Design.ITestPanelProviderFactory"), "Accessors", 33555019)) };
    }

    /// <summary>
    /// IProvideAnalysis export with Accessors value 33555025.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> AnalysisProviderExports5(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataManagement.SourceModel.IProvideAnalysis", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.DataManagement.SourceModel.IProvideAnalysis"), "Accessors", 33555025)) };
    }

    /// <summary>
    /// Has the longest kind list in the file, with twelve entries. It covers three operations
    /// (Linear Scale, Normalize Range and Map Ranges), each for Wfm, Wfms, 1D DBL and 2D DBL input:
    /// 3 × 4 = 12.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ScalingTestPanelExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The array is ordered by operation first and input form second. Nothing in this method
        // depends on that order.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.TestPanel.Design.ITestPanelProviderFactory", "Metadata", StandardDictionaryGeneratorStub.c("SpecificKinds", new string[] { "NI:Analysis:Conditioning:Linear Scale (Wfm).gvi", "NI:Analysis:Conditioning:Linear Scale (Wfms).gvi", "NI:Analysis:Conditioning:Linear Scale (1D DBL).gvi", "NI:Analysis:Conditioning:Linear Scale (2D DBL).gvi", "NI:Analysis:Conditioning:Normalize Range (Wfm).gvi", "NI:Analysis:Conditioning:Normalize Range (Wfms).gvi", "NI:Analysis:Conditioning:Normalize Range (1D DBL).gvi", "NI:Analysis:Conditioning:Normalize Range (2D DBL).gvi", "NI:Analysis:Conditioning:Map Ranges (Wfm).gvi", "NI:Analysis:Conditioning:Map Ranges (Wfms).gvi", "NI:Analysis:Conditioning:Map Ranges (1D DBL).gvi", "NI:Analysis:Conditioning:Map Ranges (2D DBL).gvi" }, "ExportTypeIdentity", "NationalInstruments.TestPanel.Design.ITestPanelProviderFactory"), "Accessors", 33555026)) };
    }

    /// <summary>
    /// Advertises eight periodic generators: sine, square, triangle and sawtooth, each as a Wave
    /// kind and a Waveform kind.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> WaveformGenerationTestPanelExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Pairs such as "Sine Wave" and "Sine Waveform" differ only in the last word of the name.
        // Each member of a pair is its own entry, so the list holds 4 × 2 = 8 strings.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.TestPanel.Design.ITestPanelProviderFactory", "Metadata", StandardDictionaryGeneratorStub.c("SpecificKinds", new string[] { "NI:Analysis:Generation:Sine Wave.gvi", "NI:Analysis:Generation:Sine Waveform.gvi", "NI:Analysis:Generation:Square Wave.gvi", "NI:Analysis:Generation:Square Waveform.gvi", "NI:Analysis:Generation:Triangle Wave.gvi", "NI:Analysis:Generation:Triangle Waveform.gvi", "NI:Analysis:Generation:Sawtooth Wave.gvi", "NI:Analysis:Generation:Sawtooth Waveform.gvi" }, "ExportTypeIdentity", "NationalInstruments.TestPanel.Design.ITestPanelProviderFactory"), "Accessors", 33555035)) };
    }

    /// <summary>
    /// Advertises four magnitude-phase FFT spectrum kinds: for 1 Chan, for N Chan, for 1D DBL and
    /// for 2D DBL.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> FftSpectrumTestPanelExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The text inside the parentheses (Mag-Phase) is part of every string in this array, not
        // metadata of its own.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.TestPanel.Design.ITestPanelProviderFactory", "Metadata", StandardDictionaryGeneratorStub.c("SpecificKinds", new string[] { "NI:Analysis:Measurement:FFT Spectrum (Mag-Phase) for 1 Chan.gvi", "NI:Analysis:Measurement:FFT Spectrum (Mag-Phase) for N Chan.gvi", "NI:Analysis:Measurement:FFT Spectrum (Mag-Phase) (1D DBL).gvi", "NI:Analysis:Measurement:FFT Spectrum (Mag-Phase) (2D DBL).gvi" }, "ExportTypeIdentity", "NationalInstruments.TestPanel.Design.ITestPanelProviderFactory"), "Accessors", 33555041)) };
    }

    /// <summary>
    /// IProvideAnalysis export with Accessors value 33555046.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> AnalysisProviderExports6(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataManagement.SourceModel.IProvideAnalysis", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.DataManagement.SourceModel.IProvideAnalysis"), "Accessors", 33555046)) };
    }

    /// <summary>
    /// Advertises four statistics kinds, one for each of Wfm, Wfms, 1D DBL and 2D DBL. Its category
    /// is the same as that of HistogramTestPanelExports.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> StatisticsTestPanelExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.TestPanel.Design.ITestPanelProviderFactory", "Metadata", StandardDictionaryGeneratorStub.c("SpecificKinds", new string[] { "NI:Analysis:Statistics:Statistics (Wfm).gvi", "NI:Analysis:Statistics:Statistics (Wfms).gvi", "NI:Analysis:Statistics:Statistics (1D DBL).gvi", "NI:Analysis:Statistics:Statistics (2D DBL).gvi" }, "ExportTypeIdentity", "NationalInstruments.TestPanel.Design.ITestPanelProviderFactory"), "Accessors", 33555047)) };
    }

    /// <summary>
    /// IProvideAnalysis export with Accessors value 33555050. It is the last provider export in the
    /// file.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> AnalysisProviderExports7(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataManagement.SourceModel.IProvideAnalysis", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.DataManagement.SourceModel.IProvideAnalysis"), "Accessors", 33555050)) };
    }

    /// <summary>
    /// Advertises four tone measurement kinds: single tone and multiple tone, each for 1 Chan and N
    /// Chan.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ToneMeasurementsTestPanelExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // This is the last method with a SpecificKinds list. Every method below uses a different
        // contract.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.TestPanel.Design.ITestPanelProviderFactory", "Metadata", StandardDictionaryGeneratorStub.c("SpecificKinds", new string[] { "NI:Analysis:Measurement:Single Tone Measurements 1 Chan.gvi", "NI:Analysis:Measurement:Single Tone Measurements N Chan.gvi", "NI:Analysis:Measurement:Multiple Tone Measurements 1 Chan.gvi", "NI:Analysis:Measurement:Multiple Tone Measurements N Chan.gvi" }, "ExportTypeIdentity", "NationalInstruments.TestPanel.Design.ITestPanelProviderFactory"), "Accessors", 33555053)) };
    }

    /// <summary>
    /// Exports under the IProvideViewModels contract. The metadata is built by
    /// StandardDictionaryGeneratorStub.e from four name, value pairs: DiagramType, given a type
    /// name string, then PresentationTypes, ExportTypeIdentity and the MEF creation policy key. The
    /// array holds two definitions rather than one.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> DiagramViewModelProviderExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The key "System.ComponentModel.Composition.CreationPolicy" is the name MEF reads for a
        // part's creation policy. The value is NonShared, so an import that requires a Shared
        // instance does not match this export. Each import it does satisfy receives its own
        // instance.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.e("DiagramType", "NationalInstruments.VI.Design.VIDiagramControl", "PresentationTypes", "", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33555112)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.e("DiagramType", "NationalInstruments.VI.Design.VIDiagramControl", "PresentationTypes", "", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33555112)) };
    }

    /// <summary>
    /// Exports under the IPaletteLoader contract. PaletteIdentifier is "Diagram", and
    /// BindsToKeywords is a one-element string array holding "Overloads".
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> OverloadsPaletteLoaderExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // CreationPolicy is Shared here, the opposite of DiagramViewModelProviderExports. MEF
        // gives every import one instance per container, and an import that requires NonShared
        // does not match this export.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.e("PaletteIdentifier", "Diagram", "BindsToKeywords", new string[] { "Overloads" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555113)) };
    }

    /// <summary>
    /// This and the fourteen methods after it all use the IBasicObjectConversionTransformer
    /// contract with the same ExportTypeIdentity-only metadata. They differ only in Accessors,
    /// which runs 33555114, 33555115 and then 33555117 through 33555129.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ConversionTransformerExports1(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // This metadata has no creation policy entry. MEF treats a missing policy as Any, so this
        // export matches imports regardless of the policy they require.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer"), "Accessors", 33555114)) };
    }

    /// <summary>
    /// Accessors value 33555115.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ConversionTransformerExports2(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The contract string must match the other fourteen exactly, because MEF compares contract
        // names as ordinal strings.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer"), "Accessors", 33555115)) };
    }

    /// <summary>
    /// Accessors value 33555117. No method in this file uses 33555116.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ConversionTransformerExports3(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The ExportTypeIdentity value repeats the contract name, as in every export in the file.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer"), "Accessors", 33555117)) };
    }

    /// <summary>
    /// Accessors value 33555118.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ConversionTransformerExports4(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer"), "Accessors", 33555118)) };
    }

    /// <summary>
    /// Accessors value 33555119.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ConversionTransformerExports5(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer"), "Accessors", 33555119)) };
    }

    /// <summary>
    /// Accessors value 33555120.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ConversionTransformerExports6(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer"), "Accessors", 33555120)) };
    }

    /// <summary>
    /// Accessors value 33555121.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ConversionTransformerExports7(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer"), "Accessors", 33555121)) };
    }

    /// <summary>
    /// Accessors value 33555122.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ConversionTransformerExports8(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer"), "Accessors", 33555122)) };
    }

    /// <summary>
    /// Accessors value 33555123.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ConversionTransformerExports9(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer"), "Accessors", 33555123)) };
    }

    /// <summary>
    /// Accessors value 33555124.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ConversionTransformerExports10(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer"), "Accessors", 33555124)) };
    }

    /// <summary>
    /// Accessors value 33555125.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ConversionTransformerExports11(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer"), "Accessors", 33555125)) };
    }

    /// <summary>
    /// Accessors value 33555126.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ConversionTransformerExports12(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer"), "Accessors", 33555126)) };
    }

    /// <summary>
    /// Accessors value 33555127.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ConversionTransformerExports13(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer"), "Accessors", 33555127)) };
    }

    /// <summary>
    /// Accessors value 33555128.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ConversionTransformerExports14(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer"), "Accessors", 33555128)) };
    }

    /// <summary>
    /// Accessors value 33555129, the highest in the file.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ConversionTransformerExports15(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Like every method here except DiagramViewModelProviderExports, this returns exactly one
        // export definition for the given part.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer"), "Accessors", 33555129)) };
    }
}
