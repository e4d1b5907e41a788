using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.SourceModel;
using NationalInstruments.X3.Shared;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Represents a node that calls a method on a class.
    /// </summary>
    public class MethodCall : Node, IFileStructure, IQualifiedDependency, IQualifiedDependent
    {
        /// <summary>
        /// The default width of a <see cref="MethodCall"/> node on a block diagram.
        /// </summary>
        public static readonly double DefaultWidth = 28;

        /// <summary>
        /// The name of the methods 'this' pointer.
        /// </summary>
        public static readonly String ThisPointerName = "reference";

        private QualifiedName _targetName;
        private readonly HashSet<IMethodBase> _possibleMethods;
        private IMethodBase _selectedMethod;

        /// <summary>
        /// Initializes a new instance of the <see cref="MethodCall"/> class.
        /// </summary>
        public MethodCall()
        {
            _possibleMethods = new HashSet<IMethodBase>();
            this.Width = this.MinimumSize.Width;
            this.Height = this.MinimumSize.Height;
            _targetName = QualifiedName.Empty;
        }

        /// <summary>
        /// Gets or sets the <see cref="QualifiedName"/> of the method to call.
        /// </summary>
        public QualifiedName Target
        {
            get
            {
                return _targetName;
            }

            set
            {
                if (_targetName != value)
                {
                    // SetTargetName runs with forUndoRedo false, so the name-change notification
                    // is enlisted. The undo entry then records the old and new names, and undo or
                    // redo replays through ChangeTargetForUndoRedo.
                    QualifiedName oldName = _targetName;
                    SetTargetName(value, false);

                    this.TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "Target",
                        oldName,
                        _targetName,
                        (t, _) => ChangeTargetForUndoRedo(t),
                        TransactionHints.Undoable | TransactionHints.Semantic);

                    // The owning Definition is told the old name so it can re-index this
                    // dependency under the new Target. This runs after _targetName has already
                    // been updated.
                    ChangeTargetHelper(_targetName, oldName);
                }
            }
        }

        /// <summary>
        /// Gets which <see cref="IMethodBase" /> is currently selected.
        /// </summary>
        public IMethodBase SelectedMethod
        {
            get
            {
                return _selectedMethod;
            }
        }

        /// <summary>
        /// Gets the list of which <see cref="IMethodBase"/>s are possible resolutions for this node.
        /// </summary>
        public IEnumerable<IMethodBase> PossibleMethods
        {
            get
            {
                return _possibleMethods;
            }
        }

        /// <summary>
        /// Create a <see cref="Documentation"/> object for this <see cref="MethodCall"/>.
        /// </summary>
        /// <returns>A <see cref="Documentation"/> object for this <see cref="MethodCall"/>.</returns>
        protected override Documentation CreateDocumentation()
        {
            return new MethodCallDocumentation(this);
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor is IVirtualInstrumentVisitor viChartVisitor)
            {
                if (viChartVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeDerivedClass)
                {
                    base.AcceptVisitor(visitor);
                }

                viChartVisitor.VisitMethodCall(this);

                if (viChartVisitor.BaseCalling == ElementVisitorBaseCalling.AfterDerivedClass)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc/>
        public override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
        }

        /// <inheritdoc/>
        protected override void OnDeleting()
        {
            base.OnDeleting();
            UnregisterRule();
        }

        /// <inheritdoc/>
        public string FileName
        {
            get { return Target.Leaf; }
        }

        /// <inheritdoc/>
        public IEnumerable<IQualifiedDependency> Dependencies
        {
            get
            {
                // The node is its own single dependency, which is resolved through the Target
                // property.
                yield return this;
            }
        }

        /// <inheritdoc/>
        public IQualifiedScope ParentScope
        {
            get
            {
                return this.GetParentScope();
            }
        }

        #region IQualifiedDependency Members

        /// <inheritdoc />
        public IQualifiedDependent Dependent
        {
            get { return this; }
        }

        /// <inheritdoc />
        public string DependentPropertyName
        {
            get { return "Target"; }
        }

        /// <inheritdoc />
        public QualifiedName Name
        {
            get { return _targetName; }
        }

        /// <inheritdoc />
        public IEnumerable<IQualifiedObject> QualifiedObjects
        {
            get
            {
                return _possibleMethods.OfType<IQualifiedObject>();
            }
        }

        /// <inheritdoc />
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public bool CanResolve(IQualifiedObject dependency)
        {
            return dependency is IMethodBase;
        }

        /// <inheritdoc />
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public DependencyResolutionResult EvaluateResolve(IQualifiedObject matchingObject)
        {
            if (matchingObject == null)
            {
                X3Log.DebugLog.Assert(false, "matchingObject == null in EvaluateResolve?");
                return DependencyResolutionResult.Failed;
            }

            if (ParentScope != null)
            {
                // The match is accepted only if its name relative to this scope still equals
                // Target. A name that no longer matches means the notification is stale, and
                // resolving against it would bind the node to the wrong method.
                var m1 = matchingObject.MakeRelativeQualifiedName(ParentScope);
                if (m1 != Target)
                {
                    X3Log.DebugLog.Assert(false, "Not a bug. Devs just want to know when this is happening.");
                    X3Log.DebugLog.WriteLine("Trying to resolve with stale matchingObject. Ignoring.");
                    return DependencyResolutionResult.Failed;
                }
            }

            IMethodBase m = (IMethodBase)matchingObject;
            // The set ignores duplicates, so resolving the same method twice adds no extra
            // candidate. The first method resolved becomes the selection, and later matches only
            // add candidates.
            _possibleMethods.Add(m);
            if (_selectedMethod == null)
            {
                _selectedMethod = m;
            }

            // Register a rule with the selected method to watch for some things.
            RegisterRule();

            // layout!
            DoResolveSideEffects(matchingObject, MethodCallSignatureChangeReason.Replace);

            return DependencyResolutionResult.Completed;
        }

        /// <inheritdoc />
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public void EvaluateUnresolve(IQualifiedObject resolvedObject, DependencyUnresolveReason reason)
        {
            IMethodBase doomed = (IMethodBase)resolvedObject;
            if (_possibleMethods.Contains(doomed))
            {
                _possibleMethods.Remove(doomed);
            }

            if (_selectedMethod == doomed)
            {
                // The rule is unregistered while _selectedMethod still refers to the element it was
                // registered on. Clearing the selection first would leave that rule registered.
                UnregisterRule();
                _selectedMethod = null;

                // Just grab the first one until we can get some Scope that can surface who is in scope, and thus
                // what might be resolvable that isn't now.
                _selectedMethod = _possibleMethods.FirstOrDefault();
                RegisterRule();
            }

            // A refactoring rule may need to take action when this is unresolving, need to register
            // for the element for undo/redo.
            this.TransactionRecruiter.EnlistPropertyItem(
                this,
                "Unresolve",
                0,
                0,
                static (t, _) => { },
                TransactionHints.Undoable);
        }

        /// <inheritdoc />
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public DependencyResolutionResult EvaluateNameChange(IQualifiedObject resolvedObject)
        {
            // Only the name follows a rename of the resolved object. The selection and terminals
            // stay as they are.
            SetTargetName(resolvedObject.MakeRelativeQualifiedName(ParentScope), false);
            return DependencyResolutionResult.Completed;
        }

        /// <inheritdoc />
        public void EnsureStateFromQualifiedObjects()
        {
            if (_selectedMethod != null)
            {
                // These are design time files, so these qualified objects are enduring handles.
                IQualifiedObject selected = _selectedMethod as IQualifiedObject;
                // Side effects run before the name is refreshed, so terminals are rebuilt from the
                // enduring handle of the selected method. The name is then recomputed relative to
                // the current scope.
                DoResolveSideEffects(selected, MethodCallSignatureChangeReason.Relink);
                SetTargetName(selected.MakeRelativeQualifiedName(ParentScope), false);
            }
        }

        #endregion

        #region Protected API

        /// <summary>
        /// Update the method call node after a replacement/relink.
        /// </summary>
        /// <param name="reason">Why did we change?</param>
        internal virtual void LayoutMethodCall(MethodCallSignatureChangeReason reason)
        {
            var vi = _selectedMethod as VirtualInstrument;

            var newWidth = DefaultWidth;
            var newHeight = 14.0;

            // The minimum size of the method call node is 28x14. This is just the default.
            // Test code will make VirtualInstruments that have an empty Icon.This is not valid, but we need to be robust.
            // Somehow they are calling LayoutMethodCall...
            if (vi != null)
            {
                if (vi.Icon != null)
                {
                    // The icon can only enlarge the node beyond the 28x14 default, never shrink
                    // it.
                    newWidth = Math.Max(newWidth, vi.Icon.IconCanvasProxy.Width);
                    newHeight = Math.Max(newHeight, vi.Icon.IconCanvasProxy.Height);
                }
            }

            newWidth = Math.Max(this.MinimumSize.Width, newWidth);
            newHeight = Math.Max(this.MinimumSize.Height, newHeight);

            // Width is set before UpdateTerminals because output terminals are placed at X = Width
            // - 14. If Width were set afterwards, outputs would sit against the old width.
            Width = newWidth;
            UpdateTerminals(reason);

            // A node with no VirtualInstrument has no icon to take its size from, so its height
            // follows the lowest terminal plus one 14-unit row. For example, terminals at Y 0, 14
            // and 28 give a height of 42. Terminals must already be rebuilt when this runs, which
            // is why UpdateTerminals comes first.
            if (!(vi != null) && Terminals.OfType<NodeTerminal>().Any())
            {
                newHeight = Terminals.OfType<NodeTerminal>().Max(x => x.Bounds.Y) + 14.0;
            }

            Height = Math.Max(this.MinimumSize.Height, newHeight);
        }

        /// <summary>
        /// Set the name to the specified value.
        /// </summary>
        /// <param name="newTargetName">The new name.</param>
        /// <param name="forUndoRedo"><c>true</c> if this operation is for undo/redo.</param>
        private void SetTargetName(QualifiedName newTargetName, bool forUndoRedo)
        {
            _targetName = newTargetName;

            // During undo or redo the transaction system is replaying, so no new property change
            // is enlisted.
            if (!forUndoRedo)
            {
                this.TransactionRecruiter.EnlistPropertyChanged(this, "TargetNameChangeNotificationHack");
            }
            TargetNameChanged();
        }

        /// <summary>
        /// A method that the derived classes can hook to for updating other decorator names.
        /// </summary>
        protected virtual void TargetNameChanged()
        {
        }

        /// <summary>
        /// Perform work necessary based on the target name (provided is the new target name) that the method call node is trying to connect to.
        /// </summary>
        /// <param name="newTargetName">The new target that method call node is trying to connect to.</param>
        /// <param name="oldTargetName">The old target name that the method call node was trying to connect to.</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "newTargetName", Justification = "TODO")]
        protected virtual void ChangeTargetHelper(QualifiedName newTargetName, QualifiedName oldTargetName)
        {
            if (this.Dependent != null && this.Dependent.ParentScope is Definition d)
            {
                d.UpdateQualifiedDependencyTargetName(
                    this,
                    oldTargetName,
                    false);
            }
        }

        /// <summary>
        /// Update the target name and the underlying definition related to the new target (for urn purposes).
        /// </summary>
        /// <param name="newTargetName">The new target name.</param>
        private void ChangeTargetForUndoRedo(QualifiedName newTargetName)
        {
            var oldTargetName = _targetName;

            SetTargetName(newTargetName, true);

            ChangeTargetHelper(newTargetName, oldTargetName);
        }

        #endregion

        private void RegisterRule()
        {
            if (_selectedMethod is Element element)
            {
                element.RuleRegistrar.RegisterInstanceRule(this, typeof(MethodCallTargetRule), element);
            }
        }

        private void UnregisterRule()
        {
            if (_selectedMethod is Element element)
            {
                //// If undo isn't on, TransactionManager.TransactionState will be None.  This means that, when we call to
                //// UnregisterInstanceRule, it won't know what transaction the unregister occurred in.  So, we need an
                //// outer transaction that it can record the unregister inside.
                IActiveTransaction localTrans = null;
                // If undo is off, no transaction is active and UnregisterInstanceRule could not
                // record the unregister. A local transaction is opened only when the manager
                // reports that one should begin, and it is committed right after.
                if (element.TransactionManager.ShouldBeginTransaction() == BeginTransactionState.Yes)
                {
                    localTrans = element.TransactionManager.BeginTransaction("UnregisterRule for delete", TransactionPurpose.Undoable);
                }

                element.RuleRegistrar.UnregisterInstanceRule(this, typeof(MethodCallTargetRule), element);

                localTrans?.Commit();
            }
        }

        /// <summary>
        /// Gets the method whose signature will be used to update the terminals.
        /// </summary>
        protected virtual IMethodBase MethodInfoForTerminals
        {
            get
            {
                return _selectedMethod;
            }
        }

        protected void UpdateTerminals(MethodCallSignatureChangeReason reason)
        {
            var info = MethodInfoForTerminals;

            if (info != null)
            {
                var newSignatureTerminals = new List<NodeTerminal>();
                if (!info.IsStatic)
                {
                    AddTerminalsForThisPointer(info.DeclaringType, newSignatureTerminals, info.IsConstructor);
                }

                foreach (var parameter in info.GetParameters())
                {
                    AddTerminalsForParameter(parameter, newSignatureTerminals);
                }

                // Do not check whether IsStatic is false for the return parameter. A constructor called via reflection
                // will report as static, but we still need to add terminals for its return value.
                if (info is IMethodInfo method)
                {
                    // A void return gets no terminal. A null ReturnParameter is skipped as well.
                    var retval = method.ReturnParameter;
                    if (retval != null && retval.ParameterType != BuiltinDataType.Void)
                    {
                        AddTerminalsForParameter(retval, newSignatureTerminals);
                    }
                }

                // Use a ToList in order to execute the approach now (before we onto additional mutations below).
                IEnumerable<Mapping<Terminal>> terminalMatches;
                // Relink keeps terminals matched to the same target re-read from disk, while every
                // other reason maps them as a replacement of the target. Either way the mapping is
                // materialized with ToList before the loop, because the loop deletes and adds
                // terminals, which would change the sequence being enumerated.
                if (reason == MethodCallSignatureChangeReason.Relink)
                {
                    terminalMatches = this.GetTerminalMapper().MapTerminalsForRelink(Terminals, newSignatureTerminals.Cast<Terminal>()).ToList();
                }
                else
                {
                    terminalMatches = this.GetTerminalMapper().MapTerminalsForReplace(Terminals, newSignatureTerminals.Cast<Terminal>()).ToList();
                }

                bool changed = false;
                // Each mapping is one of three cases. Both ends present means update in place,
                // which keeps the existing terminal object and its wiring. Only From present means
                // the terminal is gone from the signature and is deleted. Only To present means it
                // is a new terminal and is added.
                foreach (var match in terminalMatches)
                {
                    if (match.From != null && match.To != null)
                    {
                        if (!match.From.IsEquivalentForUpdateTerminals(match.To))
                        {
                            match.From.CopyOtherIntoThisForUpdateTerminals(match.To);
                            changed = true;
                        }
                    }
                    else if (match.From != null && match.To == null)
                    {
                        match.From.Delete();
                        changed = true;
                    }
                    else if (match.From == null && match.To != null)
                    {
                        this.Terminals.Add(match.To);
                        changed = true;
                    }
                }

                // Put the existing terminals in the order of the new signature.
                var terminalList = (IList<Terminal>)Terminals;
                // Walks the signature from last to first and moves any terminal whose Identifier
                // differs into the same index. Index 0 is never visited, so the first slot ends up
                // holding whatever terminal is left once the others are placed. The loop assumes
                // Terminals has at least as many entries as newSignatureTerminals, which holds
                // after the mapping above has added every unmatched signature terminal.
                for (int index = newSignatureTerminals.Count - 1; index > 0; index--)
                {
                    Terminal signatureTerminal = newSignatureTerminals[index];
                    if (terminalList[index].Identifier != signatureTerminal.Identifier)
                    {
                        changed = true;
                        // Single throws if no terminal, or more than one, has this identifier and
                        // direction. The " in" and " out" suffixes keep in/out pairs distinct, so
                        // the pair for one parameter never collides here.
                        var existing = Terminals.Single(t => t.Identifier == signatureTerminal.Identifier && t.Direction == signatureTerminal.Direction);
                        terminalList.Remove(existing);
                        terminalList.Insert(index, existing);
                    }
                }

                // If we did any work in this method, then we need to do the thing.
                if (changed)
                {
                    this.TransactionRecruiter.EnlistPropertyChanged(this, "AnyRealTerminalChange");
                }
            }
        }

        /// <summary>
        /// Create a terminal according to approved geometry.
        /// </summary>
        /// <param name="direction">The <see cref="Terminal"/> direction.</param>
        /// <param name="dataType">The terminal's <see cref="IDataType"/>.</param>
        /// <param name="identifier">The unique identifier of the terminal (unique for inputs and unique for outputs).</param>
        /// <param name="name">The terminal's name.</param>
        /// <param name="bounds">The terminal's bounds.</param>
        /// <param name="hotPoint">The terminal's hot point.</param>
        protected virtual NodeTerminal CreateTerminal(Direction direction, IDataType dataType, String identifier, String name, Rect bounds, Point hotPoint)
        {
            NodeTerminal terminal = new NodeTerminal(direction, dataType, identifier, name, bounds, hotPoint);
            return terminal;
        }

        private static void AddIfNotNull(List<NodeTerminal> terminals, NodeTerminal terminal)
        {
            if (terminal != null)
            {
                terminals.Add(terminal);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        protected void AddTerminalsForParameter(IParameterInfo parameter, List<NodeTerminal> terminals)
        {
            Rect bounds;
            Point hotspot;
            GetBoundsAndHotspotForParameter(parameter, terminals, out bounds, out hotspot);

            var identifier = parameter.Name;
            var terminalDataType = GetTerminalDataTypeFromParameter(parameter);

            // Return and out parameters are outputs only. Explicit in parameters, and by-value
            // dataflow value types, are inputs only. Anything else, such as by-ref or reference
            // types, gets both an input and an output terminal.
            if (parameter.IsRetval || parameter.IsOut)
            {
                // Return or out parameter is source only.
                AddIfNotNull(terminals, CreateTerminal(Direction.Output, terminalDataType, identifier, identifier, bounds, hotspot));
            }
            else if (parameter.IsIn || !parameter.ParameterType.IsByRef && DataTypeHelper.IsDataflowValueType(parameter.ParameterType))
            {
                AddIfNotNull(terminals, CreateTerminal(Direction.Input, terminalDataType, identifier, identifier, bounds, hotspot));
            }
            else
            {
                // Use two terminals for in and out parameter types.
                var deduped_identifier_in = identifier + " in";
                var deduped_identifier_out = identifier + " out";

                // addition of second rect is a temporary workaround to prevent WireableTerminals from overlapping for multi-parameter methods
                AddIfNotNull(terminals, CreateTerminal(Direction.Input, terminalDataType, deduped_identifier_in, deduped_identifier_in, bounds, hotspot));
                // The output half of the in/out pair reuses the input's Y but sits on the right
                // edge, with its hot point on the right side (X = 1).
                bounds.X = Width - 14;
                hotspot.X = 1;
                AddIfNotNull(terminals, CreateTerminal(Direction.Output, terminalDataType, deduped_identifier_out, deduped_identifier_out, bounds, hotspot));
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Iknowbetter")]
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        protected virtual void GetBoundsAndHotspotForParameter(IParameterInfo parameter, List<NodeTerminal> terminals, out Rect bounds, out Point hotspot)
        {
            bounds = new Rect(0, 0, 14, 14);
            hotspot = new Point(0, 0.5);

            var methodInfo = this.SelectedMethod;
            // SelectedMethod is dereferenced without a null check, so this layout must only run
            // once a method is selected. UpdateTerminals gets here only when
            // MethodInfoForTerminals is non-null.
            if (!methodInfo.IsStatic)
            {
                // 14 is a magic number for term size in a Method Call.
                bounds.Y += 14;
            }

            // dataitem bounds override any computed y values
            var hasDataItemCircle = false;
            if (parameter is DataItem dataItem)
            {
                // A DataItem parameter takes its row from CallIndex, ignoring the offset of the
                // instance row and the gap search. CallIndex 2 gives Y 28.
                bounds.Y = 14 * dataItem.CallIndex;
                hasDataItemCircle = true;
            }

            if (parameter.IsRetval || parameter.IsOut)
            {
                bounds.X = this.Width - 14;
                hotspot.X = 1;

                if (!hasDataItemCircle && terminals.Any())
                {
                    var outputs = terminals.Where(n => n.Direction == Direction.Output);
                    if (outputs.Any())
                    {
                        // If no output is in the top row yet, this output takes Y 0. Otherwise it
                        // takes the first gap below an existing output, where no other output sits
                        // 14 lower. For example, outputs at 0 and 14 place the next one at 28.
                        if (outputs.FirstOrDefault(x => x.Bounds.Y == 0) == null)
                        {
                            bounds.Y = 0;
                            return;
                        }

                        // Position us below the last output node, as long as there isn't another node below us.
                        bounds.Y = outputs.First(n => outputs.FirstOrDefault(x => x.Bounds.Y == 14 + n.Bounds.Y) == null).Bounds.Y + 14;
                    }
                }
            }
            else if (parameter.IsIn ||
                    (!parameter.ParameterType.IsByRef && DataTypeHelper.IsDataflowValueType(parameter.ParameterType)))
            {
                if (!hasDataItemCircle && terminals.Any())
                {
                    var inputs = terminals.Where(n => n.Direction == Direction.Input);
                    if (inputs.Any())
                    {
                        if (inputs.FirstOrDefault(x => x.Bounds.Y == 0) == null)
                        {
                            bounds.Y = 0;
                            return;
                        }

                        // Position us below the last input node, as long as there isn't another node below us.
                        bounds.Y = inputs.First(n => inputs.FirstOrDefault(x => x.Bounds.Y == 14 + n.Bounds.Y) == null).Bounds.Y + 14;
                    }
                }
            }
            else
            {
                // Note that for instance and inout parameters terminals need to be laid out after the arguments
                // but before a return value, hence we don't need to modify X coordinates.
                if (!hasDataItemCircle && terminals.Any())
                {
                    // An in/out parameter takes the first free row below any existing terminal of
                    // either direction, so its input and output share one row. The output copy is
                    // then moved to the right edge in AddTerminalsForParameter.
                    bounds.Y = terminals.First(n => terminals.FirstOrDefault(x => x.Bounds.Y == 14 + n.Bounds.Y) == null).Bounds.Y + 14;
                }
            }
        }

        /// <summary>
        /// Get the data type for the terminal based on the parameter.
        /// </summary>
        protected static IDataType GetTerminalDataTypeFromParameter(IParameterInfo parameter)
        {
            var parameterType = parameter.ParameterType;
            // A by-ref or pointer parameter uses its element type, so a ref of int gets an int
            // terminal.
            if (parameter.ParameterType.IsByRef || parameter.ParameterType.IsPointer)
            {
                parameterType = parameter.ParameterType.GetElementType();
            }

            return parameterType;
        }

        private void AddTerminalsForThisPointer(IDataType thisPointer, List<NodeTerminal> terminals, bool isConstructor)
        {
            var bounds = new Rect(0, 0, 14, 14);
            Point hotspot = new Point(0, 0.5);

            var identifier = ThisPointerName;
            var terminalDataType = thisPointer;

            // addition of second rect is a temporary workaround to prevent WireableTerminals from overlapping for multi-parameter methods
            var deduped_identifier_in = identifier + " in";
            var deduped_identifier_out = identifier + " out";

            // A constructor has no incoming instance, so only the outgoing reference terminal is
            // added for it.
            if (!isConstructor)
            {
                terminals.Add(new NodeTerminal(Direction.Input, terminalDataType, deduped_identifier_in, deduped_identifier_in, bounds, hotspot));
            }
            bounds.X = Width - 14;
            hotspot.X = 1;
            terminals.Add(new NodeTerminal(Direction.Output, terminalDataType, deduped_identifier_out, deduped_identifier_out, bounds, hotspot));
        }

        /// <summary>
        /// Perform side effects after resolution of the method call node has occurred.
        /// </summary>
        /// <param name="matchingObject">The object that the method call node is resolving to.</param>
        /// <param name="reason">The reason for the method call signature change.</param>
        protected virtual void DoResolveSideEffects(IQualifiedObject matchingObject, MethodCallSignatureChangeReason reason)
        {
            LayoutMethodCall(reason);

            this.TransactionRecruiter.EnlistPropertyChanged(this, "Target");
            this.TransactionRecruiter.EnlistPropertyChanged(this, "SelectedMethod");

            // The no-op undo action marks the resolve as a semantic change inside the undoable
            // transaction.
            this.TransactionRecruiter.EnlistPropertyItem<object>(
                this,
                "SemanticProperty",
                null,
                null,
                static (t, _) => { },
                TransactionHints.Undoable);
        }
    }
}
