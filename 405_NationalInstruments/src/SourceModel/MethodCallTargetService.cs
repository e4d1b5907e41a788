using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part of this generation; the composition caches list it between the function
    // signature cache services and BasicCacheService): the cache service of a definition that nodes call, which 309's
    // type and control definition cache services, 259's exported function and 341's resource cache services derive from.

    /// <summary>
    /// The cache service of a definition that nodes call (an <see cref="IMethodCallTarget"/>): what it tells of the
    /// definition (its signature, recursion, icon) comes from its <see cref="MethodCallTargetCache"/>.
    /// </summary>
    public abstract class MethodCallTargetService : BasicCacheService, IMethodCallTarget
    {
        /// <summary>Gets the cache of the definition, or null before the service is initialized.</summary>
        protected MethodCallTargetCache TargetCache => BasicModelCache as MethodCallTargetCache;

        /// <inheritdoc />
        public override ValriTor Signature => TargetCache?.Signature ?? ValriTor.Unset;

        /// <inheritdoc />
        public virtual RecursionSupport Recursion => BasicModelCache?.Recursion ?? RecursionSupport.NotSupported;

        /// <inheritdoc />
        public Envoy QualifiedTarget => AssociatedEnvoy;

        /// <inheritdoc />
        public override Icon IconModel => TargetCache?.IconModel;

        /// <inheritdoc />
        public virtual PlatformImage GetIcon(ViewElementTemplate viewTemplate)
        {
            return TargetCache?.GetIcon() ?? IconModel?.CreateImage() ?? PlatformImage.NullImage;
        }

        /// <summary>
        /// Gets where the terminal of a parameter sits on a node that calls the target: the side and index its cache keeps
        /// for the parameter of that name (a function signature cache's parameters), else unknown.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>The side and index.</returns>
        public virtual NationalInstruments.CommonModel.SideIndex GetParameterSideIndex(ValriTor parameter)
        {
            var name = parameter.GetName();
            var info = (BasicModelCache as FunctionSignatureCache)?.CachedParameters?.FirstOrDefault(p => p.Name == name);
            return info?.SideIndex ?? NationalInstruments.CommonModel.SideIndex.Unknown;
        }

        /// <summary>
        /// Describes a parameter of the signature: its name; what is no parameter (the return value) as "return", as the
        /// other method-call targets do.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>The description.</returns>
        public virtual string GetParameterDescription(ValriTor parameter)
        {
            return parameter.IsParameter() ? parameter.GetName() : "return";
        }

        /// <inheritdoc />
        public virtual void Initialize(InitializationToken token, Action<IMethodCallTarget, Exception> initializeComplete)
        {
            InitializeAsync(token).ContinueWith(
                task => initializeComplete?.Invoke(this, task.Exception?.InnerException),
                TaskScheduler.Default);
        }

        /// <summary>
        /// Gets the exported properties that change when <paramref name="newCache"/> replaces the cache: the signature
        /// when it differs, the icon when it differs.
        /// </summary>
        /// <param name="newCache">The new cache.</param>
        /// <returns>The names.</returns>
        protected override IEnumerable<string> GetExportChangesFromReplacementCache(BasicModelCache newCache)
        {
            var oldCache = TargetCache;
            var newTargetCache = newCache as MethodCallTargetCache;
            if (oldCache == null || newTargetCache == null)
            {
                return base.GetExportChangesFromReplacementCache(newCache);
            }
            var changes = new List<string>();
            if (oldCache.Signature != newTargetCache.Signature)
            {
                changes.Add(BasicModelCache.CacheSignaturePropertyName);
            }
            if (!ReferenceEquals(oldCache.IconModel, newTargetCache.IconModel))
            {
                changes.Add(MethodCallTargetCache.IconPropertyName);
            }
            return changes;
        }
    }
}
