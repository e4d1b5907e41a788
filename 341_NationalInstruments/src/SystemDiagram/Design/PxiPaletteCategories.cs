using System.Xml.Linq;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Represents the PXI RF Amplifiers palette category.
    /// </summary>
    [ExportPaletteCategory(typeof(PxiRFAmplifiersPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(PxiRFAmplifiersPaletteCategory), "SDPalette_RF_Amplifiers", ParentCategory = typeof(PxiWirelessDesignAndTestPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/RFAmplifiersPaletteCategory_40x40.xml", Weight = 0.862)]
    public class PxiRFAmplifiersPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// Initializes an instance of <see cref="PxiRFAmplifiersPaletteCategory"/> class.
        /// </summary>
        public PxiRFAmplifiersPaletteCategory()
        {
        }

        /// <summary>
        /// Represents a PXI RF Amplifiers palette category name.
        /// </summary>
        public static readonly XName Name = XName.Get("RFAmplifiers", "http://www.ni.com/SystemDesigner/Pxi");
    }

    /// <summary>
    /// This is a sibling under Wireless Design and Test. Weights step by 0.001 from 0.862, so this
    /// one is 0.863. Inserting a category between two siblings needs a finer value such as 0.8625,
    /// because equal weights leave the order undefined.
    /// </summary>
    [ExportPaletteCategory(typeof(PxiRFAndMicrowaveSwitchesPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(PxiRFAndMicrowaveSwitchesPaletteCategory), "SDPalette_RF_and_Microwave_Switches", ParentCategory = typeof(PxiWirelessDesignAndTestPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/RFAndMicrowaveSwitchesPaletteCategory_40x40.xml", Weight = 0.863)]
    public class PxiRFAndMicrowaveSwitchesPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// Initializes an instance of <see cref="PxiRFAndMicrowaveSwitchesPaletteCategory"/> class.
        /// </summary>
        public PxiRFAndMicrowaveSwitchesPaletteCategory()
        {
        }

        /// <summary>
        /// Represents a PXI RF and Microwave Switches palette category name.
        /// </summary>
        public static readonly XName Name = XName.Get("RFAndMicrowaveSwitches", "http://www.ni.com/SystemDesigner/Pxi");
    }

    /// <summary>
    /// Weight 0.864 keeps Attenuators after Switches (0.863) and before Signal Generators (0.865)
    /// within the same parent. The XName local name "RFAttenuators" in the Pxi namespace must stay
    /// unique across all exported categories.
    /// </summary>
    [ExportPaletteCategory(typeof(PxiRFAttenuatorsPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(PxiRFAttenuatorsPaletteCategory), "SDPalette_RF_Attenuators", ParentCategory = typeof(PxiWirelessDesignAndTestPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/RFAttenuatorsPaletteCategory_40x40.xml", Weight = 0.864)]
    public class PxiRFAttenuatorsPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// Initializes an instance of <see cref="PxiRFAttenuatorsPaletteCategory"/> class.
        /// </summary>
        public PxiRFAttenuatorsPaletteCategory()
        {
        }

        /// <summary>
        /// Represents a PXI RF Attenuators palette category name.
        /// </summary>
        public static readonly XName Name = XName.Get("RFAttenuators", "http://www.ni.com/SystemDesigner/Pxi");
    }

    /// <summary>
    /// Weight 0.865 follows the 0.001 step used by its wireless siblings. The icon is a 40x40 XML
    /// resource addressed by a pack URI into the NationalInstruments.SystemDesigner assembly, so
    /// the file must be built as a resource there at that exact path.
    /// </summary>
    [ExportPaletteCategory(typeof(PxiRFSignalGeneratorsPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(PxiRFSignalGeneratorsPaletteCategory), "SDPalette_RF_Signal_Generators", ParentCategory = typeof(PxiWirelessDesignAndTestPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/RFSignalGeneratorsPaletteCategory_40x40.xml", Weight = 0.865)]
    public class PxiRFSignalGeneratorsPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// Initializes an instance of <see cref="PxiRFSignalGeneratorsPaletteCategory"/> class.
        /// </summary>
        public PxiRFSignalGeneratorsPaletteCategory()
        {
        }

        /// <summary>
        /// Represents a PXI RF Signal Generators palette category name.
        /// </summary>
        public static readonly XName Name = XName.Get("RFSignalGenerators", "http://www.ni.com/SystemDesigner/Pxi");
    }

    /// <summary>
    /// Weight 0.866 sits between Signal Generators and Software Defined Radio. The local name drops
    /// the "Pxi" prefix and the "PaletteCategory" suffix of the class name, and only the XName
    /// identifies the category in the XML.
    /// </summary>
    [ExportPaletteCategory(typeof(PxiSpectrumAndSignalAnalyzersPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(PxiSpectrumAndSignalAnalyzersPaletteCategory), "SDPalette_Spectrum_and_Signal_Analyzers", ParentCategory = typeof(PxiWirelessDesignAndTestPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SpectrumAndSignalAnalyzersPaletteCategory_40x40.xml", Weight = 0.866)]
    public class PxiSpectrumAndSignalAnalyzersPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// Initializes an instance of <see cref="PxiSpectrumAndSignalAnalyzersPaletteCategory"/> class.
        /// </summary>
        public PxiSpectrumAndSignalAnalyzersPaletteCategory()
        {
        }

        /// <summary>
        /// Represents a PXI Spectrum and Signal Analyzers palette category name.
        /// </summary>
        public static readonly XName Name = XName.Get("SpectrumAndSignalAnalyzers", "http://www.ni.com/SystemDesigner/Pxi");
    }

    /// <summary>
    /// Weight 0.867, with parent Wireless Design and Test. The label is given as the resource key
    /// "SDPalette_Software_Defined_Radio", not as literal text, so renaming the key means changing
    /// the string resources as well.
    /// </summary>
    [ExportPaletteCategory(typeof(PxiSoftwareDefinedRadioPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(PxiSoftwareDefinedRadioPaletteCategory), "SDPalette_Software_Defined_Radio", ParentCategory = typeof(PxiWirelessDesignAndTestPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SoftwareDefinedRadioPaletteCategory_40x40.xml", Weight = 0.867)]
    public class PxiSoftwareDefinedRadioPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// Initializes an instance of <see cref="PxiSoftwareDefinedRadioPaletteCategory"/> class.
        /// </summary>
        public PxiSoftwareDefinedRadioPaletteCategory()
        {
        }

        /// <summary>
        /// Represents a PXI Software Defined Radio palette category name.
        /// </summary>
        public static readonly XName Name = XName.Get("SoftwareDefinedRadio", "http://www.ni.com/SystemDesigner/Pxi");
    }

    /// <summary>
    /// This is the last wireless sibling, at Weight 0.868. Any addition to this group must stay
    /// below Remote Control's 0.89 only if that order matters across parents; otherwise the weights
    /// compare among siblings.
    /// </summary>
    [ExportPaletteCategory(typeof(PxiVectorSignalTransceiversPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(PxiVectorSignalTransceiversPaletteCategory), "SDPalette_Vector_Signal_Transceivers", ParentCategory = typeof(PxiWirelessDesignAndTestPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/VectorSignalTransceiversPaletteCategory_40x40.xml", Weight = 0.868)]
    public class PxiVectorSignalTransceiversPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// Initializes an instance of <see cref="PxiVectorSignalTransceiversPaletteCategory"/> class.
        /// </summary>
        public PxiVectorSignalTransceiversPaletteCategory()
        {
        }

        /// <summary>
        /// Represents a PXI Vector Signal Transceivers palette category name.
        /// </summary>
        public static readonly XName Name = XName.Get("VectorSignalTransceivers", "http://www.ni.com/SystemDesigner/Pxi");
    }

    /// <summary>
    /// This category hangs off PXIModulesPaletteCategory, not the Wireless Design and Test group.
    /// Its Weight of 0.89 places it after the wireless children, which run from 0.862 to 0.868. A
    /// new category placed between them needs a Weight strictly between the neighbouring values.
    /// </summary>
    [ExportPaletteCategory(typeof(PxiRemoteControlPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(PxiRemoteControlPaletteCategory), "SDPalette_Remote_Control", ParentCategory = typeof(PXIModulesPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/RemoteControlPaletteCategory_40x40.xml", Weight = 0.89)]
    public class PxiRemoteControlPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// Initializes an instance of <see cref="PxiRemoteControlPaletteCategory"/> class.
        /// </summary>
        public PxiRemoteControlPaletteCategory()
        {
        }

        /// <summary>
        /// Represents a PXI Remote Control palette category name.
        /// </summary>
        public static readonly XName Name = XName.Get("RemoteControl", "http://www.ni.com/SystemDesigner/Pxi");
    }
}
