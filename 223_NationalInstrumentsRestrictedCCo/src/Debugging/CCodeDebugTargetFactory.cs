using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.CCode.Debugging
{
    /// <summary>
    /// Factory for the C Code Debug Target service.
    /// It binds to the in-process native desktop target only.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IDebugTarget))]
    [BindsToKeywordAttribute("InProcessNativeDesktopTarget", "")]
    public class CCodeDebugTargetFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// CCodeDebugTarget is exported NonShared, so each service gets its own instance and its
        /// own debugger map.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<CCodeDebugTarget>();
        }
    }
}
