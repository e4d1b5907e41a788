using System.Collections.Generic;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The base of the envoy services that cache the signature of a callable item (its method call target), with the
    /// link to its help: a method call target service whose cache is a <see cref="SourceModel.FunctionSignatureCache"/>.
    /// </summary>
    public abstract class FunctionSignatureCacheService : MethodCallTargetService
    {
        /// <summary>Gets the cached signature of the item (the model cache the service keeps), or null before it is
        /// made.</summary>
        public FunctionSignatureCache FunctionSignatureCache => BasicModelCache as FunctionSignatureCache;

        /// <summary>Gets or sets the link to the item's help, or null.</summary>
        public string MoreHelpLink { get; set; }

        /// <inheritdoc />
        public override ValriTor Signature => FunctionSignatureCache?.Signature ?? base.Signature;

        /// <inheritdoc />
        public override RecursionSupport Recursion => FunctionSignatureCache?.Recursion ?? base.Recursion;

        /// <summary>Gets the default value of a parameter of the item, where the cache knows it.</summary>
        /// <param name="parameterName">The parameter.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>Whether there is one.</returns>
        public virtual bool TryGetDefaultValue(string parameterName, out object defaultValue)
        {
            defaultValue = null;
            return false;
        }

        /// <summary>Gets the text of the default value of a parameter of the item, where the cache knows it.</summary>
        /// <param name="parameterName">The parameter.</param>
        /// <param name="defaultValueText">The text.</param>
        /// <returns>Whether there is one.</returns>
        public virtual bool TryGetDefaultValueText(string parameterName, out string defaultValueText)
        {
            defaultValueText = null;
            return false;
        }

        /// <summary>Gets the value a parameter of the item has now, where the cache knows it.</summary>
        /// <param name="parameterName">The parameter.</param>
        /// <param name="currentValue">The value.</param>
        /// <returns>Whether there is one.</returns>
        public virtual bool TryGetCurrentValue(string parameterName, out object currentValue)
        {
            currentValue = null;
            return false;
        }

        /// <summary>
        /// Gets the names of the exported properties a committed transaction of the function changed: the signature cache
        /// takes the transaction's edits itself (<see cref="SourceModel.FunctionSignatureCache.HandleModelEdits"/>).
        /// </summary>
        /// <param name="e">The transaction.</param>
        /// <returns>The names.</returns>
        protected override IEnumerable<string> GetExportChangesFromTransaction(TransactionEventArgs e)
        {
            var cache = FunctionSignatureCache;
            if (!Initialized || cache == null)
            {
                return base.GetExportChangesFromTransaction(e);
            }
            cache.AssociatedEnvoy = AssociatedEnvoy;
            return cache.HandleModelEdits(e).ExportedPropertyChanges;
        }

        /// <summary>Tells the observers that the cached signature changed.</summary>
        protected void SignalCacheSignatureChanged()
        {
            SignalStateChanged(new[] { BasicModelCache.CacheSignaturePropertyName });
        }
    }
}
