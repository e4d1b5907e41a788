/*
 * Resolves an envoy in two stages. A subclass performs the lookup in ResolveCoreAsync, and
 * ResolveAsync then initializes the envoy's basic cache services. The envoy is returned only when
 * the lookup found one and no service initialization threw a caught exception; otherwise the
 * result is null. The referenced-file variant asks a qualified scope for a name, logs start and
 * end markers against a classic file path, and keeps the first match.
 */
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.Conversion.Classic.Reporting;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Conversion.Classic
{
    internal abstract class EnvoyResolution
    {
        protected ICompositionHost Host
        {
            get;
        }

        protected EnvoyResolution(ICompositionHost host)
        {
            Host = host;
        }

        public async Task<Envoy> ResolveAsync()
        {
            Envoy envoy = await ResolveCoreAsync();

            bool success = false;
            if (envoy != null)
            {
                // Service initialization is skipped when the lookup found nothing, so a null envoy
                // yields null.
                success = await InitializeCacheServicesAsync(envoy);
            }

            return success ? envoy : null;
        }

        private async Task<bool> InitializeCacheServicesAsync(Envoy envoy)
        {
            LVPath emptyPath = LVPathHelper.CreateLVPath(string.Empty);

            ConversionEventSource.Log.ConversionUpdate(emptyPath, "Initialize Services", "Start", envoy.Name);

            bool anyExceptions = false;
            // A failing service does not stop the loop, so every remaining service is still
            // initialized; a single caught failure is enough to make the whole result false.
            foreach (var service in envoy.GetBasicCacheServices())
            {
                try
                {
                    // Each service is assumed to be a DependencyTargetExportService and is
                    // initialized with a null argument.
                    await ((DependencyTargetExportService)service).InitializeAsync(null);
                }
                catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
                {
                    anyExceptions = true;
                }
            }

            ConversionEventSource.Log.ConversionUpdate(emptyPath, "Initialize Services", "End", envoy.Name);
            return !anyExceptions;
        }

        protected abstract Task<Envoy> ResolveCoreAsync();
    }

    internal class ReferencedFileEnvoyResolution : EnvoyResolution
    {
        private readonly IQualifiedScope _scope;
        private readonly QualifiedName _targetName;
        private readonly LVPath _classicFilePath;

        /// <summary>
        /// Uses an empty classic path, so the Resolve log entries carry no file.
        /// </summary>
        public ReferencedFileEnvoyResolution(ICompositionHost host, QualifiedName targetName, IQualifiedScope scope) :
            this(host, targetName, scope, LVPathHelper.CreateLVPath(string.Empty))
        { }

        public ReferencedFileEnvoyResolution(ICompositionHost host, QualifiedName targetName, IQualifiedScope scope, LVPath classicFilePath) :
            base(host)
        {
            _scope = scope;
            _targetName = targetName;
            _classicFilePath = classicFilePath;
        }

        protected async override Task<Envoy> ResolveCoreAsync()
        {
            ConversionEventSource.Log.ConversionUpdate(_classicFilePath, "Resolve", "Start", _targetName);
            var envoys = await _scope.ResolveAsync(_targetName);
            ConversionEventSource.Log.ConversionUpdate(_classicFilePath, "Resolve", "End", _targetName);

            // Returns null when the scope finds no envoy; any matches after the first are ignored.
            return envoys.FirstOrDefault();
        }
    }
}
