namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using NationalInstruments.Composition;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.DataTypes;
    using NationalInstruments.SourceModel.Designer;
    using NationalInstruments.SourceModel.Modeling;
    using NationalInstruments.SourceModel.Naming;
    
    /// <summary>
    /// ConfigurableMethodCall
    /// </summary>
    [Export, PartCreationPolicy(CreationPolicy.NonShared)]
    public class ConfigurableMethodCall : MethodCall, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// Prefix used for placeholder targets so the same naming convention is used everywhere.
        /// </summary>
        public const string PlaceholderPrefix = "X3Placeholder_2A058539-ED76-4476-93FE-CCE8AA559C5A";

        /// <summary>
        /// Target name for math equation blocks
        /// </summary>
        public const string MathEquationTargetName = PlaceholderPrefix + "_MathEquation.vix";

        /// <summary>
        /// Target name for data log master blocks
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Datalog", Justification = "No")]
        public const string DatalogTargetName = PlaceholderPrefix + "_DataLogMaster";

        /// <summary>
        /// Target name for data log stop blocks
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Datalog", Justification = "No")]
        public const string DatalogStopTargetName = PlaceholderPrefix + "_DataLogStop.vix";

        /// <summary>
        /// Target name for stop blocks
        /// </summary>
        public const string StopName = "StopBlock.vix";

        /// <summary>
        /// Target name for comment blocks.
        /// </summary>
        public const string CommentBlockName = "CommentBlock.vix";

        /// <summary>
        /// Target leaf prefix for user visible global read
        /// </summary>
        public const string GlobalReadTargetLeafPrefix = "GlobalGet";

        /// <summary>
        /// Target leaf prefix for user visible global write
        /// </summary>
        public const string GlobalWriteTargetLeafPrefix = "GlobalSet";

        /// <summary>
        /// Target leaf prefix for user visible global constant
        /// </summary>
        public const string GlobalConstTargetLeafPrefix = "GlobalConst";

        /// <summary>
        /// Target leaf for interrupt getting global named var
        /// </summary>
        public const string GetInterruptGlobalName = "GetInterruptGlobal";

        /// <summary>
        /// Target leaf for interrupt setting global named var
        /// </summary>
        public const string SetInterruptGlobalName = "SetInterruptGlobal";

        /// <summary>
        /// Namespace for global named vars
        /// </summary>
        public const string GlobalTargetNamespace = "X3.Lib";

        private const double DefaultHeight = 20.0;
        /// <summary>
        /// Two and a half default heights: 20 * 5 / 2 = 50.
        /// </summary>
        private const double DefaultOffset = DefaultHeight * 5.0 / 2.0;

        private bool _importsSatisfied;
        private string _commentText = string.Empty;

        private TypeFilteredCollection<ConfigurableMethodTerminal, Terminal> _configurableMethodTerminals;
        private bool _freshlyCreatedMyBlock;
        private BlockInfoForDFIR _blockInfoForDFIR;

        /// <summary>
        /// Create the ConfigurableMethodCall block
        /// </summary>
        /// <typeparam name="T">The type param</typeparam>
        /// <param name="host">The host</param>
        /// <returns>The block</returns>
        public static T Create<T>(ICompositionHost host) where T : ConfigurableMethodCall, new()
        {
            // The instance comes from the composition container rather than new T(), which is what
            // lets the [Import] properties be filled and OnImportsSatisfied run.
            T element = host.CompositionContainer.CreateInstance<T>();
            return element;
        }

        /// <summary>
        /// Create for the parse
        /// </summary>
        /// <typeparam name="T">The type</typeparam>
        /// <param name="host">The host</param>
        /// <returns>The new element</returns>
        public static T CreateForParse<T>(ICompositionHost host) where T : ConfigurableMethodCall, new()
        {
            var element = Create<T>(host);

            // Elements built for parsing turn off the unattached recruiter; Create alone leaves
            // the default.
            element.UseUnattachedRecruiter = false;

            return element;
        }

        #region IPartImportsSatisfiedNotification

        /// <summary>
        /// Called when part imports are satisfied
        /// </summary>
        public void OnImportsSatisfied()
        {
            // The flag must be set before the refresh, because RefreshBlockInfoForDFIR returns
            // early while it is false.
            _importsSatisfied = true;
            RefreshBlockInfoForDFIR();
        }

        #endregion

        #region IConfigurableMethodCall
        /// <summary>
        /// Gets all the method terminals
        /// </summary>
        public TypeFilteredCollection<ConfigurableMethodTerminal, Terminal> ConfigurableMethodTerminals
        {
            get { return _configurableMethodTerminals; }
        }

        /// <summary>
        /// Gets the name for the block definition
        /// </summary>
        public virtual QualifiedName NameForBlockDefinition
        {
            get { return Name; }
        }
        #endregion

        #region IStructureTerminalMaster Implementation
        /// <summary>
        /// Gets the sequence input terminal of this box
        /// </summary>
        public NodeTerminal SequenceInTerminal { get; private set; }

        /// <summary>
        /// Gets the sequence output terminal of this box
        /// </summary>
        public NodeTerminal SequenceOutTerminal { get; private set; }
        #endregion

        /// <summary>
        /// Gets the sensor reads subvis associated with datalog vi (na for non datalog)
        /// </summary>
        public TypeFilteredCollection<ConfigurableMethodCall, Element> SensorReadSubVIs { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether the block was freshly pasted
        /// </summary>
        public bool FreshlyPasted { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the block was freshly dropped from the palette
        /// </summary>
        public bool FreshlyDroppedFromPalette { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the poly group was changed by the user
        /// </summary>
        public bool PolyGroupChangedByUser { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the target was changed by the user
        /// </summary>
        public bool TargetChangedByUser { get; set; }

        /// <summary>
        /// Gets or sets a value indicating FreshlyCreatedMyBlock
        /// </summary>
        public bool FreshlyCreatedMyBlock
        {
            get
            {
                return _freshlyCreatedMyBlock;
            }

            set
            {
                // Setting the same value enlists nothing, so no empty undo entries are recorded.
                if (_freshlyCreatedMyBlock != value)
                {
                    var oldValue = _freshlyCreatedMyBlock;
                    // The field is written before enlisting. The undo/redo callback writes the
                    // field directly, so replaying never re-enters this setter or enlists again.
                    _freshlyCreatedMyBlock = value;
                    this.TransactionRecruiter.EnlistPropertyItem(
                        this, 
                        "FreshlyCreatedMyBlock", 
                        oldValue, 
                        _freshlyCreatedMyBlock, 
                        (boolValue, _) => { _freshlyCreatedMyBlock = boolValue; }, 
                        TransactionHints.Undoable);
                }
            }
        }

        /// <summary>
        /// Gets or sets the comment text
        /// </summary>
        public string CommentText
        {
            get
            {
                return _commentText;
            }

            set
            {
                if (value != _commentText)
                {
                    // Enlisting happens before the assignment so that _commentText still holds the
                    // old value passed as the undo state.
                    this.TransactionRecruiter.EnlistPropertyItem(
                        this, 
                        "CommentText", 
                        _commentText, 
                        value, 
                        (val, __) => { _commentText = val; }, 
                        TransactionHints.Undoable);

                    _commentText = value;
                }
            }
        }

        /// <inheritdoc/>
        public BlockInfoForDFIR BlockInfoForDFIR
        {
            get { return _blockInfoForDFIR; }
        }

        /// <summary>
        /// Refreshes the block info for DFIR
        /// </summary>
        private void RefreshBlockInfoForDFIR()
        {
            // Before composition, ProvideBlockInfoForDFIR has not been imported, so calls made
            // during construction are skipped. BlockInfoForDFIR stays null until
            // OnImportsSatisfied runs.
            if (!_importsSatisfied)
            {
                return;
            }

            // The import allows a default, but once imports are satisfied a missing provider is
            // treated as an error.
            if (ProvideBlockInfoForDFIR == null)
            {
                throw new InvalidOperationException("_provideBlockInfoForDFIR is null");
            }

            _blockInfoForDFIR = ProvideBlockInfoForDFIR.GetBlockInfoForDFIR(this);
        }

        /// <inheritdoc/>
        protected override void TargetNameChanged()
        {
            base.TargetNameChanged();
            RefreshBlockInfoForDFIR();
        }

        /// <summary>
        /// Gets the global constant value
        /// </summary>
        public string GlobalConstantValue
        {
            get
            {
                // Yields null when there is no input terminal named "valueIn", as on blocks that
                // are not constants.
                ConfigurableMethodTerminal valueTerminal = ConfigurableMethodTerminals
                    .Where(t => t.Name == "valueIn" && t.Direction == Direction.Input)
                    .FirstOrDefault();

                return valueTerminal == null ? null : valueTerminal.ConfiguredValue;
            }
        }

        /// <summary>
        /// Initializes a new instance of the ConfigurableMethodCall class.
        /// </summary>
        public ConfigurableMethodCall()
            : base()
        {
            // Both collections are type-filtered views over Children and Terminals, so they follow
            // later inserts and removals.
            this.SensorReadSubVIs = new TypeFilteredCollection<ConfigurableMethodCall, Element>(Children);
            this._configurableMethodTerminals = new TypeFilteredCollection<ConfigurableMethodTerminal, Terminal>(Terminals);
        }

        /// <summary>
        /// ParseComplete
        /// </summary>
        /// <param name="loadedFromVersion">Version</param>
        public override void ParseComplete(Version loadedFromVersion)
        {
            // Order: base parsing first, then the info is refreshed for the parsed target, then
            // version renames are applied, which may assign a new Target.
            base.ParseComplete(loadedFromVersion);
            RefreshBlockInfoForDFIR();
            DoMutation(loadedFromVersion);
        }

        /// <summary>
        /// Do the mutation
        /// </summary>
        /// <param name="loadedFromVersion">Version</param>
        private void DoMutation(Version loadedFromVersion)
        {
            if (ConfigurableMethodCallMutationInfoProvider == null)
            {
                return;
            }

            // A file with no version, or one saved at the current version, needs no upgrade.
            if (loadedFromVersion == null || loadedFromVersion == SourceFile.CurrentVersion)
            {
                return;
            }

            foreach (var entry in ConfigurableMethodCallMutationInfoProvider.TerminalMutationEntries)
            {
                // An entry applies only to files older than the version where the rename occurred,
                // and only when it targets all files or this file name (case-insensitive).
                if (loadedFromVersion < entry.VersionMutationOccurred
                    && (entry.MutateAllVIs || FileName.Equals(entry.VIFileName, StringComparison.OrdinalIgnoreCase)))
                {
                    // The matches are snapshotted with ToList because the loop rewrites
                    // Identifier, the value the filter tests.
                    var matchingTerminals = Terminals
                        .Where(t => t.Identifier.Equals(entry.OldTerminalName, StringComparison.OrdinalIgnoreCase))
                        .ToList();

                    foreach (var terminal in matchingTerminals)
                    {
                        terminal.Identifier = entry.NewTerminalName;
                        terminal.Name = entry.NewTerminalName;
                        // A null new data type keeps the terminal's existing type.
                        if (entry.NewTerminalDataType != null)
                        {
                            terminal.DataType = entry.NewTerminalDataType;
                        }
                    }

                    // An entry for all files retargets only when a terminal actually matched. A
                    // file-specific entry retargets whenever it names a new file. Entries run in
                    // provider order, so later entries see earlier renames.
                    if ((matchingTerminals.Any() || !entry.MutateAllVIs) && entry.NewVIFileName != null)
                    {
                        Target = new QualifiedName(entry.NewVIFileName);
                    }
                }
            }
        }

        /// <summary>
        /// Does the vi have a target in dfir?
        /// </summary>
        public virtual bool NoTargetInDFIR
        {
            // The placeholder prefix is compared case-insensitively. Globals count as having no
            // target too.
            get { return (Target.Leaf.StartsWith(PlaceholderPrefix, StringComparison.OrdinalIgnoreCase) || (IsGlobal)); }
        }

        /// <summary>
        /// Returns true if it is a math equation block
        /// </summary>
        public bool IsMathEquation
        {
            // Exact, case-sensitive comparison, unlike IsStop and IsCommentBlock.
            get { return Target.Leaf.Equals(MathEquationTargetName); }
        }

        /// <summary>
        /// Returns true if it is a data log master block
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Datalog", Justification = "No")]
        public bool IsDatalog
        {
            // Contains rather than Equals: the datalog name carries no extension, so any leaf that
            // includes it matches.
            get { return Target.Leaf.Contains(DatalogTargetName); }
        }

        /// <summary>
        /// Returns true if it is a data log stop block
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Datalog", Justification = "No")]
        public bool IsDatalogStop
        {
            get { return Target.Leaf.Equals(DatalogStopTargetName); }
        }

        /// <summary>
        /// Returns true if it is a stop block
        /// </summary>
        public bool IsStop
        {
            get { return Target.Leaf.Equals(StopName, StringComparison.OrdinalIgnoreCase); }
        }

        /// <summary>
        /// Returns true if it is a comment block
        /// </summary>
        public bool IsCommentBlock
        {
            get { return Target.Leaf.Equals(ConfigurableMethodCall.CommentBlockName, StringComparison.OrdinalIgnoreCase); }
        }

        /// <summary>
        /// Gets a value indicating whether this is a global read/write/const/interrupt
        /// </summary>
        public bool IsGlobal
        {
            get
            {
                // A global needs a parent segment exactly equal to "X3.Lib" (case-sensitive). Leaf
                // prefixes match in any case, while the interrupt names must match exactly.
                if (Target.HasTail)
                {
                    if (Target.Leaf.StartsWith(ConfigurableMethodCall.GlobalReadTargetLeafPrefix, StringComparison.OrdinalIgnoreCase)
                        || Target.Leaf.StartsWith(ConfigurableMethodCall.GlobalWriteTargetLeafPrefix, StringComparison.OrdinalIgnoreCase)
                        || Target.Leaf.StartsWith(ConfigurableMethodCall.GlobalConstTargetLeafPrefix, StringComparison.OrdinalIgnoreCase)
                        || Target.Leaf.Equals(ConfigurableMethodCall.GetInterruptGlobalName)
                        || Target.Leaf.Equals(ConfigurableMethodCall.SetInterruptGlobalName))
                    {
                        if (Target.Branch.Leaf.Equals(ConfigurableMethodCall.GlobalTargetNamespace))
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Returns true if the block is a constant global variable
        /// </summary>
        public bool IsConstantGlobal
        {
            get
            {
                // Interrupt globals are not user-visible, so they are never constant.
                if (!this.IsUserVisibleGlobal)
                {
                    return false;
                }

                return this.Target.Leaf.StartsWith(ConfigurableMethodCall.GlobalConstTargetLeafPrefix, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Gets the global data type
        /// </summary>
        public IDataType GlobalDataType
        {
            get
            {
                if (!this.IsUserVisibleGlobal)
                {
                    throw new InvalidOperationException("not a user visible global");
                }

                // Example: "GlobalSetBooleanArray" becomes "BooleanArray", which maps to
                // BooleanArray1D. Replace is case-sensitive, so a leaf whose prefix differs only
                // in case keeps the prefix and reaches the exception below.
                var dataTypeName = this.Target.Leaf
                    .Replace(ConfigurableMethodCall.GlobalReadTargetLeafPrefix, string.Empty)
                    .Replace(ConfigurableMethodCall.GlobalWriteTargetLeafPrefix, string.Empty)
                    .Replace(ConfigurableMethodCall.GlobalConstTargetLeafPrefix, string.Empty);

                switch (dataTypeName)
                {
                    case "String":
                        return BuiltinDataType.String;
                    case "Boolean":
                        return BuiltinDataType.Boolean;
                    case "Single":
                        return BuiltinDataType.Single;
                    // "NumericArray" maps to a 1-D array of Single.
                    case "NumericArray":
                        return BuiltinDataType.SingleArray1D;
                    case "BooleanArray":
                        return BuiltinDataType.BooleanArray1D;
                }

                // An unknown suffix throws rather than falling back to a default type.
                throw new InvalidOperationException("Unrecognized named global data suffix: " + dataTypeName);
            }
        }

        /// <summary>
        /// Returns true if the block is a constant, read or write global variable
        /// </summary>
        public bool IsUserVisibleGlobal
        {
            get
            {
                if (Target.HasTail)
                {
                    if (Target.Leaf.StartsWith(ConfigurableMethodCall.GlobalReadTargetLeafPrefix, StringComparison.OrdinalIgnoreCase)
                        || Target.Leaf.StartsWith(ConfigurableMethodCall.GlobalWriteTargetLeafPrefix, StringComparison.OrdinalIgnoreCase)
                        || Target.Leaf.StartsWith(ConfigurableMethodCall.GlobalConstTargetLeafPrefix, StringComparison.OrdinalIgnoreCase))
                    {
                        if (Target.Branch.Leaf.Equals(ConfigurableMethodCall.GlobalTargetNamespace))
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Gets this 'name' terminal of this global. Not valid to call if this isn't a global.
        /// </summary>
        public ConfigurableMethodTerminal GlobalNameTerminal
        {
            get
            {
                if (!this.IsGlobal)
                {
                    throw new InvalidOperationException("not a global");
                }

                // For a global without a "name" terminal, this returns null rather than throwing.
                return ConfigurableMethodTerminals.Where(t => t.Name == "name").FirstOrDefault();
            }
        }

        #region ConfigurableMethodCall Protected Overridden Methods

        /// <inheritdoc/>
        protected override void OnParentChanged(Element oldParent)
        {
            base.OnParentChanged(oldParent);

            // Update Parent/Child relationships for all Sensor Read SubVIs
            var oldDiagram = Connectable.GetAncestorDiagram(oldParent);
            // Sensor read subVIs are registered as descendants of the ancestor diagram. Moving
            // between diagrams must move those registrations too; a move within one diagram
            // changes nothing.
            if (oldDiagram != AncestorDiagram)
            {
                if (oldDiagram != null)
                {
                    foreach (var sensorReadVi in this.SensorReadSubVIs)
                    {
                        oldDiagram.RemoveDiagramDescendant(sensorReadVi);
                    }
                }

                if (AncestorDiagram != null)
                {
                    foreach (var sensorReadVi in this.SensorReadSubVIs)
                    {
                        this.Diagram.AddDiagramDescendant(sensorReadVi);
                    }
                }
            }
        }

        /// <inheritdoc/>
        protected override void ChangeTargetHelper(QualifiedName newTargetName, QualifiedName oldTargetName)
        {
            base.ChangeTargetHelper(newTargetName, oldTargetName);

            // Has been changed from a datalog
            if (!this.IsDatalog && this.SensorReadSubVIs.Count > 0)
            {
                // Remove all the sensors
                List<ConfigurableMethodCall> copyChildren = this.SensorReadSubVIs.ToList();
                // The list is copied because Delete removes each child from SensorReadSubVIs
                // during the loop.
                copyChildren.ForEach(t => t.Delete());
            }

            // Has been changed into a datalog
            if (this.IsDatalog && !oldTargetName.Equals(QualifiedName.Empty) && 
                this.SensorReadSubVIs.Count == 0)
            {
                // Add one sensor: Gyro
                var child = Create<ConfigurableMethodCall>(this.Host);
                child.Target = new QualifiedName("GyroDegrees.vix");
                // Marked as dropped so that its own resolve runs the terminal configurators.
                child.FreshlyDroppedFromPalette = true;
                this.SensorReadSubVIs.Add(child);
            }
        }

        /// <inheritdoc/>
        protected override bool ParentIsAcceptableType
        {
            get
            {
                // Allows a sensor subVI to sit inside another ConfigurableMethodCall.
                return base.ParentIsAcceptableType || (Parent is ConfigurableMethodCall);
            }
        }

        /// <inheritdoc/>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        protected override void OnChildInserted(Element child)
        {
            base.OnChildInserted(child);
            // Sequence terminals are recognized by wire data type and direction. If several are
            // inserted, the last one of each direction wins.
            if (child is WireableTerminal && ((Terminal)child).DataType == X3SequenceWireDataType.DataType && ((Terminal)child).Direction == Direction.Input)
            {
                this.SequenceInTerminal = (NodeTerminal)child;
            }

            if (child is WireableTerminal && ((Terminal)child).DataType == X3SequenceWireDataType.DataType && ((Terminal)child).Direction == Direction.Output)
            {
                this.SequenceOutTerminal = (NodeTerminal)child;
            }
        }

        /// <inheritdoc/>
        protected override void OnChildRemoved(Element child, int index)
        {
            base.OnChildRemoved(child, index);
            // Clearing prevents a reference to a terminal that is no longer a child.
            if (child == this.SequenceInTerminal)
            {
                this.SequenceInTerminal = null;
            }

            if (child == this.SequenceOutTerminal)
            {
                this.SequenceOutTerminal = null;
            }
        }

        /// <summary>
        /// Validates the positioning of and overlap of the sequence input and output terminals
        /// </summary>
        /// <param name="context">The validation context.</param>
        /// <param name="owner">The owner.</param>
        /// <param name="sequenceInTerminal">The sequence input terminal.</param>
        /// <param name="sequenceOutTerminal">The sequence output terminal.</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "owner", Justification = "TODO")]
        public static void ValidateSequenceTerminalPositioning(ValidationContext context, Node owner, WireableTerminal sequenceInTerminal, WireableTerminal sequenceOutTerminal)
        {
            // Terminals are inspected only on full checks and before saving.
            if (context.State == ValidationState.FullCheck || context.State == ValidationState.BeforeSave)
            {
                if (sequenceInTerminal != null)
                {
                    if (sequenceInTerminal.Bounds.Width > 0 && sequenceInTerminal.Bounds.Height > 0)
                    {
                    }
                }

                if (sequenceOutTerminal != null)
                {
                    if (sequenceOutTerminal.Bounds.Width > 0 && sequenceOutTerminal.Bounds.Height > 0)
                    {
                    }
                }
            }
        }

        /// <inheritdoc/>
        public override bool CheckModel(ValidationContext context)
        {
            ValidateSequenceTerminalPositioning(context, this, this.SequenceInTerminal, this.SequenceOutTerminal);
            return base.CheckModel(context);
        }

        /// <inheritdoc/>
        protected override void OnFirstAttach(ContentState oldState)
        {
            base.OnFirstAttach(oldState);

            // Tags on the active composite transaction show how the block arrived. The resulting
            // flags are consumed and cleared in DoResolveSideEffects.
            if (this.TransactionManager.ActiveCompositeTransaction.GetTag(PlacementHelper.TransactionPaletteDropKey) != null)
            {
                this.FreshlyDroppedFromPalette = true;
            }

            if (this.TransactionManager.ActiveCompositeTransaction.GetTag("Paste") != null)
            {
                this.FreshlyPasted = true;
            }
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // BaseCalling decides whether base visiting runs before or after the specific visit.
            // Other visitors get only the base behavior.
            var _visitor = visitor as IVirtualInstrumentVisitor;
            if (_visitor != null)
            {
                if (_visitor.BaseCalling == ElementVisitorBaseCalling.Before)
                {
                    base.AcceptVisitor(visitor);
                }

                _visitor.VisitConfigurableMethodCall(this);

                if (_visitor.BaseCalling == ElementVisitorBaseCalling.After)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc />
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        protected override void GetBoundsAndHotspotForParameter(IParameterInfo parameter, List<NodeTerminal> terminals, out System.Windows.Rect bounds, out System.Windows.Point hotspot)
        {
            // A terminal matches on name plus a direction that agrees with the parameter's in/out.
            // Without a match, the base layout applies.
            var terminal = (WireableTerminal)Terminals.FirstOrDefault(
                t => t is WireableTerminal && t.Name == parameter.Name && ((t.Direction == Direction.Input && parameter.IsIn) || (t.Direction == Direction.Output && parameter.IsOut)));
            if (terminal != null)
            {
                bounds = terminal.Bounds;
                hotspot = terminal.RelativeHotspot;
            }
            else
            {
                base.GetBoundsAndHotspotForParameter(parameter, terminals, out bounds, out hotspot);
            }
        }

        /// <summary>
        /// Creates the terminal of the specified type and at the given position
        /// </summary>
        /// <param name="direction">The direction.</param>
        /// <param name="dataType">The DataType.</param>
        /// <param name="identifier">The identifier.</param>
        /// <param name="name">The name.</param>
        /// <param name="bounds">The bounds.</param>
        /// <param name="hotPoint">The hotspot in diagram coordinates.</param>
        /// <returns>The created terminal.</returns>
        protected override NodeTerminal CreateTerminal(Direction direction, IDataType dataType, string identifier, string name, System.Windows.Rect bounds, System.Windows.Point hotPoint)
        {
            NodeTerminal terminal = null;

            // This is the basic terminal that should be used for all terminals in X3.
            if (!dataType.Equals(X3SequenceWireDataType.DataType))
            {
                ConfigurableMethodTerminal configurableMethodTerminal = new ConfigurableMethodTerminal(direction, dataType, identifier, name, bounds, hotPoint);
                terminal = configurableMethodTerminal;
            }
            else
            {
                terminal = new NodeTerminal(direction, dataType, identifier, name, bounds, hotPoint);
            }

            return terminal;
        }

        /// <inheritdoc/>
        internal override void LayoutMethodCall(MethodCallSignatureChangeReason reason)
        {
            // Layout consists only of updating terminals for the given reason.
            UpdateTerminals(reason);
        }
        #endregion

        /// <summary>
        /// Gets the configure terminals for X3
        /// </summary>
        [ImportMany]
        public IEnumerable<IConfigureTerminalsForX3> ConfigureTerminalsForX3 { get; set; }

        /// <summary>
        /// Gets the configure terminal default values for X3
        /// </summary>
        [Import(AllowDefault = true)]
        public IConfigureTerminalDefaultValuesForX3 ConfigureTerminalDefaultValuesForX3 { get; set; }

        /// <summary>
        /// Gets the DFIR info provider
        /// </summary>
        [Import(AllowDefault = true)]
        public IProvideBlockInfoForDFIR ProvideBlockInfoForDFIR { get; set; }

        /// <summary>
        /// Gets the configurable data global provider
        /// </summary>
        [Import(AllowDefault = true)]
        public IConfigurableNamedGlobalDataProvider ConfigurableNamedGlobalDataProvider { get; set; }

        /// <summary>
        /// Gets the configurable method call mutation info provider (only needed on 13.0.2 mitigation)
        /// </summary>
        [Import(AllowDefault = true)]
        public IConfigurableMethodCallMutationInfoProvider ConfigurableMethodCallMutationInfoProvider { get; set; }

        /// <summary>
        /// Gets the host
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        #region IResolveSideEffects
        /// <inheritdoc/>
        protected override void DoResolveSideEffects(IQualifiedObject matchingObject, MethodCallSignatureChangeReason reason)
        {
            // Refreshed before base resolution so the base work and the configurators below see
            // info for the current target.
            RefreshBlockInfoForDFIR();

            base.DoResolveSideEffects(matchingObject, reason);

            // This is the configure terminal default values.
            // This happens every time so you can fix the existing drivers without redropping every driver.
            if (this.ConfigureTerminalDefaultValuesForX3 != null)
            {
                // Applies on every resolve, but only to unconfigured terminals, so values the user
                // set are kept.
                this.ConfigureTerminalDefaultValuesForX3.SetDefaultsForUnconfiguredTerminals(this);
            }

            // Pasted-block fixes run once; clearing the flag keeps later resolves from repeating
            // them.
            if (this.FreshlyPasted)
            {
                if (this.ConfigureTerminalDefaultValuesForX3 != null)
                {
                    this.ConfigureTerminalDefaultValuesForX3.FixPastedBlocksWithFileNames(this);
                }

                // Clear the flag
                this.FreshlyPasted = false;
            }

            // This is the custom drivers
            if (FreshlyDroppedFromPalette
                || PolyGroupChangedByUser
                || TargetChangedByUser)
            {
                if (ConfigureTerminalsForX3 != null)
                {
                    ConfigureTerminalsForX3.ForEach(t => 
                        {
                            t.Configure(this);                            
                        });
                }

                // Clear the flags
                FreshlyDroppedFromPalette = false;
                PolyGroupChangedByUser = false;
                TargetChangedByUser = false;
            }
        }
        #endregion
    }
}
