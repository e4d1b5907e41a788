namespace NationalInstruments.Conversion.Classic.Converters
{
    using Composition;
    using Conversion.Classic.FileTypes.Common;
    using Conversion.Classic.Heap;
    using Conversion.Classic.Runner;
    using Conversion.Classic.Types;
    using Conversion.Classic.VI;
    using Conversion.ConversionBatchRules;
    using Conversion.SourceMapping;
    using CommonModel;
    using Core;
    using Restricted.Conversion.Classic.Converters;
    using Restricted.Conversion.Classic.Heap;
    using Restricted.Conversion.SourceMapping;
    using System.Collections.Generic;
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Linq;
    using System.Threading.Tasks;
    using Restricted.Conversion.Classic.Runner;
    using Reporting;
    using SourceModel;
    using MocCommon.SourceModel;
    using NationalInstruments.VI.SourceModel;
    using NationalInstruments.DataTypes;
    using NationalInstruments.PanelCommon.SourceModel;
    using VirtualInstrument = NationalInstruments.Conversion.Classic.VI.VirtualInstrument;
    using Terminal = NationalInstruments.Conversion.Classic.Heap.Terminal;
    using Diagram = NationalInstruments.Conversion.Classic.Heap.Diagram;
    using IconConverter = NationalInstruments.Restricted.Conversion.Classic.Converters.IconConverter;

    /// <summary>
    /// Provides basic functionality for converting a VI. Derived classes can override
    /// methods to provide additional behavior.
    /// </summary>
    public class ClassicConverter : DefinitionGeneratingConverter, ISignatureDefinitionConverter, IStandaloneFileConverter
    {
        private const float FrontPanelWidth = 800;
        private readonly VirtualInstrument _vi;
        private NationalInstruments.VI.SourceModel.VirtualInstrument _nextGenVI;

        /// <summary>
        /// Gets the <see cref="BasicObjectConversionContext" /> this converter uses while converting the classic VI.
        /// </summary>
        /// <value>Tthe <see cref="BasicObjectConversionContext" /> this converter uses while converting the classic 
        /// VI.</value>
        protected BasicObjectConversionContext Context { get; private set; }

        /// <summary>
        /// Gets the converter's next generation virtual instrument
        /// </summary>
        /// <value>The next generation virtual instrument</value>
        public NextGenDefinition NextGenVirtualInstrument { get; private set; }

        /// <summary>
        /// Gets the ITerminalMapping used for converting the classic VIs terminals into next generation terminals.
        /// </summary>
        public ITerminalMapping TerminalMapping { get; private set; }

        internal DataItemStateManager DataItemStateManager { get; set; }

        /// <summary>
        /// Creates a new instance of the <see cref="ClassicConverter" /> class.
        /// </summary>
        /// <param name="host">The <see cref="CompositionHost" /> that provides services.</param>
        /// <param name="conversionEntry">The <see cref="ConversionEntry" /> for the converter.</param>
        public ClassicConverter(ICompositionHost host, ConversionEntry conversionEntry) : this(host, conversionEntry, conversionEntry.ClassicFile as VirtualInstrument)
        { }

        private readonly Dictionary<Terminal, ValriTor> _convertedWireTypes = new Dictionary<Terminal, ValriTor>();
        private readonly Dictionary<byte, string> _connectionIndexToIdentifierMap = new Dictionary<byte, string>();
        private readonly Dictionary<byte, SideIndex> _connectionIndexToSideIndexMap = new Dictionary<byte, SideIndex>();

        /// <summary>
        /// Constructor to use when the VI to convert will provide changed data from what is found in the conversion
        /// entry. This will send along the VI passed in instead of attempting to extract the classic VI from
        /// the conversion entry.
        /// </summary>
        protected ClassicConverter(ICompositionHost host, ConversionEntry conversionEntry, VirtualInstrument oldVI)
            : base(host, conversionEntry)
        {
            _vi = oldVI ?? conversionEntry.ClassicFile as VirtualInstrument;
            if (_vi == null)
            {
                throw new InvalidOperationException("Classic Converter can only run on standard VIs");
            }

            TerminalMapping = new Restricted.Conversion.Classic.Converters.TerminalMapping(host, conversionEntry.ErrorLog);
        }

        /// <summary>
        /// Gets the NextGenModelDefinitionType property at the ConversionEntry for the current converter.
        /// </summary>
        public override BindingKeyword NextGenModelDefinitionType
        {
            get
            {
                return ConversionEntry.ConversionBehavior.NextGenModelDefinitionType;
            }
        }

        /// <summary>
        /// Gets the ComponentElementDescriptor the converter will use.
        /// </summary>
        [Obsolete("Specify a file's ComponentElementDescriptor with an override of ConversionEntryConfiguration.ComponentDescriptor.", false)]
        public override ComponentElementDescriptor ComponentDescriptor
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Creates the required file reference in the primary package, folder, or project.
        /// </summary>
        /// <param name="target">The target to add the file reference to.</param>
        void IStandaloneFileConverter.CreateFileReference(ITargetScopeService target)
        {
            try
            {
                ConversionEntry.AdvancePhase(ConversionPhase.AddingToProject);
                CreateFileReferenceAsync(target).Wait();
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                ConversionEntry.AbortOnUnexpectedError(ex);
            }
        }

        /// <summary>
        /// Convert the Front Panel, Block Diagram and ConnectorPane creating the VirtualInstrumentDefinition.
        /// </summary>
        protected override async Task ConvertInternalAsync()
        {
            await ConvertVIAsync();

            // After an abort, for example when the front panel is missing, wiring and layout are
            // skipped; OnAborted clears the diagram instead.
            if (!ConversionEntry.Aborted)
            {
                FinalizeVIConversion();
            }
        }

        /// <summary>
        /// Converts the VI itself, the front panel and block diagram.
        /// </summary>
        protected virtual async Task ConvertVIAsync()
        {
            if (_vi.FrontPanel == null)
            {
                ConversionEntry.Abort(ConversionError.NonconvertibleFile, ConversionMessageFactory.FrontPanelRequired());
            }
            else
            {
                await BasicObjectHeapTraverser.TraverseAsync(new VirtualInstrumentHeapRoot(Context.OldVirtualInstrument), Context);
            }
        }

        /// <summary>
        /// Completes the conversion of the VI: wires the diagrams, removes temporary nodes and lays out the result.
        /// </summary>
        protected void FinalizeVIConversion()
        {
            // Order matters: wires are made first, temporary nodes then reconnect and delete
            // themselves against those wires, and layout runs on the final graph.
            WireDiagrams();
            ClearTemporaryConversionNodes();
            if (_vi.InstanceVITransform != null)
            {
                _vi.InstanceVITransform.ModifyConvertedInstanceVI(_nextGenVI);
            }
            NextGenVirtualInstrument.AutoLayoutContext.DoBlockDiagramAutoLayout();
            NextGenVirtualInstrument.AutoLayoutContext.DoFrontPanelAutoLayout(TransactionPurpose.InternalToUser);
            // Unsupported sequence structures are removed after auto layout, so their contents are
            // laid out before being moved to the parent diagram; the wire cleanup that follows
            // then tidies the wires they leave behind.
            ClearUnsupportedSequenceStructureNodes();
            NextGenVirtualInstrument.AutoLayoutContext.CleanUpBlockDiagramWires();
        }

        /// <summary>
        /// Creates the <see cref="MappingTargetGenerator" /> that should be used for the file. This will be overridden by 
        /// some derived converters to provide different kinds of targets.
        /// </summary>
        /// <returns>The <see cref="MappingTargetGenerator" /> the transform will use when applying mappings to the file.
        /// </returns>
        internal override MappingTargetGenerator CreateMappingTargetGenerator()
        {
            var nodeMutation = CreateNodeMutation();
            return new QualifiedNameTargetGenerator(RelativeDependencyName, nodeMutation);
        }

        private NodeMutation CreateNodeMutation()
        {
            var connectedTerminalsByPaneIndex = _vi.GetConnectedTerminalTypesByIndex();
            var nodeMutation = NodeMutation.Create(ElementCreateInfo.ForNew);
            bool shouldTrackNewNames = Host.GetSharedExportedValue<ConvertSettings>().IncludeNewTerminalIds;
            
            // Group by name to detect duplicates.  Normally this is impossible, but classic 
            // could do it via a well in the connector pane if iteratively cleared and
            // re-set the same control, generating a ring align array connected down.
            var terminalsGroupedByBaseName = (from pair in connectedTerminalsByPaneIndex
                group pair by pair.Value.Name);           
                
            foreach (var terminalsWithSameName in terminalsGroupedByBaseName)
            {
                // HasMoreThan(1) is true when at least two connector-pane terminals share this old
                // name; every terminal in such a group is then mapped by index.
                bool hasDuplicates = terminalsWithSameName.HasMoreThan(1);

                foreach (var terminalPair in terminalsWithSameName)
                {
                    int paneIndex = terminalPair.Key;
                    string oldBaseName = terminalPair.Value.Name;
                    // Pane index is narrowed to a byte because the identifier and side-index maps
                    // are keyed by byte, so an index above 255 would wrap and look up a different
                    // connection.
                    string newBaseName = GetTerminalIdentifierForConnectionIndex((byte)paneIndex);
                    bool isOldNameEmpty = string.IsNullOrWhiteSpace(oldBaseName);
                    // Ordinal comparison, so a change of letter case alone counts as a rename and
                    // produces a mapping.
                    bool doesNameDiffer = 
                        !isOldNameEmpty && !oldBaseName.Equals(newBaseName, StringComparison.Ordinal);

                    // A mapping is emitted when the caller must be told something: new names are
                    // requested, the old name is blank, the name changed, or several terminals
                    // share one old name so the name alone can't pick one.
                    bool shouldMapTerminal = 
                        shouldTrackNewNames || isOldNameEmpty || doesNameDiffer || hasDuplicates;
                        
                    if (shouldMapTerminal)
                    {
                        var terminalMapping = Conversion.SourceMapping.TerminalMapping.Create(ElementCreateInfo.ForNew);
                        terminalMapping.OldName = oldBaseName;
                        terminalMapping.NewName = newBaseName;

                        // A blank or shared old name can't identify the terminal, so the pane
                        // index is recorded and matching falls back to position.
                        if (hasDuplicates || isOldNameEmpty)
                        {
                            terminalMapping.OldIndex = paneIndex;
                        }
                        
                        SideIndex newSideIndex = GetSideIndexForConnectionIndex((byte)paneIndex);
                        // The new side index is recorded only when new names are tracked and the
                        // connection index was registered through AddConnectionIndexToSideIndex.
                        if (shouldTrackNewNames && newSideIndex != SideIndex.Invalid)
                        {
                            terminalMapping.NewIndex = newSideIndex;
                        }

                        nodeMutation.AddTerminalMapping(terminalMapping);
                    }
                }
            }

            return nodeMutation;
        }

        /// <summary>
        /// Returns the NI-I SideIndex for a connection index.
        /// </summary>
        internal SideIndex GetSideIndexForConnectionIndex(byte index)
        {
            return _connectionIndexToSideIndexMap.TryGetValue(index, out var sideIndex) ? sideIndex : SideIndex.Invalid;
        }

        /// <summary>
        /// Given a classic connection index, gets the new NI-I SideIndex.
        /// </summary>
        internal void AddConnectionIndexToSideIndex(byte index, SideIndex sideIndex)
        {
            if (_connectionIndexToSideIndexMap.ContainsKey(index))
            {
                // Each connection index can be registered only once; a second registration throws,
                // even with the same side index.
                throw new ArgumentException("Connnection index " + index + " already mapped", "index");
            }

            _connectionIndexToSideIndexMap[index] = sideIndex; 
        }

        /// <summary>
        /// Adds an entry in the '_convertedWireTypes' using the key as the wireterminal.
        /// </summary>
        internal void AddedConvertedWireTerminalType(Terminal wireTerminal, ValriTor convertedType)
        {
            _convertedWireTypes[wireTerminal] = convertedType;
        }
        
        /// <summary>
        /// Returns true if the converted wire type for the wire terminal was found. 
        /// False otherwise.
        /// </summary>
        public bool TryGetConvertedWireTerminalType(Terminal wireTerminal, out ValriTor convertedType)
        {
            return _convertedWireTypes.TryGetValue(wireTerminal, out convertedType);
        }
        
        private void ClearTemporaryConversionNodes()
        {
            using (var transaction = ClassicConversionHelpers.BeginConversionTransaction(_nextGenVI.TransactionManager,
                "Clear Temporary Conversion nodes", TransactionPurpose.InternalToUser))
            {
                foreach (var conversionNode in NextGenVirtualInstrument.Context.TemporaryConversionNodes)
                {
                    conversionNode.ReconnectAndDelete();
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Moves the contents of sequence structures that are not supported (inside clock driven loops) to their
        /// parent diagrams and logs a message when any were found.
        /// </summary>
        private void ClearUnsupportedSequenceStructureNodes()
        {
            var conversionBatchRule = ClassicConversionHelpers.GetConversionBatchRuleForCleaningConversionMessages(_nextGenVI);
            // The message-clearing batch rule is turned on only for this transaction and off again
            // afterward. If the transaction throws, the rule stays on.
            conversionBatchRule.ShouldExecuteBatchRuleForClearingConversionMessage = true;
            conversionBatchRule.ScopeToClearConversionMessage = ConversionMessageContentScope.SelfNode;

            using (var transaction = ClassicConversionHelpers.BeginConversionTransaction(_nextGenVI.TransactionManager,
                "Remove Structures", TransactionPurpose.InternalToUser))
            {
                var unsupportedSequenceStructures = Context.VirtualInstrument.GetUnsupportedSequenceStructures().ToList();
                if (unsupportedSequenceStructures.Any())
                {
                    unsupportedSequenceStructures.ForEach(s =>
                    {
                        s.TransferToParentDiagram();
                    });

                    Context.ErrorLog.LogMessage(ConversionMessageFactory.SequenceStructureIsRemovedInsideClockDrivenLoop());
                }

                transaction.Commit();
            }

            conversionBatchRule.ShouldExecuteBatchRuleForClearingConversionMessage = false;
        }

        internal MenuModel GetOrCreateConvertedMenuModel()
        {
            if(_nextGenVI != null)
            {
                var nativeFrontPanel = (NativeFrontPanel)_nextGenVI.FrontPanel;
                var menuModel = nativeFrontPanel.ApplicationMenu;

                if (menuModel == null)
                {
                    menuModel = MenuModel.Create(ElementCreateInfo.ForNew);
                    menuModel.IsApplicationMenu = true;
                    nativeFrontPanel.SetApplicationMenu(menuModel);
                }
                return menuModel;
            }

            return null;
        }

        private void WireDiagrams()
        {
            if (Context.DiagramsToWire != null)
            {
                foreach (Diagram diagram in Context.DiagramsToWire)
                {
                    foreach (Signal signal in diagram.Signals)
                    {
                        // Each signal gets its own transaction, so a signal that fails to wire
                        // leaves the signals already committed in place.
                        using (var transaction = ClassicConversionHelpers.BeginConversionTransaction(_nextGenVI.TransactionManager, "Create wire", TransactionPurpose.InternalToUser))
                        {
                            AddSignal(signal);
                            transaction.Commit();
                        }
                    }
                }
            }
            // Wire builders gathered during traversal are turned into wires after every diagram's
            // signals have been added.
            Context.CreateWiresFromWireBuilders();
        }

        /// <summary>
        /// Adds a Signal to the Block Diagram possible using multiple Wires
        /// </summary>
        private void AddSignal(Signal signal)
        {
            if (!signal.ShouldIgnore())
            {
                Dictionary<Terminal, object> nextGenTerminals = TerminalMapping.GetMapSubset(signal.Terminals);

                List<Terminal> nullTerminalsInSignal =
                    (from Terminal t in nextGenTerminals.Keys where nextGenTerminals[t] == null select t).ToList();

                // The missing-terminal message is logged only when none of the unmapped terminals
                // was removed on purpose; a single removed terminal among them suppresses the
                // message.
                if (nullTerminalsInSignal.Count > 0 && 
                    nullTerminalsInSignal.All(terminal => !TerminalMapping.IsRemovedTerminal(terminal)))
                {
                    ConversionEntry.ErrorLog.LogMessage(ConversionMessageFactory.WiredTerminalNoLongerExists());
                }

                // Wiring runs only when at least one terminal mapped to a new terminal and the
                // first terminal in the signal is among those that mapped.
                if (nextGenTerminals.Count() > nullTerminalsInSignal.Count &&
                    nextGenTerminals[signal.Terminals[0]] != null)
                {
                    NextGenVirtualInstrument.Context.Host.GetSharedExportedValue<WireConverter>().HandleWiringPhase(signal,
                        NextGenVirtualInstrument.Context);
                }
            }
        }

        /// <summary>
        /// Called when the file is added to the Project.
        /// </summary>
        public override void OnAddedToProject()
        {
            base.OnAddedToProject();

            // Keeps a definition that was already set and fetches one only when none exists yet,
            // so a repeated call reuses the same definition. Context and the state manager are
            // still rebuilt each time.
            _nextGenVI = _nextGenVI ?? GetDefinition<NationalInstruments.VI.SourceModel.VirtualInstrument>();

            var convertSettings = Host.GetSharedExportedValue<ConvertSettings>();

            NextGenVirtualInstrument = new NextGenDefinition(_nextGenVI, Host);

            // Context is created only here, so ConvertVIAsync, CreateDataItemsAsync and the
            // finalize steps need OnAddedToProject to have run first.
            Context = new BasicObjectConversionContext(Host, ConversionEntry.PrimaryPackage.Project, _vi, NextGenVirtualInstrument, this, new NextGenBlockDiagramBuilder(),
                TerminalMapping, new TwoColumnControlPositioner(400), 
                new ClassicConverterDataItemNameScope(ConversionEntry.ErrorLog, convertSettings.UpdateAccessorNames));

            DataItemStateManager = new DataItemStateManager(Context);
            ClassicConversionHelpers.GetConversionBatchRuleForCleaningConversionMessages(_nextGenVI).ConversionContext = Context;
        }

        /// <summary>
        /// Looks at the ConversionInput mapping from the ConversionEntry to get the file's mapping and register
        /// the input names with the nameScope param.  If they are different than the original name in the classic
        /// file this will attempt to create a user name for the data item.
        /// </summary>
        private void RegisterTerminalNamesFromInputMapping(ClassicConverterDataItemNameScope nameScope)
        {
            FileQualifiedNameTarget nameTarget;
            
            if (!ConversionEntryHelpers.TryFindFileMappingForInputMapping(ConversionEntry, out nameTarget))
            {
                return;
            }

            NodeMutation nodeMutation = nameTarget.Mutation as NodeMutation;
            if (nodeMutation == null)
            {
                return;
            }

            var connectorPane = _vi.ConnectorPane;
            int index = 0;

            // Collection may contain nulls
            // Process in connector pane order so we can mimic structure instances.
            foreach (ConnectorPaneConnection connection in connectorPane.Connections)
            {
                if (connection != null)
                {
                    // Local copy, so the lambda sees this iteration's value of index and not the
                    // shared counter.
                    int currentIndex = index; // copy for lambda
                    Conversion.SourceMapping.TerminalMapping matchingMapping = nodeMutation.TerminalMappings.FirstOrDefault(
                        terminalMapping =>
                        {
                            // A mapping that carries an OldIndex matches by connector-pane
                            // position only; otherwise it matches by the controller's exact name.
                            // This is the reverse of CreateNodeMutation, which sets OldIndex for
                            // blank or duplicate names.
                            return (terminalMapping.OldIndex != -1 ?
                             terminalMapping.OldIndex == currentIndex
                            : terminalMapping.OldName.Equals(connection.FrontPanelController.Name, StringComparison.Ordinal));
                        });

                    if (matchingMapping != null && !string.IsNullOrEmpty(matchingMapping.NewName))
                    {
                        // The classic VI has a name for this terminal that we want to apply to its data item.
                        nameScope.AddDesiredNameForNameSource(connection.FrontPanelController, matchingMapping.NewName);
                    }
                }
                
                // The index advances for null connections too, so it stays equal to the
                // connector-pane position that OldIndex refers to.
                index++;
            }            
        }
        
        /// <summary>
        /// Returns the cached string identifier previously added for the given index. 
        /// This identifier corresponds to the _newName of a relevant terminal mapping.
        /// </summary>
        public string GetTerminalIdentifierForConnectionIndex(byte index)
        {
            if (!_connectionIndexToIdentifierMap.ContainsKey(index))
            {
                // Returns null for an index that was never registered; in CreateNodeMutation a
                // null new name then counts as a rename, because the old name is not null.
                return null; 
            }

            return _connectionIndexToIdentifierMap[index]; 
        }

        /// <summary>
        /// Adds an entry that maps the given index to the given string identifier.
        /// </summary>
        public void AddConnectionIndexToTerminalIdentifier(byte index, string identifier)
        {
            if (_connectionIndexToIdentifierMap.ContainsKey(index))
            {
                // Checked before the identifier, so a duplicate index throws even when the
                // identifier is empty.
                throw new ArgumentException("Connnection index " + index + " already mapped", "index");
            }
            Verifier.VerifyArgumentIsNotNullOrEmpty(identifier, "identifier");

            _connectionIndexToIdentifierMap[index] = identifier;
        }

        /// <summary>
        /// Creates the data items, overload group, inline setting and icon of the converted VI and then
        /// synchronizes the edits across linked contexts.
        /// </summary>
        public async Task ConvertSignatureDefinitionBeforeLinkerUpdates()
        {
            await CreateDataItemsAsync();
            ConvertOverloadGroup();
            ConvertInlineIntoCaller();
            ConvertIcon();

            await SynchronizeEditsAcrossLinkedContextsAsync();
        }

        private void ConvertOverloadGroup()
        {
            // default(ScheduledDependency) means there is no overload dependency, so the overload
            // group is left unset.
            if (_vi.PolyVIOverloadDependency != default(ScheduledDependency))
            {
                var dependencyTarget = ConversionEntry.FindDependencyTarget(_vi.PolyVIOverloadDependency) as ConversionEntryDependencyTarget;

                if (dependencyTarget != null)
                {
                    ConversionEntry targetEntry = dependencyTarget.TargetEntry;
                    using (var transaction = ClassicConversionHelpers.BeginConversionTransaction(_nextGenVI.TransactionManager, "Set overload group", TransactionPurpose.InternalToUser))
                    {
                        // The target entry's converter is assumed to be a
                        // PolyVIOverloadGroupConverter; any other converter makes this cast throw.
                        _nextGenVI.OverloadGroup = ((PolyVIOverloadGroupConverter)targetEntry.Converter).OverloadGroupName;
                        transaction.Commit();
                    }
                }
                else
                {
                    Context.ErrorLog.LogMessage(ConversionMessageFactory.ErrorSettingOverloadGroup());
                }
            }
        }

        private void ConvertInlineIntoCaller()
        {
            using (var transaction = ClassicConversionHelpers.BeginConversionTransaction(_nextGenVI.TransactionManager, "Set InlineIntoCaller", TransactionPurpose.InternalToUser))
            {
                _nextGenVI.InlineIntoCaller = ((VirtualInstrument)Context.OldVirtualInstrument).ShouldInline();
                transaction.Commit();
            }
        }

        private void ConvertIcon()
        {
            VirtualInstrument classicVI = (VirtualInstrument)Context.OldVirtualInstrument;
            // A poly VI icon takes precedence over the VI's own icon.
            Color[,] convertedIcon = classicVI.PolyVIIcon ?? classicVI.Icon;
            if (convertedIcon != null)
            {
                // Connector pane width and height are truncated to whole pixels; for example, 32.7
                // becomes 32.
                Size connectorPaneSize = new Size((int)_nextGenVI.ConnectorPane.Width, (int)_nextGenVI.ConnectorPane.Height);
                using (var transaction = ClassicConversionHelpers.BeginConversionTransaction(_nextGenVI.TransactionManager, "Convert icon", TransactionPurpose.InternalToUser))
                {
                    IconConverter.ConvertVIIcon(_nextGenVI, Host, convertedIcon, connectorPaneSize);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Traverse the basic objects being converted and build any data items and hook their display to the control.
        /// </summary>
        protected virtual async Task CreateDataItemsAsync()
        {
            RegisterTerminalNamesFromInputMapping(Context.DataItemNameScope as ClassicConverterDataItemNameScope);
            var dataItemSettings = new List<Tuple<FrontPanelController, CreateDataAccessorOptions, TypeConversionResult>>();

            // Gather type info. Do it outside of a transaction because this is a combination of per control and
            // per overlay. Signalling per control would give us an inconsistent heap in memory. The retrieval of this
            // information doesn't have a huge impact on performance so this should be OK.
            await BasicObjectHeapTraverser.TraverseAsync(_vi.FrontPanel, async obj =>
            {
                var controller = obj as FrontPanelController;

                if (controller != null)
                {
                    // Begin and end conversion bracket each controller in both passes, so the
                    // controller is the current conversion source for messages logged while it is
                    // handled.
                    this.Context.OnBeginConversion(controller);
                    var dataAccessorOptions = ClassicConversionHelpers.DataAccessorOptionsFromController(controller, this.Context.ErrorLog);

                    // For new enums we need to set the underlying enum integer so that we later have it available
                    // when do the conversion.  Otherwise, it does not have a value and isn't stored in a BasicObject
                    // that we save in the DataItemState.
                    controller.DataDisplay.Type = dataAccessorOptions.OriginalDataType;
                    TypeConversionResult result =
                        await this.Context.ValueConversionContext.ConvertTypeAsync(controller.DataDisplay);
                    this.Context.OnEndConversion(controller);

                    // The data item will be constructed in a synchronous block after.
                    dataItemSettings.Add(new Tuple<FrontPanelController, CreateDataAccessorOptions, TypeConversionResult>(
                        controller, dataAccessorOptions, result));
                }
            });

            // Do the actual construction in a synchronous block.
            using (var transaction = ClassicConversionHelpers.BeginConversionTransaction(
                this.Context.VirtualInstrument.VirtualInstrumentDefinition.TransactionManager, "Add DataItems", TransactionPurpose.InternalToNIDW))
            {
                foreach (var dataItemSetting in dataItemSettings)
                {
                    FrontPanelController controller = dataItemSetting.Item1;
                    this.Context.OnBeginConversion(controller);
                    DataItem dataItem = this.DataItemStateManager.CreateDataItem(dataItemSetting.Item2);
                    this.DataItemStateManager.SetDataItemDataType(dataItem, dataItemSetting.Item3);
                    this.Context.OnEndConversion(controller);
                }

                // Create the connector pane.  Unlike old VIs we can have many connectors, even if we only
                // support 28 terminals.  Multiple pane support allows us to support reordering the connectors
                // and connecting non-contiguous terminals.  But just to keep things simple, for now we always
                // create them all, even if they are empty.
                var connectorPane = ((SuperCluster)_vi.FrontPanel?.Root)?.ConnectorPane;
                connectorPane?.CreateConnectorPane(this.Context);

                transaction.Commit();
            }
            // Finishes the data items after the transaction commits, so this step sees the data
            // items that were just committed.
            await this.DataItemStateManager.FinishCreatingDataItemsAsync();
        }

        /// <summary>
        /// Runs after the entire file has been converted. This method acts on definition members
        /// that may depend on other definition members.
        /// </summary>
        public Task ConvertSignatureDefinitionAfterLinkerUpdates()
        {
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Clean up the conversion
        /// </summary>
        /// <remarks> If the conversion fails partial information could have been stored in the converted VI's block diagram.
        /// This information will then be saved with the NI-I file but it was in the process of being converted. If the front
        /// panel is empty during optimization it will cause an infinite loop. Thus we clean out the information saved in 
        /// the block diagram.</remarks>
        public override void OnAborted()
        {
            if (_nextGenVI != null)
            {
                using (var transaction = ClassicConversionHelpers.BeginConversionTransaction(_nextGenVI.TransactionManager, "Clear diagram", TransactionPurpose.InternalToUser))
                {
                    // The diagram is cleared only when a definition was created; before
                    // OnAddedToProject nothing has been built yet.
                    _nextGenVI.BlockDiagram.Clear();
                    transaction.Commit();
                }
            }
        }
    }
}
