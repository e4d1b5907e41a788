/*
 * Exposes a DSP diagram as a callable subdiagram target. The factory is bound when the envoy loads
 * and creates SubdiagramCallService through the host. The service uses a SubdiagramDefinitionCache
 * that is either newly created or taken from user settings. It answers clock, timing and
 * token-count queries by reading the DSP fields attached to its signature, and falls back to
 * defaults when the signature is not a function.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.MultirateDiagram.SourceModel;
using NationalInstruments.Restricted.MocCommon.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.Restricted.MultirateDiagram.Services
{
    [ExportEnvoyServiceFactory(typeof(IMethodCallTarget))]
    [ProvidedInterface(typeof(SubdiagramCallService))]
    [ProvidedInterface(typeof(ISubdiagramTarget))]
    [ProvidedInterface(typeof(IDependencyTargetExport))]
    [BindsToModelDefinitionType("NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel")]
    [BindOnLoaded]
    public class SubdiagramCallServiceFactory : NationalInstruments.SourceModel.Envoys.EnvoyServiceFactory
    {
        #region Factory

        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<SubdiagramCallService>();
        }

        #endregion
    }

    public class SubdiagramCallService : BasicDspMethodCallService, Restricted.MultirateDiagram.SourceModel.ISubdiagramTarget
    {
        #region Caching
        /// <inheritdoc />
        protected override BasicModelCache CreateBasicModelCache()
        {
            // Creates a new cache for the host. InitializeAsync rebuilds it from the model when it
            // is invalid or dirty.
            return SubdiagramDefinitionCache.DspDefinitionCacheFactory(new ElementCreateInfo(Host));
        }

        /// <inheritdoc />
        protected override BasicModelCache GetCacheFromUserSettings()
        {
            // Takes the first stored SubdiagramDefinitionCache for this envoy, or null if there is
            // none.
            return DefinitionCacheUserSetting.GetDefinitionCaches<SubdiagramDefinitionCache>(AssociatedEnvoy).FirstOrDefault();
        }
        #endregion

        #region IDspMethodCallTarget Members

        /// <inheritdoc />
        public virtual ulong DesignClockFrequencyHertz
        {
            get
            {
                // When the signature is not a function, the DSP attribute is not read and a fixed
                // default is returned instead.
                if(!Signature.IsFunction()) return 40000000ul;
                return DspSignatureCacheMethodType.GetDesignClockFrequencyHertz(Signature);
            }
        }

        /// <inheritdoc />
        public virtual Restricted.MultirateDiagram.Interfaces.Dfir.IExecutionTime ExecutionTime
        {
            get
            {
                // Same guard as above: the static defaults are returned until the signature is a
                // function.
                if (!Signature.IsFunction()) return Dfir.Core.StaticExecutionTime.Default;
                return DspSignatureCacheMethodType.GetExecutionTime(Signature);
            }
        }

        /// <inheritdoc />
        public virtual Restricted.MultirateDiagram.Interfaces.Dfir.IInitiationInterval InitiationInterval
        {
            get
            {
                if (!Signature.IsFunction()) return Dfir.Core.StaticInitiationInterval.Default;
                return DspSignatureCacheMethodType.GetInitiationInterval(Signature);
            }
        }

        /// <inheritdoc />
        public virtual Restricted.MultirateDiagram.Interfaces.Dfir.ITokenCount PortTokenCount(string portName)
        {
            // Returns null for a non-function signature, and also, through GetPortTokenCount, for
            // a port name missing from the cached token counts.
            if (!Signature.IsFunction()) return null;
            return DspSignatureCacheMethodType.GetPortTokenCount(Signature, portName);
        }
        #endregion
    }
}
