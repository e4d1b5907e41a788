/*
 * Computes, for a dataflow diagram, which connector-pane outputs of unsealed class type may carry
 * an object that entered through which connector-pane inputs, and stores that map on the root. It
 * also checks dynamic-dispatch, must-call-parent and data-value-reference rules. VisitDfirRoot is
 * the entry point and must run first, because it creates the attribute token and the terminal map
 * that every other visit method reads. Each tracked terminal is keyed to a ThrallEntry: a primary
 * source terminal plus merge entries for other possible sources. Wires, border nodes and supported
 * nodes pass these entries downstream in diagram order. A loop with left shift registers gets a
 * fresh map, pushed onto a stack; when the loop ends, entries that point at shift-register
 * terminals are rewritten to the outer sources and copied into the outer map.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler.SemanticAnalysis;

/// <summary>
/// A DFIR analysis which calculates the thralling information on a DFIR node.
/// </summary>
public class ThrallMapVisitor : NodeVisitor
{
    /// <summary>
    /// Maps an output's connector pane name to the set of input connector pane names it may carry.
    /// It stays null until some indicator qualifies, and a null map makes VisitDfirRoot store
    /// ThrallMap.DefaultValue.
    /// </summary>
    private Dictionary<string, HashSet<string>>? _finalThrallMapDictionary;
    /// <summary>
    /// Terminal-to-entry map for the diagram level being walked. VisitDfirRoot assigns it before
    /// any visit, so visit methods treat it as non-null. While a loop with left shift registers is
    /// being visited, it holds that loop's own inner map.
    /// </summary>
    private Dictionary<Terminal, ThrallEntry> _currentTerminalDictionary = null!;
    /// <summary>
    /// Saved enclosing maps, one for each loop with left shift registers that is being visited. The
    /// stack is created on the first such loop.
    /// </summary>
    private Stack<Dictionary<Terminal, ThrallEntry>>? _outerDictionaryStack;
    /// <summary>
    /// Counts Call Parent call sites over the whole walk. VisitDfirRoot reads it once, after the
    /// block diagram has been visited.
    /// </summary>
    private readonly CallParentState _callParentState = new CallParentState();

    /// <summary>
    /// Per-root token under which each loop's LoopIterationCategory is cached as a sparse
    /// attribute.
    /// </summary>
    private SparseAttributeToken<LoopIterationCategory> _loopIterationCategoryAttributeToken = null!;

    /// <summary>
    /// The saved map of the innermost loop with left shift registers. It is valid only while such a
    /// loop is being visited, because Peek on an empty stack throws.
    /// </summary>
    private Dictionary<Terminal, ThrallEntry> OuterDictionary => _outerDictionaryStack!.Peek();

    /// <summary>
    /// Computes the category once per loop and caches it on the loop. Later output tunnels and
    /// right shift registers of the same loop then reuse it instead of searching for the loop-count
    /// constant again.
    /// </summary>
    private LoopIterationCategory GetLoopIterationCategory(Loop loop)
    {
        if (!loop.HasAttributeStorage(_loopIterationCategoryAttributeToken))
        {
            LoopIterationCategory loopIterationCategory = CalculateLoopIterationCategory(loop);
            loop.SetAttribute(_loopIterationCategoryAttributeToken, loopIterationCategory);
        }

        return loop.GetAttribute(_loopIterationCategoryAttributeToken);
    }

    /// <inheritdoc />
    protected override void VisitDfirRoot(DfirRoot dfirRoot)
    {
        // Leaves early with the default map when no thralling can arise. In that case the token
        // and terminal map are never created.
        if (!VerifyThatThrallingCouldHappen(dfirRoot))
        {
            dfirRoot.SetThrallMap(ThrallMap.DefaultValue);
            return;
        }

        _loopIterationCategoryAttributeToken = dfirRoot.CreateSparseAttributeToken<LoopIterationCategory>();

        _currentTerminalDictionary = new Dictionary<Terminal, ThrallEntry>();

        // Visits the whole block diagram. This fills _finalThrallMapDictionary, _callParentState
        // and any DFIR messages.
        dfirRoot.BlockDiagram.AcceptVisitor(this);

        // One correctly thralled Call Parent call directly on the block diagram is enough to mark
        // the root as always calling its parent.
        if (_callParentState.CallsThatSatisfyMustCallParentCount >= 1)
        {
            dfirRoot.SetAlwaysCallsParent();
        }

        // Under must-call-parent, exactly one call site is allowed. For example, zero or two call
        // sites produce the message carrying that count.
        if (dfirRoot.IsMustCallParentSet() && _callParentState.TotalCallParentCount != 1)
        {
            dfirRoot.SetDfirMessage(MethodCallSpecificUserMessages.CreateOverrideDoesNotHaveExactlyOneCallParent(_callParentState.TotalCallParentCount));
        }

        dfirRoot.SetThrallMap(_finalThrallMapDictionary is null ? ThrallMap.DefaultValue : new ThrallMap(_finalThrallMapDictionary));
    }

    /// <summary>
    /// Writes the thrall map row for a connector-pane indicator from every source in its entry,
    /// then applies the dynamic-dispatch output checks. The checks run even when the terminal has
    /// no entry.
    /// </summary>
    private void HandleDataAccessorIndicator(DataAccessor outputDataAccessor)
    {
        DataItem outputDataItem = outputDataAccessor.DataItem;

        if (outputDataAccessor.DfirRoot.IsDynamicDispatch && !outputDataItem.IsDynamicDispatchOutput)
        {
            // Only Dynamic Dispatch Outputs get to have thralling to inputs for a Dynamic Dispatch VI. 
            return;
        }

        // mergeCount counts every source yielded, the primary included. For example, a primary
        // plus one merge gives 2.
        bool needsDynamicDispatchInputThralling = false;
        bool needsCallParentThralling = false;
        int mergeCount = 0;
        if (_currentTerminalDictionary.TryGetValue(outputDataAccessor.Terminal, out ThrallEntry? thrallEntry))
        {
            HashSet<string>? inputsForDataItem = null;
            bool areAllSourcesDataAccessorsOrMergeNodes = true;

            // AllTerminalSources yields the primary first and then each merge's secondary source,
            // which may be null.
            foreach (Terminal? sourceTerminal in thrallEntry.AllTerminalSources)
            {
                mergeCount++;

                // A null source marks a merge branch with no tracked origin, so the output cannot
                // be tied to inputs alone. The row is skipped.
                if (sourceTerminal is null)
                {
                    areAllSourcesDataAccessorsOrMergeNodes = false;
                    break;
                }

                if (sourceTerminal.ParentNode is DataAccessor sourceDataAccessor)
                {
                    DataItem sourceDataItem = sourceDataAccessor.DataItem;

                    inputsForDataItem = inputsForDataItem ?? new HashSet<string>();
                    inputsForDataItem.Add(sourceDataItem.ConnectorPaneName);

                    needsDynamicDispatchInputThralling |= sourceDataItem.IsDynamicDispatchInput;
                }
                else if (sourceTerminal.ParentNode is MethodCall)
                {
                    needsCallParentThralling = true;

                    DataItem dynamicDispatchInputDataItem = outputDataAccessor.DfirRoot.DataItems.First(d => d.IsDynamicDispatchInput);
                    inputsForDataItem = inputsForDataItem ?? new HashSet<string>();
                    inputsForDataItem.Add(dynamicDispatchInputDataItem.ConnectorPaneName);

                    needsDynamicDispatchInputThralling = true;
                }
                else
                {
                    areAllSourcesDataAccessorsOrMergeNodes = false;
                    break;
                }
            }

            if (areAllSourcesDataAccessorsOrMergeNodes)
            {
                // Only add in the thralling for an indicator if it has a sensible thrall map
                _finalThrallMapDictionary ??= new Dictionary<string, HashSet<string>>();

                // The set is non-null here: the primary source is never null, and this flag
                // survives the loop only if every source, the primary included, added a name.
                _finalThrallMapDictionary[outputDataItem.ConnectorPaneName] = inputsForDataItem!;
            }
        }

        if (outputDataItem.IsDynamicDispatchOutput)
        {
            // This also fires when the indicator has no entry at all, because the flag then stays
            // false.
            if (!needsDynamicDispatchInputThralling)
            {
                outputDataItem.SetDfirMessage(DataAccessorAndDataItemSpecificUserMessages.DynamicDispatchOutputMustThrallToDynamicDispatchInput);
            }
            else if (mergeCount > 1)
            {
                Terminal? badDynamicDispatchMergeTerminal = thrallEntry!.GetBadDynamicDispatchMergeTerminal();
                badDynamicDispatchMergeTerminal!.ParentNode.SetDfirMessage(CommonNodeUserMessages.ClassInputDoesNotOriginateAtDynamicControl);
            }

            if (outputDataItem.DfirRoot.IsMustCallParentSet() &&
                !needsCallParentThralling || mergeCount > 1)
            {
                // The dynamic dispatch output cannot come from the Call Parent in order for the must call parent to be correct
                var callParentCallNode = outputDataItem.DfirRoot.BlockDiagram.Nodes.OfType<MethodCall>().FirstOrDefault(
                    m => m.IsCallParentMethod);
                // Only nodes directly on the block diagram are searched. If no Call Parent node is
                // found, no message is set.
                callParentCallNode?.SetDfirMessage(MethodCallSpecificUserMessages.OverrideMustThrallCorrectlyToCallParent);
            }
        }
    }

    /// <summary>
    /// Checks that the object written back into a data value reference comes from that reference's
    /// own read poser. The first flag becomes true as soon as any source is the paired read poser.
    /// The second flag records any null or foreign source.
    /// </summary>
    private void HandleDataValueReferenceWritePoser(DataValueReferenceWritePoser writePoser)
    {
        bool doAllSourcesComeFromCorrespondingReadPoser = false;
        bool hasAnySourceNotComingFromCorrespondingReadPoser = false;
        if (_currentTerminalDictionary.TryGetValue(writePoser.GetInnerTerminal(0, 0), out ThrallEntry? thrallEntry))
        {
            foreach (Terminal sourceTerminal in thrallEntry.AllTerminalSources)
            {
                if (sourceTerminal is null)
                {
                    hasAnySourceNotComingFromCorrespondingReadPoser = true;
                    continue;
                }

                if (sourceTerminal.ParentNode is DataValueReferenceReadPoser readPoser &&
                    ReferenceEquals(readPoser.WritePoser, writePoser))
                {
                    doAllSourcesComeFromCorrespondingReadPoser = true;
                }
                else
                {
                    hasAnySourceNotComingFromCorrespondingReadPoser = true;
                }
            }
        }

        // No entry, or no source from the paired read poser, means a different object is being
        // stored. A mix of sources instead blames the merge node where a foreign path joins.
        if (!doAllSourcesComeFromCorrespondingReadPoser)
        {
            writePoser.SetDfirMessage(DataValueReferenceNodeSpecificMessages.ClassObjectInsideReferenceCannotBeExchangedWithAnotherClass);
        }
        else if (hasAnySourceNotComingFromCorrespondingReadPoser)
        {
            // Finds the merge terminal at which the paired read poser's terminal is involved, and
            // puts the message on that terminal's node.
            Terminal? badReadPoserMergeTerminal = thrallEntry!.GetBadReadPoserMergeTerminal(writePoser.ReadPoser);
            badReadPoserMergeTerminal!.ParentNode.SetDfirMessage(
                DataValueReferenceNodeSpecificMessages.ClassInputDoesNotOriginateAtDataValueReferenceReadPoser);
        }
    }

    /// <inheritdoc />
    protected override void VisitNode(Node node)
    {
    }

    /// <inheritdoc />
    protected override void VisitDataAccessor(DataAccessor dataAccessor)
    {
        Terminal terminal = dataAccessor.Terminal;
        // Only connector-pane data items of unsealed class type take part in thralling.
        if (!dataAccessor.DataItem.IsOnConnectorPane || !IsTypeAcceptableForThralling(terminal.DataType))
        {
            return;
        }

        bool isInsideStructure = IsDataAccessorInsideStructure(dataAccessor);
        // A wired control on the top-level diagram starts a chain: its entry's primary source is
        // its own terminal. Controls inside structures never seed.
        if (DfirExtensionMethods.IsControl(dataAccessor))
        {
            if (terminal.IsConnected && !isInsideStructure)
            {
                _currentTerminalDictionary.Add(terminal, new ThrallEntry(terminal));
            }
        }
        else if (DfirExtensionMethods.IsIndicator(dataAccessor))
        {
            // Dynamic dispatch outputs are always checked, even inside structures or with no
            // entry. Other indicators are checked only on the top-level diagram and only when an
            // entry reached them.
            if (dataAccessor.DataItem.IsDynamicDispatchOutput
                || (!isInsideStructure && _currentTerminalDictionary.ContainsKey(terminal)))
            {
                HandleDataAccessorIndicator(dataAccessor);
            }
        }
    }

    /// <inheritdoc />
    protected override void VisitWire(Wire wire)
    {
        // The entry is looked up under the node terminal that feeds the wire. It is then shared by
        // reference with each node terminal that a connected sink feeds.
        if (wire.TryGetSourceTerminal(out Terminal sourceTerminal)
            && IsTypeAcceptableForThralling(sourceTerminal.DataType)
            && sourceTerminal.IsConnected
            && _currentTerminalDictionary.TryGetValue(sourceTerminal.ConnectedTerminal, out ThrallEntry? thrallEntry))
        {
            foreach (Terminal sinkTerminal in wire.SinkTerminals.Where(t => t.IsConnected))
            {
                // Dictionary.Add throws if that terminal already has an entry, unlike the indexer
                // used elsewhere.
                _currentTerminalDictionary.Add(sinkTerminal.ConnectedTerminal, thrallEntry);
            }
        }
    }

    /// <inheritdoc />
    protected override void VisitStructure(Structure structure)
    {
        // Input border nodes go first, so inner terminals have entries before nodes inside the
        // diagrams read them. Output border nodes go last, after every frame has been walked.
        VisitInputBorderNodes(structure);

        foreach (Diagram diagram in structure.Diagrams)
        {
            diagram.AcceptVisitor(this);
        }

        VisitOutputBorderNodes(structure);
    }

    /// <inheritdoc />
    protected override void VisitLoop(Loop loop)
    {
        // Entries built inside this loop may name left shift register inner terminals as sources.
        // Giving the loop its own map lets those names be rewritten before the entries join the
        // enclosing map.
        bool hasLeftShiftRegisters = loop.LeftShiftRegisters.Any();
        if (hasLeftShiftRegisters)
        {
            _outerDictionaryStack ??= new Stack<Dictionary<Terminal, ThrallEntry>>();
            _outerDictionaryStack.Push(_currentTerminalDictionary);
            _currentTerminalDictionary = new Dictionary<Terminal, ThrallEntry>();
        }

        // Border nodes run inside the new scope, so their inner and outer terminals both land in
        // the inner map.
        VisitInputBorderNodes(loop);
        loop.Diagram.AcceptVisitor(this);
        VisitOutputBorderNodes(loop);

        if (hasLeftShiftRegisters)
        {
            // This must happen before Pop, because it reads both the inner map and
            // OuterDictionary, which is the top of the stack.
            ReplaceInnerLeftShiftRegisterTerminalsWithActualThrallEntries(loop);
            _currentTerminalDictionary = _outerDictionaryStack!.Pop();
        }
    }

    /// <summary>
    /// Builds a replacement for each left shift register inner terminal whose outer terminal is
    /// tracked. It then copies every inner entry into the enclosing map, with those replacements
    /// substituted.
    /// </summary>
    private void ReplaceInnerLeftShiftRegisterTerminalsWithActualThrallEntries(Loop loop)
    {
        var replacements = new List<KeyValuePair<Terminal, ThrallEntry>>();

        foreach (LeftShiftRegister leftShiftRegister in loop.LeftShiftRegisters)
        {
            // A register whose outer terminal is untracked is skipped. Inner entries that cite it
            // keep its inner terminal as a source.
            if (!OuterDictionary.TryGetValue(leftShiftRegister.OuterTerminal, out ThrallEntry? outerThrallEntry))
            {
                continue;
            }

            replacements.Add(new KeyValuePair<Terminal, ThrallEntry>(leftShiftRegister.InnerTerminal, outerThrallEntry));

            ThrallEntry previousThrallEntry = outerThrallEntry;
            // History elements combine the previous replacement with their own outer entry. For
            // example, with HistoryDepth 3, element 1 merges outer 0 and outer 1, and element 2
            // merges that result with outer 2.
            for (int historyIndex = 1; historyIndex < leftShiftRegister.HistoryDepth; historyIndex++)
            {
                // An untracked history terminal gives null, which the builder records as a null
                // merge source.
                OuterDictionary.TryGetValue(leftShiftRegister.GetOuterTerminal(historyIndex), out ThrallEntry? historyThrallEntry);
                Terminal historyInnerTerminal = leftShiftRegister.GetInnerTerminal(0, historyIndex);

                var builder = new ThrallEntryBuilder(historyInnerTerminal, previousThrallEntry, historyThrallEntry);
                ThrallEntry combinedThrallEntry = builder.CreateThrallEntry();

                replacements.Add(new KeyValuePair<Terminal, ThrallEntry>(historyInnerTerminal, combinedThrallEntry));
                previousThrallEntry = combinedThrallEntry;
            }
        }

        // Every inner entry is rebuilt through a builder so that all replacements can be applied
        // before CreateThrallEntry freezes it.
        foreach (KeyValuePair<Terminal, ThrallEntry> terminalAndEntry in _currentTerminalDictionary)
        {
            var builder = new ThrallEntryBuilder(terminalAndEntry.Key);
            builder.CombineThrallEntry(terminalAndEntry.Value);

            foreach (KeyValuePair<Terminal, ThrallEntry> replacement in replacements)
            {
                builder.ReplaceLeftShiftRegisterSource(replacement.Key, replacement.Value);
            }

            // Add throws if the enclosing map already holds the same terminal.
            OuterDictionary.Add(terminalAndEntry.Key, builder.CreateThrallEntry());
        }
    }

    /// <summary>
    /// Builds an output border node's outer entry by following this structure's left shift register
    /// sources back through their paired right shift registers. Everything reached is merged, and
    /// the result overwrites any previous outer entry.
    /// </summary>
    private void ExpandInnerTerminalThrallEntryOnOutputBorderNodes(BorderNode outputBorderNode)
    {
        Terminal innerTerminal = outputBorderNode.GetInnerTerminal(0, 0);
        Terminal outerTerminal = outputBorderNode.GetOuterTerminal(0);

        var builder = new ThrallEntryBuilder(innerTerminal);
        ExpandInnerTerminalThrallEntryOnOutputBorderNodes_Core(innerTerminal, innerTerminal, builder, new HashSet<Terminal>());

        _currentTerminalDictionary[outerTerminal] = builder.CreateThrallEntry();
    }

    /// <summary>
    /// The first call merges at the inner terminal itself. Recursive calls merge at the left shift
    /// register's inner terminal. The visited set stops the left-to-right register cycle from
    /// repeating.
    /// </summary>
    private void ExpandInnerTerminalThrallEntryOnOutputBorderNodes_Core(Terminal innerTerminal, Terminal mergeTerminal, ThrallEntryBuilder builder, HashSet<Terminal> visited)
    {
        if (visited.Contains(innerTerminal))
        {
            return;
        }

        visited.Add(innerTerminal);

        _currentTerminalDictionary.TryGetValue(innerTerminal, out ThrallEntry? thrallEntry);
        // A missing entry still adds a null merge, marking that path as untracked before recursion
        // stops.
        builder.CombineThrallEntry(thrallEntry, mergeTerminal);

        if (thrallEntry is null)
        {
            return;
        }

        // The cast relies on innerTerminal belonging to a border node. That holds for the output
        // border node and for right shift register inner terminals.
        Structure parentStructure = ((BorderNode)innerTerminal.ParentNode).ParentStructure;
        foreach (LeftShiftRegister leftShiftRegister in thrallEntry.GetLeftShiftRegisterSourcesOnStructure(parentStructure))
        {
            ExpandInnerTerminalThrallEntryOnOutputBorderNodes_Core(
                leftShiftRegister.AssociatedRightShiftRegister.InnerTerminal,
                leftShiftRegister.InnerTerminal,
                builder,
                visited);
        }
    }

    /// <summary>
    /// While loops count as iterating at least once. A for loop does only when its count traces
    /// back to a numeric constant of at least 1 and it has no auto-indexed input tunnel. For
    /// example, a constant of 5 gives WillIterateAtLeastOnce, while 0, an unwired count or an
    /// indexed input gives MightHaveZeroIterations.
    /// </summary>
    private LoopIterationCategory CalculateLoopIterationCategory(Loop loop)
    {
        if (loop is WhileLoop)
        {
            return LoopIterationCategory.WillIterateAtLeastOnce;
        }

        if (loop is ForLoop forLoop && forLoop.LoopMax.OuterTerminal.IsConnected)
        {
            // A connected outer terminal of the loop count is taken to belong to a wire.
            var loopMaxWire = (Wire)forLoop.LoopMax.OuterTerminal.ConnectedTerminal.ParentNode;
            if (SemanticAnalysisTools.GetUltimateSourceThroughWhileLoopAndFlatSequenceStructure(loopMaxWire) is Constant constant
                && constant.DataType.IsNumeric())
            {
                try
                {
                    // Convert.ToInt32 can also throw FormatException, and only InvalidCastException
                    // and OverflowException are caught here.
                    if (Convert.ToInt32(constant.Value, CultureInfo.CurrentCulture) >= 1
                        && !loop.Tunnels.Any(t => BorderNode.IsInput(t) && t.IsAutoIndexed))
                    {
                        // An auto-indexed input would also limit the iteration count, so its
                        // presence keeps the loop in the zero-iterations category.
                        return LoopIterationCategory.WillIterateAtLeastOnce;
                    }
                }
                catch (InvalidCastException)
                {
                }
                catch (OverflowException)
                {
                }
            }
        }

        return LoopIterationCategory.MightHaveZeroIterations;
    }

    /// <inheritdoc />
    protected override void VisitDisableStructure(DisableStructure disableStructure)
    {
        // Only the active frame is walked, so disabled frames add no entries. Without an active
        // frame, nothing inside is visited.
        if (disableStructure.ActiveFrame != null)
        {
            VisitInputBorderNodes(disableStructure);
            disableStructure.ActiveFrame.Diagram.AcceptVisitor(this);
            VisitOutputBorderNodes(disableStructure);
        }
    }

    /// <inheritdoc />
    protected override void VisitDiagram(Diagram diagram)
    {
        foreach (Node node in diagram.Nodes)
        {
            node.AcceptVisitor(this);
        }
    }

    /// <inheritdoc />
    protected override void VisitTunnel(Tunnel tunnel)
    {
        // Tunnels of non-thrallable type are ignored on both sides.
        Terminal outerTerminal = tunnel.GetOuterTerminal();
        if (!IsTypeAcceptableForThralling(outerTerminal.DataType))
        {
            return;
        }

        if (BorderNode.IsInput(tunnel))
        {
            // In a loop with left shift registers the current map was already swapped, so the
            // outer terminal's entry sits in the saved enclosing map.
            Dictionary<Terminal, ThrallEntry> sourceDictionary =
                tunnel.ParentNode is Loop parentLoop && parentLoop.LeftShiftRegisters.Any()
                    ? OuterDictionary
                    : _currentTerminalDictionary;

            foreach (Terminal innerTerminal in tunnel.OutputTerminals)
            {
                // Each connected inner terminal shares the same entry object.
                if (sourceDictionary.TryGetValue(outerTerminal, out ThrallEntry? thrallEntry) && innerTerminal.IsConnected)
                {
                    _currentTerminalDictionary[innerTerminal] = thrallEntry;
                }
            }
        }
        else if (BorderNode.IsOutput(tunnel))
        {
            // Only the active frame's inner terminal feeds the output of a disable structure.
            if (tunnel.ParentStructure is DisableStructure disableStructure)
            {
                Terminal activeInnerTerminal = tunnel.GetInnerTerminal(disableStructure.ActiveFrame.FrameIndex);
                PropagateThrallInfo(activeInnerTerminal, tunnel.GetOuterTerminal());
                return;
            }

            // For a loop that may run zero times, the output tunnel gets no entry, so the chain
            // ends there.
            if (tunnel.ParentStructure is Loop outputLoop
                && GetLoopIterationCategory(outputLoop) == LoopIterationCategory.MightHaveZeroIterations)
            {
                return;
            }

            // An entry that depends on this structure's left shift registers must be expanded
            // through the register feedback paths rather than copied.
            if (_currentTerminalDictionary.TryGetValue(tunnel.GetInnerTerminal(0), out ThrallEntry? innerThrallEntry)
                && innerThrallEntry.GetLeftShiftRegisterSourcesOnStructure(tunnel.ParentStructure).Any())
            {
                ExpandInnerTerminalThrallEntryOnOutputBorderNodes(tunnel);
                return;
            }

            // Otherwise all inner input terminals, such as one for each frame, are merged into the
            // outer entry. Nothing is written if none of them had an entry.
            PropagateThrallInfo(tunnel.InputTerminals, tunnel.GetOuterTerminal());
        }
    }

    /// <inheritdoc />
    protected override void VisitLeftShiftRegister(LeftShiftRegister leftShiftRegister)
    {
        // Only the register's input terminals are checked against the enclosing map, because the
        // loop scope has already been swapped.
        bool hasThrallableSource = false;
        foreach (Terminal inputTerminal in leftShiftRegister.InputTerminals)
        {
            if (IsTypeAcceptableForThralling(inputTerminal.DataType) && OuterDictionary.ContainsKey(inputTerminal))
            {
                hasThrallableSource = true;
                break;
            }
        }

        if (!hasThrallableSource)
        {
            return;
        }

        foreach (Terminal outputTerminal in leftShiftRegister.OutputTerminals)
        {
            // Each output becomes a fresh seed whose primary source is itself.
            // ReplaceInnerLeftShiftRegisterTerminalsWithActualThrallEntries later swaps these
            // seeds for the real outer sources.
            _currentTerminalDictionary[outputTerminal] = new ThrallEntry(outputTerminal);
        }
    }

    /// <inheritdoc />
    protected override void VisitRightShiftRegister(RightShiftRegister rightShiftRegister)
    {
        Terminal innerTerminal = rightShiftRegister.InnerTerminal;
        if (!_currentTerminalDictionary.TryGetValue(innerTerminal, out ThrallEntry? innerThrallEntry))
        {
            return;
        }

        Terminal outerTerminal = rightShiftRegister.OuterTerminal;
        IEnumerable<LeftShiftRegister> leftShiftRegisterSources = innerThrallEntry.GetLeftShiftRegisterSourcesOnStructure(rightShiftRegister.ParentStructure);

        // The entry is copied directly when it has no source on this loop's left shift registers,
        // or when its only such source is the paired register. Any other register source needs the
        // feedback expansion.
        if (!leftShiftRegisterSources.Any()
            || (EnumerableHelper.TryGetSingleElement(leftShiftRegisterSources, out LeftShiftRegister? singleSource)
                && ReferenceEquals(singleSource, rightShiftRegister.AssociatedLeftShiftRegister)))
        {
            PropagateThrallInfo(innerTerminal, outerTerminal);
        }
        else
        {
            ExpandInnerTerminalThrallEntryOnOutputBorderNodes(rightShiftRegister);
        }

        // A loop that may run zero times can pass the left shift register's initial value straight
        // through, so the outer entry also merges the paired register's inner entry. If that entry
        // is missing, a null merge is recorded.
        if (_currentTerminalDictionary.TryGetValue(outerTerminal, out ThrallEntry? outerThrallEntry)
            && GetLoopIterationCategory((Loop)rightShiftRegister.ParentNode) == LoopIterationCategory.MightHaveZeroIterations)
        {
            var builder = new ThrallEntryBuilder(outerTerminal, outerThrallEntry);
            _currentTerminalDictionary.TryGetValue(rightShiftRegister.AssociatedLeftShiftRegister.InnerTerminal, out ThrallEntry? leftShiftRegisterThrallEntry);
            builder.CombineThrallEntry(leftShiftRegisterThrallEntry);
            _currentTerminalDictionary[outerTerminal] = builder.CreateThrallEntry();
        }
    }

    /// <inheritdoc />
    protected override void VisitUnbundleBundleWritePoser(UnbundleBundleWritePoser unbundleBundleWritePoser)
    {
        // The write poser's single output merges whatever reached the paired read poser's inputs.
        PropagateThrallInfo(unbundleBundleWritePoser.ReadPoser.InputTerminals, unbundleBundleWritePoser.OutputTerminals.Single());
    }

    /// <inheritdoc />
    protected override void VisitDataValueReferenceReadPoser(DataValueReferenceReadPoser dataValueReferenceReadPoser)
    {
        Terminal innerTerminal = dataValueReferenceReadPoser.GetInnerTerminal(0, 0);
        if (!IsTypeAcceptableForThralling(innerTerminal.DataType))
        {
            return;
        }

        // The read poser's inner terminal starts a new chain, which
        // HandleDataValueReferenceWritePoser later checks. Add throws if that terminal is already
        // tracked.
        _currentTerminalDictionary.Add(innerTerminal, new ThrallEntry(innerTerminal));
    }

    /// <inheritdoc />
    protected override void VisitDataValueReferenceWritePoser(DataValueReferenceWritePoser dataValueReferenceWritePoser)
    {
        if (!IsTypeAcceptableForThralling(dataValueReferenceWritePoser.GetInnerTerminal(0, 0).DataType))
        {
            return;
        }

        HandleDataValueReferenceWritePoser(dataValueReferenceWritePoser);
    }

    /// <inheritdoc />
    protected override void VisitMethodCall(MethodCall methodCall)
    {
        // Calls with an unset signature are skipped entirely, including the Call Parent counting.
        ValriTor methodSignature = methodCall.MethodSignature;
        if (methodSignature.IsUnset())
        {
            return;
        }

        bool isCallParentThralledCorrectly = false;
        bool isMustCallParentSet = methodCall.DfirRoot.IsMustCallParentSet();

        if (methodCall.IsCallParentMethod)
        {
            // A Call Parent counts as unconditional only when it sits directly on the root's block
            // diagram, not inside any structure.
            bool isOnBlockDiagram = ReferenceEquals(methodCall.ParentDiagram, methodCall.DfirRoot.BlockDiagram);
            // The instance input is the terminal whose parameter passing rule is DynamicDispatch.
            Terminal? dynamicDispatchInputTerminal = methodCall.InputTerminals.FirstOrDefault(
                t => methodCall.GetParameterInfo(t).GetInputParameterPassingRule() == NIParameterPassingRule.DynamicDispatch);

            // The call is thralled correctly only when that input's entry starts at the root's
            // dynamic dispatch input and has no merges.
            isCallParentThralledCorrectly = dynamicDispatchInputTerminal is not null
                && _currentTerminalDictionary.TryGetValue(dynamicDispatchInputTerminal, out ThrallEntry? instanceThrallEntry)
                && instanceThrallEntry.IsDynamicDispatchTheOnlySource;

            if (isMustCallParentSet)
            {
                if (!isOnBlockDiagram)
                {
                    methodCall.SetDfirMessage(MethodCallSpecificUserMessages.OverrideMustUnconditionallyCallParent);
                }

                if (!isCallParentThralledCorrectly)
                {
                    methodCall.SetDfirMessage(MethodCallSpecificUserMessages.OverrideMustThrallCorrectlyToCallParent);
                }
            }

            // Every Call Parent site adds to the total, even when must-call-parent is not set.
            _callParentState.CallsParentMethod(isOnBlockDiagram && isCallParentThralledCorrectly);
        }

        // The callee's own thrall map is used only if it matches this call's terminals. Without
        // it, outputs get no entry.
        ThrallMap? thrallMap = ThrallMapHelper.GetThrallMapAttribute(methodSignature);
        if (thrallMap != null && ThrallMapHelper.DoesThrallMapAgreeWithMethodCall(thrallMap, methodCall))
        {
            foreach (string outputName in thrallMap.Keys)
            {
                var inputNames = thrallMap[outputName];
                Terminal outputTerminal = methodCall.GetTerminal(outputName);
                Terminal firstInputTerminal = methodCall.GetTerminal(inputNames.First());

                // Under must-call-parent, a correctly thralled dynamic dispatch output is
                // re-seeded at the call's output. HandleDataAccessorIndicator then sees a
                // MethodCall source and sets needsCallParentThralling.
                if (isCallParentThralledCorrectly && isMustCallParentSet
                    && methodCall.GetParameterInfo(firstInputTerminal).IsDynamicDispatchInputParameter()
                    && methodCall.GetParameterInfo(outputTerminal).IsDynamicDispatchOutputParameter())
                {
                    _currentTerminalDictionary[outputTerminal] = new ThrallEntry(outputTerminal);
                }
                else
                {
                    // Otherwise the output merges the entries of every input named for it in the
                    // callee's map.
                    PropagateThrallInfo(inputNames.Select(name => methodCall.GetTerminal(name)), outputTerminal);
                }
            }
        }
    }

    /// <inheritdoc />
    protected override void VisitPropertyNode(PropertyNode propertyNode)
    {
        // The instance passes unchanged from the property node's input to its output.
        if (propertyNode.HasInstanceTerminals)
        {
            PropagateThrallInfo(propertyNode.InstanceInTerminal, propertyNode.InstanceOutTerminal);
        }
    }

    /// <inheritdoc />
    protected override void VisitSelectPrimitive(SelectPrimitive selectPrimitive)
    {
        // Either value may emerge from the select, so both are merged.
        var valueTerminals = new Terminal[] { selectPrimitive.TrueValueTerminal, selectPrimitive.FalseValueTerminal };
        PropagateThrallInfo(valueTerminals, selectPrimitive.OutputTerminal);
    }

    /// <inheritdoc />
    protected override void VisitMaxAndMinPrimitive(MaxAndMinPrimitive maxAndMinPrimitive)
    {
        // Either output may be any input, so each output merges every input entry.
        PropagateThrallInfo(maxAndMinPrimitive.InputTerminals, maxAndMinPrimitive.MaxValueTerminal);
        PropagateThrallInfo(maxAndMinPrimitive.InputTerminals, maxAndMinPrimitive.MinValueTerminal);
    }

    /// <inheritdoc />
    protected override void VisitPreserveRunTimeClassPrimitive(PreserveRunTimeClassPrimitive preserveRunTimeClassPrimitive)
    {
        // The object output is tied to the type terminal's entry, not to an object input.
        PropagateThrallInfo(preserveRunTimeClassPrimitive.TypeTerminal, preserveRunTimeClassPrimitive.ObjectOutTerminal);
    }

    /// <inheritdoc />
    protected override void VisitToMoreGenericClassPrimitive(ToMoreGenericClassPrimitive toMoreGenericClassPrimitive)
    {
        // A cast to a more generic class keeps the same object, so the entry is copied.
        PropagateThrallInfo(toMoreGenericClassPrimitive.ReferenceInTerminal, toMoreGenericClassPrimitive.ReferenceOutTerminal);
    }

    /// <inheritdoc />
    protected override void VisitToMoreSpecificClassPrimitive(ToMoreSpecificClassPrimitive toMoreSpecificClassPrimitive)
    {
        if (!IsTypeAcceptableForThralling(toMoreSpecificClassPrimitive.ReferenceInTerminal.DataType))
        {
            return;
        }

        // When the error input is wired, the output is not tracked at all.
        if (toMoreSpecificClassPrimitive.ErrorInTerminal.IsConnected)
        {
            return;
        }

        if (_currentTerminalDictionary.TryGetValue(toMoreSpecificClassPrimitive.ReferenceInTerminal, out ThrallEntry? thrallEntry)
            && toMoreSpecificClassPrimitive.TypeTerminal.IsConnected
            && toMoreSpecificClassPrimitive.ReferenceOutTerminal.IsConnected
            && thrallEntry.AllTerminalSources.All(t => t is not null))
        {
            ValriTor targetType = toMoreSpecificClassPrimitive.TypeTerminal.DataType;
            // All sources are non-null here; an entry with a null merge source is not tied to
            // inputs and is not passed on.
            ValriTor commonAncestorType = thrallEntry.AllTerminalSources.Select(t => t.DataType).GetClosestCommonAncestorClass();

            // The entry passes only when the target type equals the sources' closest common
            // ancestor class or is a superclass of it. For example, sources of types B and C that
            // both derive from A pass when the target is A, but not when it is B.
            if (targetType.Equals(commonAncestorType) || targetType.IsSuperclassOf(commonAncestorType))
            {
                _currentTerminalDictionary[toMoreSpecificClassPrimitive.ReferenceOutTerminal] = thrallEntry;
            }
        }
    }

    /// <summary>
    /// Outlined roots never thrall. Otherwise there must be a thrallable connector-pane input
    /// together with either a thrallable output or dynamic dispatch. Failing that, any read poser
    /// of thrallable type anywhere in the diagram is enough, since write poser checks need the
    /// walk.
    /// </summary>
    private static bool VerifyThatThrallingCouldHappen(DfirRoot dfirRoot)
    {
        if (DfirRootOutliner.IsOutlinedDfirRoot(dfirRoot))
        {
            return false;
        }

        bool hasThrallableInput = false;
        bool hasThrallableOutput = false;
        foreach (DataItem dataItem in dfirRoot.DataItems.Where(d => d.IsOnConnectorPane && IsTypeAcceptableForThralling(d.DataType)))
        {
            hasThrallableInput |= dataItem.IsInput;
            hasThrallableOutput |= dataItem.IsOutput;
        }

        if (hasThrallableInput && (hasThrallableOutput || dfirRoot.IsDynamicDispatch))
        {
            return true;
        }

        return dfirRoot.BlockDiagram.GetAllNodes()
            .OfType<DataValueReferenceReadPoser>()
            .Any(r => IsTypeAcceptableForThralling(r.GetInnerTerminal(0, 0).DataType));
    }

    /// <summary>
    /// Visits input border nodes first, so inner terminals have entries before the diagram is
    /// walked.
    /// </summary>
    private void VisitInputBorderNodes(Structure structure)
    {
        foreach (BorderNode borderNode in structure.BorderNodes.Where(BorderNode.IsInput))
        {
            borderNode.AcceptVisitor(this);
        }
    }

    /// <summary>
    /// Visits output border nodes after the diagram, so their outer terminals can use the finished
    /// inner entries.
    /// </summary>
    private void VisitOutputBorderNodes(Structure structure)
    {
        foreach (BorderNode borderNode in structure.BorderNodes.Where(BorderNode.IsOutput))
        {
            borderNode.AcceptVisitor(this);
        }
    }

    /// <summary>
    /// Single-input pass-through: the input's type is checked, the same entry object is shared, and
    /// an unconnected output gets nothing.
    /// </summary>
    private void PropagateThrallInfo(Terminal inputTerminal, Terminal outputTerminal)
    {
        if (!IsTypeAcceptableForThralling(inputTerminal.DataType))
        {
            return;
        }

        if (_currentTerminalDictionary.TryGetValue(inputTerminal, out ThrallEntry? thrallEntry) && outputTerminal.IsConnected)
        {
            _currentTerminalDictionary[outputTerminal] = thrallEntry;
        }
    }

    /// <summary>
    /// Multi-input merge: here the output's type is checked instead. Untracked inputs add null
    /// merges, and the entry is written only if at least one input was tracked.
    /// </summary>
    private void PropagateThrallInfo(IEnumerable<Terminal> inputTerminals, Terminal outputTerminal)
    {
        if (!IsTypeAcceptableForThralling(outputTerminal.DataType))
        {
            return;
        }

        bool hasAnyThrallEntry = false;
        var builder = new ThrallEntryBuilder(outputTerminal);
        foreach (Terminal inputTerminal in inputTerminals)
        {
            hasAnyThrallEntry |= _currentTerminalDictionary.TryGetValue(inputTerminal, out ThrallEntry? thrallEntry);
            builder.CombineThrallEntry(thrallEntry);
        }

        if (hasAnyThrallEntry)
        {
            _currentTerminalDictionary[outputTerminal] = builder.CreateThrallEntry();
        }
    }

    /// <summary>
    /// Only unsealed classes qualify; sealed or non-class types are never tracked.
    /// </summary>
    private static bool IsTypeAcceptableForThralling(ValriTor type)
    {
        return type.IsClass() && !type.GetIsSealed();
    }

    /// <summary>
    /// A data accessor is top-level when its ParentNode is the root's block diagram itself.
    /// </summary>
    private static bool IsDataAccessorInsideStructure(DataAccessor dataAccessor)
    {
        return !ReferenceEquals(dataAccessor.ParentNode, dataAccessor.DfirRoot.BlockDiagram);
    }

    /// <summary>
    /// Records the possible origins of the object on one terminal. PrimarySourceTerminal is never
    /// null, and a null merge list means a single unmerged path. It keeps whatever list reference
    /// the builder passes in.
    /// </summary>
    private sealed class ThrallEntry
    {
        public readonly Terminal PrimarySourceTerminal;

        private readonly List<ThrallMergeEntry>? _mergeEntries;

        public ThrallEntry(Terminal sourceTerminal)
            : this(sourceTerminal, null)
        {
        }

        public ThrallEntry(Terminal sourceTerminal, List<ThrallMergeEntry>? mergeEntries)
        {
            Verifier.Verify(sourceTerminal is not null, ExceptionGenerator.ArgumentNull, "There should always be a non null PrimarySourceTerminal");

            this.PrimarySourceTerminal = sourceTerminal;
            this._mergeEntries = mergeEntries;
        }

        /// <summary>
        /// A null list reads as empty.
        /// </summary>
        public IEnumerable<ThrallMergeEntry> MergeEntries => this._mergeEntries.ToSafeEnumerable();

        /// <summary>
        /// Gets all of the terminals that this thrall entry might have as sources.
        /// </summary>
        /// <remarks>
        /// Easily could have duplicates, meaning that the same terminal is represented twice.
        /// </remarks>
        public IEnumerable<Terminal> AllTerminalSources
        {
            get
            {
                yield return this.PrimarySourceTerminal;

                foreach (var mergeThrallEntry in MergeEntries)
                {
                    yield return mergeThrallEntry.SecondarySourceTerminal;
                }
            }
        }

        /// <summary>
        /// Gets all of the left shift registers that this thrall entry might have as sources.
        /// </summary>
        public IEnumerable<LeftShiftRegister> LeftShiftRegisterSources
        {
            get
            {
                // Null secondary sources are dropped before their parent nodes are examined.
                IEnumerable<Node> nodes = AllTerminalSources.Where(t => t is not null).Select(terminal => terminal.ParentNode);
                return nodes.OfType<LeftShiftRegister>();
            }
        }

        /// <summary>
        /// Returns the left shift registers on this thrall entry for the specified <paramref name="structure"/>.
        /// </summary>
        /// <param name="structure">Structure The structure the left shift registers need to be part of</param>
        public IEnumerable<LeftShiftRegister> GetLeftShiftRegisterSourcesOnStructure(Structure structure)
        {
            return this.LeftShiftRegisterSources.Where(
                leftShiftRegister => ReferenceEquals(leftShiftRegister.ParentStructure, structure));
        }

        /// <summary>
        /// Determines whether this thrall entry consists of just a dynamic dispatch input and no merges.
        /// </summary>
        public bool IsDynamicDispatchTheOnlySource
        {
            get
            {
                // A merge list that exists but is empty still makes this false, because only a
                // null list counts.
                if (this.PrimarySourceTerminal.ParentNode is DataAccessor dataAccessor)
                {
                    return dataAccessor.DataItem.IsDynamicDispatchInput
                        && this._mergeEntries is null;
                }

                return false;
            }
        }

        public Terminal? GetBadDynamicDispatchMergeTerminal()
        {
            static bool IsBadMergeTerminal(Terminal? terminal)
                => terminal?.ParentNode is DataAccessor dataAccessor
                && dataAccessor.DataItem.IsDynamicDispatchInput;

            return this.FindBadMergeTerminal(IsBadMergeTerminal);
        }

        public Terminal? GetBadReadPoserMergeTerminal(DataValueReferenceReadPoser targetReadPoser)
        {
            bool IsBadMergeTerminal(Terminal? terminal)
                => terminal?.ParentNode is DataValueReferenceReadPoser readPoser
                && ReferenceEquals(readPoser, targetReadPoser);

            return this.FindBadMergeTerminal(IsBadMergeTerminal);
        }

        /// <summary>
        /// When the primary source is the bad one, the first merge entry's terminal is blamed, and
        /// First requires at least one merge. Otherwise the first merge whose secondary source is
        /// bad is returned, or null if none is.
        /// </summary>
        private Terminal? FindBadMergeTerminal(Predicate<Terminal?> isBadMergeTerminal)
        {
            if (isBadMergeTerminal(this.PrimarySourceTerminal))
            {
                return this.MergeEntries.First().MergeTerminal;
            }

            foreach (ThrallMergeEntry mergeEntry in this.MergeEntries)
            {
                if (mergeEntry.SecondarySourceTerminal is not null && isBadMergeTerminal(mergeEntry.SecondarySourceTerminal))
                {
                    return mergeEntry.MergeTerminal;
                }
            }

            return null;
        }
    }

    /// <summary>
    /// Represents a thrall connection that is made by a merge node as there is > 1 source.
    /// </summary>
    private readonly struct ThrallMergeEntry : IEquatable<ThrallMergeEntry>
    {
        private readonly Terminal _mergeTerminal;
        private readonly Terminal? _secondarySourceTerminal;

        /// <summary>
        /// A null secondary source stands for a branch that had no tracked origin at this merge.
        /// </summary>
        public ThrallMergeEntry(Terminal mergeTerminal, Terminal? secondarySourceTerminal)
        {
            Verifier.Verify(mergeTerminal is not null, ExceptionGenerator.ArgumentNull, "mergeTerminal cannot be null");
            this._mergeTerminal = mergeTerminal;
            this._secondarySourceTerminal = secondarySourceTerminal;
        }

        public Terminal MergeTerminal
        {
            get
            {
                return this._mergeTerminal;
            }
        }

        public Terminal? SecondarySourceTerminal
        {
            get
            {
                return this._secondarySourceTerminal;
            }
        }

        /// <inheritdoc />
        public bool Equals(ThrallMergeEntry other)
        {
            // Both terminals are compared by reference, and two null secondary sources count as
            // equal.
            return ReferenceEquals(other.MergeTerminal, this.MergeTerminal)
                    && ReferenceEquals(other.SecondarySourceTerminal, this.SecondarySourceTerminal);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // A null secondary source leaves the hash as the merge terminal's hash alone.
            int hashCode = this.MergeTerminal.GetHashCode();

            if (this.SecondarySourceTerminal is not null)
            {
                hashCode = HashCodeHelper.CombineHashCodes(hashCode, this.SecondarySourceTerminal.GetHashCode());
            }

            return hashCode;
        }
    }

    /// <summary>
    /// Accumulates one primary source plus merge entries without repeating a source, then produces
    /// a ThrallEntry. The entry it creates holds the builder's own list.
    /// </summary>
    private sealed class ThrallEntryBuilder
    {
        private readonly Terminal _targetTerminal;
        private readonly bool _createHasNotBeenCalled = true;
        private Terminal? _primarySourceTerminal;
        private List<ThrallMergeEntry>? _mergeEntries;

        /// <summary>
        /// Each supplied entry is combined in order at the target terminal, so the first non-null
        /// one supplies the primary.
        /// </summary>
        public ThrallEntryBuilder(Terminal targetTerminal, params ThrallEntry?[] thrallEntriesToCombine)
        {
            targetTerminal.VerifyArgumentIsNotNull(nameof(targetTerminal));
            this._targetTerminal = targetTerminal;

            this._primarySourceTerminal = null;
            this._mergeEntries = null;

            foreach (ThrallEntry? thrallEntry in thrallEntriesToCombine)
            {
                this.CombineThrallEntry(thrallEntry);
            }
        }

        public void CombineThrallEntry(ThrallEntry? thrallEntry)
        {
            this.CombineThrallEntry(thrallEntry, this._targetTerminal);
        }

        /// <summary>
        /// The first non-null entry sets the primary, and later entries add their primary as a
        /// merge at mergeTerminal; their existing merges are appended too. For example, combining a
        /// (no merges) then b with merges [(m,c)] at target t gives primary a and merges
        /// [(t,b),(m,c)]. A null entry adds (mergeTerminal, null).
        /// </summary>
        public void CombineThrallEntry(ThrallEntry? thrallEntry, Terminal mergeTerminal)
        {
            Verifier.Verify(this._createHasNotBeenCalled, ExceptionGenerator.InvalidOperation, "Can't modify the builder after create has been called.");

            if (thrallEntry is null)
            {
                this.AddMergeEntry(new ThrallMergeEntry(mergeTerminal, null));
                return;
            }

            if (this._primarySourceTerminal is null)
            {
                this._primarySourceTerminal = thrallEntry.PrimarySourceTerminal;
            }
            else
            {
                this.AddMergeEntry(new ThrallMergeEntry(mergeTerminal, thrallEntry.PrimarySourceTerminal));
            }

            this.AddMergeEntries(thrallEntry.MergeEntries);
        }

        /// <summary>
        /// Substitutes a left shift register inner terminal, wherever it appears as a source, with
        /// the replacement entry's primary. If anything changed, the replacement's merges are then
        /// appended.
        /// </summary>
        public void ReplaceLeftShiftRegisterSource(Terminal leftShiftRegisterInnerTerminal, ThrallEntry replaceThrallEntry)
        {
            Verifier.Verify(this._createHasNotBeenCalled, ExceptionGenerator.InvalidOperation, "Can't modify the builder after create has been called.");

            bool hasThrallEntryChanged = false;

            if (ReferenceEquals(this._primarySourceTerminal, leftShiftRegisterInnerTerminal))
            {
                this._primarySourceTerminal = replaceThrallEntry.PrimarySourceTerminal;

                // After the primary changes, merges that now repeat it are removed.
                _mergeEntries?.RemoveWhere(e => ReferenceEquals(e.SecondarySourceTerminal, this._primarySourceTerminal));

                hasThrallEntryChanged = true;
            }

            // The Any check guards against a null merge list before the loop indexes it.
            if (this._mergeEntries!.ToSafeEnumerable().Any())
            {
                // The list is walked backwards so that RemoveAt does not shift entries that have
                // not been examined yet.
                for (int i = this._mergeEntries!.Count - 1; i >= 0; i--)
                {
                    ThrallMergeEntry mergeEntry = this._mergeEntries![i];
                    if (ReferenceEquals(mergeEntry.SecondarySourceTerminal, leftShiftRegisterInnerTerminal))
                    {
                        hasThrallEntryChanged = true;
                        // If the replacement equals the primary, the merge would repeat it, so the
                        // merge is removed instead of rewritten.
                        if (ReferenceEquals(this._primarySourceTerminal, replaceThrallEntry.PrimarySourceTerminal))
                        {
                            _mergeEntries.RemoveAt(i);
                        }
                        else
                        {
                            this._mergeEntries[i] = new ThrallMergeEntry(mergeEntry.MergeTerminal, replaceThrallEntry.PrimarySourceTerminal);
                        }
                    }
                }
            }

            if (hasThrallEntryChanged)
            {
                this.AddMergeEntries(replaceThrallEntry.MergeEntries);
            }
        }

        /// <summary>
        /// A null terminal never matches the primary but does match an existing null merge, so at
        /// most one null merge is kept.
        /// </summary>
        private bool IsThisTerminalAlreadyASource(Terminal? terminal)
        {
            if (terminal is not null && ReferenceEquals(this._primarySourceTerminal, terminal))
            {
                return true;
            }

            if (this._mergeEntries is not null)
            {
                foreach (ThrallMergeEntry entry in this._mergeEntries)
                {
                    if (ReferenceEquals(entry.SecondarySourceTerminal, terminal))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public ThrallEntry CreateThrallEntry()
        {
            // This throws when every combined entry was null, because a primary source is then
            // never set.
            Verifier.Verify(this._primarySourceTerminal is not null, ExceptionGenerator.InvalidOperation, "We must have a primary source to create a ThrallEntry!");
            return new ThrallEntry(this._primarySourceTerminal, this._mergeEntries);
        }

        private void AddMergeEntry(ThrallMergeEntry newMergeEntry)
        {
            // Deduplicates by secondary source only, so a second merge of the same source at a
            // different merge terminal is dropped.
            if (this.IsThisTerminalAlreadyASource(newMergeEntry.SecondarySourceTerminal))
            {
                return;
            }

            this._mergeEntries = this._mergeEntries ?? new List<ThrallMergeEntry>();

            this._mergeEntries.Add(newMergeEntry);
        }

        private void AddMergeEntries(IEnumerable<ThrallMergeEntry>? mergeEntries)
        {
            if (mergeEntries is null)
            {
                return;
            }

            foreach (ThrallMergeEntry mergeEntry in mergeEntries)
            {
                this.AddMergeEntry(mergeEntry);
            }
        }
    }

    /// <summary>
    /// The cached answer to whether a loop's body is known to run, which decides whether values can
    /// bypass the loop.
    /// </summary>
    private enum LoopIterationCategory
    {
        WillIterateAtLeastOnce,
        MightHaveZeroIterations,
    }

    /// <summary>
    /// Tallies Call Parent call sites for the must-call-parent checks in VisitDfirRoot.
    /// </summary>
    private sealed class CallParentState
    {
        /// <summary>
        /// Whether or not the Call Parent call site represents an unconditional call.
        /// </summary>
        /// <param name="satisfiesMustCallParent">Whether the call site is on the block diagram and takes the dynamic dispatch input as its instance</param>
        public void CallsParentMethod(bool satisfiesMustCallParent)
        {
            // Every site counts, whatever its location or instance wiring.
            this.TotalCallParentCount += 1;

            if (satisfiesMustCallParent)
            {
                this.CallsThatSatisfyMustCallParentCount += 1;
            }
        }

        /// <summary>
        /// The total number of call parent call sites in the override, regardless of location and instance value.
        /// </summary>
        public int TotalCallParentCount { get; private set; }

        /// <summary>
        /// The number of call parent call sites in the override that represent an unconditional call.
        /// </summary>
        public int CallsThatSatisfyMustCallParentCount { get; private set; }
    }
}
