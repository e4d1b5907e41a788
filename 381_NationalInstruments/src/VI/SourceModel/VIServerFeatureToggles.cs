using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataTypes.Serialization;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.NIModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel.Compiler;
using NationalInstruments.VI.SourceModel.Resources;
using NationalInstruments.VI.SourceModel.Persistence;
using NationalInstruments.Shared.LabVIEW;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Readiness gates for VI Server features; each property reports whether the current build
	/// allows the matching readiness level.
	/// </summary>
	public static class VIServerFeatureToggles
	{
        /// <summary>
        /// Code readiness of the VIServer Remote Execution feature in LabVIEW.
        /// </summary>
        public const CodeReadiness VIServerRemoteExecutionCodeReadiness = (CodeReadiness.PartiallyImplemented);

        /// <summary>
        /// True if LabVIEW VIServer Remote Execution is enabled.
        /// </summary>
        public static bool IsVIServerRemoteExecutionEnabled
        {
            get
            {
                // Evaluated on every read, so the result follows the readiness allowed at run time
                // rather than being fixed when the class loads.
                return CodeReadinessSupport.AllowReadiness(VIServerRemoteExecutionCodeReadiness);
            }
        }

        /// <summary>
        /// Magic ReadinessID used to hide the Open VI Reference strict function node in LabVIEW Function Palette.
        /// </summary>
        public const CodeReadiness OpenVIReferenceInPaletteCodeReadiness = (CodeReadiness.NotImplemented);
        
		/// <summary>
        /// True if Open VI Reference to Node should be visible in the LabVIEW Function Palette.
        /// </summary>
        public static bool IsOpenVIReferenceNodeEnabledInPalette
        {
            get
            {
                // With readiness set to NotImplemented, this is expected to be false unless
                // unimplemented code is allowed.
                return CodeReadinessSupport.AllowReadiness(OpenVIReferenceInPaletteCodeReadiness);
            }
        }
    }
}
