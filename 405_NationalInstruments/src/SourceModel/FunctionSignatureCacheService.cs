using System;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The base of the envoy services that cache the signature of a callable item (its method call target), with the
    /// link to its help.
    /// </summary>
    public abstract class FunctionSignatureCacheService : BasicCacheService, IMethodCallTarget
    {
        /// <summary>Gets or sets the link to the item's help, or null.</summary>
        public string MoreHelpLink { get; set; }

        /// <inheritdoc />
        public abstract bool Initialized { get; }

        /// <inheritdoc />
        public Envoy QualifiedTarget => AssociatedEnvoy;

        /// <inheritdoc />
        public abstract Icon IconModel { get; }

        /// <inheritdoc />
        public abstract void Initialize(InitializationToken token, Action<IMethodCallTarget, Exception> initializeComplete);

        /// <inheritdoc />
        public abstract PlatformImage GetIcon(ViewElementTemplate viewTemplate);
    }
}
