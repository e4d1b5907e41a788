using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Caches the function signature for a function definition envoy.
    /// </summary>
    public abstract class MocCommonFunctionSignatureCacheService : FunctionSignatureCacheService
    {
        /// <inheritdoc />
        protected override void OnAttached(Envoy associatedEnvoy)
        {
            base.OnAttached(associatedEnvoy);
            // Subscribing on attach and unsubscribing on detach keeps the handler from outliving
            // the envoy.
            RegisterOnSelfOrAncestorReparented(associatedEnvoy);
        }

        /// <inheritdoc />
        protected override void OnDetach(Envoy associatedEnvoy)
        {
            // Unsubscription uses AssociatedEnvoy rather than the argument, and happens before the
            // base detach runs.
            UnRegisterOnSelfOrAncestorReparented();
            base.OnDetach(associatedEnvoy);
        }

        private void OnMethodTypeChanged()
        {
            // Reparenting events that arrive before the cache is initialized are ignored.
            if (Initialized)
            {
                FunctionSignatureCache.UpdateMethodType();
                SignalCacheSignatureChanged();
            }
        }

        private void RegisterOnSelfOrAncestorReparented(Envoy associatedEnvoy)
        {
            if (associatedEnvoy is not null)
            {
                associatedEnvoy.SelfOrAncestorReparented += OnSelfOrAncestorReparented;
            }
        }

        private void UnRegisterOnSelfOrAncestorReparented()
        {
            if (AssociatedEnvoy is not null)
            {
                AssociatedEnvoy.SelfOrAncestorReparented -= OnSelfOrAncestorReparented;
            }
        }

        private void OnSelfOrAncestorReparented(object sender, SelfOrAncestorReparentedEventArgs e)
        {
            // Reparenting that yields a cloned envoy leaves this cache as it is; only a true move
            // refreshes the method type.
            if (e.ClonedEnvoy is not null)
            {
                return;
            }

            OnMethodTypeChanged();
        }

        /// <summary>Gets whether the cached function has a front panel (a function definition has one; other kinds of method override this).</summary>
        /// <returns>True by default.</returns>
        public virtual bool HasPanel() => true;

        /// <summary>Gets whether the cached function has a block diagram (a function definition has one; other kinds of method override this).</summary>
        /// <returns>True by default.</returns>
        public virtual bool HasDiagram() => true;

        /// <summary>Gets whether the cached function has an icon (a function definition has one; other kinds of method override this).</summary>
        /// <returns>True by default.</returns>
        public virtual bool HasIcon() => true;
    }

    public static class MocCommonFunctionSignatureCacheServiceExtensions
    {
        private static MocCommonFunctionSignatureCacheService GetMocCommonFunctionSignatureCacheService(this Envoy envoy)
        {
            return envoy.GetBasicCacheServices().OfType<MocCommonFunctionSignatureCacheService>().FirstOrDefault();
        }

        /// <summary>
        /// Gets the <see cref="FunctionDefinitionSignatureCache"/> stored by the <see cref="MocCommonFunctionSignatureCacheService"/> associated with this envoy, if present.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>An initialized <see cref="FunctionDefinitionSignatureCache"/>, or <see langword="null"/> if the cache is not present.</returns>
        public static FunctionDefinitionSignatureCache GetFunctionDefinitionSignatureCache(this Envoy envoy)
        {
            var cacheService = GetMocCommonFunctionSignatureCacheService(envoy);
            // Returns null when no service is present, when it is not yet initialized, or when its
            // cache is not a FunctionDefinitionSignatureCache.
            return cacheService != null && cacheService.Initialized ? cacheService.FunctionSignatureCache as FunctionDefinitionSignatureCache : null;
        }
    }
}
