using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Linq;

using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.LabVIEW.Application;
using NationalInstruments.Shell;
using NationalInstruments.Conversion.Classic.ConversionWizard;
using NationalInstruments.Conversion.Classic.ConversionWizard.Resources;

using NationalInstruments.Licensing;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Conversion.Classic
{
    #region Conversion Application Classes
    /// <summary>
    /// This implementation of ApplicationFeatureSetBase is for use in the Conversion Wizard application. This class is responsible
    /// for defining application-specific properties and curating what components to include.
    /// </summary>
    public class ConversionApplicationFeatureSet : ConversionFeatureSetBase
    {
        /// <summary>
        /// Defaults to excluding compiler-service parts from composition.
        /// </summary>
        public ConversionApplicationFeatureSet()
            :this(false) // compiler services are not used during conversion
        {
        }

        public ConversionApplicationFeatureSet(bool useCompilerServices)
            : base(useCompilerServices)
        {
        }

        public override IEnumerable<string> AvailableLanguages
        {
            get
            {
                // Lists the cultures that have satellite resources for the wizard assembly, by
                // culture name.
                return LocalizationHelpers.GetAvailableCultures(
                    typeof(ConversionWizardResources).Assembly).Select(c => c.Name);
            }
        }

        public override string LanguagePreference
        {
            get
            {
                return LocalizationSettings.GetApplicationLanguagePreference();
            }
        }

        /// <summary>
        /// The base class would otherwise apply its application setup, so this override is kept
        /// empty on purpose.
        /// </summary>
        public override void InitializeApplication(PlatformApplication app)
        {
            // Needs to remain blank, because all settings are done in the constructor.
            return;
        }
    }

    public abstract class ConversionFeatureSetBase : LabVIEWFamilyApplicationFeatureSet
    {
        private readonly bool _useCompilerServices;
        #region Public Constructors

        protected ConversionFeatureSetBase()
            : this(false) // compiler services are not used during conversion
        {
        }

        /// <summary>
        /// The base receives one static startup info shared by all instances.
        /// </summary>
        protected ConversionFeatureSetBase(bool useCompilerServices)
            : base(_startupInfo)
        {
            _useCompilerServices = useCompilerServices;
        }

        #endregion

        #region Public Override Properties

        public override string ApplicationDisplayName
        {
            // The display name and the short name are the same string.
            get { return "LabVIEW Conversion"; }
        }

        public override string ApplicationShortName
        {
            get { return "LabVIEW Conversion"; }
        }

        public override bool SupportsUserFeedback
        {
            get { return false; }
        }

        public override bool SupportsLicenseCompliance
        {
            get { return false; }
        }

        #endregion

        #region Public Override Methods

        /// <summary>
        /// Compiler-service parts are excluded first, then the fixed export identifiers below are
        /// always excluded, whichever way the flag is set.
        /// </summary>
        public override FilterResult FilterExport(ComposablePartDefinition part, string exportIdentifier)
        {
            if (!_useCompilerServices && IsCompilerServicePartDefinition(part))
            {
                return FilterResult.Exclude;
            }
            // These identifiers are compared exactly as written, and each match is excluded from
            // composition in the conversion application.
            if (exportIdentifier == "{F63721F1-9CE4-4F3C-89D2-BADB594B8AF6}"
                    || exportIdentifier == "{6A9D0D1F-B113-4669-BBAC-B4A3683F9C78}"
                    || exportIdentifier == "{1EBE324F-2314-48A8-A923-D9E9B87442EE}"
                    || exportIdentifier == "{047B2F61-F81A-44D5-BC1C-1C2728E456B0}"
                    || exportIdentifier == "{442F5A66-25E6-4FAD-B74F-B48293D111DF}"
                    || exportIdentifier == "{FDACEF73-7160-4033-8221-E2D97EA90225}"
                    || exportIdentifier == "{E080EF93-6D95-4671-8964-4104070034EA}"
                    || exportIdentifier == "{D1F7466E-3F7D-4844-9B94-7144D5E5D1C6}")
            {
                return FilterResult.Exclude;
            }
            return base.FilterExport(part, exportIdentifier);
        }


        #endregion

        // This method determines if the ComponentDefinition provides a service relating to Compiler Services.
        // This can be a service that the Compile component provides or a service that another component uses
        // and on which the Compile Component relies.
        public static bool IsCompilerServicePartDefinition(ComposablePartDefinition part)
        {
            // A part is a compiler-service part if any of its exports has "ProvidedInterface"
            // metadata that is a string sequence containing one of the type names below.
            return part.ExportDefinitions.Any(export =>
            {
                object providedInterfaceObj;
                if (export.Metadata.TryGetValue("ProvidedInterface", out providedInterfaceObj))
                {
                    var providedInterfaces = providedInterfaceObj as IEnumerable<string>;
                    if (providedInterfaces != null)
                    {
                        // Contains is a substring test, so any interface name that includes one of
                        // these full names also matches.
                        return providedInterfaces.Any(interfaceString =>
                                                         interfaceString.Contains(CompilerServiceType)
                                                         ||
                                                         interfaceString.Contains(ExecutionServiceType)
                                                         ||
                                                         interfaceString.Contains(DebugServiceType)
                                                         ||
                                                         interfaceString.Contains(LockDocumentType)
                                                         ||
                                                         // Some of the front panel part definitions provide IExecutionCommandsAvailability
                                                         // and that breaks the enable cascade in the FP.  So exclude this component if the app feature set is excluding the compile service.
                                                         interfaceString.Contains(ExecutionCommandsAvailabilityType)
                                                         ||
                                                         interfaceString.Contains(DebuggingCommandsAvailabilityType));
                    }
                }
                // Exports without that metadata, or with metadata that is not a string sequence,
                // never match.
                return false;
            });
        }

        // All conversion projects start out as dev system projects
        public override void InitializeNewProject(Project project, ProjectCreateInfo projectCreateInfo)
        {
            // The base setup runs first, then the active target is replaced with a dev system.
            base.InitializeNewProject(project, projectCreateInfo);
            project.ActiveTarget = DevSystemUtilities.CreateDevSystem(project);
        }

        // Helpful information about the Compile service
        #region Private Static Members
        private static readonly string CompilerServiceType = typeof(NationalInstruments.Compiler.CompilerService).FullName;
        private static readonly string ExecutionServiceType = typeof(Compiler.IFunctionExecutionService).FullName;
        private static readonly string DebugServiceType = typeof(NationalInstruments.MocCommon.Execution.DebugService).FullName;
        private static readonly string LockDocumentType = typeof(ILockDocument).FullName;
        private static readonly string ExecutionCommandsAvailabilityType = typeof(NationalInstruments.MocCommon.Design.IExecutionCommandsAvailability).FullName;
        private static readonly string DebuggingCommandsAvailabilityType = typeof(NationalInstruments.MocCommon.Design.IDebuggingCommandsAvailability).FullName;

        private static readonly ConversionApplicationStartupInfo _startupInfo = new ConversionApplicationStartupInfo();
        #endregion

        /// <summary>
        /// The class for loading the ApplicationStartupInfo for conversion
        /// </summary>
        private class ConversionApplicationStartupInfo : ApplicationStartupInfo<ConversionApplicationFeatureSet>
        {
            public ConversionApplicationStartupInfo()
                : base("LabVIEW Conversion", ConversionWizardHelpers.GetProductVersion())
            {
            }

            /// <summary>
            /// Test code and everything else use the base provider.
            /// </summary>
            public override ILicensingProvider CreateLicensingProvider()
            {
                if (GlobalTestingState.IsInTestCode)
                {
                    // No permissive provider is written (it would pass the licence check): test code runs behind the
                    // product's own provider too.
                    var licensingProvider = base.CreateLicensingProvider();
                    return licensingProvider;
                }
                else
                {
                    return base.CreateLicensingProvider();
                }
            }
        }
    }
    #endregion
}
