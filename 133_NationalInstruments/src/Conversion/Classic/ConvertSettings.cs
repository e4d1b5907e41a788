using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Runtime.CompilerServices;
using NationalInstruments.Conversion.Classic.FileTypes.VI.TerminalReordering;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.Composition;

namespace NationalInstruments.Conversion.Classic
{
    /// <summary>
    /// A class that stores conversion settings, independent of user interface code.
    /// Reference this class via host.GetSharedExportedValue of ConvertSettings.
    /// </summary>
    [Export(typeof(ConvertSettings))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ConvertSettings
    {
        #region Static Properties

        /// <summary>
        /// Culture names are looked up once, when the type is first used.
        /// </summary>
        private static readonly CultureInfo[] _supportedInputLocalizationCultures = new[] {
            CultureInfo.GetCultureInfo("en-US"), // English
            CultureInfo.GetCultureInfo("fr-FR"), // French
            CultureInfo.GetCultureInfo("de-DE"), // German
            CultureInfo.GetCultureInfo("zh-Hans"), // Simplified Chinese
            CultureInfo.GetCultureInfo("ja-JP"), // Japanese
            CultureInfo.GetCultureInfo("ko-KR"), // Korean
        };

        /// <summary>
        /// Gets the supported input localization cultures. The culture property of a console session
        /// should return one of these cultures for this conversion tool to work properly.
        /// </summary>
        public static IEnumerable<CultureInfo> SupportedInputLocalizationCultures
        {
            get { return _supportedInputLocalizationCultures; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.Conversion.Classic.ConvertSettings"/> class.
        /// </summary>
        public ConvertSettings()
        {
            VIConversionMode = VIConversionMode.Auto;
            LayoutAlgorithmName = String.Empty;
            // Under test, unexpected exceptions are rethrown by default rather than being
            // contained.
            RethrowUnexpectedExceptions = GlobalTestingState.IsInTestCode;

            EnableProjectComponentization = true;
            DefaultNamespace = QualifiedName.Empty;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Unlike the other flags, which default to false, this one defaults to true.
        /// </summary>
        public bool AddAllInstalledPackages { get; set; } = true;

        public bool DoNotCleanUpBlockDiagram { get; set; }

        public string LayoutAlgorithmName { get; set; }

        public bool TryToConvertLicensedFiles { get; set; }

        public bool DoNotCopySharedLibraries { get; set; }

        public AbsolutePath LVDirectory { get; set; }

        public bool DoNotRecurse { get; set; }

        public bool UpdateAccessorNames { get; set; }

        public bool UpdateErrorTerminalPosition { get; set; }

        public bool CopyNonNIFiles { get; set; }

        public bool Use5335 { get; set; }

        public VIConversionMode VIConversionMode { get; set; }

        public bool Is64Bit { get; set; }

        public bool ForCopyPaste { get; set; }

        public bool DoNotPlaceControl { get; set; }

        public ReorderingFileTarget TargetOfClassFileToBeMapped { get; set; }

        public bool HtmlOutput { get; set; }

        public bool GenerateReportInCsvFormat { get; set; }

        public bool GenerateReportInXmlFormat { get; set; }

        public bool GenerateResultsFile { get; set; }

        public bool AddPassFailEntriesToJsonReport { get; set; }

        public bool SkipLoadMutations { get; set; }

        public bool DoNotCopyDescriptions { get; set; }

        [Obsolete("To set the raw output directory, use UserSpecifiedRawOutputDirectory.")]
        public string RawOutputDirectory
        {
            get
            {
                // This returns the regular output directory, not UserSpecifiedRawOutputDirectory.
                return UserSpecifiedOutputDirectory?.ToString();
            }
            set
            {
                // This sets the regular output directory, so a timestamped subfolder is still
                // added under it. A relative value is resolved against the current directory.
                UserSpecifiedOutputDirectory = LVPathHelper.GetFullPath(
                    LVPathHelper.CreateLVPath(value),
                    null) as AbsolutePath;
            }
        }

        public AbsolutePath UserSpecifiedRawOutputDirectory { get; set; }

        public AbsolutePath UserSpecifiedOutputDirectory { get; set; }

        /// <summary>
        /// The same timestamp names the output subfolder, so runs that share it map to the same
        /// folder name.
        /// </summary>
        public DateTime ExecutionTimestamp { get; set; }

        public bool PromptForPasswords { get; set; }

        /// <summary>
        /// Null or empty means no passwords are imported.
        /// </summary>
        public string PasswordFilePath { get; set; }

        public ExternalFunctionConversionMode ExternalFunctionConversionMode { get; set; }

        public bool ConvertBuiltInFiles { get; set; }

        public bool ConvertLabVIEWFiles { get; set; }

        public bool ConvertBinaryStringsToByteData { get; set; }

        public bool LogSkippedBuiltInFiles { get; set; }

        /// <summary>
        /// Specifies that new terminal IDs should be generated instead of
        /// using the IDs from the original LabVIEW source files.  These
        /// IDs are required for multi-version support, but can cause minor
        /// issues in certain source control check-in scenarios.
        /// </summary>
        public bool IncludeNewTerminalIds { get; set; }

        public AbsolutePath InputMappingFilePath { get; set; }

        /// <summary>
        /// Whether or not to rethrow any exceptions that indicate that an item was converted incorrectly
        /// when being converted.
        /// </summary>
        public bool RethrowUnexpectedExceptions { get; set; }

        /// <summary>
        /// Specifies the target culture that strings should be converted to / from.
        /// </summary>
        public CultureInfo LocalizedCulture { get; set; }

        /// <summary>
        /// Specifies whether or not we should enable project componentization (i.e. not merge project
        /// elements with the project root document).
        /// </summary>
        public bool EnableProjectComponentization { get; set; }

        /// <summary>
        /// Specifies the default namespace of folders converted.
        /// </summary>
        public QualifiedName DefaultNamespace { get; set; }

        /// <summary>
        /// Specifies whether or not to convert active x containers.
        /// </summary>
        public bool ConvertActiveX { get; set; }

        /// <summary>
        /// Specifies the name of the project that will be used for loose VIs, LSTs and LLBs.
        /// </summary>
        public string LooseFilesProjectName { get; set; }
        #endregion

        // Written new: the three tests its callers make of these settings (declared nowhere in the tree).
        /// <summary>
        /// Whether strings are converted to or from a target culture (one is set).
        /// </summary>
        public bool ShouldLocalize() => LocalizedCulture != null;

        /// <summary>
        /// Whether ActiveX containers are converted.
        /// </summary>
        public bool ShouldConvertActiveX() => ConvertActiveX;

        /// <summary>
        /// Whether project elements are converted as components of their own.
        /// </summary>
        public bool ShouldComponentize() => EnableProjectComponentization;
    }
}
