using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A node that calls a method: its terminals follow the method's signature, one input for each parameter that takes
    /// a value in and one output for each that gives one back (an in/out parameter has both).
    /// Written new: declared in no part of this generation; the members are the ones the method call nodes (309's
    /// MocCommonMethodCall, 351's and 381's CallByReference, 238's BaseMethodCall, 341's SystemDiagramMethodCall) and the
    /// comparison's MethodCallWrapper (212) use.
    /// </summary>
    public abstract partial class MethodCall : Node, IDependencyTargetExportChanged
    {
        /// <summary>The suffix of the output terminal's identifier of an in/out parameter.</summary>
        public const string InOutOutputTerminalSuffix = "Out";

        /// <summary>The signature of the called method, as a property (not written: the target supplies it).</summary>
        public static readonly PropertySymbol SignaturePropertySymbol = ExposeStaticProperty<MethodCall>(
            nameof(Signature), methodCall => methodCall.Signature, (methodCall, value) => methodCall.Signature = (ValriTor)value, null, ValriTor.Unset,
            PropertySymbolAttributes.DoNotPersist);

        /// <summary>The called method's declaration, as a property (not written: the call's kind makes it).</summary>
        public static readonly PropertySymbol MethodDeclarationProperty = ExposeStaticProperty<MethodCall>(
            nameof(MethodDeclaration), methodCall => methodCall.MethodDeclaration, (methodCall, value) => methodCall.MethodDeclaration = (IMethodDeclaration)value,
            null, null, PropertySymbolAttributes.DoNotPersist);

        /// <summary>
        /// The hint kept when the call's target could not be resolved, as a property (its value is the compiler's hint object,
        /// which the layers above read).
        /// </summary>
        public static readonly PropertySymbol ResolveFailedHintPropertySymbol = ExposeStaticProperty<MethodCall>(
            "ResolveFailedHint", methodCall => methodCall.ResolveFailedHintValue, (methodCall, value) => methodCall.ResolveFailedHintValue = value, null, null,
            PropertySymbolAttributes.DoNotPersist);

        /// <summary>The qualified name of the call's target, relative to the file that holds the call, as a property.</summary>
        public static readonly PropertySymbol TargetPropertySymbol = ExposeStaticProperty<MethodCall>(
            nameof(Target), methodCall => methodCall.Target, (methodCall, value) => methodCall.Target = (QualifiedName)value,
            Persistence.PropertySerializers.QualifiedNameSerializer, QualifiedName.Empty);

        private OwnerComponentCollection _components;
        private QualifiedName _target = QualifiedName.Empty;
        private ValriTor _signature = ValriTor.Unset;
        private IMethodDeclaration _methodDeclaration;
        private object _resolveFailedHint;

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        /// <summary>
        /// Called by the call's <see cref="MethodCallDependency"/> when the exports of its target change; nothing by default
        /// (a kind of call that shows what its target exports, such as its icon, follows the change here).
        /// </summary>
        /// <param name="envoy">The target.</param>
        /// <param name="data">What changed.</param>
        /// <returns>The task of the update.</returns>
        public virtual System.Threading.Tasks.Task OnExportsChangedAsync(Envoys.Envoy envoy, ExportsChangedData data)
        {
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Called when the icon the call shows for its target changed (a kind of call that draws its target's icon tells
        /// its views here); nothing by default.
        /// </summary>
        public virtual void OnIconChanged()
        {
        }

        /// <summary>Gets or sets the method call target chosen for the call, or null.</summary>
        public IMethodCallTarget SelectedMethodCallTarget { get; set; }

        /// <summary>Gets the file name of the call's target: the last part of its qualified name (as the older
        /// generation's method call gives it; 341's highlight list shows it).</summary>
        public string FileName => Target?.Last ?? string.Empty;

        /// <summary>Gets or sets the qualified name of the call's target, relative to the file that holds the call.</summary>
        public QualifiedName Target
        {
            get
            {
                return _target;
            }

            set
            {
                value = value ?? QualifiedName.Empty;
                if (!Equals(_target, value))
                {
                    var oldValue = _target;
                    _target = value;
                    UpdateTargetDependency();
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Target), oldValue, value, (v, _) =>
                    {
                        _target = v;
                        UpdateTargetDependency();
                    });
                }
            }
        }

        /// <summary>
        /// Gets or sets the signature of the called method; setting it makes the call's terminals follow it (see
        /// <see cref="UpdateTerminalsFromSignature"/>).
        /// </summary>
        public ValriTor Signature
        {
            get
            {
                return _signature;
            }

            set
            {
                if (_signature != value)
                {
                    var oldValue = _signature;
                    _signature = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Signature), oldValue, value, (v, _) => _signature = v);
                    UpdateTerminalsFromSignature();
                }
            }
        }

        /// <summary>Gets or sets the called method's declaration, or null (a call's kind that declares its method overrides it).</summary>
        public virtual IMethodDeclaration MethodDeclaration
        {
            get
            {
                return _methodDeclaration;
            }

            set
            {
                if (!Equals(_methodDeclaration, value))
                {
                    var oldValue = _methodDeclaration;
                    _methodDeclaration = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(MethodDeclaration), oldValue, value, (v, _) => _methodDeclaration = v);
                }
            }
        }

        /// <summary>Gets or sets the hint kept when the call's target could not be resolved, or null.</summary>
        protected object ResolveFailedHintValue
        {
            get
            {
                return _resolveFailedHint;
            }

            set
            {
                if (!Equals(_resolveFailedHint, value))
                {
                    var oldValue = _resolveFailedHint;
                    _resolveFailedHint = value;
                    TransactionRecruiter.EnlistPropertyItem(this, "ResolveFailedHint", oldValue, value, (v, _) => _resolveFailedHint = v);
                }
            }
        }

        /// <summary>
        /// Makes the call's terminals follow its signature, in parameter order: a terminal whose identifier, direction and
        /// type still fit a parameter stays (with its wire); the others go, and a terminal is added for each parameter
        /// direction that has none. A parameter's input terminal is named by the parameter; the output of an in/out
        /// parameter by the parameter and <see cref="InOutOutputTerminalSuffix"/>.
        /// </summary>
        protected void UpdateTerminalsFromSignature()
        {
            var wanted = new List<NodeTerminal>();
            var existing = Components.OfType<NodeTerminal>().ToList();
            if (!_signature.IsUnset())
            {
                foreach (var parameter in _signature.GetParameters())
                {
                    string name = parameter.GetName();
                    ValriTor dataType = parameter.GetDataType();
                    bool outputOnly = parameter.IsOutputOnlyParameter();
                    bool inputOnly = parameter.IsInputOnlyParameter();
                    if (!outputOnly)
                    {
                        wanted.Add(FindOrMakeTerminal(existing, Direction.Input, dataType, name));
                    }
                    if (!inputOnly)
                    {
                        wanted.Add(FindOrMakeTerminal(existing, Direction.Output, dataType, outputOnly ? name : name + InOutOutputTerminalSuffix));
                    }
                }
            }
            foreach (var terminal in existing.Except(wanted))
            {
                terminal.ConnectedTerminal = null;
                RemoveComponent(terminal);
            }
            foreach (var terminal in wanted.Where(t => t.Owner == null))
            {
                AddComponent(terminal);
            }
        }

        /// <summary>
        /// Lays the call out for its selected target (see <see cref="LayoutMethodCall(MethodCallSignatureChangeReason, bool)"/>), unforced.
        /// </summary>
        public void LayoutMethodCall(MethodCallSignatureChangeReason reason)
        {
            LayoutMethodCall(reason, false);
        }

        /// <summary>
        /// Lays the call out for its selected target: a resolved target's signature becomes the call's (its terminals
        /// follow, see <see cref="Signature"/>), and the layout of <see cref="CreateTerminalLayout"/> places them and
        /// sizes the node. Unless <paramref name="force"/>d, this happens only when the target's signature is not yet
        /// the call's.
        /// </summary>
        public virtual void LayoutMethodCall(MethodCallSignatureChangeReason reason, bool force)
        {
            var target = SelectedMethodCallTarget;
            bool changed = target != null && !target.Signature.IsUnset() && target.Signature != Signature;
            if (!force && !changed)
            {
                return;
            }
            if (changed)
            {
                Signature = target.Signature;
            }
            CreateTerminalLayout().LayoutMethodCall(reason);
        }

        /// <summary>
        /// Gets whether the call's terminals are laid out for its target: the call has its resolved target's signature
        /// (<see cref="LayoutMethodCall(MethodCallSignatureChangeReason, bool)"/> gives it); until then the type reflection
        /// of 351's compiler marks new generic terminals as visible.
        /// </summary>
        public bool LayoutCompleted
        {
            get
            {
                var target = SelectedMethodCallTarget;
                return target != null && !target.Signature.IsUnset() && target.Signature == Signature;
            }
        }

        /// <summary>
        /// Gets the target scope the call's overloads are looked for in: the scope that owns the envoy referencing the
        /// call's file (null while the call is in no envoy's file). Calls on other targets override it.
        /// </summary>
        public virtual ITargetScopeService TargetScopeForOverload => ElementServices?.ReferencingEnvoy?.GetSelfOwningTargetScope();

        /// <summary>
        /// Gets whether the call is a built-in function of its language rather than a call of a user's definition (the
        /// overload helpers of 381 pass such calls over); a plain call is not, 278's analysis nodes say they are.
        /// </summary>
        public virtual bool IsBuiltInFunction => false;

        /// <summary>
        /// True if the given envoy may stand as an overload of this call; a plain call takes every overload, calls that
        /// care about the overload's target override it.
        /// </summary>
        /// <param name="overloadTarget">The envoy of the overload.</param>
        /// <returns>True if the overload may be used.</returns>
        public virtual bool IsValidOverloadTarget(Envoys.Envoy overloadTarget)
        {
            return overloadTarget != null;
        }

        /// <summary>
        /// Creates the layout of this call's terminals; clients override it for their own layout.
        /// </summary>
        protected virtual MethodCallTerminalLayout CreateTerminalLayout()
        {
            return new MethodCallTerminalLayout(this, SelectedMethodCallTarget);
        }

        private static NodeTerminal FindOrMakeTerminal(IEnumerable<NodeTerminal> existing, Direction direction, ValriTor dataType, string identifier)
        {
            var terminal = existing.FirstOrDefault(t => t.Direction == direction && t.TerminalIdentifier == identifier);
            if (terminal == null)
            {
                return new NodeTerminal(direction, dataType, identifier);
            }
            terminal.DataType = dataType;
            return terminal;
        }
    }
}
