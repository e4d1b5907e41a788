using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.TextCode.SourceModel
{
    /// <summary>
    /// An element describing a TextCode probe.
    /// </summary>
    public class TextCodeProbe : MocCommon.SourceModel.Probe
    {
        /// <summary>
        /// The TextCodeProbe's Expression property name.
        /// </summary>
        public const string ExpressionPropertyName = nameof(Expression);

        /// <summary>
        /// The TextCode probe element name.
        /// </summary>
        private const string ElementName = "TextCodeProbe";

        /// <summary>
        /// The TextCode probe namespace.
        /// </summary>
        private const string TextCodeNamespace = "http://www.textcode.example/TextCode.Editor";

        /// <summary>
        /// The probe's ID path.
        /// </summary>
        private string _probeIdPathString;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, TextCodeNamespace);

        /// <summary>
        /// Static Constructor.
        /// </summary>
        /// <param name="elementCreateInfo">Create info</param>
        /// <returns>New TextCodeProbe</returns>
        [XmlParserFactoryMethod(ElementName, TextCodeNamespace)]
        public static TextCodeProbe CreateTextCodeProbe(IElementCreateInfo elementCreateInfo)
        {
            // Parse creation runs Init with parse info, so registration waits for OnEnvoyChanged,
            // OnBindToElement or OnAbsoluteNameChanged.
            var element = new TextCodeProbe();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Command Constructor.
        /// </summary>
        /// <param name="expression">Expression for probe</param>
        /// <param name="content">Owning content element for probe</param>
        /// <returns>New TextCodeProbe</returns>
        public static TextCodeProbe CreateTextCodeProbe(string expression, Content content)
        {
            var element = new TextCodeProbe(expression, content);
            element.Init(ElementCreateInfo.ForNew);
            return element;
        }

        /// <inheritdoc/>
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                // Base namespaces come first. The TextCode namespace is added at version zero so
                // elements in it are accepted when parsing.
                foreach (ParsableNamespaceVersionCompatibility parsableVersion in base.ParsableNamespaceVersionCompatibility)
                {
                    yield return parsableVersion;
                }
                yield return new ParsableNamespaceVersionCompatibility(
                    TextCodeNamespace,
                    NamespaceSchema.VersionZero);
            }
        }

        #region Construction and destruction

        /// <summary>
        /// Create a Probe.
        /// </summary>
        protected TextCodeProbe()
        { }

        /// <summary>
        /// Create a Probe.
        /// </summary>
        protected TextCodeProbe(string expression, Content content) : base(content)
        {
            // Null, empty and whitespace expressions are rejected here and in the setter. Only the
            // parameterless constructor and OnDeleting leave the field empty.
            if (string.IsNullOrWhiteSpace(expression))
            {
                throw new ArgumentException("Invalid expression for probe");
            }
            _expression = expression;

            // The envoy can be null at construction, and registration then waits for
            // OnEnvoyChanged.
            if (Envoy != null)
            {
                RegisterWithExecutionServices();
            }
        }

        /// <summary>
        /// Clone Constructor.
        /// </summary>
        protected TextCodeProbe(TextCodeProbe other, Envoy linkedEnvoy) : base(other, linkedEnvoy) { }

        #endregion

        #region Properties

        /// <summary>
        /// Board relative ID path of the ProbeProxy.
        /// </summary>
        public virtual string ProbeIdPath => _probeIdPathString;

        /// <summary>
        /// An enumerator over board relative ID paths of multiple ProbeProxy. Includes
        /// all aliased ProbeProxys in the back end graph, such as FPGA &lt;-&gt; Host interface functions.
        /// </summary>
        public virtual IEnumerable<string> AdditionalProbeIdPaths => new System.Collections.ObjectModel.Collection<string>();

        private string _expression = String.Empty;

        /// <summary>
        /// Get/set expression for probe.
        /// </summary>
        public string Expression
        {
            get
            {
                return _expression;
            }
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    throw new ArgumentException("Invalid expression for probe");
                }

                // Assigning the same text raises no change and no hook.
                if (_expression != value)
                {
                    string oldExpression = _expression;
                    _expression = value;
                    // The change is enlisted in the transaction before the virtual hook sees it.
                    TransactionRecruiter.EnlistPropertyChanged(this, ExpressionPropertyName);
                    OnExpressionChanged(oldExpression, _expression);
                }
            }
        }

        /// <summary>
        /// The static property symbol for <see cref="Expression"/>.
        /// </summary>
        public static readonly PropertySymbol ExpressionPropertySymbol = ExposeStaticProperty<TextCodeProbe>(
            ExpressionPropertyName,
            obj => obj.Expression,
            (obj, value) => obj.Expression = (string)value,
            PropertySerializers.StringSerializer,
            defaultValue: string.Empty);

        /// <summary>
        /// TextCode Content
        /// </summary>
        protected ITextCodeContent TextCodeContent => Content != null ? Content.GetTextCodeContent() : null;

        /// <summary>
        /// The TextCode probe Execution services.
        /// </summary>
        protected virtual IEnumerable<IFunctionExecutionService> ExecutionServices
        {
            get
            {
                // At most one service is used, the first found. There is none when there is no
                // envoy or no service.
                IFunctionExecutionService executionService = Envoy == null ? null :
                    Envoy.QueryService<IFunctionExecutionService>().FirstOrDefault();
                return executionService == null ? new List<IFunctionExecutionService>() : new List<IFunctionExecutionService> { executionService };
            }
        }

        /// <inheritdoc/>
        public override ValriTor DataType => ValriTor.Unset;

        #endregion

        #region Helper methods

        /// <summary>
        /// Registers with all relevant execution services. Event registration is handled
        /// differently in different scenarios so that multi-threading won't be an issue.
        /// </summary>
        private void RegisterWithExecutionServices()
        {
            foreach (IFunctionExecutionService executionService in ExecutionServices)
            {
                RegisterWithExecutionService(executionService);
            }

            // Only a definition raises service-change events. Other content only registers with
            // the services present now.
            if (Content is TextCodeDefinition definition)
            {
                definition.ExecutionServicesOfDefinitionChanged += OnExecutionServicesCollectionChanged;
            }
        }

        /// <summary>
        /// Registers with an individual functional execution service to ensure the probe works in the given context.
        /// </summary>
        /// <param name="executionService">The service to register with.</param>
        private void RegisterWithExecutionService(IFunctionExecutionService executionService)
        {
            // This requests clone executables so the service fills DebuggableFunctions.
            // Unregistering issues the matching release.
            NationalInstruments.Core.AsyncHelpers.IgnoreAwait(executionService.RegisterRequestForAllCloneExecutablesToBeCreatedAsync(), nameof(RegisterWithExecutionService));
            executionService.DebuggableFunctionsCollectionChanged += OnDebuggableFunctionsCollectionChanged;

            // Create the ID path since we need these so we can find the right probes
            // when we loop through the DebuggableFunctions collection
            UpdateIdentifierCore();

            // The ID path was computed just above because AddProbe needs it. The current
            // collection is handled under the service's lock, and later additions arrive through
            // the event.
            executionService.DebuggableFunctionsLockedAccessor((debuggableFunctions) =>
            {
                SetProbe(debuggableFunctions);
            });
        }

        /// <summary>
        /// Unregisters from all relevant execution services. Event registration is handled
        /// differently in different scenarios so that multi-threading won't be an issue.
        /// </summary>
        private void UnregisterFromExecutionServices()
        {
            foreach (IFunctionExecutionService executionService in ExecutionServices)
            {
                UnregisterFromExecutionService(executionService);
            }

            if (Content is TextCodeDefinition definition)
            {
                definition.ExecutionServicesOfDefinitionChanged -= OnExecutionServicesCollectionChanged;
            }
        }

        /// <summary>
        /// Unregisters from an individual functional execution service, clearing and breaking the probe.
        /// </summary>
        /// <param name="executionService">The service to unregister from.</param>
        private void UnregisterFromExecutionService(IFunctionExecutionService executionService)
        {
            executionService.UnregisterRequestForAllCloneExecutablesToBeCreated();
            executionService.DebuggableFunctionsLockedAccessor((debuggables) =>
            {
                // A null collection is skipped when clearing, but not when setting.
                if(debuggables != null)
                {
                    ClearProbe(debuggables);
                }
            });
            // The event is dropped last, after the probes are already removed.
            executionService.DebuggableFunctionsCollectionChanged -= OnDebuggableFunctionsCollectionChanged;
        }

        /// <summary>
        /// Reacts to collection change events from execution services by registering with or unregistering from the added/removed service.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Services-changed event args.</param>
        private void OnExecutionServicesCollectionChanged(object sender, ExecutionServicesChangedEventArgs e)
        {
            // Any change that is not an addition is treated as a removal of that service.
            if (e.NewExecutionServiceAdded)
            {
                RegisterWithExecutionService(e.ExecutionService);
            }
            else
            {
                UnregisterFromExecutionService(e.ExecutionService);
            }
        }

        /// <summary>
        /// When debuggables are added to the collection we need to set the probe.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Collection changed arguments</param>
        private void OnDebuggableFunctionsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only additions set probes. Removals and resets leave this probe as it is.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                // Every new item must be an IDebuggableFunction, or the cast throws during
                // enumeration.
                IEnumerable<IDebuggableFunction> newDebuggableFunctions = e.NewItems.Cast<IDebuggableFunction>();

                // only update the probes if the Probe is placed on the diagram
                if (Content != null)
                {
                    // Check this probe before set and run debuggable functions
                    CheckProbeBeforeSetAndRun();
                }
                // Probes are set even when Content is null. Only the check depends on placement.
                SetProbe(newDebuggableFunctions);
            }
        }

        /// <summary>
        /// Any logic that needs to be run before set and run debuggable functions.
        /// </summary>
        public virtual void CheckProbeBeforeSetAndRun()
        { }

        /// <summary>
        /// Sets the probe on the debuggables found in the collection.
        /// </summary>
        /// <param name="debuggables">The debuggables to set probe for.</param>
        private void SetProbe(IEnumerable<IDebuggableFunction> debuggables)
        {
            // The hook runs before any AddProbe, even when the collection is empty.
            OnSettingProbe();
            foreach (IDebuggableFunction debuggableFunction in debuggables)
            {
                // Each function gets the primary path and then every alias path.
                debuggableFunction.AddProbe(ProbeIdPath);

                foreach (string probeIdPath in AdditionalProbeIdPaths)
                {
                    debuggableFunction.AddProbe(probeIdPath);
                }
            }
        }

        /// <summary>
        /// Clears the probe on the debuggables found in the collection
        /// </summary>
        /// <param name="debuggables">The debuggables to clear the probe for.</param>
        private void ClearProbe(IEnumerable<IDebuggableFunction> debuggables)
        {
            foreach (IDebuggableFunction debuggableFunction in debuggables)
            {
                // The current ProbeIdPath is used, so the removal matches only a path still
                // unchanged since AddProbe.
                debuggableFunction.RemoveProbe(ProbeIdPath);

                foreach (string probeIdPath in AdditionalProbeIdPaths)
                {
                    debuggableFunction.RemoveProbe(probeIdPath);
                }
            }

            // The hook runs only after every path has been removed.
            OnProbeCleared();
        }

        /// <summary>
        /// Called when the probe expression is changed.
        /// </summary>
        /// <param name="oldExpression">Old expression text</param>
        /// <param name="newExpression">New expression text</param>
        protected virtual void OnExpressionChanged(string oldExpression, string newExpression)
        { }

        /// <summary>
        /// The on setting probe. This will get called when the debuggable functions are processed.
        /// </summary>
        protected virtual void OnSettingProbe()
        { }

        /// <summary>
        /// This gets called when the probe is cleared.
        /// </summary>
        protected virtual void OnProbeCleared()
        { }

        /// <summary>
        /// Called when the shared clone diagnostic probe is disabled
        /// </summary>
        protected virtual void OnProbeDisabled()
        { }

        /// <summary>
        /// Called when the envoy is changing.
        /// </summary>
        /// <param name="oldEnvoy">The old envoy.</param>
        protected override void OnEnvoyChanged(Envoy oldEnvoy)
        {
            base.OnEnvoyChanged(oldEnvoy);
            // Services are looked up through the envoy, so with none there is nothing to register.
            if (Envoy != null)
            {
                RegisterWithExecutionServices();
            }
        }

        /// <summary>
        /// Overridden to implement expression.
        /// </summary>
        public override string Location => _expression;

        /// <summary>
        /// Called when the element is being deleted.
        /// </summary>
        protected override void OnDeleting()
        {
            // This unregisters while Content and Envoy are still set, before the expression is
            // cleared and the base deletes.
            UnregisterFromExecutionServices();
            _expression = String.Empty;
            base.OnDeleting();
        }

        /// <summary>
        /// Updates the board relative ID path when called.
        /// </summary>
        protected override void UpdateIdentifier()
        {
            UpdateIdentifierCore();
        }

        /// <summary>
        /// Initializes this component.
        /// </summary>
        /// <param name="info">Element init info</param>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            // Parsed probes register later, once bound or once their envoy is set or renamed.
            if (!info.ForParse)
            {
                RegisterWithExecutionServices();
            }
        }

        /// <summary>
        /// Called when copying/pasting Shared Variable Node(s)
        /// </summary>
        protected override void OnBindToElement()
        {
            base.OnBindToElement();
            RegisterWithExecutionServices();
        }

        /// <summary>
        /// Called when the element is being removed.
        /// </summary>
        /// <param name="fromUnload">True if being unloaded, false if being deleted</param>
        protected override void OnElementRemoved(bool fromUnload)
        {
            // Only unloading unregisters here, because deletion already did it in OnDeleting.
            if (fromUnload)
            {
                UnregisterFromExecutionServices();
            }

            base.OnElementRemoved(fromUnload);
        }

        /// <summary>
        /// Called when the envoy moves.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="args">Envoy changed event args</param>
        protected override void OnAbsoluteNameChanged(object sender, EnvoyNameChangeEventArgs args)
        {
            base.OnAbsoluteNameChanged(sender, args);

            // Updating the ID path here, in addition to when we request a debug probe, matters because importing
            // the project will provide us with debug probes, but it also might parse and create TextCodeProbe objects
            // after it has provided the debug probes with the execution executables etc.
            foreach (IFunctionExecutionService executionService in ExecutionServices)
            {
                // Dropping the handler first keeps the re-registration below from subscribing
                // twice, which would set probes twice per addition.
                executionService.DebuggableFunctionsCollectionChanged -= OnDebuggableFunctionsCollectionChanged;
            }

            // Re-registering also recomputes the ID path for the new name.
            RegisterWithExecutionServices();
        }

        /// <inheritdoc/>
        protected override DiagramFlag CopyDiagramFlagToLinkedEnvoyCore(Envoy linkedEnvoy)
        {
            // The copy goes to the linked envoy through the clone constructor.
            return new TextCodeProbe(this, linkedEnvoy);
        }

        /// <summary>
        /// Common code for updating ID path. Our Id path is content-relative
        /// now instead of board-relative.
        /// </summary>
        private void UpdateIdentifierCore()
        {
            // The ID is content-relative, built from the envoy's extended qualified name and this
            // element's ConnectableId.
            var idCollection = new SourceModelIdCollection(Envoy.CreateExtendedQualifiedName().CreateContentName(ConnectableId));
            // The flattened string is the key AddProbe and RemoveProbe match on.
            _probeIdPathString = SourceModelIdCollectionWrapper.ConvertToFlattenedString(idCollection);
        }

        #endregion
    }
}
