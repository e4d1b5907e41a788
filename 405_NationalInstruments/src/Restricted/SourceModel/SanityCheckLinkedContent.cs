/*
 * Compares two linked content hierarchies that should mirror each other and reports where they
 * differ, but only in debug or test runs while the manual linked-context synchronization toggle is
 * off. The two entry points gather differences into a shared list of (original, linked, message)
 * tuples, then pass that list to one Log.Assert whose message dumps both identifier dictionaries
 * and recent undo history. SanityCheck compares the identifier dictionaries and the wires with
 * their terminals. SanityCheckHierarchy compares the dictionaries and the breadth-first order of
 * linkable elements. Both then report differing maximum object ids and compare the number of user
 * transactions on each undo stack.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Text;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// A collection of methods to help diagnose linked-content synchronization issues.
    /// In order to keep the performance impact minimal, these methods only run in debug or test code.
    /// </summary>
    [ExcludeFromCodeCoverage]
    static internal class SanityCheckLinkedContent
    {
        /// <summary>
        /// Checks the structural integrity of the content hierarchies (assumed to be of the same type) 
        /// rooted at <paramref name="rootElement"/> and <paramref name="linkedRootElement"/>.
        /// Asserts if the hierarchies' integrity is compromised.
        /// </summary>
        /// <param name="rootElement">The root of the first hierarchy to check.</param>
        /// <param name="linkedRootElement">The root of the second hierarchy to check.</param>
        internal static void SanityCheck(Element rootElement, Element linkedRootElement)
        {
            // Both conditions must hold or the method returns with no work done, so release runs
            // and toggle-on runs skip the check entirely.
            if (GlobalTestingState.IsDebugOrTestCode && !TransactionManagerToggles.EnableManualLinkedContextSynchronizationIncompleteFeature)
            {
                // The read locks on both models are held for the whole check, so neither hierarchy
                // can be edited while the two are compared.
                using (rootElement.AcquireModelReadLock())
                using (linkedRootElement.AcquireModelReadLock())
                {
                    // Each entry holds the original-side object, the linked-side object and a
                    // message; either object may be null when a difference exists on only one
                    // side.
                    var insanities = new List<Tuple<object, object, string>>();
                    try
                    {
                        // The wiring check also runs the dictionary comparison first, so
                        // dictionary differences appear in the same list as the wire differences.
                        SanityCheckWiring(rootElement, linkedRootElement, insanities);

                        // The message argument is built before Assert runs; when the list is
                        // empty, GetErrorStringForInsanities returns an empty string without
                        // reading the envoys or the undo stacks.
                        Log.Assert(2959488610, !insanities.Any(), GetErrorStringForInsanities(rootElement, linkedRootElement, insanities));

                        // A differing maximum unique object id is reported on its own through
                        // ReportError rather than being added to the list of differences.
                        if (rootElement.TransactionRecruiter.IdentifierDictionary.MaxUniqueObjectId != linkedRootElement.TransactionRecruiter.IdentifierDictionary.MaxUniqueObjectId)
                        {
                            Log.ReportError(4220749800, GetErrorStringForDifferentMaxId(rootElement, linkedRootElement));
                        }

                        // The undo stack comparison asserts by itself and does not use the list of
                        // differences.
                        SanityCheckUndoStacks(rootElement, linkedRootElement);
                    }
                    // If we get NullRefs or other exceptions, this is probably just an artifact of the sanity check itself.
                    // Don't allow these exceptions to terminate the execution.
                    catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Checks the hierarchy (Not the entire dictionary) for possible errors.
        /// </summary>
        /// <param name="rootElement">Root of the hierarchy that will be used to compare.</param>
        /// <param name="linkedRootElement">Linked hierarchy that will be used for comparison.</param>
        internal static void SanityCheckHierarchy(Element rootElement, Element linkedRootElement)
        {
            // Unlike SanityCheck, this entry point takes no read locks of its own; only the
            // dictionary comparison inside it locks both models.
            if (GlobalTestingState.IsDebugOrTestCode && !TransactionManagerToggles.EnableManualLinkedContextSynchronizationIncompleteFeature)
            {
                var insanities = new List<Tuple<object, object, string>>();
                try
                {
                    // Calls the private three-argument overload, which does the dictionary and
                    // hierarchy comparisons.
                    SanityCheckHierarchy(rootElement, linkedRootElement, insanities);
                    // The message is built before the assert, and an empty list yields an empty
                    // message.
                    Log.Assert(1329549179, !insanities.Any(), GetErrorStringForInsanities(rootElement, linkedRootElement, insanities));
                    if (rootElement.TransactionRecruiter.IdentifierDictionary.MaxUniqueObjectId != linkedRootElement.TransactionRecruiter.IdentifierDictionary.MaxUniqueObjectId)
                    {
                        Log.ReportError(3518618350, GetErrorStringForDifferentMaxId(rootElement, linkedRootElement));
                    }

                    SanityCheckUndoStacks(rootElement, linkedRootElement);
                }
                // If we get NullRefs or other exceptions, this is probably just an artifact of the sanity check itself.
                // Don't allow these exceptions to terminate the execution.
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                }
            }
        }

        /// <summary>
        /// Compares the dictionaries, then walks both hierarchies breadth first and compares the
        /// elements pair by pair by position, so the comparison expects both sides to have the same
        /// shape and the same child order.
        /// </summary>
        private static void SanityCheckHierarchy(Element originalRootElement, Element linkedRootElement, List<Tuple<object, object, string>> insanities)
        {
            // Check the dictionary to make sure there aren't any mismatches or content in one but not the other.
            SanityCheckDictionary(originalRootElement, linkedRootElement, insanities, false);

            // The lazy breadth-first sequences are turned into lists so they can be counted and
            // indexed.
            var hierarchy1List = GetLinkableDescendantsBreadthFirst(originalRootElement).ToList();
            var hierarchy2List = GetLinkableDescendantsBreadthFirst(linkedRootElement).ToList();

            if (hierarchy1List.Count != hierarchy2List.Count)
            {
                // The two whole lists are stored as the compared objects, so the message shows the
                // list type names instead of element ids.
                insanities.Add(Tuple.Create(hierarchy1List as object, hierarchy2List as object, "Hierarchies contain different number of elements"));
            }

            // The loop stops at the shorter list and still compares the common prefix. After one
            // extra element every later pair is shifted: original [A, B, C] against linked [A, C]
            // compares B with C at index 1.
            for (int i1 = 0, i2 = 0; i1 < hierarchy1List.Count && i2 < hierarchy2List.Count; i1++, i2++)
            {
                var item1 = hierarchy1List[i1];
                var item2 = hierarchy2List[i2];

                // Two elements of different types still count as matching when both belong to the
                // same overload group; a type mismatch skips the identifier check for that pair.
                if (item1.GetType() != item2.GetType() && !Node.AreFromSameOverloadGroup(item1 as Node, item2 as Node))
                {
                    insanities.Add(Tuple.Create(item1 as object, item2 as object, "Elements at the same location in the component hierarchy are of different types"));
                    continue;
                }

                Content content1 = item1 as Content;
                Content content2 = item2 as Content;

                if (content1 != null)
                {
                    var contentId1 = content1.TerminalOrContentId;
                    var contentId2 = content2.TerminalOrContentId;
                    // The static Equals is used, so the identifiers are compared by value and two
                    // null identifiers count as equal.
                    if (!Equals(contentId1, contentId2))
                    {
                        insanities.Add(Tuple.Create(content1 as object, content2 as object, "Content at the same location in the component hierarchy has differing identifiers"));
                    }
                }
            }
        }

        /// <summary>
        /// The queue starts with the direct children, so the root itself is never yielded. The
        /// method is an iterator, so the walk only runs as the caller enumerates; the capacity of
        /// 100 only sizes the queue at the start.
        /// </summary>
        private static IEnumerable<Element> GetLinkableDescendantsBreadthFirst(Element element)
        {
            var q = new Queue<Element>(100);
            foreach (Element child in element.Components)
            {
                q.Enqueue(child);
            }
            while (q.Count > 0)
            {
                Element current = q.Dequeue();

                bool isWire = current is Wire;
                bool isTerminal = current is Terminal;
                // Transaction system owners are treated like wires: they are not yielded and their
                // children are not visited.
                bool isTransactionSystem = current is ITransactionSystemOwner;

                // Wires, terminals, and transaction systems are not reported.
                if (!isWire && !isTerminal && !isTransactionSystem)
                {
                    yield return current;
                }

                // Terminals are not yielded, but their children are still visited. Qualified
                // sources are yielded, but their contents are not visited.
                bool shouldRecursInto = !isWire && !(current is Linking.IQualifiedSource) && !isTransactionSystem;
                if (shouldRecursInto)
                {
                    foreach (Element child in current.Components)
                    {
                        q.Enqueue(child);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the message for differing maximum ids and names both envoys when both are
        /// present.
        /// </summary>
        private static string GetErrorStringForDifferentMaxId(Element original, Element linked)
        {
            var originalEnvoy = original.ElementServices.ReferencingEnvoy;
            var linkedEnvoy = linked.ElementServices.ReferencingEnvoy;

            // Without a referencing envoy on either side no qualified name can be built, so a
            // generic message is returned.
            if (originalEnvoy == null || linkedEnvoy == null)
            {
                return @"Max Ids of linked dictionaries aren't the same";
            }

            QualifiedName originalPath = originalEnvoy.MakeAbsoluteQualifiedName();
            QualifiedName linkedPath = linkedEnvoy.MakeAbsoluteQualifiedName();
            return string.Format(CultureInfo.InvariantCulture,
                @"Max Ids of linked dictionaries between {0} and {1} aren't the same", originalPath, linkedPath);
        }

        /// <summary>
        /// Builds the assert message: a header, one line per difference, both identifier
        /// dictionaries formatted in full, then the recent undo history of each side.
        /// </summary>
        private static string GetErrorStringForInsanities(Element original, Element linked, IEnumerable<Tuple<object, object, string>> insanities)
        {
            if (!insanities.Any())
            {
                return @"";
            }

            var originalEnvoy = original.ElementServices.ReferencingEnvoy;
            var linkedEnvoy = linked.ElementServices.ReferencingEnvoy;

            var builder = new StringBuilder();
            // These names stay empty when an envoy is missing, so the dictionary headers further
            // down then carry no name.
            string originalEnvoyName = string.Empty;
            string linkedEnvoyName = string.Empty;

            if (originalEnvoy == null || linkedEnvoy == null)
            {
                builder.AppendLine("SanityCheckLinkedContent failed:");
            }
            else
            {
                originalEnvoyName = originalEnvoy.MakeAbsoluteQualifiedName().ToString();
                linkedEnvoyName = linkedEnvoy.MakeAbsoluteQualifiedName().ToString();
                builder.AppendFormat(CultureInfo.InvariantCulture, "SanityCheckLinkedContent between {0} and {1} failed:", originalEnvoyName, linkedEnvoyName).AppendLine();
            }

            foreach (var insanity in insanities)
            {
                // Each difference ends with a literal newline rather than AppendLine, so these
                // lines use a plain line feed no matter what the platform newline is.
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0} <-> {1}, {2}\n",
                    IdentifierStringForObject(insanity.Item1),
                    IdentifierStringForObject(insanity.Item2),
                    insanity.Item3);
            }
            builder.AppendLine();
            builder.AppendLine().Append(@"Original Dictionary - ").AppendLine(originalEnvoyName);
            builder.AppendLine(original.TransactionRecruiter.IdentifierDictionary.AsFormattedString);
            builder.AppendLine().Append(@"Linked Dictionary - ").AppendLine(linkedEnvoyName);
            builder.AppendLine(linked.TransactionRecruiter.IdentifierDictionary.AsFormattedString);
            builder.AppendLine();
            AddUndoStackInfo(builder, original);
            builder.AppendLine();
            AddUndoStackInfo(builder, linked);
            builder.AppendLine();

            return builder.ToString();
        }

        /// <summary>
        /// Scans the undo list from the newest entry down to find the second most recent
        /// transaction with ShouldPropagate set, and prints from that index to the end. With a
        /// count of 5 and propagating entries at 4 and 1, index 4 sets done and index 1 becomes
        /// firstIndex, so entries 1 through 4 are printed. With fewer than two propagating entries,
        /// firstIndex stays 0 and the whole stack is printed.
        /// </summary>
        private static void AddUndoStackInfo(StringBuilder builder, Element element)
        {
            var transactionManager = element.TransactionManager as TransactionManager;
            bool done = false;
            int firstIndex = 0;
            int lastIndex = transactionManager.UndoList.Count;
            for (int i = lastIndex - 1; i >= 0; --i)
            {
                if (transactionManager.UndoList[i].ShouldPropagate)
                {
                    if (done)
                    {
                        firstIndex = i;
                        break;
                    }
                    done = true;
                }
            }
            transactionManager.PrintUndoStack(builder, firstIndex, lastIndex);
            builder.AppendLine();
        }

        /// <summary>
        /// Returns the type name, and for content also appends its identifier, for example "Wire
        /// (Id = 12)". A null item gives null, which string formatting writes as empty text.
        /// </summary>
        private static string IdentifierStringForObject(object item)
        {
            if (item == null) return null;

            string itemString = item.GetType().Name;
            Content itemAsContent = item as Content;
            if (itemAsContent != null)
            {
                itemString = itemString + " (Id = " + itemAsContent.TerminalOrContentId + ")";
            }
            return itemString;
        }

        /// <summary>
        /// Adds an entry only when the condition is false. Most callers pass a literal false to
        /// record a difference always; the docking check passes a computed condition.
        /// </summary>
        private static void ReportInsanity(bool sane, List<Tuple<object, object, string>> insanities, object element, object corresponding, string error)
        {
            if (sane)
            {
                return;
            }
            insanities.Add(new Tuple<object, object, string>(element, corresponding, error));
        }

        /// <summary>
        /// Compares the identifier dictionaries of both roots by key. It reports keys present on
        /// only one side and shared keys whose entries differ in type, unless both entries belong
        /// to the same overload group.
        /// </summary>
        private static void SanityCheckDictionary(Element rootElement, Element linkedRootElement, List<Tuple<object, object, string>> insanities, bool ignoreMissingWires)
        {
            using (rootElement.AcquireModelReadLock())
            using (linkedRootElement.AcquireModelReadLock())
            {
                // Key 0 and entries with no owner are left out, so items that have been removed
                // from the model are not compared.
                var originalDictionary = rootElement.TransactionRecruiter.IdentifierDictionary.Items.Where(e => e.Key != 0 && e.Value.Owner != null).ToDictionary(w => w.Key, w => w.Value);
                var linkedDictionary = linkedRootElement.TransactionRecruiter.IdentifierDictionary.Items.Where(e => e.Key != 0 && e.Value.Owner != null).ToDictionary(w => w.Key, w => w.Value);

                var originalKeys = originalDictionary.Keys.Where(key => key != 0).ToList();
                var linkedKeys = linkedDictionary.Keys.Where(key => key != 0).ToList();

                // Except and Intersect are set operations, so duplicate keys are treated as one.
                // All three queries are lazy and only run in the loops below.
                var extraInLinked = linkedKeys.Except(originalKeys);
                var missingInLinked = originalKeys.Except(linkedKeys);
                var mismatch = originalKeys.Intersect(linkedKeys).Where(key => originalDictionary[key].GetType() != linkedDictionary[key].GetType());

                // When ignoreMissingWires is true, wires present on only one side are not
                // reported; when it is false, they are reported like any other entry.
                foreach (var extra in extraInLinked.Where(key => !ignoreMissingWires || !(linkedDictionary[key] is Wire)))
                    ReportInsanity(false, insanities, null, linkedDictionary[extra], string.Format(CultureInfo.InvariantCulture, "Linked dictionary contains extra Content Id = {0}", extra));
                foreach (var missing in missingInLinked.Where(key => !ignoreMissingWires || !(originalDictionary[key] is Wire)))
                    ReportInsanity(false, insanities, originalDictionary[missing], null, string.Format(CultureInfo.InvariantCulture, "Linked dictionary missing Content Id = {0}", missing));

                // A shared key whose two entries differ in type is reported only when the two
                // entries are not in the same overload group, matching the rule used for the
                // hierarchy walk.
                foreach (var m in mismatch.Where(k => !Node.AreFromSameOverloadGroup(originalDictionary[k] as Node, linkedDictionary[k] as Node)))
                    ReportInsanity(false, insanities, originalDictionary[m], linkedDictionary[m], string.Format(CultureInfo.InvariantCulture, "Linked dictionary contains mismatched content for Content Id = {0}", m));
            }
        }

        /// <summary>
        /// Pairs the wires of both hierarchies by position and checks each pair for attachment,
        /// matching identifiers, consistent terminals, and matching connections and splitter
        /// docking on their terminals.
        /// </summary>
        private static void SanityCheckWiring(Element rootElement, Element linkedRootElement, List<Tuple<object, object, string>> insanities)
        {
            SanityCheckDictionary(rootElement, linkedRootElement, insanities, false);

            // Only descendants that share the root's transaction manager are visited, and only
            // wires that still have an owner are kept, so wires from other models or deleted wires
            // are not compared.
            var originalWires = rootElement.GetDescendantsBreadthFirst(e => (e.TransactionManager == rootElement.TransactionManager)).OfType<Wire>().Where(w => w.Owner != null).ToList();
            var linkedWires = linkedRootElement.GetDescendantsBreadthFirst(e => (e.TransactionManager == linkedRootElement.TransactionManager)).OfType<Wire>().Where(w => w.Owner != null).ToList();
            // sanity checks

            if (originalWires.Count != linkedWires.Count)
            {
                ReportInsanity(false, insanities, originalWires, linkedWires, @"Different wire counts!");
                // When the counts differ, no pairs are compared, because pairing the wires by
                // index would compare unrelated wires.
                return;
            }
            for (int j = 0; j < originalWires.Count; ++j)
            {
                var original = originalWires[j];
                var linked = linkedWires[j];

                // The linked hierarchy must be made of separate objects; finding the same wire
                // instance on both sides means the two definitions share state.
                if (ReferenceEquals(original, linked))
                    ReportInsanity(false, insanities, original, linked, @"Same object under different definitions!");
                // A wire counts as attached only when it has an owner, that owner has an owner,
                // and both the wire and its owner are in the Attached state.
                if ((original.Owner == null) || (original.Owner.Owner == null) || (original.State != ElementState.Attached) || (original.Owner.State != ElementState.Attached))
                    ReportInsanity(false, insanities, original, linked, @"item1 is deleted or not attached");
                if ((linked.Owner == null) || (linked.Owner.Owner == null) || (linked.State != ElementState.Attached) || (linked.Owner.State != ElementState.Attached))
                    ReportInsanity(false, insanities, original, linked, @"item2 is deleted or not attached");
                if (original.Identifier != linked.Identifier)
                    ReportInsanity(false, insanities, original, linked, @"wire.Identifier mismatch");
                // Each wire's terminals are checked on their own, so those differences are
                // recorded with a null for the other side.
                SanityCheckTerminals(original, insanities);
                SanityCheckTerminals(linked, insanities);

                // Sorting by identifier pairs the terminals by what they connect to rather than by
                // the order in which they are stored.
                var originalWireTerminals = GetSortedWireTerminals(original);
                var linkedWireTerminals = GetSortedWireTerminals(linked);

                // A terminal count mismatch is reported; the common prefix of terminals is still
                // compared and the remaining wires are still checked.
                if (originalWireTerminals.Count != linkedWireTerminals.Count)
                {
                    ReportInsanity(false, insanities, original, linked, @"Different wire terminal counts!");
                }

                // As in the hierarchy walk, a terminal count mismatch is reported but the shorter
                // common prefix is still compared.
                var count = Math.Min(originalWireTerminals.Count, linkedWireTerminals.Count);
                for (int i = 0; i < count; i++)
                {
                    var originalWireTerminal = originalWireTerminals[i];
                    var linkedWireTerminal = linkedWireTerminals[i];
                    // Identical terminal objects on both sides go to an immediate assert instead
                    // of the list of differences.
                    Log.Assert(4088343256, !ReferenceEquals(originalWireTerminal, linkedWireTerminal), "bad compare");

                    if (originalWireTerminal.Connected != linkedWireTerminal.Connected)
                        ReportInsanity(false, insanities, originalWireTerminal, linkedWireTerminal, @"wireTerminal1.Connected != wireTerminal2.Connected");

                    // The docking check runs only when both terminals connect to border node
                    // terminals; any other kind of connection is skipped.
                    var originalNodeTerminal = originalWireTerminal.ConnectedTerminal as BorderNodeTerminal;
                    var linkedNodeTerminal = linkedWireTerminal.ConnectedTerminal as BorderNodeTerminal;
                    if (originalNodeTerminal != null && linkedNodeTerminal != null)
                    {
                        var originalBorderNode = originalNodeTerminal.BorderNode;
                        var linkedBorderNode = linkedNodeTerminal.BorderNode;
                        bool isSplitter1 = originalBorderNode.Docking == BorderNodeDocking.HorizontalSplitter || originalBorderNode.Docking == BorderNodeDocking.VerticalSplitter;
                        bool isSplitter2 = linkedBorderNode.Docking == BorderNodeDocking.HorizontalSplitter || linkedBorderNode.Docking == BorderNodeDocking.VerticalSplitter;
                        // Because && binds tighter than ||, the pair passes when neither node is a
                        // splitter or when both dockings are equal. A horizontal splitter paired
                        // with a vertical splitter is reported, and so is a splitter paired with a
                        // non-splitter; two different non-splitter dockings pass.
                        ReportInsanity(isSplitter1 == false && isSplitter2 == false || originalBorderNode.Docking == linkedBorderNode.Docking, insanities, originalBorderNode, linkedBorderNode, @"Border nodes docking mismatch");
                    }
                }
            }
        }

        /// <summary>
        /// Checks each terminal of one wire: it must be owned by that wire and attached, and its
        /// joint must belong to the same wire. A connected terminal must point back to itself
        /// through its connection, and the connected terminal must have an owner with an owner.
        /// </summary>
        private static void SanityCheckTerminals(Wire wire, List<Tuple<object, object, string>> insanities)
        {
            foreach (var firstTerminal in wire.WireTerminals)
            {
                if ((firstTerminal.Owner != wire) || (firstTerminal.State != ElementState.Attached))
                {
                    ReportInsanity(false, insanities, firstTerminal, null, @"wireTerminal1 is not attached");
                }

                if (!ReferenceEquals(firstTerminal.Joint.Wire, firstTerminal.Wire))
                {
                    ReportInsanity(false, insanities, firstTerminal, null, @"wireTerminal1.Joint.Wire != wireTerminal1.Wire");
                }
                if (firstTerminal.Connected)
                {
                    // The connection must be symmetric: following ConnectedTerminal twice has to
                    // lead back to the same terminal instance.
                    if (!ReferenceEquals(firstTerminal, firstTerminal.ConnectedTerminal.ConnectedTerminal))
                    {
                        ReportInsanity(false, insanities, firstTerminal, null, @"wireTerminal1 != wireTerminal1.ConnectedTerminal.ConnectedTerminal");
                    }
                    if ((firstTerminal.ConnectedTerminal.Owner == null) || (firstTerminal.ConnectedTerminal.Owner.Owner == null))
                    {
                        ReportInsanity(false, insanities, firstTerminal, null, @"(wireTerminal1.ConnectedTerminal.Owner == null) || (wireTerminal1.ConnectedTerminal.Owner.Owner == null)");
                    }
                }
            }
        }

        /// <summary>
        /// Returns a sorted copy of the wire's terminals, so the wire's own collection is left
        /// unchanged.
        /// </summary>
        private static List<WireTerminal> GetSortedWireTerminals(Wire wire)
        {
            var sortedWireTerminals = wire.WireTerminals.ToList();

            // List.Sort is not stable, so terminals with equal keys may come out in either order
            // on each side.
            sortedWireTerminals.Sort((wt1, wt2) =>
                {
                    string wt1Identifier = wt1.TerminalIdentifier;
                    string wt2Identifier = wt2.TerminalIdentifier;

                    // Hack to get same behavior as before, even though we've removed "Fake" Border Nodes.
                    if (wt1.ConnectedWireableTerminal.Wireable is BorderNode)
                        wt1Identifier = (wt1.ConnectedWireableTerminal.Wireable as BorderNode).Identifier.IdToString();
                    // A terminal connected to a border node is keyed by the border node's
                    // identifier instead of its own terminal identifier.
                    if (wt2.ConnectedWireableTerminal.Wireable is BorderNode)
                        wt2Identifier = (wt2.ConnectedWireableTerminal.Wireable as BorderNode).Identifier.IdToString();

                    // Ordinal, case-insensitive comparison gives the same order on both sides
                    // regardless of culture.
                    return string.Compare(wt1Identifier, wt2Identifier, StringComparison.OrdinalIgnoreCase);
                });
            return sortedWireTerminals;
        }

        /// <summary>
        /// Compares only the number of transactions with purpose User or UserNonDirtying on the two
        /// undo stacks; all other transactions are left out of the count, so the stacks may differ
        /// in them freely.
        /// </summary>
        private static void SanityCheckUndoStacks(Element originalElement, Element linkedElement)
        {
            var originalTransactionManager = originalElement.TransactionManager as TransactionManager;
            var linkedTransactionManager = linkedElement.TransactionManager as TransactionManager;
            int originalUndoStackCount = originalTransactionManager.UndoList.Count(t => t.Purpose == TransactionPurpose.User
                                                                                                    || t.Purpose == TransactionPurpose.UserNonDirtying);
            int linkedUndoStackCount = linkedTransactionManager.UndoList.Count(t => t.Purpose == TransactionPurpose.User
                                                                                            || t.Purpose == TransactionPurpose.UserNonDirtying);

            if (originalUndoStackCount != linkedUndoStackCount)
            {
                var builder = new StringBuilder();
                // The message gives both counts, followed by the full undo stack of the original
                // and then of the linked side.
                builder.AppendLine(string.Format(CultureInfo.InvariantCulture, @"Size of undo stack for linked source files isn't the same.  Original = {0}, Linked = {1}", originalUndoStackCount, linkedUndoStackCount)).AppendLine();
                originalTransactionManager.PrintUndoStack(builder);
                builder.AppendLine();
                linkedTransactionManager.PrintUndoStack(builder);
                // Note that this assert may fire incorrectly if a rewind for unload is responsible for the discrepancy.
                Log.Assert(710429393, false, builder.ToString());
            }
        }
    }
}
