using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel.Envoys;

// Written new (declared in no part; 309's function definition caches, 295's, 307's and 260's library entry point caches
// derive from it, and the signature cache services hand out their cache): the model cache of a callable function's
// signature, its parameters kept as components, from which it builds the function's method type and which it keeps
// in step with the edits of the function.
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The cached signature of a function (an <see cref="ICacheableDiagramMethod"/>): its parameters, kept as
    /// <see cref="FunctionParameterCacheInfo"/> components, and the method type built from them. A function is a method
    /// call target: the cache also holds its icon and the icon's size (351's VI merge script sizes a call by them).
    /// </summary>
    public abstract class FunctionSignatureCache : MethodCallTargetCache
    {
        private ValriTor _signature = ValriTor.Unset;

        /// <summary>
        /// Gets the cached parameters, in the order the method type defines them.
        /// </summary>
        public abstract IEnumerable<FunctionParameterCacheInfo> CachedParameters { get; }

        /// <summary>
        /// Gets the method type of the function, built from the cached parameters (unset until the cache is built).
        /// </summary>
        public override ValriTor Signature => _signature;

        /// <summary>
        /// Gets the title the user gave the function (its definition's custom title), or null when it shows its default
        /// title.
        /// </summary>
        public string Title { get; protected set; }

        /// <summary>
        /// Creates an empty cache of the same kind (the parser's factory of the derived cache).
        /// </summary>
        /// <param name="elementCreateInfo">The creation information.</param>
        /// <returns>The new cache.</returns>
        protected abstract FunctionSignatureCache CreateFunctionSignatureCache(IElementCreateInfo elementCreateInfo);

        /// <summary>
        /// Replaces the cached parameters by those of <paramref name="functionSignature"/>.
        /// </summary>
        /// <param name="functionSignature">The function whose parameters are cached.</param>
        protected abstract void CacheParameters(ICacheableDiagramMethod functionSignature);

        /// <inheritdoc />
        protected internal override void InitializeFromModel(Element model)
        {
            // A cache that stands alone (in no model, with no services) records the edits of its parameter components
            // (CacheParameters replaces them in a transaction) with a manager of its own.
            if (TransactionManager == null)
            {
                SetTransactionManager(new TransactionManager(this));
            }
            InitializeFromModelInternal(model);
            // The function's icon and its size (the method call target cache's part).
            base.InitializeFromModel(model);
        }

        /// <summary>
        /// Reads the function's settings and parameters from <paramref name="model"/> and builds the method type. Derived
        /// caches read their own settings first and then call this.
        /// </summary>
        /// <param name="model">The function (an <see cref="ICacheableDiagramMethod"/>).</param>
        protected virtual void InitializeFromModelInternal(Element model)
        {
            var method = GetCacheableDiagramMethod(model);
            if (method != null)
            {
                CacheParameters(method);
            }
            var definition = model as Definition;
            Title = definition == null || definition.UseDefaultTitle ? null : definition.CustomTitle;
            _signature = CreateMethodType(AssociatedEnvoy ?? method?.ServiceScopingEnvoy, null);
            IsValid = true;
        }

        /// <summary>
        /// Builds the method type again from the cached parameters (when the function's name, owner or settings
        /// changed) and takes the fields it carries.
        /// </summary>
        public void UpdateMethodType()
        {
            UpdateMethodType(null);
        }

        private void UpdateMethodType(TransactionEventArgs transactionArgs)
        {
            var newSignature = CreateMethodType(AssociatedEnvoy, transactionArgs);
            if (newSignature != Signature)
            {
                _signature = newSignature;
                UpdateFieldsWithNewSignature(newSignature);
            }
        }

        /// <summary>
        /// Takes the edits of a transaction of the function's model: the items this cache processes are handed to
        /// <see cref="HandleModelEdit"/>; when one changed the signature, the parameters are cached again and the
        /// method type rebuilt.
        /// </summary>
        /// <param name="transactionArgs">The transaction.</param>
        /// <returns>What the edits changed (the exported properties to tell the cache's observers of).</returns>
        public ModelEditsContext HandleModelEdits(TransactionEventArgs transactionArgs)
        {
            var context = new ModelEditsContext(transactionArgs);
            ICacheableDiagramMethod editedMethod = null;
            foreach (var item in transactionArgs?.Transactions ?? Enumerable.Empty<TransactionItem>())
            {
                if (item?.TargetElement == null || !ShouldProcessTransactionItem(item))
                {
                    continue;
                }
                editedMethod = editedMethod ?? GetCacheableDiagramMethod(item.TargetElement);
                HandleModelEdit(context, item);
            }

            if (context.IsSignatureChanged)
            {
                var method = AssociatedEnvoy?.ReferenceElement as ICacheableDiagramMethod ?? editedMethod;
                if (method != null)
                {
                    CacheParameters(method);
                }
                var oldSignature = Signature;
                UpdateMethodType(transactionArgs);
                if (oldSignature != Signature)
                {
                    context.AddExportedPropertyChange(nameof(Signature));
                }
            }
            return context;
        }

        /// <summary>
        /// Handles one edit of the function's model: its settings are taken, and the context notes whether it
        /// changed the signature.
        /// </summary>
        /// <param name="context">What the edits of the transaction changed.</param>
        /// <param name="transactionItem">The edit.</param>
        protected virtual void HandleModelEdit(ModelEditsContext context, TransactionItem transactionItem)
        {
            HandleFunctionSignaturePropertyChanges(transactionItem);
            var parameter = transactionItem.TargetElement as IDiagramParameter;
            if (IsSignatureChange(transactionItem) || (parameter != null && IsParameterChangeMonitoredByCache(parameter, transactionItem)))
            {
                context.IsSignatureChanged = true;
            }
        }

        /// <summary>
        /// Takes a setting of the function that an edit changed (derived caches keep their own settings so).
        /// </summary>
        /// <param name="transactionItem">The edit.</param>
        protected virtual void HandleFunctionSignaturePropertyChanges(TransactionItem transactionItem)
        {
        }

        /// <summary>
        /// Gets whether this cache processes an edit: one of an element of a cached function.
        /// </summary>
        /// <param name="transaction">The edit.</param>
        /// <returns>Whether it is processed.</returns>
        protected virtual bool ShouldProcessTransactionItem(TransactionItem transaction)
        {
            return !transaction.IsNotificationOnly && GetCacheableDiagramMethod(transaction.TargetElement) != null;
        }

        /// <summary>
        /// Gets whether an edit changes the signature: by default an edit of the connector pane or of its terminals.
        /// </summary>
        /// <param name="transaction">The edit.</param>
        /// <returns>Whether the signature changes.</returns>
        protected virtual bool IsSignatureChange(TransactionItem transaction)
        {
            return transaction.TargetElement is ConnectorPane || transaction.TargetElement is ConnectorPaneTerminal;
        }

        /// <summary>
        /// Gets whether an edit of a parameter changes the signature: by default an edit of a parameter that is
        /// passed in a call (<see cref="IsRelevantParameterPropertyChange"/>).
        /// </summary>
        /// <param name="parameter">The edited parameter.</param>
        /// <param name="transaction">The edit.</param>
        /// <returns>Whether the cache follows the edit.</returns>
        protected virtual bool IsParameterChangeMonitoredByCache(IDiagramParameter parameter, TransactionItem transaction)
        {
            return parameter.CallDirection != ParameterCallDirection.None && IsRelevantParameterPropertyChange(transaction);
        }

        /// <summary>
        /// Gets whether an edit changes a property of a parameter that the signature holds: its owner, name, type,
        /// call usage or direction.
        /// </summary>
        /// <param name="transaction">The edit.</param>
        /// <returns>Whether the property is part of the signature.</returns>
        protected virtual bool IsRelevantParameterPropertyChange(TransactionItem transaction)
        {
            switch (transaction.PropertyName)
            {
                case Element.ElementPropertyName:
                case nameof(IDiagramParameter.Name):
                case nameof(IDiagramParameter.DataType):
                case nameof(IDiagramParameter.CallUsage):
                case nameof(IDiagramParameter.CallDirection):
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Builds the method type of the function from the cached parameters.
        /// </summary>
        /// <param name="envoy">The envoy of the function (it names the function), or null.</param>
        /// <param name="transactionArgs">The transaction that changed the signature, or null.</param>
        /// <returns>The method type.</returns>
        protected virtual ValriTor CreateMethodType(Envoy envoy, TransactionEventArgs transactionArgs)
        {
            using (AcquireModelReadLock())
            {
                return CreateFunctionBuilder(envoy).CreateType();
            }
        }

        /// <summary>
        /// Takes the fields a new method type carries (derived caches read their own from it).
        /// </summary>
        /// <param name="newSignature">The new method type.</param>
        protected virtual void UpdateFieldsWithNewSignature(ValriTor newSignature)
        {
        }

        /// <summary>
        /// Starts a function type named after <paramref name="envoy"/> with one parameter for each cached parameter,
        /// in their order: an input parameter is passed in with the rule its call usage gives, an output out, a
        /// parameter passed through both ways.
        /// </summary>
        /// <param name="envoy">The envoy of the function, or null.</param>
        /// <returns>The function builder.</returns>
        protected NIFunctionBuilder CreateFunctionBuilder(Envoy envoy)
        {
            var builder = SolvaNia.Factory.DefineFunction(envoy?.Name?.Last ?? string.Empty);
            foreach (var parameter in CachedParameters)
            {
                var rule = parameter.CallUsage.ParameterCallUsageToParameterPassingRule();
                var inputRule = (parameter.CallDirection & ParameterCallDirection.Input) != 0 ? rule : NIParameterPassingRule.NotAllowed;
                var outputRule = (parameter.CallDirection & ParameterCallDirection.Output) != 0 ? rule : NIParameterPassingRule.NotAllowed;
                builder.DefineParameter(parameter.DataType, parameter.Name, inputRule, outputRule);
            }
            return builder;
        }

        /// <summary>
        /// Gets the cached function that <paramref name="element"/> is or belongs to.
        /// </summary>
        /// <param name="element">An element of the function's model.</param>
        /// <returns>The function, or null.</returns>
        protected static ICacheableDiagramMethod GetCacheableDiagramMethod(Element element)
        {
            for (var current = element; current != null; current = current.Owner)
            {
                if (current is ICacheableDiagramMethod method)
                {
                    return method;
                }
            }
            return null;
        }
    }
}
