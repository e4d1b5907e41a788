/*
 * Models the call-by-reference node, which has four fixed terminals (reference in/out and error
 * in/out) followed by wireable terminals, one per parameter of the strict VI reference type wired
 * to reference in. LayoutMethodCall takes the first generic parameter of that type and rebuilds
 * the parameter terminals only when the function name changes. It then resizes the node, moves the
 * fixed hotspots to the new width and refreshes a cache of user-visible names, which documentation
 * and specific-kind lookups index by terminal position. UpdateModel repeats the resize and rename
 * for a given ValriTor and also resets type-appearance dependencies. The style property decides
 * which parameter directions get terminals: fork nodes drop outputs and join nodes drop inputs.
 */
namespace NationalInstruments.VI.SourceModel
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Xml.Linq;
    using NationalInstruments.CommonModel;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.Dfir;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.Linking;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Envoys;
    using NationalInstruments.SourceModel.Persistence;
    using NationalInstruments.VI.DataTypes;
    using Math = System.Math;
    using Direction = NationalInstruments.SourceModel.Direction;

    /// <summary>
    /// Represents the CallByReference VI primitive.
    /// </summary>
    public sealed class CallByReference : NationalInstruments.SourceModel.MethodCall
    {
        /// <summary>
        /// Element name used with the VI namespace for XmlElementName; it matches the string in the
        /// XmlParserFactoryMethod attribute on Create.
        /// </summary>
        private const string ElementName = "CallByReference";
        /// <summary>
        /// Backing collection returned by Components; the constructor adds the four fixed terminals
        /// before any parameter terminal, and every Skip(FixedTerminalCount) in this class relies
        /// on that ordering.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;
        /// <summary>
        /// Extra height reserved for connector pane terminals on the top side, computed as 10 per
        /// top row; it feeds both Height and the terminal layout's vertical gap.
        /// </summary>
        private int _paddingToLayoutTopTerminals;
        /// <summary>
        /// Holds one name per wireable terminal, in terminal order, so entry i belongs to the
        /// terminal at index FixedTerminalCount + i; it stays empty until UpdateTerminalNames runs
        /// with a set type.
        /// </summary>
        private List<string> _userVisibleTerminalNamesCache = new List<string>();

        /// <summary>
        /// Identifiers used to find the fixed terminals; GetUserVisibleTerminalName returns these
        /// raw strings for fixed terminals.
        /// </summary>
        private const string ErrorInTerminalIdentifier = "#ei";
        private const string ErrorOutTerminalIdentifier = "#eo";
        private const string ReferenceInTerminalIdentifier = "#ri";
        private const string ReferenceOutTerminalIdentifier = "#ro";

        /// <summary>
        /// Must equal the four AddComponent calls in the constructor, two inputs and two outputs;
        /// parameter terminals start at this index.
        /// </summary>
        private const int NumberOfFixedTerminals = 4;
        private const int NumberOfFixedInputTerminals = 2;
        private const int NumberOfFixedOutputTerminals = 2;

        /// <summary>
        /// The top and side thicknesses are added to the connector pane height when the node is
        /// resized.
        /// </summary>
        internal const int HarnessTopThickness = 25;
        internal const int HarnessSideThickness = 5;
        internal const int HarnessBottomThickness = 5;

        internal const int PaddingFactor = 3;
        // Spacing between two successive wiring indicators.
        internal const int SpaceBetweenWiringIndicators = 4;
        // Distance of the wiring indicators from the harness
        internal const int WiringIndicatorMarginFromHarness = 2;

        internal const int WiringIndicatorSize = 6;

        /// <summary>
        /// Changes are recorded in the current transaction only when the value actually differs, so
        /// assigning an equal padding adds no entry.
        /// </summary>
        internal int PaddingToLayoutTopTerminals
        {
            get { return _paddingToLayoutTopTerminals; }

            private set
            {
                if (_paddingToLayoutTopTerminals != value)
                {
                    // Enlisted before the field is written so the recorded old value is the
                    // current one; the restore lambda writes the field directly and so does not
                    // enlist again.
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        nameof(PaddingToLayoutTopTerminals),
                        _paddingToLayoutTopTerminals,
                        value,
                        (s, _) => _paddingToLayoutTopTerminals = s,
                        TransactionHints.Visual);

                    _paddingToLayoutTopTerminals = value;
                }
            }
        }

        internal List<string> UserVisibleTerminalNamesCache
        {
            get
            {
                return _userVisibleTerminalNamesCache;
            }

            // Unlike the padding setter, this enlists on every assignment, so each
            // UpdateTerminalNames call records an entry even when the names are unchanged.
            private set
            {
                TransactionRecruiter.EnlistPropertyItem(
                    this,
                    nameof(UserVisibleTerminalNamesCache),
                    _userVisibleTerminalNamesCache,
                    value,
                    (s, _) => _userVisibleTerminalNamesCache = s,
                    TransactionHints.Visual);

                _userVisibleTerminalNamesCache = value;
            }
        }

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Width must be set before the output terminals are created, because their hotspots are
        /// placed at x = Width (50 here).
        /// </summary>
        private CallByReference()
        {
            Width = 50;
            Height = 70;

            // The fixed terminals are added in this order: reference in, reference out, error in,
            // error out. Parameter terminals follow them.
            _terminals = new OwnerComponentCollection(this);

            // Reference terminals sit at y = 5 and error terminals at y = 15, inputs on the left
            // edge and outputs on the right; UpdateFixedTerminalsHotspots reapplies these after a
            // width change.
            AddComponent(new NodeTerminal(Direction.Input, NationalInstruments.Dfir.DfirTypes.VIReference, ReferenceInTerminalIdentifier, new SMPoint(0, 5)));
            AddComponent(new NodeTerminal(Direction.Output, NationalInstruments.Dfir.DfirTypes.VIReference, ReferenceOutTerminalIdentifier, new SMPoint(Width, 5)));
            AddComponent(new NodeTerminal(Direction.Input, SolvaNia.Error, ErrorInTerminalIdentifier, new SMPoint(0, 15)));
            AddComponent(new NodeTerminal(Direction.Output, SolvaNia.Error, ErrorOutTerminalIdentifier, new SMPoint(Width, 15)));
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
        {
            // Only parameter terminals are generated; the four fixed terminals are skipped.
            return Terminals.Skip(this.FixedTerminalCount);
        }

        /// <inheritdoc/>
        protected override IDocumentation CreateDocumentation()
        {
            return new CallByReferenceDocumentation(this);
        }

        /// <inheritdoc/>
        public override IDocumentation CreateDocumentationForTerminal(NationalInstruments.SourceModel.Terminal terminal)
        {
            // Fixed terminals take their documentation from resources; parameter terminals get
            // documentation built from the cached user-visible name, which is an empty string when
            // the cache is empty.
            if (terminal.Index < FixedTerminalCount)
            {
                return ResourceBasedDocumentation.RetrieveForTerminal(Host, this, terminal);
            }

            // The same name fills Name, InstanceName and Description.
            var userVisibleTerminalName = GetUserVisibleTerminalName(terminal);
            return new Documentation
            {
                Name = userVisibleTerminalName,
                InstanceName = userVisibleTerminalName,
                Description = userVisibleTerminalName,
            };
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// Gets the reference in terminal node terminal of this <see cref="CallByReference"/>.
        /// </summary>
        public NodeTerminal ReferenceInTerminal => NodeTerminals.First(t => t.TerminalIdentifier == ReferenceInTerminalIdentifier);

        /// <summary>
        /// Gets the reference out terminal node terminal of this <see cref="CallByReference"/>.
        /// </summary>
        public NodeTerminal ReferenceOutTerminal => NodeTerminals.First(t => t.TerminalIdentifier == ReferenceOutTerminalIdentifier);

        /// <summary>
        /// Gets the error in terminal node terminal of this <see cref="CallByReference"/>.
        /// </summary>
        public NodeTerminal ErrorInTerminal => NodeTerminals.First(t => t.TerminalIdentifier == ErrorInTerminalIdentifier);

        /// <summary>
        /// Gets the error out terminal node terminal of this <see cref="CallByReference"/>.
        /// </summary>
        public NodeTerminal ErrorOutTerminal => NodeTerminals.First(t => t.TerminalIdentifier == ErrorOutTerminalIdentifier);

        /// <inheritdoc/>
        public override string SpecificKind
        {
            get
            {
                // For example, with the style ForkNode and a DomainName of "D", this returns
                // "D:StartAsynchronousCall"; any style not listed falls back to the base kind.
                switch (CallByReferenceStyle)
                {
                    case CallByReferenceStyles.None:
                        return DomainName + ":CallByReference";

                    case CallByReferenceStyles.ForkNode:
                        return DomainName + ":StartAsynchronousCall";

                    case CallByReferenceStyles.JoinNode:
                        return DomainName + ":WaitOnAsynchronousCall";

                    default:
                        return base.SpecificKind;
                }
            }
        }

        /// <summary>
        /// Creates a <see cref="CallByReference"/>. Follows the standard convention for static factory
        /// methods in the SMO.
        /// </summary>
        /// <param name="elementCreateInfo">The <see cref="IElementCreateInfo"/> with which to create the <see cref="CallByReference"/>.</param>
        /// <returns>A new <see cref="CallByReference"/>.</returns>
        [XmlParserFactoryMethod("CallByReference", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static CallByReference Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor is private, so this factory, which also runs Initialize, is the way
            // to obtain an instance.
            var cbr = new CallByReference();
            cbr.Initialize(elementCreateInfo);

            return cbr;
        }

        /// <summary>
        /// Gets or sets a value indicating how the manner in which call by reference nodes is configured to load VIs.
        /// </summary>
        public CallByReferenceLoadTypes CallByReferenceLoadType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the style of this instance of call by reference node.
        /// </summary>
        public CallByReferenceStyles CallByReferenceStyle { get; set; }

        /// <summary>
        /// -1 is the default here and in the registered property symbol below.
        /// </summary>
        private int _waitOnAsynchronousTimeoutInMilliseconds = -1;

        /// <summary>
        /// Gets or sets a value indicating the WaitOnAsynchronousCall timeout, in milliseconds.
        /// </summary>
        public int WaitOnAsynchronousTimeoutInMilliseconds
        {
            get
            {
                return _waitOnAsynchronousTimeoutInMilliseconds;
            }

            set
            {
                // Clamps any value below -1 to -1: -50 becomes -1, while 0 and positive values are
                // kept.
                int newValue = value <= -1 ? -1 : value;
                // The comparison runs after clamping, so setting -5 when the field is already -1
                // records nothing.
                if (_waitOnAsynchronousTimeoutInMilliseconds == newValue)
                {
                    return;
                }

                // Here the field is written before enlisting, with a Semantic hint, and the
                // restore lambda again writes the field directly.
                var oldValue = _waitOnAsynchronousTimeoutInMilliseconds;
                _waitOnAsynchronousTimeoutInMilliseconds = newValue;

                TransactionRecruiter.EnlistPropertyItem(
                    this,
                    "Set wait on async timeout",
                    oldValue,
                    newValue,
                    (c, _) => _waitOnAsynchronousTimeoutInMilliseconds = c,
                    TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Gets the fixed terminal count of the CallbyReference node.
        /// </summary>
        public int FixedTerminalCount => NumberOfFixedTerminals;

        /// <summary>
        /// Gets the fixed input terminal count of the CallbyReference node.
        /// </summary>
        public int FixedInputTerminalCount => NumberOfFixedInputTerminals;

        /// <summary>
        /// Gets the fixed output terminal count of the CallbyReference node.
        /// </summary>
        public int FixedOutputTerminalCount => NumberOfFixedOutputTerminals;

        /// <inheritdoc/>
        public override string TerminalSpecificKind(NationalInstruments.SourceModel.Terminal terminal)
        {
            // For fixed terminal, specific types has been defined previously in the resource strings file.
            // For wireable terminals, specific kinds are calculated and constructed at runtime.
            if (terminal.Index < FixedTerminalCount)
            {
                // For fixed terminals the suffix is the resource documentation Name, giving
                // "<SpecificKind>.<resource name>".
                return SpecificKind + "." + this.CreateDocumentationForTerminal(terminal).Name;
            }

            // For a parameter terminal the cached name is used; with an empty cache the result is
            // just the SpecificKind followed by a dot.
            var userVisibleTerminalName = this.GetUserVisibleTerminalName(terminal);
            return $"{SpecificKind}.{userVisibleTerminalName}";
        }

        /// <inheritdoc/>
        protected override Dependency CreateDependency()
        {
            // No Dependency is created here; type-appearance dependencies are managed by
            // UpdateTypeAppearanceDependencies instead.
            return null;
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // VI visitors get the dedicated visit and the base visit is skipped; any other visitor
            // goes through the base implementation.
            if (visitor is IVirtualInstrumentVisitor viVisitor)
            {
                viVisitor.VisitCallByReference(this);
                return;
            }

            base.AcceptVisitor(visitor);
        }

        /// <summary>
        /// Defines the CallByReferenceLoadType property.
        /// </summary>
        public static readonly PropertySymbol CallByReferenceLoadTypeProperty
            = ExposeStaticProperty<CallByReference>(
                nameof(CallByReferenceLoadType),
                owner => owner.CallByReferenceLoadType,
                (owner, value) => owner.CallByReferenceLoadType = (CallByReferenceLoadTypes)value,
                PropertySerializers.IntegerSerializer,
                0);

        /// <summary>
        /// Defines the CallByReferenceStyle property.
        /// </summary>
        public static readonly PropertySymbol CallByReferenceStyleProperty
            = ExposeStaticProperty<CallByReference>(
                nameof(CallByReferenceStyle),
                owner => owner.CallByReferenceStyle,
                (owner, value) => owner.CallByReferenceStyle = (CallByReferenceStyles)value,
                PropertySerializers.IntegerSerializer,
                (int)CallByReferenceStyles.None);

        /// <summary>
        /// Defines the WaitOnAsynchronousTimeoutInMillisecondsProperty property.
        /// </summary>
        public static readonly PropertySymbol WaitOnAsynchronousTimeoutInMillisecondsProperty
            = ExposeStaticProperty<CallByReference>(
                nameof(WaitOnAsynchronousTimeoutInMilliseconds),
                owner => owner.WaitOnAsynchronousTimeoutInMilliseconds,
                (owner, value) => owner.WaitOnAsynchronousTimeoutInMilliseconds = (int)value,
                PropertySerializers.IntegerSerializer,
                -1);

        /// <inheritdoc/>
        public override Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
        {
            // Changes are ignored unless both this node and the envoy are rooted.
            if (!Rooted || !envoy.Rooted)
            {
                return AsyncHelpers.CompletedTask;
            }

            // On a resolve, or when the type-appearance property changed, a property change for
            // that property is enlisted in the transaction.
            if (data.IsForResolve || data.HasChangedProperty(nameof(TypeAppearanceDependency.TypeAppearanceProperty)))
            {
                TransactionRecruiter.EnlistPropertyChanged(this, nameof(TypeAppearanceDependency.TypeAppearanceProperty));
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc/>
        protected override MethodCallTerminalLayout CreateTerminalLayout()
        {
            // The gap grows with the top-row padding: a padding of 20 gives a gap of 40.
            // FixedTerminalCount is passed with it.
            var verticalGap = 20 + PaddingToLayoutTopTerminals;
            return new MethodCallTerminalLayout(this, SelectedMethodCallTarget, true, FixedTerminalCount, verticalGap);
        }

        /// <inheritdoc/>
        public override void LayoutMethodCall(MethodCallSignatureChangeReason reason, bool force)
        {
            // Only a set, strict VI reference on reference in drives sizing; otherwise only the
            // base layout runs. The first generic parameter is the target's ValriTor.
            if (!ReferenceInTerminal.DataType.IsUnset() &&
                VITypes.IsStrictVIReference(ReferenceInTerminal.DataType))
            {
                var strictVIReferenceParameterType = ReferenceInTerminal.DataType.GetGenericParameters().First();
                // Terminals are rebuilt only on a function name change; other reasons only resize
                // and rename the existing terminals.
                if (reason == MethodCallSignatureChangeReason.FunctionNameChanged)
                {
                    CreateOrUpdateParameterTerminals(strictVIReferenceParameterType);
                }

                UpdateNodeBoundsAndTerminals(strictVIReferenceParameterType);
            }

            // The base layout always runs last, after any resize and rename.
            base.LayoutMethodCall(reason, force);
        }

        /// <summary>
        /// Uses the supplied type instead of reading reference in, never rebuilds terminals, and
        /// forces the base layout with TerminalChanged.
        /// </summary>
        internal void UpdateModel(ValriTor overloadType)
        {
            UpdateNodeBoundsAndTerminals(overloadType);
            UpdateTypeAppearanceDependencies(overloadType);
            base.LayoutMethodCall(MethodCallSignatureChangeReason.TerminalChanged, true);
        }

        private void UpdateNodeBoundsAndTerminals(ValriTor targetMethodType)
        {
            // Sizing comes first so that the fixed output hotspots are placed at the new Width.
            UpdateHeightAndWidth(targetMethodType);
            UpdateFixedTerminalsHotspots();
            UpdateTerminalNames(targetMethodType);
        }

        private void UpdateHeightAndWidth(ValriTor targetMethodType)
        {
            // An unset type leaves the size and padding unchanged.
            if (!targetMethodType.IsUnset())
            {
                // Padding is set first because Height adds it: a pane height of 40 and a padding
                // of 20 give 40 + 25 + 5 + 20 = 90, and a pane width of 60 gives a Width of 70.
                this.PaddingToLayoutTopTerminals = CalculatePaddingToLayoutTopTerminalsOnDynamicCall(targetMethodType);
                Height = targetMethodType.GetConnectorPaneHeight()
                         + HarnessTopThickness + HarnessSideThickness + PaddingToLayoutTopTerminals;
                Width = targetMethodType.GetConnectorPaneWidth() + 10;
            }
        }

        private void UpdateFixedTerminalsHotspots()
        {
            // Output hotspots follow the current Width; input hotspots stay at x = 0.
            ReferenceInTerminal.Hotspot = new SMPoint(0, 5);
            ReferenceOutTerminal.Hotspot = new SMPoint(Width, 5);
            ErrorInTerminal.Hotspot = new SMPoint(0, 15);
            ErrorOutTerminal.Hotspot = new SMPoint(Width, 15);
        }

        public void UpdateTerminalNames(ValriTor targetMethodType)
        {
            // #intent: The user visible names of the wireable terminals is same has the user defined name shown in the Call By Reference Node Dialog.
            // Hence, updating the user visible name of the wireable terminals at this stage.
            var userVisibleNames = new List<string>();
            // With an unset type the cache becomes an empty list, so every parameter terminal
            // reports an empty name.
            if (!targetMethodType.IsUnset())
            {
                foreach (var terminal in Terminals.Skip(FixedTerminalCount))
                {
                    // Parameters are matched on their user-defined name, which differs from the
                    // GetName match used when terminals are created.
                    var parameter = targetMethodType.GetParameters().FirstOrDefault(t => t.GetUserDefinedName().Equals(terminal.TerminalIdentifier));
                    // One entry is added per wireable terminal, in terminal order, which is the
                    // order GetUserVisibleTerminalName's index arithmetic expects.
                    userVisibleNames.Add(targetMethodType.GetUserVisibleParameterName(parameter));
                }
            }

            // The whole list is replaced through the setter so the change is enlisted.
            this.UserVisibleTerminalNamesCache = userVisibleNames;
        }

        public void UpdateTypeAppearanceDependencies(ValriTor targetMethodType)
        {
            if (!targetMethodType.IsUnset())
            {
                // Dependencies are built from the data types of the parameter terminals only; an
                // unset type removes all TypeAppearanceDependency entries instead.
                TypeAppearanceDependency.SetTypeAppearanceDependencies(this, Terminals.Skip(FixedTerminalCount).Select(terminal => terminal.DataType));
            }
            else
            {
                Dependencies.RemoveOfType<TypeAppearanceDependency>(this);
            }
        }

        public string GetUserVisibleTerminalName(NationalInstruments.SourceModel.Terminal terminal)
        {
            // Rejects terminals owned by another node with an invalid-operation failure.
            Verifier.Verify(terminal, terminal.Owner == this, ExceptionGenerator.InvalidOperation, nameof(terminal));

            if (terminal.Index < FixedTerminalCount)
            {
                // Fixed terminals return their identifier, for example "#ei".
                return terminal.TerminalIdentifier;
            }

            var terminalName = string.Empty;

            // An empty cache yields an empty string. Otherwise the terminal at index 5 reads cache
            // entry 1.
            if (UserVisibleTerminalNamesCache.Count > 0)
            {
                terminalName = UserVisibleTerminalNamesCache[terminal.Index - FixedTerminalCount];
            }

            return terminalName;
        }

        /// <summary>
        /// Walks the parameters with a cursor that starts after the fixed terminals. A terminal
        /// whose identifier equals the parameter name at the cursor is kept and gets the
        /// parameter's type; otherwise the terminal there is removed and a new one is created. For
        /// example, with terminals a and b at indices 4 and 5 and parameters a and c: a is updated,
        /// b is replaced by c at 5, and terminals from index 6 on are removed.
        /// </summary>
        private void CreateOrUpdateParameterTerminals(ValriTor targetMethodType)
        {
            var terminalIndex = FixedTerminalCount;
            foreach (var parameter in targetMethodType.GetParameters())
            {
                if (this.TerminalWithSameIdentifierExistsAtIndex(parameter.GetName(), terminalIndex))
                {
                    Terminals.ElementAt(terminalIndex).DataType = parameter.GetDataType();
                    ++terminalIndex;
                }
                else
                {
                    RemoveTerminalIfExists(terminalIndex);
                    // The cursor advances only if a terminal was actually created, so a parameter
                    // skipped by the fork/join rules takes no slot.
                    terminalIndex = CreateNewTerminal(parameter, terminalIndex);
                }
            }

            // Removes terminals left over from a longer previous signature.
            RemoveRemainingTerminals(terminalIndex);
        }

        private void RemoveTerminalIfExists(int terminalIndex)
        {
            // Nothing is removed when the index is past the end or the terminal there is not a
            // WireableTerminal.
            var existingTerminal = Terminals.ElementAtOrDefault(terminalIndex) as WireableTerminal;
            if (existingTerminal != null)
            {
                RemoveTerminal(existingTerminal);
            }
        }

        private void RemoveRemainingTerminals(int terminalIndex)
        {
            // ToList snapshots the matches before removal, so the terminal collection is not
            // modified while it is being enumerated.
            foreach (var terminalToBeRemoved in Terminals.OfType<WireableTerminal>().Where(t => t.Index >= terminalIndex).ToList())
            {
                RemoveTerminal(terminalToBeRemoved);
            }
        }

        private void RemoveTerminal(WireableTerminal terminal)
        {
            // Terminals used as WiringAdapterConnect are never removed by these helpers.
            if (terminal.Usage != NationalInstruments.CommonModel.TerminalUsage.WiringAdapterConnect)
            {
                RemoveWireableTerminal(terminal);
            }
        }

        private int CreateNewTerminal(ValriTor parameter, int terminalIndex)
        {
            // A parameter whose input passing rule is In becomes an output terminal; any other
            // rule gives an input terminal. Fork nodes skip outputs and join nodes skip inputs,
            // leaving the index unchanged.
            var direction = parameter.GetInputParameterPassingRule() == NIParameterPassingRule.In ? Direction.Output : Direction.Input;
            if (direction == Direction.Output && this.CallByReferenceStyle != CallByReferenceStyles.ForkNode)
            {
                AddTerminal(terminalIndex++, parameter.GetDataType(), parameter, direction, OutputTerminals.Count() - 1, false);
            }
            else if (direction == Direction.Input && this.CallByReferenceStyle != CallByReferenceStyles.JoinNode)
            {
                AddTerminal(terminalIndex++, parameter.GetDataType(), parameter, direction, InputTerminals.Count() - 1, false);
            }

            return terminalIndex;
        }

        private bool TerminalWithSameIdentifierExistsAtIndex(string newTerminalIdentifier, int terminalIndex)
        {
            // The bounds check runs first, so an index past the end returns false instead of
            // throwing.
            return terminalIndex < Terminals.Count() && Terminals.ElementAt(terminalIndex).TerminalIdentifier == newTerminalIdentifier;
        }

        /// <summary>
        /// The padding is 10 per top row, and the row count is the larger of the top-side input and
        /// output counts: 2 top inputs and 3 top outputs give 30.
        /// </summary>
        private int CalculatePaddingToLayoutTopTerminalsOnDynamicCall(ValriTor targetMethodType)
        {
            const int paddingToLayoutTopTerminals = 10;

            int numberOfInputTopRowTerminals = 0;
            int numberOfOutputTopRowTerminals = 0;
            if (targetMethodType.IsUnset())
            {
                numberOfInputTopRowTerminals = InputTerminals.Skip(FixedInputTerminalCount).Count(t => this.IsTopTerminal(t.TerminalIdentifier.ToString(CultureInfo.InvariantCulture)));
                numberOfOutputTopRowTerminals = OutputTerminals.Skip(FixedOutputTerminalCount).Count(t => this.IsTopTerminal(t.TerminalIdentifier.ToString(CultureInfo.InvariantCulture)));
            }
            else
            {
                var parameterTerminals = targetMethodType.GetParameters().Where(t => IsTopTerminal(t.GetName()));
                // Inputs are counted by the output passing rule and outputs by the input passing
                // rule, matching how CreateNewTerminal turns an input passing rule of In into an
                // output terminal.
                numberOfInputTopRowTerminals = parameterTerminals.Count(parameter => parameter.GetOutputParameterPassingRule() == NIParameterPassingRule.In);
                numberOfOutputTopRowTerminals = parameterTerminals.Count(parameter => parameter.GetInputParameterPassingRule() == NIParameterPassingRule.In);
            }

            var numberOfTopRows = Math.Max(numberOfInputTopRowTerminals, numberOfOutputTopRowTerminals);
            return numberOfTopRows * paddingToLayoutTopTerminals;
        }

        private bool IsTopTerminal(string name)
        {
            // A name counts as top only if it parses as a side index, is valid, and is on the Top
            // side; other names are not top terminals.
            return SideIndex.TryParseSideIndex(name, out var sideIndex)
                   && sideIndex.IsValid()
                   && sideIndex.Side == TerminalSide.Top;
        }
    }
}
