/*
 * Replays the net effect of a finished transaction on one element tree, the propagating root, onto
 * a linked tree that mirrors it. The constructor flattens the transaction's items and collapses
 * them into at most one ElementChange per element, kept in sequence. It then uses an
 * ownership-change tree to prune changes already covered by an added ancestor, and serializes each
 * remaining non-removal change to an XML MemoryStream. PropagateTransactionTo opens a
 * non-propagating transaction on the linked tree and renames existing terminals first. It then
 * finds each change's linked counterpart by unique identifier, terminal identifier or component
 * index and parses the stored streams into it. Nodes whose overload type or rank differ between
 * the trees are swapped for a clone, and later changes beneath them are skipped.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.SourceModel
{
	/// <summary>
	/// Holds the computed change list for the whole instance, plus per-run state
	/// (LinkedRootElement, _propagatedReplacements) that is meaningful only inside
	/// PropagateTransactionTo.
	/// </summary>
	internal class ApplyCalculatedDifferencesPropagation : ITransactionPropagationBehavior
	{
		/// <summary>
		/// The root node wraps an owner-less, hence Modified, change for the propagating root, and
		/// nested nodes record Added and Moved changes by nesting. It is set to null when no root
		/// child has children of its own, so SerializeChanges must handle null.
		/// </summary>
		private ApplyCalculatedDifferencesPropagation.OwnershipChangeTreeNode _hierarchyOfOwnershipChanges;

		/// <summary>
		/// The order of this list is the order PropagateTransactionTo applies changes; collapse
		/// steps remove entries, and CollapseAddOrModifyUnderAdd moves an entry to the end so it
		/// runs after the add that creates its linked ancestor.
		/// </summary>
		private readonly List<ApplyCalculatedDifferencesPropagation.ElementChange> _collapsedSequencedElementChanges = new List<ApplyCalculatedDifferencesPropagation.ElementChange>();

		/// <summary>
		/// Maps a propagating terminal to the identifier it had before the transaction; only the
		/// first recorded old value is kept, so chained renames A to B to C store A.
		/// </summary>
		private readonly Dictionary<WireableTerminal, string> _terminalIdentifierChanges = new Dictionary<WireableTerminal, string>();

		/// <summary>
		/// Reads the generated streams back into the linked tree; the parse tables gathered during
		/// serialization are attached to it.
		/// </summary>
		private readonly ApplyCalculatedDifferencesPropagation.LinkedContextElementParser _parser;

		/// <summary>
		/// Writes modified and moved elements one at a time.
		/// </summary>
		private readonly ApplyCalculatedDifferencesPropagation.SingleElementGenerator _elementGenerator;

		/// <summary>
		/// Writes added elements together with their descendants.
		/// </summary>
		private readonly ApplyCalculatedDifferencesPropagation.AddedElementHierarchyGenerator _elementHierarchyGenerator;

		/// <summary>
		/// Propagating elements replaced wholesale during the current run; removals, additions and
		/// modifications whose owner is in this set are skipped. Cleared at the end of each
		/// PropagateTransactionTo call.
		/// </summary>
		private readonly HashSet<Element> _propagatedReplacements = new HashSet<Element>();

		public ITransaction PropagatingTransaction
		{
			get;
		}

		public Element PropagatingRootElement
		{
			get;
		}

		/// <summary>
		/// Set only for the duration of PropagateTransactionTo and reset to null afterwards; the
		/// instance lookups use it as the linked root.
		/// </summary>
		public Element LinkedRootElement
		{
			get;
			private set;
		}

		/// <summary>
		/// Exposes the collapsed list directly, so enumeration order is application order.
		/// </summary>
		public IEnumerable<ApplyCalculatedDifferencesPropagation.ElementChange> ElementChanges
		{
			get
			{
				return this._collapsedSequencedElementChanges;
			}
		}

		/// <summary>
		/// Always null; changes are applied from collapsed ElementChange records rather than from
		/// individual transaction items.
		/// </summary>
		public TransactionItem CurrentPropagatingItem
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// All analysis and serialization happen here, once per instance. The parser and both
		/// generators must exist before ComputeElementChanges, because SerializeChanges writes with
		/// the generators and attaches their parse tables to the parser.
		/// </summary>
		internal ApplyCalculatedDifferencesPropagation(ITransaction propagatingTransaction, Element propagatingRootElement)
		{
			this._elementGenerator = new ApplyCalculatedDifferencesPropagation.SingleElementGenerator(propagatingRootElement.Host);
			this._elementHierarchyGenerator = new ApplyCalculatedDifferencesPropagation.AddedElementHierarchyGenerator(propagatingRootElement.Host);
			this.PropagatingTransaction = propagatingTransaction;
			this.PropagatingRootElement = propagatingRootElement;
			this._parser = new ApplyCalculatedDifferencesPropagation.LinkedContextElementParser(propagatingRootElement.Host);
			this.ComputeElementChanges();
		}

		/// <summary>
		/// Applies the precomputed changes to one linked tree. Each stored stream is rewound before
		/// it is parsed, and the per-run state is reset at the end.
		/// </summary>
		public void PropagateTransactionTo(Element linkedRootElement, bool discard)
		{
			ITransactionManager transactionManager = linkedRootElement.TransactionManager;
			this.LinkedRootElement = linkedRootElement;
			// The linked transaction reuses the propagating transaction's description and purpose.
			using (IActiveTransaction activeTransaction = transactionManager.BeginTransaction(this.PropagatingTransaction.Description, this.PropagatingTransaction.Purpose))
			{
				// Turned off while the replayed edits are recorded and turned back on only after
				// the commit, so this transaction is not propagated onward in the meantime.
				activeTransaction.ShouldPropagate = false;
				// Runs before any element change: counterparts of terminals are looked up by
				// terminal identifier, and the propagating terminals already carry their new
				// identifiers, so the linked terminals are renamed first for those lookups to
				// match.
				this.ApplyTerminalRemappingsForExistingTerminals(transactionManager);
				// The parser scope holds back finish-preparation work until disposal, then copies
				// the max unique object id across and refreshes dependencies of each qualified
				// source changed in place.
				using (this._parser.BeginPropagatingChangesTo(this.PropagatingRootElement, linkedRootElement))
				{
					// Changes run in collapsed sequence order; later changes may look up linked
					// elements that an earlier add created.
					foreach (ApplyCalculatedDifferencesPropagation.ElementChange current in this.ElementChanges)
					{
						switch (current.TypeOfChange)
						{
						case ApplyCalculatedDifferencesPropagation.ElementChange.ChangeType.ElementModified:
							this.PropagateElementModified(transactionManager, current);
							break;
						case ApplyCalculatedDifferencesPropagation.ElementChange.ChangeType.ElementAdded:
							this.PropagateElementAdded(transactionManager, current);
							break;
						case ApplyCalculatedDifferencesPropagation.ElementChange.ChangeType.ElementMoved:
							this.PropagateElementMoved(transactionManager, current);
							break;
						case ApplyCalculatedDifferencesPropagation.ElementChange.ChangeType.ElementRemoved:
							this.PropagateElementRemoved(transactionManager, current);
							break;
						// TypeOfChange never returns None, so none of the four owner combinations
						// reaches this branch.
						default:
							throw new InvalidOperationException("Unexpected type of component change encountered while propagating transaction");
						}
					}
				}
				((Transaction)((ActiveTransaction)activeTransaction).RealTransaction).Commit(false, false, discard);
				activeTransaction.ShouldPropagate = true;
			}
			// Compares the two hierarchies once all changes are committed.
			SanityCheckLinkedContent.SanityCheckHierarchy(this.PropagatingRootElement, linkedRootElement);
			// Per-run state is reset so a later call starts without stale replacements or a stale
			// linked root.
			this._propagatedReplacements.Clear();
			this.LinkedRootElement = null;
		}

		/// <summary>
		/// Builds a diagnostic label for exception messages and the ElementChange debugger display:
		/// the runtime type name, then the unique Id for content that uses one, otherwise the
		/// TerminalIdentifier for terminals, e.g. "TargetElement = &lt;type&gt;, TerminalId =
		/// &lt;id&gt;".
		/// </summary>
		private static string TargetElementString(Element element)
		{
			string text = string.Format(CultureInfo.InvariantCulture, "TargetElement = {0}", new object[]
			{
				element.GetType().Name
			});
			Content content = element as Content;
			if (content != null && content.UsesUniqueIdentifier)
			{
				text += string.Format(CultureInfo.InvariantCulture, ", Id = {0}", new object[]
				{
					content.Identifier.IdToString()
				});
			}
			else
			{
				Terminal terminal = element as Terminal;
				if (terminal != null)
				{
					text += string.Format(CultureInfo.InvariantCulture, ", TerminalId = {0}", new object[]
					{
						terminal.TerminalIdentifier
					});
				}
			}
			return text;
		}

		/// <summary>
		/// Removes the counterpart of a deleted element. The deleted element is detached in the
		/// propagating tree, so its recorded OldOwner and OldOwnerIndex are passed instead of its
		/// current owner, and throwIfNotAttached is false for its own unique-id lookup.
		/// </summary>
		private void PropagateElementRemoved(ITransactionManager linkedTransactionManager, ApplyCalculatedDifferencesPropagation.ElementChange propagatingDelete)
		{
			// An old owner that was replaced by a clone in this run is skipped along with its
			// children.
			if (this._propagatedReplacements.Contains(propagatingDelete.OldOwner))
			{
				return;
			}
			Element element = ApplyCalculatedDifferencesPropagation.FindCorrespondingElement(propagatingDelete.Element, propagatingDelete.OldOwner, this.PropagatingRootElement, this.LinkedRootElement, propagatingDelete.OldOwnerIndex, false);
			// A missing counterpart is tolerated only when the old owner's counterpart is a
			// replacement node; otherwise propagation fails with the element's label.
			if (element == null)
			{
				if (ApplyCalculatedDifferencesPropagation.IsReplacementNode(propagatingDelete.OldOwner, this.FindCorrespondingElement(propagatingDelete.OldOwner)))
				{
					return;
				}
				throw new LinkedContextPropagationException(string.Format(CultureInfo.InvariantCulture, LocalizationHelpers.NotLocalized("Failed to find linked Element to remove, {0}"), new object[]
				{
					ApplyCalculatedDifferencesPropagation.TargetElementString(propagatingDelete.Element)
				}), this);
			}
			else
			{
				// A counterpart with no owner is already detached and left alone, and children of
				// a replacement-node owner are not removed here.
				if (element.Owner != null && !ApplyCalculatedDifferencesPropagation.IsReplacementNode(propagatingDelete.OldOwner, element.Owner))
				{
					element.Owner.RemoveComponent(element);
				}
				return;
			}
		}

		/// <summary>
		/// Recreates an added subtree under the linked counterpart of its new owner, parsing it
		/// from the hierarchy stream produced in SerializeChanges.
		/// </summary>
		private void PropagateElementAdded(ITransactionManager linkedTransactionManager, ApplyCalculatedDifferencesPropagation.ElementChange propagatingAdd)
		{
			if (this._propagatedReplacements.Contains(propagatingAdd.NewOwner))
			{
				return;
			}
			Element element = this.FindCorrespondingElement(propagatingAdd.NewOwner);
			if (element == null)
			{
				throw new LinkedContextPropagationException(string.Format(CultureInfo.InvariantCulture, LocalizationHelpers.NotLocalized("Failed to find linked owning Element to add component under, {0}"), new object[]
				{
					ApplyCalculatedDifferencesPropagation.TargetElementString(propagatingAdd.NewOwner)
				}), this);
			}
			// Children are not added to a linked owner that differs by overload type or rank from
			// the propagating owner.
			if (ApplyCalculatedDifferencesPropagation.IsReplacementNode(propagatingAdd.NewOwner, element))
			{
				return;
			}
			// The parsed element is registered with the owner first and only then positioned, so
			// it ends up at the index it holds in the propagating owner.
			Element item = this._parser.CopyElementHierarchy(propagatingAdd, element);
			((IParsable)element).AddParsedComponent(item);
			element.MoveComponent(propagatingAdd.NewOwnerIndex, item);
		}

		/// <summary>
		/// Moves the linked counterpart. It is found through the old owner and old index because
		/// the propagating element now sits under its new owner, then inserted at the new index;
		/// property changes recorded with the move are applied afterwards.
		/// </summary>
		private void PropagateElementMoved(ITransactionManager linkedTransactionManager, ApplyCalculatedDifferencesPropagation.ElementChange propagatingMove)
		{
			Element element = ApplyCalculatedDifferencesPropagation.FindCorrespondingElement(propagatingMove.Element, propagatingMove.OldOwner, this.PropagatingRootElement, this.LinkedRootElement, propagatingMove.OldOwnerIndex, false);
			if (element == null)
			{
				throw new LinkedContextPropagationException(string.Format(CultureInfo.InvariantCulture, LocalizationHelpers.NotLocalized("Failed to find linked Element to Move, {0}"), new object[]
				{
					ApplyCalculatedDifferencesPropagation.TargetElementString(propagatingMove.Element)
				}), this);
			}
			Element element2 = this.FindCorrespondingElement(propagatingMove.NewOwner);
			if (element2 == null)
			{
				throw new LinkedContextPropagationException(string.Format(CultureInfo.InvariantCulture, LocalizationHelpers.NotLocalized("Failed to find linked owning Element to move component under, {0}"), new object[]
				{
					ApplyCalculatedDifferencesPropagation.TargetElementString(propagatingMove.NewOwner)
				}), this);
			}
			element2.InsertComponent(propagatingMove.NewOwnerIndex, element);
			this.PropagateModifiedPropertiesForElement(propagatingMove, element);
		}

		/// <summary>
		/// Applies property changes and notifications to an element whose net owner did not change.
		/// </summary>
		private void PropagateElementModified(ITransactionManager linkedTransactionManager, ApplyCalculatedDifferencesPropagation.ElementChange propagatingModification)
		{
			if (this._propagatedReplacements.Contains(propagatingModification.Element.Owner))
			{
				return;
			}
			Element element = propagatingModification.Element;
			Element element2 = this.FindCorrespondingElement(element);
			if (element2 == null)
			{
				// Some failed lookups are expected: terminals of an IQualifiedSource owner are
				// matched by identifier only and may have no counterpart, and children of a
				// replacement-node owner are skipped.
				if (ApplyCalculatedDifferencesPropagation.IsTerminalForQualifiedSource(element) || ApplyCalculatedDifferencesPropagation.IsReplacementNode(element.Owner, this.FindCorrespondingElement(element.Owner)))
				{
					return;
				}
				throw new LinkedContextPropagationException(string.Format(CultureInfo.InvariantCulture, LocalizationHelpers.NotLocalized("Failed to find linked Element to Modify, {0}"), new object[]
				{
					ApplyCalculatedDifferencesPropagation.TargetElementString(element)
				}), this);
			}
			else
			{
				this.PropagateModifiedPropertiesForElement(propagatingModification, element2);
				return;
			}
		}

		/// <summary>
		/// True only for a WireableTerminal whose owner implements IQualifiedSource;
		/// FindCorrespondingElement never falls back to position for such terminals.
		/// </summary>
		private static bool IsTerminalForQualifiedSource(Element element)
		{
			WireableTerminal wireableTerminal = element as WireableTerminal;
			return element.Owner != null && wireableTerminal != null && element.Owner is IQualifiedSource;
		}

		/// <summary>
		/// Property work happens only when the change recorded non-owner edits. Notification-only
		/// property names are enlisted on the linked element in either case, unless the early
		/// return for terminals under a replacement owner is taken.
		/// </summary>
		private void PropagateModifiedPropertiesForElement(ApplyCalculatedDifferencesPropagation.ElementChange propagatingChange, Element linkedElement)
		{
			if (propagatingChange.PropertiesModified)
			{
				// Instead of parsing into a counterpart of a different overload type or rank, the
				// counterpart is swapped for a clone of the propagating node, and the clone
				// becomes the parse target.
				if (ApplyCalculatedDifferencesPropagation.IsReplacementNode(propagatingChange.Element, linkedElement))
				{
					linkedElement = this.CreateReplacementNode(propagatingChange, linkedElement as Node);
				}
				else
				{
					// Terminals of a replaced owner are skipped, including their notifications.
					if (propagatingChange.Element is WireableTerminal && ApplyCalculatedDifferencesPropagation.IsReplacementNode(propagatingChange.Element.Owner, linkedElement.Owner))
					{
						return;
					}
				}
				// Overwrites the linked element's properties from the serialized stream and clears
				// copyable properties that are unset on the source.
				this._parser.CopyElementPropertiesInPlace(propagatingChange, linkedElement);
			}
			// PropertyNotifications is null when no notification-only items were recorded, and it
			// is assigned only for Modified and Moved changes.
			if (propagatingChange.PropertyNotifications == null)
			{
				return;
			}
			// Each name is enlisted as a property change on the linked element's own recruiter.
			using (HashSet<string>.Enumerator enumerator = propagatingChange.PropertyNotifications.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					string current = enumerator.Current;
					linkedElement.TransactionRecruiter.EnlistPropertyChanged(linkedElement, current);
				}
			}
		}

		/// <summary>
		/// Decides whether two counterparts are swapped rather than edited. It returns true when
		/// their runtime types differ but belong to the same overload group, or when both are
		/// rank-adaptive with different Rank, e.g. rank 2 against rank 1. Null on either side gives
		/// false.
		/// </summary>
		private static bool IsReplacementNode(Element propagatingElement, Element linkedElement)
		{
			if (propagatingElement == null || linkedElement == null)
			{
				return false;
			}
			if (propagatingElement.GetType() != linkedElement.GetType() && Node.AreFromSameOverloadGroup(propagatingElement as Node, linkedElement as Node))
			{
				return true;
			}
			IRankAdaptiveNode rankAdaptiveNode = propagatingElement as IRankAdaptiveNode;
			IRankAdaptiveNode rankAdaptiveNode2 = linkedElement as IRankAdaptiveNode;
			return rankAdaptiveNode != null && rankAdaptiveNode2 != null && rankAdaptiveNode.Rank != rankAdaptiveNode2.Rank;
		}

		/// <summary>
		/// Records the propagating node before swapping so later changes owned by it are skipped;
		/// the clone of the propagating node replaces the linked node and is returned as the new
		/// property target.
		/// </summary>
		private Node CreateReplacementNode(ApplyCalculatedDifferencesPropagation.ElementChange propagatingChange, Node linkedNode)
		{
			this._propagatedReplacements.Add(propagatingChange.Element);
			Node dest = MergeScript.CloneElement(propagatingChange.Element) as Node;
			linkedNode.Replace(dest, false);
			return dest;
		}

		/// <summary>
		/// Passes a null propagating root, so the root comparison never matches. Resolution
		/// succeeds only through the element or an ancestor that uses a unique identifier, with the
		/// levels below it resolved by terminal identifier or component index.
		/// </summary>
		public static Element FindCorrespondingElementOnOtherDefinition(Element element, Definition otherDefinition)
		{
			return ApplyCalculatedDifferencesPropagation.FindCorrespondingElement(element, element.Owner, null, otherDefinition, -1, true);
		}

		/// <summary>
		/// Public lookup with an explicit index; LinkedRootElement is non-null only during
		/// PropagateTransactionTo.
		/// </summary>
		public Element FindCorrespondingElement(Element propagatingElement, int expectedIndex)
		{
			return ApplyCalculatedDifferencesPropagation.FindCorrespondingElement(propagatingElement, propagatingElement.Owner, this.PropagatingRootElement, this.LinkedRootElement, expectedIndex, true);
		}

		private Element FindCorrespondingElement(Element propagatingElement)
		{
			return ApplyCalculatedDifferencesPropagation.FindCorrespondingElement(propagatingElement, propagatingElement.Owner, this.PropagatingRootElement, this.LinkedRootElement, -1, true);
		}

		/// <summary>
		/// Resolves a counterpart recursively. Content with a unique identifier is found directly
		/// in the linked identifier dictionary, and the propagating root maps to the linked root.
		/// Anything else resolves its owner first, then picks a child by terminal identifier or by
		/// index. The owner is passed separately so a detached element can be resolved through
		/// where it used to be.
		/// </summary>
		private static Element FindCorrespondingElement(Element propagatingElement, Element propagatingOwner, Element propagatingRootElement, Element linkedRootElement, int expectedIndexInOwner, bool throwIfNotAttached)
		{
			if (propagatingElement == null)
			{
				return null;
			}
			Content content = propagatingElement as Content;
			if (content != null && content.UsesUniqueIdentifier)
			{
				return ApplyCalculatedDifferencesPropagation.FindLinkedContentWithUniqueId(content, linkedRootElement, throwIfNotAttached);
			}
			// This compares against the propagating element itself, so a null propagating root
			// never matches.
			if (propagatingElement == propagatingRootElement)
			{
				return linkedRootElement;
			}
			// A null owner here means the element is neither the propagating root nor under an
			// owner that can be resolved.
			if (propagatingOwner == null)
			{
				return null;
			}
			// Owners are resolved through their current owner, with index -1 and
			// throwIfNotAttached true.
			Element element = ApplyCalculatedDifferencesPropagation.FindCorrespondingElement(propagatingOwner, propagatingOwner.Owner, propagatingRootElement, linkedRootElement, -1, true);
			if (element == null)
			{
				return null;
			}
			WireableTerminal wireableTerminal = propagatingElement as WireableTerminal;
			if (wireableTerminal != null)
			{
				// A single terminal-identifier match wins; zero or duplicate matches fall back to
				// index, except for terminals of qualified sources, which give null.
				WireableTerminal wireableTerminal2 = ApplyCalculatedDifferencesPropagation.FindCorrespondingTerminal(element, wireableTerminal.TerminalIdentifier);
				if (wireableTerminal2 != null)
				{
					return wireableTerminal2;
				}
				if (ApplyCalculatedDifferencesPropagation.IsTerminalForQualifiedSource(wireableTerminal))
				{
					return null;
				}
			}
			// Without an index, the element's position in its current owner is used; for example,
			// index 2 in a propagating owner with four components picks the third linked
			// component.
			if (expectedIndexInOwner < 0)
			{
				expectedIndexInOwner = propagatingElement.Owner.Components.IndexOf(propagatingElement);
			}
			// Out-of-range indexes yield null, and so does a component at that index whose runtime
			// type differs, rather than returning a mismatched element.
			if (expectedIndexInOwner >= 0 && expectedIndexInOwner < element.Components.Count<Element>())
			{
				Element element2 = element.Components.ElementAt(expectedIndexInOwner);
				if (element2.GetType() != propagatingElement.GetType())
				{
					element2 = null;
				}
				return element2;
			}
			return null;
		}

		/// <summary>
		/// Returns a terminal only when exactly one component of the linked owner has the
		/// identifier; none or duplicates return null.
		/// </summary>
		private static WireableTerminal FindCorrespondingTerminal(Element linkedOwner, string terminalIdentifier)
		{
			IEnumerable<WireableTerminal> enumerable = from t in linkedOwner.Components.OfType<WireableTerminal>()
			where t.TerminalIdentifier == terminalIdentifier
			select t;
			if (enumerable.Count<WireableTerminal>() == 1)
			{
				return enumerable.First<WireableTerminal>();
			}
			return null;
		}

		/// <summary>
		/// A missing identifier returns null. A found but detached element throws when
		/// throwIfNotAttached is set; otherwise it is returned as is, which is what
		/// PropagateElementRemoved requests.
		/// </summary>
		private static Content FindLinkedContentWithUniqueId(Content propagatingContent, Element linkedRootElement, bool throwIfNotAttached)
		{
			Content content;
			linkedRootElement.TransactionRecruiter.IdentifierDictionary.TryGetValue(propagatingContent.Identifier, out content);
			if (throwIfNotAttached && content != null && content.State != ElementState.Attached)
			{
				throw new LinkedContextPropagationException("Found linked context that isn't attached.");
			}
			return content;
		}

		/// <summary>
		/// Builds the ordered change list in four stages. It collapses transaction items per
		/// element in sequence, prunes changes made redundant by added ancestors, drops terminal
		/// renames covered by structural changes, and serializes what remains.
		/// </summary>
		private void ComputeElementChanges()
		{
			// Items targeting DummyElement are excluded before any collapsing.
			List<TransactionItem> list = (from t in TransactionManager.GetFlattenedListOfTransactionItems(this.PropagatingTransaction)
			where !(t.TargetElement is DummyElement)
			select t).ToList<TransactionItem>();
			this._collapsedSequencedElementChanges.AddRange(this.CollapseAndPreserveSequencingOfChanges(list));
			// Non-removals are keyed by element; each element has at most one change after
			// collapsing, so the indexer never overwrites.
			Dictionary<Element, ApplyCalculatedDifferencesPropagation.ElementChange> dictionary = new Dictionary<Element, ApplyCalculatedDifferencesPropagation.ElementChange>();
			// Removals are grouped by old owner because a removed element is detached, so the
			// hierarchy walk can reach them only through the owner that lost them.
			Dictionary<Element, HashSet<ApplyCalculatedDifferencesPropagation.ElementChange>> dictionary2 = new Dictionary<Element, HashSet<ApplyCalculatedDifferencesPropagation.ElementChange>>();
			foreach (ApplyCalculatedDifferencesPropagation.ElementChange current in this._collapsedSequencedElementChanges)
			{
				if (current.TypeOfChange == ApplyCalculatedDifferencesPropagation.ElementChange.ChangeType.ElementRemoved)
				{
					HashSet<ApplyCalculatedDifferencesPropagation.ElementChange> hashSet;
					if (!dictionary2.TryGetValue(current.OldOwner, out hashSet))
					{
						hashSet = new HashSet<ApplyCalculatedDifferencesPropagation.ElementChange>();
						dictionary2[current.OldOwner] = hashSet;
					}
					hashSet.Add(current);
				}
				else
				{
					dictionary[current.Element] = current;
				}
			}
			// Removals are dropped only beneath added elements, so with no non-removals there is
			// nothing to prune and the walk is skipped.
			if (dictionary.Any<KeyValuePair<Element, ApplyCalculatedDifferencesPropagation.ElementChange>>())
			{
				this.CollapseChangesBasedOnHierarchy(dictionary, dictionary2);
			}
			// Runs after pruning so it sees the final list.
			this.CollapseTerminalIdentiferChangesBasedOnElementChanges();
			this.SerializeChanges();
		}

		/// <summary>
		/// Walks the propagating tree, excluding wires, while currentOwnershipChangeNode tracks the
		/// nearest enclosing element with an add or move change. Each visited element's changes are
		/// consumed from the two dictionaries. Changes beneath an added element are dropped or
		/// turned into modifications, since the added element's serialized hierarchy brings them.
		/// </summary>
		private void CollapseChangesBasedOnHierarchy(IDictionary<Element, ApplyCalculatedDifferencesPropagation.ElementChange> nonDeletes, IDictionary<Element, HashSet<ApplyCalculatedDifferencesPropagation.ElementChange>> deletes)
		{
			// The root change has no owners, so it reports Modified and elements directly under
			// the root take the not-under-add branch.
			this._hierarchyOfOwnershipChanges = new ApplyCalculatedDifferencesPropagation.OwnershipChangeTreeNode(new ApplyCalculatedDifferencesPropagation.ElementChange(this.PropagatingRootElement));
			ApplyCalculatedDifferencesPropagation.OwnershipChangeTreeNode currentOwnershipChangeNode = this._hierarchyOfOwnershipChanges;
			Action<Element> predicateFunc = new Action<Element>(delegate(Element currentElement)
			{
				ApplyCalculatedDifferencesPropagation.ElementChange elementChange;
				nonDeletes.TryGetValue(currentElement, out elementChange);
				HashSet<ApplyCalculatedDifferencesPropagation.ElementChange> nodeDeletes;
				deletes.TryGetValue(currentElement, out nodeDeletes);
				if (elementChange == null && nodeDeletes == null)
				{
					return;
				}
				if (elementChange != null)
				{
					// Consumed entries are removed so the predicate can tell when nothing is left.
					nonDeletes.Remove(currentElement);
				}
				if (nodeDeletes != null)
				{
					deletes.Remove(currentElement);
				}
				// Removals recorded under an element that is itself added are discarded, because
				// the linked tree never had that element's former children.
				if (elementChange != null && elementChange.TypeOfChange == ApplyCalculatedDifferencesPropagation.ElementChange.ChangeType.ElementAdded)
				{
					this.CollapseDeletesUnderAdd(nodeDeletes);
				}
				// Inside an added ancestor, the ancestor's hierarchy stream carries the current
				// state, so removals go away, adds and modifications are collapsed, and moves
				// within it are dropped.
				if (currentOwnershipChangeNode.ElementChange.TypeOfChange == ApplyCalculatedDifferencesPropagation.ElementChange.ChangeType.ElementAdded)
				{
					if (elementChange == null)
					{
						this.CollapseDeletesUnderAdd(nodeDeletes);
						return;
					}
					if (elementChange.TypeOfChange == ApplyCalculatedDifferencesPropagation.ElementChange.ChangeType.ElementAdded || elementChange.TypeOfChange == ApplyCalculatedDifferencesPropagation.ElementChange.ChangeType.ElementModified)
					{
						this.CollapseDeletesUnderAdd(nodeDeletes);
						this.CollapseAddOrModifyUnderAdd(elementChange);
						return;
					}
					// A move into the added ancestor from outside is not dropped; it falls through
					// and becomes a nested node below.
					if (elementChange.TypeOfChange == ApplyCalculatedDifferencesPropagation.ElementChange.ChangeType.ElementMoved && this.CollapseMoveUnderAdd(elementChange, currentOwnershipChangeNode.Element))
					{
						return;
					}
				}
				else
				{
					// Outside added ancestors, a move whose old location lies under an added
					// element has no linked source and may be converted to an add.
					if (elementChange != null && elementChange.TypeOfChange == ApplyCalculatedDifferencesPropagation.ElementChange.ChangeType.ElementMoved)
					{
						this.ConvertMoveToAddIfNeccessary(elementChange);
					}
				}
				// Adds and moves become nested nodes so their own descendants are judged relative
				// to them; modifications do not open a node.
				if (elementChange != null && elementChange.TypeOfChange != ApplyCalculatedDifferencesPropagation.ElementChange.ChangeType.ElementModified)
				{
					currentOwnershipChangeNode = currentOwnershipChangeNode.AddChild(elementChange);
				}
			});
			// Pops the current node when called for the element that opened it.
			Action<Element> notChildCallback = delegate(Element currentElement)
			{
				if (currentOwnershipChangeNode.Element == currentElement)
				{
					currentOwnershipChangeNode = currentOwnershipChangeNode.Parent;
				}
			};
			// Elements are visited only while unconsumed changes remain, and wires are excluded.
			Predicate<Element> predicate = delegate(Element element)
			{
				return (nonDeletes.Any<KeyValuePair<Element, ApplyCalculatedDifferencesPropagation.ElementChange>>() || deletes.Any<KeyValuePair<Element, HashSet<ApplyCalculatedDifferencesPropagation.ElementChange>>>()) && !(element is Wire);
			};
			this.PropagatingRootElement.ForEachDescendantOfType(predicate, predicateFunc, notChildCallback);
			// Keeps only root children that have nested children, or null when none do.
			this._hierarchyOfOwnershipChanges = this._hierarchyOfOwnershipChanges.CollapseNonNestedPaths();
		}

		/// <summary>
		/// Writes each non-removal change to its own MemoryStream, then pools the parse tables both
		/// generators recorded and attaches them to the parser that will read the streams.
		/// </summary>
		private void SerializeChanges()
		{
			List<Element> list = new List<Element>();
			foreach (ApplyCalculatedDifferencesPropagation.ElementChange current in from change in this._collapsedSequencedElementChanges
			where change.TypeOfChange != ApplyCalculatedDifferencesPropagation.ElementChange.ChangeType.ElementRemoved
			select change)
			{
				MemoryStream memoryStream = null;
				try
				{
					if (current.TypeOfChange == ApplyCalculatedDifferencesPropagation.ElementChange.ChangeType.ElementAdded)
					{
						memoryStream = new MemoryStream();
						this._elementHierarchyGenerator.ResetStream(memoryStream);
						// Children of this add that have their own add or move changes are not
						// generated through, since those changes place them separately; a null
						// tree or no children means nothing is excluded.
						this._elementHierarchyGenerator.DoNotGenerateThroughTheseElements = ((this._hierarchyOfOwnershipChanges == null) ? null : this._hierarchyOfOwnershipChanges.FindChildElements(current.Element));
						this._elementHierarchyGenerator.Generate(current.Element, PropertyContext.EmptyContext);
					}
					else
					{
						// A move without property edits needs no stream, because
						// PropagateElementMoved parses properties only when PropertiesModified is
						// set.
						if (current.TypeOfChange == ApplyCalculatedDifferencesPropagation.ElementChange.ChangeType.ElementMoved && !current.PropertiesModified)
						{
							continue;
						}
						// Set on every pass because the generator is shared; wires with no
						// semantic-hinted items are written through a context that suppresses
						// semantic changes.
						this._elementGenerator.SuppressSemanticChangesForWiringPropagation = (current.Element is Wire && !current.HasSemanticChanges);
						memoryStream = new MemoryStream();
						this._elementGenerator.ResetStream(memoryStream);
						this._elementGenerator.Generate(current.Element, PropertyContext.EmptyContext);
					}
					list.Add(current.Element);
					// Rewound so the parser reads from the start; the stream is then held by the
					// change.
					memoryStream.Position = 0L;
					current.GeneratedStream = memoryStream;
				}
				catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
				{
					// On failure the partially written stream is disposed before rethrowing;
					// streams already stored on earlier changes are kept.
					if (memoryStream != null)
					{
						memoryStream.Dispose();
					}
					throw;
				}
			}
			// Tables are keyed by runtime type; a table from the single-element generator is
			// merged into the hierarchy generator's table of the same type, or otherwise added.
			Dictionary<Type, IParseTable> dictionary = (from parseTable in this._elementHierarchyGenerator.QueryService<IParseTable>()
			select parseTable).ToDictionary((IParseTable parseTable) => parseTable.GetType());
			foreach (IParseTable current2 in this._elementGenerator.QueryService<IParseTable>())
			{
				IParseTable parseTable2;
				if (dictionary.TryGetValue(current2.GetType(), out parseTable2))
				{
					parseTable2.Merge(current2);
				}
				else
				{
					dictionary.Add(current2.GetType(), current2);
				}
			}
			foreach (KeyValuePair<Type, IParseTable> current3 in dictionary)
			{
				// Version information is not attached here; the parser receives
				// AlwaysIncompatibleVersionInformation when the propagation scope ends.
				if (!(current3.Value is IParsableVersionInformation))
				{
					this._parser.AttachService(current3.Value);
				}
			}
		}

		/// <summary>
		/// Wire joints and wire terminals are folded into their owning wire's change.
		/// </summary>
		private static bool IsWiringSubChange(TransactionItem transactionItem)
		{
			WireJoint wireJoint = transactionItem.TargetElement as WireJoint;
			WireTerminal wireTerminal = transactionItem.TargetElement as WireTerminal;
			return wireJoint != null || wireTerminal != null;
		}

		/// <summary>
		/// A detached joint or terminal yields null, and CollapseTransactionItems then ignores its
		/// item.
		/// </summary>
		private static Wire WireForWiringSubChange(TransactionItem transactionItem)
		{
			if (transactionItem.TargetElement.State != ElementState.Attached)
			{
				return null;
			}
			return transactionItem.TargetElement.Owner as Wire;
		}

		/// <summary>
		/// Records renames of WireableTerminals that lack a unique identifier, since those are
		/// matched by terminal identifier in the linked tree. Border node terminals are skipped
		/// when they have no border node or their identifiers follow the alias parent.
		/// </summary>
		private void CheckForTerminalIdentifierChange(TransactionItem transactionItem)
		{
			TypedPropertyTransactionItem<string> typedPropertyTransactionItem = transactionItem as TypedPropertyTransactionItem<string>;
			WireableTerminal wireableTerminal = transactionItem.TargetElement as WireableTerminal;
			if (typedPropertyTransactionItem == null || wireableTerminal == null || wireableTerminal.UsesUniqueIdentifier || typedPropertyTransactionItem.PropertyName != "TerminalIdentifier")
			{
				return;
			}
			BorderNodeTerminal borderNodeTerminal = wireableTerminal as BorderNodeTerminal;
			if (borderNodeTerminal != null && (borderNodeTerminal.BorderNode == null || borderNodeTerminal.BorderNode.TerminalIdentifiersMatchAliasParent))
			{
				return;
			}
			string text;
			// Items arrive in transaction order, so keeping the first old value records the
			// identifier from before the transaction.
			if (!this._terminalIdentifierChanges.TryGetValue(wireableTerminal, out text))
			{
				this._terminalIdentifierChanges[wireableTerminal] = typedPropertyTransactionItem.OldValueAsType;
			}
		}

		/// <summary>
		/// Drops renames for terminals that are added, removed, or moved to another owner, because
		/// those go through element changes. Renames survive for modified terminals and for moves
		/// within the same owner.
		/// </summary>
		private void CollapseTerminalIdentiferChangesBasedOnElementChanges()
		{
			if (!this._terminalIdentifierChanges.Any<KeyValuePair<WireableTerminal, string>>())
			{
				return;
			}
			foreach (ApplyCalculatedDifferencesPropagation.ElementChange current in this.ElementChanges)
			{
				WireableTerminal wireableTerminal = current.Element as WireableTerminal;
				if (wireableTerminal != null && current.TypeOfChange != ApplyCalculatedDifferencesPropagation.ElementChange.ChangeType.ElementModified && (current.TypeOfChange != ApplyCalculatedDifferencesPropagation.ElementChange.ChangeType.ElementMoved || current.OldOwner != current.NewOwner))
				{
					this._terminalIdentifierChanges.Remove(wireableTerminal);
				}
			}
		}

		/// <summary>
		/// Renames linked terminals that still carry an old identifier to the propagating
		/// terminal's new one.
		/// </summary>
		private void ApplyTerminalRemappingsForExistingTerminals(ITransactionManager linkedTransactionManager)
		{
			if (!this._terminalIdentifierChanges.Any<KeyValuePair<WireableTerminal, string>>())
			{
				return;
			}
			// All matches are collected before any rename so swapped identifiers work. For a swap
			// of "a" and "b", renaming in place would leave the second lookup seeing two terminals
			// named "b", and it would get null.
			Dictionary<WireableTerminal, WireableTerminal> dictionary = new Dictionary<WireableTerminal, WireableTerminal>(this._terminalIdentifierChanges.Count);
			foreach (KeyValuePair<WireableTerminal, string> current in this._terminalIdentifierChanges)
			{
				WireableTerminal key = current.Key;
				// Terminals with no owner, an unmatched owner, or no unique match are skipped.
				Element owner = current.Key.Owner;
				if (owner != null)
				{
					Element element = this.FindCorrespondingElement(owner);
					if (element != null)
					{
						WireableTerminal wireableTerminal = ApplyCalculatedDifferencesPropagation.FindCorrespondingTerminal(element, current.Value);
						if (wireableTerminal != null)
						{
							dictionary[key] = wireableTerminal;
						}
					}
				}
			}
			foreach (KeyValuePair<WireableTerminal, WireableTerminal> current2 in dictionary)
			{
				current2.Value.TerminalIdentifier = current2.Key.TerminalIdentifier;
			}
		}

		/// <summary>
		/// True when the element itself is generated for linked-context propagation and, if it has
		/// an owner, is among the owner's generated components. Such an element is written as part
		/// of an ancestor's hierarchy stream.
		/// </summary>
		private static bool IsElementPersisted(Element element)
		{
			return !element.DoNotGenerateThisElement(new ElementGenerationOptions(GenerationReason.LinkedContextPropagation)) && (element.Owner == null || element.Owner.ComponentsForGenerate(new ElementGenerationOptions(GenerationReason.LinkedContextPropagation)).Contains(element));
		}

		/// <summary>
		/// Under an added ancestor, a persisted element or an add without property edits is covered
		/// by the ancestor's stream and dropped. Otherwise the change becomes Modified and moves to
		/// the end of the list, after the ancestor's add.
		/// </summary>
		private void CollapseAddOrModifyUnderAdd(ApplyCalculatedDifferencesPropagation.ElementChange elementChange)
		{
			if (ApplyCalculatedDifferencesPropagation.IsElementPersisted(elementChange.Element) || (elementChange.TypeOfChange == ApplyCalculatedDifferencesPropagation.ElementChange.ChangeType.ElementAdded && !elementChange.PropertiesModified))
			{
				this._collapsedSequencedElementChanges.Remove(elementChange);
				return;
			}
			if (elementChange.TypeOfChange == ApplyCalculatedDifferencesPropagation.ElementChange.ChangeType.ElementAdded)
			{
				elementChange.MakeElementModifiedChange();
			}
			// Remove then Add moves the entry to the end while the list still holds it once.
			this._collapsedSequencedElementChanges.Remove(elementChange);
			this._collapsedSequencedElementChanges.Add(elementChange);
		}

		/// <summary>
		/// Null means no removals were recorded under this element.
		/// </summary>
		private void CollapseDeletesUnderAdd(IEnumerable<ApplyCalculatedDifferencesPropagation.ElementChange> deleteChanges)
		{
			if (deleteChanges != null)
			{
				foreach (ApplyCalculatedDifferencesPropagation.ElementChange current in deleteChanges)
				{
					this._collapsedSequencedElementChanges.Remove(current);
				}
			}
		}

		/// <summary>
		/// Returns true when the move is dropped. That happens for a reorder within one owner, or
		/// for a move whose old owner is the added ancestor or lies under it; the ancestor climb
		/// stops at the first detached element.
		/// </summary>
		private bool CollapseMoveUnderAdd(ApplyCalculatedDifferencesPropagation.ElementChange moveChange, Element addedAncestor)
		{
			if (moveChange.OldOwner == moveChange.NewOwner)
			{
				this._collapsedSequencedElementChanges.Remove(moveChange);
				return true;
			}
			for (Element element = moveChange.OldOwner; element != null && element.State == ElementState.Attached; element = element.Owner)
			{
				if (element == addedAncestor)
				{
					this._collapsedSequencedElementChanges.Remove(moveChange);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Follows the element's former location upward. Unchanged or modified ancestors are
		/// climbed through their current owner, moved or removed ancestors through their OldOwner.
		/// Reaching an added ancestor means the old location does not exist in the linked tree, so
		/// the move becomes an add at the new owner and index.
		/// </summary>
		private void ConvertMoveToAddIfNeccessary(ApplyCalculatedDifferencesPropagation.ElementChange moveChange)
		{
			if (moveChange.OldOwner == moveChange.NewOwner)
			{
				return;
			}
			Element element = moveChange.OldOwner;
			while (element != null)
			{
				// Linear search of the collapsed list for a change to this ancestor.
				ApplyCalculatedDifferencesPropagation.ElementChange elementChange = this._collapsedSequencedElementChanges.Find((ApplyCalculatedDifferencesPropagation.ElementChange change) => change.Element == element);
				if (elementChange == null || elementChange.TypeOfChange == ApplyCalculatedDifferencesPropagation.ElementChange.ChangeType.ElementModified)
				{
					element = element.Owner;
				}
				else
				{
					if (elementChange.TypeOfChange == ApplyCalculatedDifferencesPropagation.ElementChange.ChangeType.ElementAdded)
					{
						moveChange.MakeElementOwnerChange(null, moveChange.NewOwner, -1, moveChange.NewOwnerIndex);
						return;
					}
					element = elementChange.OldOwner;
				}
			}
		}

		/// <summary>
		/// Produces one ElementChange per element, ordered by where each element's deciding item
		/// falls in the transaction. Items are scanned backwards and pushed onto a stack, so
		/// enumeration yields the earliest first. Example: items [A property, B add, A property]
		/// create A at the third item and B at the second, and the stack enumerates B, then A.
		/// </summary>
		private IEnumerable<ApplyCalculatedDifferencesPropagation.ElementChange> CollapseAndPreserveSequencingOfChanges(IEnumerable<TransactionItem> transactionItems)
		{
			Dictionary<Element, ApplyCalculatedDifferencesPropagation.CollapsedTransactionInfoForElement> collapseTransactionItems = this.CollapseTransactionItems(transactionItems);
			Stack<ApplyCalculatedDifferencesPropagation.ElementChange> stack = new Stack<ApplyCalculatedDifferencesPropagation.ElementChange>(collapseTransactionItems.Keys.Count);
			foreach (TransactionItem current in transactionItems.Reverse<TransactionItem>())
			{
				ApplyCalculatedDifferencesPropagation.CollapsedTransactionInfoForElement collapsedTransactionInfoForElement;
				if (collapseTransactionItems.TryGetValue(current.TargetElement, out collapsedTransactionInfoForElement))
				{
					ApplyCalculatedDifferencesPropagation.ElementChange elementChange;
					// For elements with owner changes, only an owner item creates the change;
					// property items show up through PropertiesModified.
					if (collapsedTransactionInfoForElement.FirstOwnerChange != null)
					{
						if (!(current is OwnerComponentTransactionItem))
						{
							continue;
						}
						// With a single owner change, the recorded add, remove or move is used as
						// is.
						if (collapsedTransactionInfoForElement.LastOwnerChange == null)
						{
							elementChange = new ApplyCalculatedDifferencesPropagation.ElementChange(collapsedTransactionInfoForElement.FirstOwnerChange);
						}
						else
						{
							Element oldOwner = collapsedTransactionInfoForElement.FirstOwnerChange.OldOwner;
							int oldComponentIndex = collapsedTransactionInfoForElement.FirstOwnerChange.OldComponentIndex;
							Element newOwner = collapsedTransactionInfoForElement.LastOwnerChange.NewOwner;
							int newComponentIndex = collapsedTransactionInfoForElement.LastOwnerChange.NewComponentIndex;
							// Leaving and returning to the same owner and index nets to no move.
							// For example, removal from index 1 of X and a re-add at index 1 of X
							// is skipped unless property edits remain, and then it is recorded as
							// a modification.
							if (oldOwner == newOwner && oldComponentIndex == newComponentIndex)
							{
								if (collapsedTransactionInfoForElement.LastNonOwnerChange == null)
								{
									continue;
								}
								elementChange = new ApplyCalculatedDifferencesPropagation.ElementChange(current.TargetElement);
							}
							else
							{
								// Combined move: the old position comes from the first owner item,
								// the new position from the last.
								elementChange = new ApplyCalculatedDifferencesPropagation.ElementChange(current.TargetElement);
								elementChange.MakeElementOwnerChange(oldOwner, newOwner, oldComponentIndex, newComponentIndex);
							}
						}
					}
					else
					{
						elementChange = new ApplyCalculatedDifferencesPropagation.ElementChange(current.TargetElement);
					}
					// Removing the element makes its earlier items ignored for the rest of the
					// backward scan.
					collapseTransactionItems.Remove(current.TargetElement);
					elementChange.PropertiesModified = (collapsedTransactionInfoForElement.LastNonOwnerChange != null);
					// A removal is kept only when its old owner is attached, and any other change
					// only when its element is attached. A detached moved element becomes a
					// removal from its old owner by clearing NewOwner.
					if (elementChange.TypeOfChange != ApplyCalculatedDifferencesPropagation.ElementChange.ChangeType.ElementRemoved || elementChange.OldOwner.State == ElementState.Attached)
					{
						if (elementChange.Element.State != ElementState.Attached && elementChange.TypeOfChange != ApplyCalculatedDifferencesPropagation.ElementChange.ChangeType.ElementRemoved)
						{
							if (elementChange.TypeOfChange != ApplyCalculatedDifferencesPropagation.ElementChange.ChangeType.ElementMoved)
							{
								continue;
							}
							elementChange.NewOwner = null;
							elementChange.NewOwnerIndex = -1;
						}
						if (elementChange.TypeOfChange == ApplyCalculatedDifferencesPropagation.ElementChange.ChangeType.ElementModified || elementChange.TypeOfChange == ApplyCalculatedDifferencesPropagation.ElementChange.ChangeType.ElementMoved)
						{
							elementChange.PropertyNotifications = collapsedTransactionInfoForElement.PropertyNotifications;
						}
						elementChange.HasSemanticChanges = collapsedTransactionInfoForElement.HasSemanticChanges;
						stack.Push(elementChange);
						// Stops scanning once every element has its change.
						if (!collapseTransactionItems.Any<KeyValuePair<Element, ApplyCalculatedDifferencesPropagation.CollapsedTransactionInfoForElement>>())
						{
							break;
						}
					}
				}
			}
			return stack;
		}

		/// <summary>
		/// Groups items by affected element; joint and wire terminal items count as non-owner edits
		/// of their wire, even when they change ownership. Tracks first and last owner changes, the
		/// last other item, semantic hints, notification-only properties and terminal renames.
		/// </summary>
		private Dictionary<Element, ApplyCalculatedDifferencesPropagation.CollapsedTransactionInfoForElement> CollapseTransactionItems(IEnumerable<TransactionItem> transactionItems)
		{
			Dictionary<Element, ApplyCalculatedDifferencesPropagation.CollapsedTransactionInfoForElement> dictionary = new Dictionary<Element, ApplyCalculatedDifferencesPropagation.CollapsedTransactionInfoForElement>();
			foreach (TransactionItem current in transactionItems)
			{
				Element element = current.TargetElement;
				bool flag = ApplyCalculatedDifferencesPropagation.IsWiringSubChange(current);
				if (flag)
				{
					element = ApplyCalculatedDifferencesPropagation.WireForWiringSubChange(current);
				}
				if (element != null)
				{
					ApplyCalculatedDifferencesPropagation.CollapsedTransactionInfoForElement collapsedTransactionInfoForElement;
					if (!dictionary.TryGetValue(element, out collapsedTransactionInfoForElement))
					{
						collapsedTransactionInfoForElement = new ApplyCalculatedDifferencesPropagation.CollapsedTransactionInfoForElement();
						dictionary[element] = collapsedTransactionInfoForElement;
					}
					// Only items whose Hints equal Semantic exactly set the flag.
					if (current.Hints == TransactionHints.Semantic)
					{
						collapsedTransactionInfoForElement.HasSemanticChanges = true;
					}
					OwnerComponentTransactionItem ownerComponentTransactionItem = current as OwnerComponentTransactionItem;
					if (ownerComponentTransactionItem != null && !flag)
					{
						if (collapsedTransactionInfoForElement.FirstOwnerChange == null)
						{
							collapsedTransactionInfoForElement.FirstOwnerChange = ownerComponentTransactionItem;
						}
						else
						{
							// Overwritten each time so it ends as the final owner change; it stays
							// null when only one owner change occurred.
							collapsedTransactionInfoForElement.LastOwnerChange = ownerComponentTransactionItem;
						}
					}
					else
					{
						collapsedTransactionInfoForElement.LastNonOwnerChange = current;
						// Wiring sub-items skip rename tracking and notifications because their
						// target is a joint or wire terminal, not the wire.
						if (!flag)
						{
							this.CheckForTerminalIdentifierChange(current);
							if (current.IsNotificationOnly)
							{
								collapsedTransactionInfoForElement.AddNotification(current.PropertyName);
							}
						}
					}
				}
			}
			return dictionary;
		}

		/// <summary>
		/// Per-element accumulator used while collapsing; it is discarded once the ElementChanges
		/// are built.
		/// </summary>
		private class CollapsedTransactionInfoForElement
		{
			/// <summary>
			/// Created on the first notification, so PropertyNotifications is null when none were
			/// recorded.
			/// </summary>
			private HashSet<string> _notifications;

			public OwnerComponentTransactionItem FirstOwnerChange
			{
				get;
				set;
			}

			public OwnerComponentTransactionItem LastOwnerChange
			{
				get;
				set;
			}

			public TransactionItem LastNonOwnerChange
			{
				get;
				set;
			}

			public HashSet<string> PropertyNotifications
			{
				get
				{
					return this._notifications;
				}
			}

			public bool HasSemanticChanges
			{
				get;
				set;
			}

			public void AddNotification(string propertyName)
			{
				if (this._notifications == null)
				{
					this._notifications = new HashSet<string>();
				}
				this._notifications.Add(propertyName);
			}
		}

		/// <summary>
		/// Tree of add and move changes shaped by nesting in the propagating tree; a node's
		/// children are changes to elements beneath its element.
		/// </summary>
		private class OwnershipChangeTreeNode
		{
			private readonly ApplyCalculatedDifferencesPropagation.ElementChange _elementChange;
			private List<ApplyCalculatedDifferencesPropagation.OwnershipChangeTreeNode> _children;

			public Element Element
			{
				get
				{
					return this._elementChange.Element;
				}
			}

			public ApplyCalculatedDifferencesPropagation.OwnershipChangeTreeNode Parent
			{
				get;
				private set;
			}

			public ApplyCalculatedDifferencesPropagation.ElementChange ElementChange
			{
				get
				{
					return this._elementChange;
				}
			}

			public OwnershipChangeTreeNode(ApplyCalculatedDifferencesPropagation.ElementChange elementChange)
			{
				this.Parent = null;
				this._elementChange = elementChange;
			}

			public ApplyCalculatedDifferencesPropagation.OwnershipChangeTreeNode AddChild(ApplyCalculatedDifferencesPropagation.ElementChange elementChange)
			{
				ApplyCalculatedDifferencesPropagation.OwnershipChangeTreeNode ownershipChangeTreeNode = new ApplyCalculatedDifferencesPropagation.OwnershipChangeTreeNode(elementChange);
				ownershipChangeTreeNode.Parent = this;
				if (this._children == null)
				{
					this._children = new List<ApplyCalculatedDifferencesPropagation.OwnershipChangeTreeNode>();
				}
				this._children.Add(ownershipChangeTreeNode);
				return ownershipChangeTreeNode;
			}

			/// <summary>
			/// Prunes only the root's direct children that have no children of their own, and
			/// deeper leaves stay. Returns null when nothing remains or there were never children;
			/// e.g., a root whose only child is an add with no nested adds gives null.
			/// </summary>
			public ApplyCalculatedDifferencesPropagation.OwnershipChangeTreeNode CollapseNonNestedPaths()
			{
				if (this._children == null)
				{
					return null;
				}
				for (int i = this._children.Count - 1; i >= 0; i--)
				{
					ApplyCalculatedDifferencesPropagation.OwnershipChangeTreeNode ownershipChangeTreeNode = this._children[i];
					if (ownershipChangeTreeNode._children == null || !ownershipChangeTreeNode._children.Any<ApplyCalculatedDifferencesPropagation.OwnershipChangeTreeNode>())
					{
						this._children.RemoveAt(i);
					}
				}
				if (!this._children.Any<ApplyCalculatedDifferencesPropagation.OwnershipChangeTreeNode>())
				{
					return null;
				}
				return this;
			}

			/// <summary>
			/// Searches depth first for the node whose element is parent and returns its children's
			/// elements. Returns null when no node matches or the matching node has no children,
			/// because the null-children check runs before the comparison.
			/// </summary>
			public HashSet<Element> FindChildElements(Element parent)
			{
				if (this._children == null)
				{
					return null;
				}
				if (parent == this.Element)
				{
					return new HashSet<Element>(from node in this._children
					select node.Element);
				}
				foreach (ApplyCalculatedDifferencesPropagation.OwnershipChangeTreeNode current in this._children)
				{
					HashSet<Element> hashSet = current.FindChildElements(parent);
					if (hashSet != null)
					{
						return hashSet;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// One net change to an element; its kind is derived from which owners are set, so
		/// reassigning owners changes the kind.
		/// </summary>
		[DebuggerDisplay("{TargetElementString(Element)}, {TypeOfChange}")]
		internal class ElementChange
		{
			public enum ChangeType
			{
				None,
				ElementModified,
				ElementAdded,
				ElementMoved,
				ElementRemoved
			}

			public Element Element
			{
				get;
				set;
			}

			public Element OldOwner
			{
				get;
				set;
			}

			public Element NewOwner
			{
				get;
				set;
			}

			public int OldOwnerIndex
			{
				get;
				set;
			}

			public int NewOwnerIndex
			{
				get;
				set;
			}

			public HashSet<string> PropertyNotifications
			{
				get;
				set;
			}

			public MemoryStream GeneratedStream
			{
				get;
				set;
			}

			public bool PropertiesModified
			{
				get;
				set;
			}

			public bool HasSemanticChanges
			{
				get;
				set;
			}

			/// <summary>
			/// Neither owner gives Modified, both give Moved, only OldOwner gives Removed, and only
			/// NewOwner gives Added; None is never returned.
			/// </summary>
			public ApplyCalculatedDifferencesPropagation.ElementChange.ChangeType TypeOfChange
			{
				get
				{
					if (this.NewOwner == null && this.OldOwner == null)
					{
						return ApplyCalculatedDifferencesPropagation.ElementChange.ChangeType.ElementModified;
					}
					if (this.NewOwner != null && this.OldOwner != null)
					{
						return ApplyCalculatedDifferencesPropagation.ElementChange.ChangeType.ElementMoved;
					}
					if (this.NewOwner == null)
					{
						return ApplyCalculatedDifferencesPropagation.ElementChange.ChangeType.ElementRemoved;
					}
					return ApplyCalculatedDifferencesPropagation.ElementChange.ChangeType.ElementAdded;
				}
			}

			/// <summary>
			/// Starts as a Modified change with both indexes -1.
			/// </summary>
			public ElementChange(Element element)
			{
				this.Element = element;
				this.OldOwner = null;
				this.NewOwner = null;
				this.OldOwnerIndex = -1;
				this.NewOwnerIndex = -1;
			}

			/// <summary>
			/// Owner data is copied only from owner-component items; any other item leaves a
			/// Modified change.
			/// </summary>
			public ElementChange(TransactionItem transactionItem) : this(transactionItem.TargetElement)
			{
				OwnerComponentTransactionItem ownerComponentTransactionItem = transactionItem as OwnerComponentTransactionItem;
				if (ownerComponentTransactionItem != null)
				{
					this.OldOwner = ownerComponentTransactionItem.OldOwner;
					this.NewOwner = ownerComponentTransactionItem.NewOwner;
					this.OldOwnerIndex = ownerComponentTransactionItem.OldComponentIndex;
					this.NewOwnerIndex = ownerComponentTransactionItem.NewComponentIndex;
				}
			}

			/// <summary>
			/// A null oldOwner turns the change into an add, and a null newOwner turns it into a
			/// removal.
			/// </summary>
			public void MakeElementOwnerChange(Element oldOwner, Element newOwner, int oldOwnerIndex, int newOwnerIndex)
			{
				this.OldOwner = oldOwner;
				this.NewOwner = newOwner;
				this.OldOwnerIndex = oldOwnerIndex;
				this.NewOwnerIndex = newOwnerIndex;
			}

			/// <summary>
			/// Clearing both owners makes TypeOfChange report Modified.
			/// </summary>
			public void MakeElementModifiedChange()
			{
				this.OldOwner = null;
				this.NewOwner = null;
				this.OldOwnerIndex = -1;
				this.NewOwnerIndex = -1;
			}

			/// <summary>
			/// Reads the whole stream as text and restores its position afterwards; the reader is
			/// not disposed, because disposing it would also close the stream.
			/// </summary>
			private string PrintGeneratedStream()
			{
				if (this.GeneratedStream == null)
				{
					return string.Empty;
				}
				long position = this.GeneratedStream.Position;
				this.GeneratedStream.Position = 0L;
				StreamReader streamReader = new StreamReader(this.GeneratedStream);
				string result = streamReader.ReadToEnd();
				this.GeneratedStream.Position = position;
				return result;
			}
		}

		/// <summary>
		/// XML generator for one element into a caller-supplied stream; the default
		/// GenerationReason is InPlaceCopy.
		/// </summary>
		private class SingleElementGenerator : XmlModelGenerator
		{
			/// <summary>
			/// Delegates every mapping to DiagramModelGeneratorContext.Instance and differs only in
			/// reporting SuppressSemanticChanges as true.
			/// </summary>
			private class LinkedContextModelGeneratorContext : IModelGeneratorContext
			{
				public bool ShouldGenerateWireForTerminal(ContentId wireId, ContentId wireableId, string terminalId)
				{
					return DiagramModelGeneratorContext.Instance.ShouldGenerateWireForTerminal(wireId, wireableId, terminalId);
				}

				public bool ShouldGenerateJointForTerminal(ContentId wireableId, string terminalId)
				{
					return DiagramModelGeneratorContext.Instance.ShouldGenerateJointForTerminal(wireableId, terminalId);
				}

				public ContentId MapWireIdentifier(ContentId wireId, ContentId wireableId, string terminalId)
				{
					return DiagramModelGeneratorContext.Instance.MapWireIdentifier(wireId, wireableId, terminalId);
				}

				public SMPoint MapWireStartPoint(ContentId wireId, SMPoint defaultStartPoint)
				{
					return DiagramModelGeneratorContext.Instance.MapWireStartPoint(wireId, defaultStartPoint);
				}

				public int MapWireStartJointIndex(ContentId wireId, int defaultIndex)
				{
					return DiagramModelGeneratorContext.Instance.MapWireStartJointIndex(wireId, defaultIndex);
				}

				public string MapContentIdentifier(Content content)
				{
					return DiagramModelGeneratorContext.Instance.MapContentIdentifier(content);
				}

				public SMRect MapViewElementBounds(IViewElement viewElement)
				{
					return DiagramModelGeneratorContext.Instance.MapViewElementBounds(viewElement);
				}

				public bool SuppressSemanticChanges
				{
					get
					{
						return true;
					}
				}
			}

			private readonly ApplyCalculatedDifferencesPropagation.SingleElementGenerator.LinkedContextModelGeneratorContext _generatorContext = new ApplyCalculatedDifferencesPropagation.SingleElementGenerator.LinkedContextModelGeneratorContext();

			public bool SuppressSemanticChangesForWiringPropagation
			{
				get;
				set;
			}

			/// <summary>
			/// The suppressing context is used only while the flag set per change in
			/// SerializeChanges is on.
			/// </summary>
			public override IModelGeneratorContext ModelGeneratorContext
			{
				get
				{
					if (this.SuppressSemanticChangesForWiringPropagation)
					{
						return this._generatorContext;
					}
					return base.ModelGeneratorContext;
				}
			}

			public SingleElementGenerator(ICompositionHost host) : this(host, GenerationReason.InPlaceCopy)
			{
			}

			public SingleElementGenerator(ICompositionHost host, GenerationReason reason) : base(host, null, new ElementGenerationOptions(reason), null)
			{
			}

			/// <summary>
			/// Writes the element through GenerateDynamicElement and flushes so its bytes are in
			/// the stream before it is rewound.
			/// </summary>
			public override IEnumerable<object> Generate(Element model, PropertyContext propertyContext)
			{
				base.GenerateDynamicElement(model, propertyContext, true);
				base.XmlWriter.Flush();
				return base.CustomOutputData;
			}

			/// <summary>
			/// A new fragment writer per change keeps each change's XML in its own stream.
			/// </summary>
			public void ResetStream(Stream stream)
			{
				base.XmlWriter = stream.CreateFragmentWriter();
			}
		}

		/// <summary>
		/// Writes an added element with its descendants for linked-context propagation, except
		/// subtrees rooted at elements in DoNotGenerateThroughTheseElements.
		/// </summary>
		private class AddedElementHierarchyGenerator : ApplyCalculatedDifferencesPropagation.SingleElementGenerator
		{
			public HashSet<Element> DoNotGenerateThroughTheseElements
			{
				private get;
				set;
			}

			public AddedElementHierarchyGenerator(ICompositionHost host) : base(host, GenerationReason.LinkedContextPropagation)
			{
			}

			public override IEnumerable<object> Generate(Element model, PropertyContext propertyContext)
			{
				base.GenerateDynamicElementHierarchy(model, propertyContext);
				base.XmlWriter.Flush();
				return base.CustomOutputData;
			}

			/// <summary>
			/// An element excluded by DoNotGenerateThisElement is not written, but its generated
			/// components are still visited.
			/// </summary>
			protected override void GenerateDynamicElementAndChildComponents(Element element, PropertyContext propertyContext)
			{
				if (!element.DoNotGenerateThisElement(base.Options))
				{
					base.GenerateDynamicElement(element, propertyContext, false);
				}
				foreach (Element current in element.ComponentsForGenerate(base.Options))
				{
					// Skipped children have their own add or move change; a null set skips none.
					if (this.DoNotGenerateThroughTheseElements == null || !this.DoNotGenerateThroughTheseElements.Contains(current))
					{
						base.GenerateDynamicElementHierarchy(current, propertyContext);
					}
				}
			}
		}

		/// <summary>
		/// Version information that reports no persisted version as current and supplies no
		/// versions; it is installed on the parser when a propagation scope ends.
		/// </summary>
		private class AlwaysIncompatibleVersionInformation : IParsableVersionInformation
		{
			public static readonly ApplyCalculatedDifferencesPropagation.AlwaysIncompatibleVersionInformation Instance = new ApplyCalculatedDifferencesPropagation.AlwaysIncompatibleVersionInformation();

			public bool AllPersistedVersionsMatchCurrent
			{
				get
				{
					return false;
				}
			}

			private AlwaysIncompatibleVersionInformation()
			{
			}

			public bool DoesPersistedVersionMatchCurrent(XName parsableName)
			{
				return false;
			}

			public bool IgnoreUnknownContentForNamespace(string namespaceName)
			{
				return false;
			}

			public Version GetPersistedVersion(XName parsableName)
			{
				return null;
			}

			public Version GetCurrentVersion(XName parsableName)
			{
				return null;
			}

			public Version ApplicationVersion
			{
				get
				{
					return null;
				}
			}

			public string ApplicationName
			{
				get
				{
					return string.Empty;
				}
			}
		}

		/// <summary>
		/// Parses the generators' streams into the linked tree, either as properties of an existing
		/// element or as a new subtree.
		/// </summary>
		private class LinkedContextElementParser : XmlModelParser
		{
			/// <summary>
			/// Qualified sources changed in place during the scope; their dependencies are
			/// refreshed when it ends.
			/// </summary>
			private readonly List<IQualifiedSource> _modifiedQualifiedSources = new List<IQualifiedSource>();

			/// <summary>
			/// Selects the OnParse path: true for in-place property copies, false for hierarchy
			/// copies. _inPlaceElement is the in-place target.
			/// </summary>
			private bool _parsingSingleElementInPlace;

			private Element _inPlaceElement;

			private XmlModelParser.FinishPreparationsGate _gate;

			public LinkedContextElementParser(ICompositionHost host) : base(host, null, default(ModelParserOptions))
			{
			}

			/// <summary>
			/// Wraps a run of parsing. NullRecruiter's identifier dictionary is emptied and its max
			/// id reset to 0 at both start and end, and finish-preparation work is held by the gate
			/// until disposal.
			/// </summary>
			public IDisposable BeginPropagatingChangesTo(Element propagatingRootElement, Element linkedRootElement)
			{
				NullRecruiter.Current.IdentifierDictionary.Clear();
				NullRecruiter.Current.IdentifierDictionary.MaxUniqueObjectId = 0u;
				this._gate = base.GateFinishPreparations();
				this._modifiedQualifiedSources.Clear();
				return new DisposeAction(delegate
				{
					// The linked tree's max unique object id is set to the propagating tree's
					// value.
					linkedRootElement.TransactionRecruiter.IdentifierDictionary.MaxUniqueObjectId = propagatingRootElement.TransactionRecruiter.IdentifierDictionary.MaxUniqueObjectId;
					NullRecruiter.Current.IdentifierDictionary.Clear();
					NullRecruiter.Current.IdentifierDictionary.MaxUniqueObjectId = 0u;
					this.SetService<IParsableVersionInformation>(ApplyCalculatedDifferencesPropagation.AlwaysIncompatibleVersionInformation.Instance);
					this._gate.UngatePreparations();
					// Each dependency of a qualified source changed in place is refreshed from its
					// targets after the gate is released.
					foreach (IQualifiedSource current in this._modifiedQualifiedSources)
					{
						foreach (IQualifiedDependency current2 in current.Dependencies)
						{
							current2.EnsureStateFromQualifiedTargets();
						}
					}
				});
			}

			/// <summary>
			/// Parses the change's stream onto an existing element. Afterwards each copyable
			/// property still set on the destination but unset on the source is cleared, so a value
			/// cleared in the propagating tree is cleared in the linked one too.
			/// </summary>
			public void CopyElementPropertiesInPlace(ApplyCalculatedDifferencesPropagation.ElementChange sourceChange, Element destination)
			{
				this._parsingSingleElementInPlace = true;
				this._inPlaceElement = destination;
				MemoryStream generatedStream = sourceChange.GeneratedStream;
				generatedStream.Position = 0L;
				Element element = sourceChange.Element;
				base.Options = new ModelParserOptions
				{
					BadWireHandling = BadWireHandlingOptions.FixAll,
					ParseReason = ParseReason.InPlaceCopy
				};
				base.InitializeToNewStream(generatedStream);
				// Asserts that the stream's root XML name matches the destination's XML element
				// name.
				Log.Assert(967516860u, XName.Get(this.XmlReader.LocalName, this.XmlReader.NamespaceURI) == destination.XmlElementName, "Generated stream is incompatible with the destination Element");
				base.Parse(destination);
				
				var selected = from entry in destination.AllSetPropertyValues
				               select entry.Key;
				// Keys are copied to a list before clearing values, since clearing would change
				// the collection being enumerated.
				foreach (PropertySymbol propertySymbol in selected.ToList<PropertySymbol>())
				{
					if (propertySymbol.GetIsCopyable(element) && !element.IsSet(propertySymbol))
					{
						DynamicPropertyExtensions.ClearPropertyValue(destination, propertySymbol);
					}
				}
				this._inPlaceElement = null;
				IQualifiedSource qualifiedSource = destination as IQualifiedSource;
				if (qualifiedSource != null)
				{
					this._modifiedQualifiedSources.Add(qualifiedSource);
				}
			}

			/// <summary>
			/// Parses a hierarchy stream under destination and returns the new root; the caller
			/// adds and positions it.
			/// </summary>
			public Element CopyElementHierarchy(ApplyCalculatedDifferencesPropagation.ElementChange sourceChange, Element destination)
			{
				this._parsingSingleElementInPlace = false;
				MemoryStream generatedStream = sourceChange.GeneratedStream;
				generatedStream.Position = 0L;
				base.Options = new ModelParserOptions
				{
					BadWireHandling = BadWireHandlingOptions.FixAll,
					ParseReason = ParseReason.LinkedContextPropagation
				};
				base.InitializeToNewStream(generatedStream);
				return base.Parse(destination).RootElement;
			}

			/// <summary>
			/// Requires the reader on an element node. In-place mode parses only dynamic properties
			/// onto _inPlaceElement; otherwise a new element is built under owner and stored as the
			/// result's root, and a null result is treated as failure.
			/// </summary>
			protected override bool OnParse(Element owner)
			{
				if (this.XmlReader.NodeType != XmlNodeType.Element)
				{
					throw new LinkedContextPropagationException(LocalizationHelpers.NotLocalized("Invalid Xml, unexpected XmlReader.NodeType: ") + this.XmlReader.NodeType);
				}
				if (this._parsingSingleElementInPlace)
				{
					this.ParseDynamicPropertiesForElement(this._inPlaceElement);
				}
				else
				{
					base.Result.RootElement = this.ParseDynamicElement(owner);
					if (base.Result.RootElement == null)
					{
						throw new LinkedContextPropagationException("Failed to parse added element hierarchy while propagating");
					}
				}
				return true;
			}
		}
	}
}
