using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// Shared logic between Vi and Moc libraries
    /// <remarks> Now that we have abstracted this entity, both types of library could theoretically use the same signature cache (by having a third base class for the cached diagram parameter info)</remarks>
    /// </summary>
    public abstract class ExternalLibraryEntryPointSignatureCache : ThralledFunctionSignatureCache
    {
        /// <summary>
        /// Factory method for Diagram Parameters
        /// </summary>
        /// <param name="diagramParameter"> Diagram Parameter to copy information from </param>
        /// <param name="terminal"> The corresponding connector pane terminal </param>
        protected abstract ExternalLibraryDiagramParameterCacheInfo CreateDiagramParameterCacheInfo(ExternalLibraryDiagramParameter diagramParameter, ConnectorPaneTerminal terminal);

        /// <summary>
        /// Gets the cached library diagram parameters.
        /// </summary>
        /// <value>
        /// The cached library diagram parameters.
        /// </value>
        protected IEnumerable<ExternalLibraryDiagramParameterCacheInfo> CachedLibraryDiagramParameters => Components.OfType<ExternalLibraryDiagramParameterCacheInfo>();

        /// <summary>
        /// Gets a collection of cached data type information about parameters of the function.
        /// </summary>
        /// <value>A list of parameters of the function</value>
        public override IEnumerable<FunctionParameterCacheInfo> CachedParameters => CachedLibraryDiagramParameters;

        /// <inheritdoc/>
        public override RecursionSupport Recursion => IsReentrant ? RecursionSupport.AllowsRecursion : RecursionSupport.DisallowsRecursion;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is reentrant.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is reentrant; otherwise, <c>false</c>.
        /// </value>
        public bool IsReentrant { get; set; }
        /// <summary> The property symbol for IsReentrant. </summary>
        public static readonly PropertySymbol IsReentrantPropertySymbol = Element.ExposeStaticProperty<ExternalLibraryEntryPointSignatureCache>(
            "IsReentrant",
            obj => obj.IsReentrant,
            (obj, value) => obj.IsReentrant = (bool)value,
            PropertySerializers.BooleanSerializer,
            defaultValue: false);

        /// <inheritdoc/>
        protected override void InitializeFromModelInternal(Element model)
        {
            var library = (ExternalLibraryEntryPoint)model;
            IsReentrant = library.IsReentrant;
            // A null ThrallMap on the entry point leaves the cache's existing ThrallMap unchanged.
            if (library.ThrallMap != null)
            {
                ThrallMap = library.ThrallMap;
            }
            base.InitializeFromModelInternal(model);
        }

        /// <summary>
        /// Takes information from a function signature and caches it for later use.
        /// </summary>
        /// <param name="functionSignature">Function Signature that contains the terminals.</param>
        /// <remarks>The default cache runs one iteration per element in the DiagramParameter Collection. When subclassing, if you want to control your caching (especially if you have more than one method per object), you can provide a custom implementation of this method and call the base method for each method you need to cache.</remarks>
        protected override void CacheParameters(ICacheableDiagramMethod functionSignature)
        {
            // we only cache parameters and terminals that can be used as nodes in the program
            var diagramParams = ((ExternalLibraryEntryPoint)functionSignature).DiagramParameters.Where(p => p.Visible);
            // The rebuild runs in an ignored-purpose transaction, and Commit is called only when
            // this method started one; otherwise it joins the caller's transaction.
            using (var transaction = TransactionManager.BeginTransactionIfNecessary("Updating Data Items in FunctionSignature Cache.", TransactionPurpose.NonUser))
            {
                // Copied with ToList because removing components changes the sequence being
                // enumerated.
                foreach (var ci in CachedLibraryDiagramParameters.ToList())
                {
                    RemoveComponent(ci);
                }

                // we want to add all inputs first for any method that is not a type definition
                foreach (var diagramParameter in diagramParams.OrderBy(p => p.CallDirection))
                {
                    AddComponent(CreateDiagramParameterCacheInfo(diagramParameter, functionSignature.ConnectorPane.FindTerminalForParameter(diagramParameter)));
                }

                if (transaction != null)
                    transaction.Commit();
            }
        }

        /// <summary>
        /// Checks if the transaction causes signature changes.
        /// </summary>
        /// <param name="transaction">Transactions.</param>
        /// <returns>True or False</returns>
        protected override bool IsSignatureChange(TransactionItem transaction)
        {
            // if the target is a connector pane has changed and it doesn't match with existin parameters in the cache then signature needs a reload.
            if (transaction.TargetElement is ConnectorPaneTerminal)
            {
                // Any connector pane or terminal change is treated as a signature change, since
                // cached hotspots and sides come from the terminals.
                return true;
            }

            if (transaction.TargetElement is ConnectorPane)
            {
                return true;
            }

            ExternalLibraryDiagramParameter removedOrAddedDiagramParameter = null;

            var ownerComponentTransaction = transaction as OwnerComponentTransactionItem;
            if (ownerComponentTransaction != null)
            {
                // Only adding or removing a diagram parameter counts; moving one between two
                // owners does not.
                if (ownerComponentTransaction.OldOwner == null || ownerComponentTransaction.NewOwner == null)
                    removedOrAddedDiagramParameter = transaction.TargetElement as ExternalLibraryDiagramParameter;
            }

            if (transaction.TargetElement is ExternalLibraryDiagramParameter)
            {
                if (transaction.PropertyName == "CallDirection" ||
                    transaction.PropertyName == "Name" ||
                    transaction.PropertyName == "DefaultValue")
                {
                    return true;
                }
                // DataType and CallUsage changes count only when the parameter has a terminal,
                // using the same check as adds and removals below.
                if (transaction.PropertyName == "DataType" ||
                    transaction.PropertyName == "CallUsage")
                {
                    removedOrAddedDiagramParameter = (ExternalLibraryDiagramParameter)transaction.TargetElement;
                }
            }

            if (transaction.TargetElement is ExternalLibraryEntryPoint)
            {
                if (transaction.PropertyName == "IsReentrant" || transaction.PropertyName == "ThrallMap")
                {
                    return true;
                }
            }
            // We only care if this has a termianl attached.
            return removedOrAddedDiagramParameter != null && removedOrAddedDiagramParameter.CallDirection != ParameterCallDirection.None;
        }

        /// <inheritdoc/>
        protected override bool ShouldProcessTransactionItem(TransactionItem transaction)
        {
            // Only transactions whose cacheable method is the element this cache's envoy refers to
            // are handled; a null envoy fails the check.
            return (object)AssociatedEnvoy?.ReferenceElement == (object)GetCacheableDiagramMethod(transaction.TargetElement) &&
                   base.ShouldProcessTransactionItem(transaction);
        }

        /// <inheritdoc/>
        protected override bool IsParameterChangeMonitoredByCache(IDiagramParameter parameter, TransactionItem transaction)
        {
            var diagramParameter = parameter as ExternalLibraryDiagramParameter;
            // we are only interested in parameters that have a terminal.
            if (diagramParameter == null || diagramParameter.CallDirection == ParameterCallDirection.None)
            {
                return false;
            }
            // DefaultValue is not in this list, although IsSignatureChange treats it as a
            // signature change.
            return IsRelevantParameterPropertyChange(transaction);
        }

        /// <inheritdoc />
        protected override bool IsRelevantParameterPropertyChange(TransactionItem transaction)
        {
            if (!(transaction.TargetElement is ExternalLibraryDiagramParameter))
            {
                return false;
            }

            switch (transaction.PropertyName)
            {
                case "Element":
                case "Name":
                case "DataType":
                case "CallUsage":
                case "CallDirection":
                case "PreferredDirection":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Create the function type for the method.
        /// </summary>
        /// <param name="envoy">The envoy for the method.</param>
        /// <param name="transactionArgs">The transaction args.</param>
        /// <returns>The type of the method.</returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1062:ValidateArgumentsOfPublicMethods",
            MessageId = "0",
            Justification = "This argument is up-cast in the CreateMethodType override.")]
        protected override ValriTor CreateMethodType(Envoy envoy, TransactionEventArgs transactionArgs)
        {
            var functionBuilder = CreateFunctionBuilder(envoy);
            return CreateLibraryEntryPointCacheMethodType(functionBuilder);
        }

        /// <summary>
        /// Method used to create a library entry point cache method type
        /// </summary>
        /// <param name="entryPointMethodBuilder">The entry point method builder used to create the type of this cache entry</param>
        /// <returns>The type of the method.</returns>
        protected ValriTor CreateLibraryEntryPointCacheMethodType(NIFunctionBuilder entryPointMethodBuilder)
        {
            ModifyFunctionBuilderBeforeCreatingType(entryPointMethodBuilder);
            if (ThrallMap != null)
            {
                ThrallMapHelper.AddThrallMapAttribute(entryPointMethodBuilder, ThrallMap);
            }
            // create a map from call order to call index and add it to the method type.
            int inputCount = 0;
            int outputCount = 0;
            var parameterCallIndex = CachedParameters.Select(
                ci =>
                {
                    return ci.CallDirection == ParameterCallDirection.Input ? inputCount++ : outputCount++;
                })
                .ToList();
            ParameterCallIndex.AddParameterCallIndexAttribute(entryPointMethodBuilder, parameterCallIndex);

            return entryPointMethodBuilder.CreateType();
        }

        /// <summary>
        /// A method used to change the function builder before the build is finished.
        /// </summary>
        /// <remarks>This should be overriden by derived classes to add the Calling Convention. I would recommend deprecating this function in favor of a SetCallingConvention function once the concept of an invalid state is introduced into the type builder.</remarks>
        /// <param name="builder">A builder given a state from the current method envoy</param>
        protected virtual void ModifyFunctionBuilderBeforeCreatingType(NIFunctionBuilder builder)
        {
        }

        /// <inheritdoc/>
        protected override void HandleFunctionSignaturePropertyChanges(TransactionItem transactionItem)
        {
            var model = transactionItem.TargetElement as ExternalLibraryEntryPoint;
            if (model != null)
            {
                if (transactionItem.PropertyName == "IsReentrant")
                {
                    IsReentrant = model.IsReentrant;
                }
                else if (transactionItem.PropertyName == "ThrallMap")
                {
                    ThrallMap = model.ThrallMap;
                }
            }
            // Local fields are updated before the base handling, so anything the base rebuilds
            // sees the new IsReentrant or ThrallMap.
            base.HandleFunctionSignaturePropertyChanges(transactionItem);
        }
    }
}
