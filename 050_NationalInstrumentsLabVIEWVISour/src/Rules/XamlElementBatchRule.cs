/*
 * Keeps a virtual instrument's front panel controls, their label buddies and their bound data
 * items consistent after each batch of model transactions; it is exported for composition as a
 * non-shared ModelBatchRule. Execute is the entry point and runs fixed stages in order: labels are
 * stripped from children of data templates; a lone remove-and-add of the same element ends the
 * batch early; parent-child changes are walked to initialize added controls, reinitialize
 * reordered ones, and hand over or delete labels of removed ones; labels are then moved under
 * their controls' new parents and hidden inside grids; property changes are last. The label buddy
 * key, the composition host and a per-call ignore list of replacement inserts are the state these
 * stages share, and the two returned statuses are merged by the transaction helper.
 */
namespace NationalInstruments.LabVIEW.VI.SourceModel.Rules
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.ComponentModel.Composition;
	using System.Diagnostics.CodeAnalysis;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using Design;
	using NationalInstruments.Composition;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SourceModel.Modeling;
	using NationalInstruments.SourceModel.Modeling.Proxy;
	using NationalInstruments.SourceModel.Naming;

	[Export(typeof(ModelBatchRule))]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	[ExportMetadata("ModelName", "VirtualInstrument")]
	public partial class XamlElementBatchRule : ModelBatchRule
	{
		/// <summary>
		/// Buddy key for a control's label; the lookups, additions and removals of label buddies
		/// use it, though a few calls pass the same literal directly.
		/// </summary>
		private static string _labelBuddyIdentifier = "Label";
		private static readonly PropertyIdentifier _tabIndexIndentifier = new PropertyIdentifier("TabIndex");

		/// <summary>
		/// Filled in by composition and passed to InitializeFrontPanelObject when an added or
		/// reordered element is initialized.
		/// </summary>
		[Import]
		public ICompositionHost Host { get; set; }
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
		private void DeleteLabelsFromDataTemplateChild(List<TransactionItem> transactions)
		{
			// Deferred query, evaluated by the foreach: items that place a XamlElement under a
			// DataTemplateProxy.
			var dtLabelsQuery = from t in transactions.OfType<ParentChildTransactionItem>()
				where t.TargetElement is XamlElement 
					&& t.NewParent is DataTemplateProxy
				select t;

			foreach (var transaction in dtLabelsQuery)
			{
				var newFrontPanelItem = transaction.TargetElement as FrontPanelModelElement;
				// The buddy link is dropped first, then the label element itself is taken out of
				// the tree if it was found.
				if (newFrontPanelItem.HasBuddy(_labelBuddyIdentifier))
				{
					var labelElement = newFrontPanelItem.GetBuddyElement(_labelBuddyIdentifier);
					newFrontPanelItem.RemoveBuddy(_labelBuddyIdentifier);
					if (labelElement != null)
					{
						labelElement.Remove();
					}
				}
			}
		}

		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
		[SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
		public override TransactionResultStatus Execute(List<TransactionItem> transactions, TransactionContext context)
		{
			// Holds the statuses of label reparenting and property handling; the early return
			// below bypasses both.
			List<TransactionResultStatus> results = new List<TransactionResultStatus>();

			// Runs first, so labels of data template children are gone before later stages try to
			// reparent or hide them.
			DeleteLabelsFromDataTemplateChild(transactions);

			// This first selection, XamlElements with a FrontPanel anywhere above them, is used
			// only for the back-and-forth check below.
			var changedXamlElementHandledTransactions = transactions.OfType<ParentChildTransactionItem>()
					.Where(t => t.TargetElement is XamlElement && t.AnyParent is FrontPanel).ToList();

			// Ignore a single remove and add on the same element. e.g. dragging an item from a layout back and forth.
			if (changedXamlElementHandledTransactions.Count == 2
				&& changedXamlElementHandledTransactions[0].TargetElement == changedXamlElementHandledTransactions[1].TargetElement
				&& changedXamlElementHandledTransactions[0].NewParent == null
				&& changedXamlElementHandledTransactions[1].OldParent == null)
			{
				// Every later stage is skipped for this batch, property changes included. Example:
				// [remove X with NewParent null, add X with OldParent null] returns Succeeded with
				// no work done.
				return TransactionResultStatus.Succeeded;
			}

            // Rebuilt with a different filter: FrontPanelModelElement targets under any
            // XamlElement. This is the list the main loop walks.
            changedXamlElementHandledTransactions = transactions.OfType<ParentChildTransactionItem>()
                .Where(t => t.TargetElement is FrontPanelModelElement && t.AnyParent is XamlElement).ToList();

			// Collection to keep track of frontpanel proxies that are removed only to be replaced.
            Collection<ParentChildTransactionItem> replaceIgnoreList = new Collection<ParentChildTransactionItem>();

			// Items are handled in transaction order. A removal can put its matching insert in
			// replaceIgnoreList, which takes effect only when that insert comes later in this
			// list.
			foreach (var item in changedXamlElementHandledTransactions)
			{
				// Control in a FP
				// Rebind anything that was bound to it when it was added to the layout.
				// Rebind anything that was bound to it before it's original parent but not the new Parent.
				bool isTopLevelPanelOldOrNew = false;

				// Elements anywhere inside an Icon get no handling here.
				if ((item.TargetElement as Element).GetFirstAncestorOfType<Icon>() == null)
				{
                    // True when either the old or the new parent is a place whose children get
                    // labels; the flag is used only on the add path.
                    if (IsOldOrNewParentTopLevelPanel(item))
					{
						isTopLevelPanelOldOrNew = true;
					}

					var frontPanelProxy = item.TargetElement as FrontPanelModelElement;

					if (item.ChangeType == ParentChildChangeType.AddToTree
						&& !replaceIgnoreList.Contains(item))
					{
						// On add, binding expressions are visited first, then labels are set up
						// for every FrontPanelModelElement the breadth-first walk yields.
						FrontPanelBindingExpressionVisitor.VisitXamlElement(frontPanelProxy);

						frontPanelProxy.GetDescendantsBreadthFirst().OfType<FrontPanelModelElement>()
							.ForEach(x => x.SetupLabels());
						// Initialization is skipped while the parent transaction carries a
						// "ParseTransaction" tag, and also when no VirtualInstrument owns the
						// element.
						if (context.ParentTransaction.GetTag("ParseTransaction") == null)
						{
							VirtualInstrument vi = VirtualInstrument.GetVirtualInstrument(frontPanelProxy);
							if (vi != null)
							{
								InitializeFrontPanelObject(frontPanelProxy, this.Host, isTopLevelPanelOldOrNew);
							}
						}
					}
					else if (item.ChangeType == ParentChildChangeType.OrderInTree)
					{
						// A reorder initializes the element again, always with the top-level flag
						// false.
						InitializeFrontPanelObject(frontPanelProxy, this.Host, false);
					}
					else if (item.ChangeType == ParentChildChangeType.RemoveFromTree)
					{
						// A matching insert of a different element counts as a replacement: the
						// label moves to the new element and that insert is ignored when the loop
						// reaches it.
						ParentChildTransactionItem match = transactions.AsEnumerable<TransactionItem>().FindInsertMatch(item);
						if (match != null && item.TargetElement != match.TargetElement)
						{
							replaceIgnoreList.Add(match);
							this.HandleFrontPanelItemReplaced(item.TargetElement as XamlElement, match.TargetElement as XamlElement);
						}
						else
						{
							// only remove if not added at a later index
							ParentChildTransactionItem secondAdd = transactions.SkipWhile(i => i != item).OfType<ParentChildTransactionItem>().FirstOrDefault(i => i.ChangeType == ParentChildChangeType.AddToTree && i.TargetElement == item.TargetElement && i.NewChildIndex != item.OldChildIndex && i.NewParent == item.OldParent);

							// No later re-add to the same old parent at another index, so this is
							// a real removal. The search starts at this item itself, which cannot
							// match because it is a removal. Cleanup needs the old parent to
							// belong to a VirtualInstrument.
							if (secondAdd == null)
							{
								VirtualInstrument oldVirtualInstrument = VirtualInstrument.GetVirtualInstrument(item.OldParent);
								if (oldVirtualInstrument != null)
								{
									// The descendants are copied into a list first, because
									// RemoveProxy moves or deletes elements while the loop runs.
									var list = frontPanelProxy.GetDescendantsDepthFirst(null).OfType<FrontPanelModelElement>().ToList();
									foreach (FrontPanelModelElement frontPanelModelElement in list)
									{
										this.RemoveProxy(frontPanelModelElement, item.OldParent);
									}
								}
							}
						}
					}
				}
			}

			// Runs after the loop so labels follow controls to their final parents. A Failed
			// status here feeds into the effective result.
			results.Add(EnsureLabelHasSameParent(transactions));

			// Ordered after reparenting, so a label that was just moved into a Grid is then
			// hidden.
			EnsureGridChildLabelIsHidden(transactions);

			results.Add(this.HandleFrontPanelPropertyChanges(transactions, context));

			// The statuses of the label-parent check and the property changes are merged into one
			// result.
			return context.TransactionHelper.GetEffectiveResult(results);
		}

		/// <summary>
		/// A null parent, as on a pure add or remove, yields false from DoesChildGetLabel, so only
		/// a real parent on either side can make this true.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private bool IsOldOrNewParentTopLevelPanel(ParentChildTransactionItem item)
        {
            // We are only interested in the old parent or newparent that has a label, because we are changing it
            return (DoesChildGetLabel(item.NewParent) || DoesChildGetLabel(item.OldParent));
        }

        /// <summary>
        /// Walks upward through panel ancestors and stops with true at the first route to the
        /// FrontPanel that allows labels. Example: panel P in grouper G in panel Q in FrontPanel:
        /// P's parent is a grouper not on the FrontPanel, so the walk continues at Q, and Q's
        /// parent is the FrontPanel, giving true. A non-panel argument that is not the FrontPanel
        /// gives false at once.
        /// </summary>
        private static bool DoesChildGetLabel(Element e)
        {
            if(e is FrontPanel)
            {
                return true;
            }

            PanelModelElement panel = e as PanelModelElement;
            while(panel != null)
            {
                if(panel.Parent is FrontPanel)
                {
                    return true;
                }

                //decendents of a ContentControlModelElement will get a label only if they are an immediate child of a ContentControlModelElement
                if (panel.Parent is ContentControlModelElement)
                {
                    // Through a content control, the walk looks at the content control's parent.
                    // If that is a FrontPanelModelElement sitting on the FrontPanel the answer is
                    // true; otherwise the walk resumes at whatever panel lies above it.
                    Element element = panel.Parent.Parent;
                    if (element is FrontPanelModelElement)
                    {
                        // Child of a ContentControlModelElement
                        if(element.Parent is FrontPanel)
                        {
                            return true;
                        }
                        // Panel could be within a content control within a content contrtol, or some other non-label supporting panel
                        panel = element.Parent as PanelModelElement;
                    }
                    else
                    {
                        //  We're in a subsequent part of a content control chain
                        panel = element as PanelModelElement;
                    }
                }
                else if (panel.Parent is GrouperModelElement)
                {
                    // Child of Grouper
                    if (panel.Parent.Parent is FrontPanel)
                    {
                        // If the grouper is a direct child of the front panel, stop there
                        return true;
                    }
                    else
                    {
                        // If the grouper is a child of a panel, pick up the labely bubbleupy goodness from the panel
                        panel = panel.Parent.Parent as PanelModelElement;
                    }
                }
                else
                {
                    // Any other parent just continues the climb; a parent that is not a panel ends
                    // the loop.
                    panel = panel.Parent as PanelModelElement;
                }
            }
            // The panel chain ended without reaching the FrontPanel by an allowed route.
            return false;
        }

		/// <summary>
		/// Hides the label of each control placed under a XamlElement whose reflected type is
		/// exactly Grid; subclasses do not match this equality check. The label's visibility is
		/// turned off rather than removed, and the case where the label is itself the new parent is
		/// skipped.
		/// </summary>
		private static void EnsureGridChildLabelIsHidden(List<TransactionItem> transactions)
		{
			//if a control is added to a grid then hide the children (label may have been created and added before the control parent was a grid)
			var labelCollapseForGridQuery = from t in transactions.OfType<ParentChildTransactionItem>()
				where t.TargetElement is FrontPanelModelElement
					&& t.NewParent is XamlElement
				select t;

			foreach (var transaction in labelCollapseForGridQuery)
			{
				var parentControl = transaction.NewParent as XamlElement;
                var frontPanelProxy = transaction.TargetElement as FrontPanelModelElement;
				var labelElement = frontPanelProxy.GetBuddyElement(_labelBuddyIdentifier) as FrontPanelModelElement;
				if (labelElement != null && parentControl.ReflectedType == typeof(Grid) && parentControl != labelElement)
				{
					labelElement.SetBuddyElementVisible(false);
				}
			}
		}

		[SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
		private static TransactionResultStatus EnsureLabelHasSameParent(List<TransactionItem> transactions)
		{
			// Deferred query: it is enumerated again by the lookup inside the second loop below.
			var controlsIntoParents = from t in transactions.OfType<ParentChildTransactionItem>()
				where t.TargetElement is FrontPanelModelElement
					&& t.NewParent is XamlElement
				select t;

			foreach (var transaction in controlsIntoParents)
			{
				var parent = transaction.NewParent as XamlElement;
                var frontPanelProxy = transaction.TargetElement as FrontPanelModelElement;
				var labelElement = frontPanelProxy.GetBuddyElement(_labelBuddyIdentifier) as XamlElement;
				// Acts only when the label is not already a child of the new parent and is not
				// that parent.
				if (labelElement != null && !parent.Children.Contains(labelElement) && parent != labelElement)
				{
					// IsAssignableFrom also matches subclasses. Under content or items controls
					// the label is deleted and its buddy link dropped; under other parents it is
					// detached and re-added to the new parent, through the grouping helper when
					// that parent is a grouper.
					if (typeof(ContentControl).IsAssignableFrom(parent.ReflectedType) ||
							typeof(ItemsControl).IsAssignableFrom(parent.ReflectedType))
					{
						labelElement.Delete();
					    frontPanelProxy.RemoveBuddy("Label");
					}
					else
					{
                        labelElement.Remove();
						if (parent is GrouperModelElement)
						{
							GroupingHelpers.AddElementToGroup(parent as FrontPanelModelElement, labelElement);
						}
						else
						{
                            parent.Children.Add(labelElement);
						}
					}					
				}
			}

			// Text blocks reordered under a XamlElement. One whose owner is not among the controls
			// moved in this batch fails the whole rule. Example: a label dragged into a panel
			// while its control stays put returns Failed.
			var textBlockModelElementRemovals = from t in transactions.OfType<ParentChildTransactionItem>()
				where t.TargetElement is FrontPanelModelElement
					&& t.NewParent is XamlElement
					&& t.TargetElement is TextBlockModelElement
					&& t.ChangeType == ParentChildChangeType.OrderInTree
				select t;

			foreach (var transaction in textBlockModelElementRemovals)
			{
				var targetTextBlock = transaction.TargetElement as TextBlockModelElement;

				var owner = (transaction.TargetElement as TextBlockModelElement).GetOwnerElement();

				if (owner != null)
				{
					var control = controlsIntoParents.FirstOrDefault(x => x.TargetElement == owner);
					if (control == null)
					{
						return TransactionResultStatus.Failed;
					}
				}
			}
			return TransactionResultStatus.Succeeded;
		}

		/// <summary>
		/// Runs only for elements inside a VirtualInstrument and always reports Succeeded. If the
		/// old name was non-empty, the element is registered again as its owner's label buddy.
		/// Event and animation references are updated, each buddy's owner is pointed back at this
		/// element, and ElementName bindings are rewritten in every XamlElement under the nearest
		/// FrontPanel ancestor.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
		private TransactionResultStatus OnXamlNameChanged(FrontPanelModelElement xamlElement, string oldName, string newName)
		{
			VirtualInstrument virtualInstrument = VirtualInstrument.GetVirtualInstrument(xamlElement);
			if (virtualInstrument != null)
			{
				FrontPanelModelElement buddyOwner = xamlElement.GetOwnerElement() as FrontPanelModelElement;
				if (buddyOwner != null)
				{
					if (!string.IsNullOrEmpty(oldName))
					{
						// This name changed, so we need to update the hash
						buddyOwner.RemoveBuddy(_labelBuddyIdentifier);
						buddyOwner.AddBuddyElement(xamlElement, _labelBuddyIdentifier);
					}
				}

				FrontPanelModelElementHelper.UpdateAllEventRefs(xamlElement, oldName, newName);
				FrontPanelModelElementHelper.UpdateAllAnimationRefs(xamlElement, oldName, newName);
				ICollection<Element> buddyList = xamlElement.GetBuddyElementList();
				foreach (Element buddy in buddyList)
				{
					(buddy as FrontPanelModelElement).SetOwnerElement(xamlElement);
				}

                FrontPanel frontPanel = xamlElement.GetLogicalAncestors().OfType<FrontPanel>().FirstOrDefault();
                if(frontPanel != null)
                {
                    foreach(XamlElement descendent in frontPanel.GetDescendantsDepthFirst(null).OfType<XamlElement>())
                    {
                        descendent.UpdateElementNameBindings(oldName, newName);
                    }
                }
			}
			return TransactionResultStatus.Succeeded;
		}

		/// <summary>
		/// Each data item bound through exactly one binding to this element goes back to its
		/// default name when its current name is not the default and starts with the old display
		/// name, compared case-insensitively in the current culture. An empty old name matches
		/// every such name. The label's Text then follows the new display name. The caller ignores
		/// the returned status.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
		private TransactionResultStatus OnNameChanged(FrontPanelModelElement xamlElement, string oldDisplayName, string newDisplayName)
		{
			VirtualInstrument virtualInstrument = VirtualInstrument.GetVirtualInstrument(xamlElement);
			if (virtualInstrument != null)
			{
				IList<DataItem> dataItemList = virtualInstrument.DataItems;

				foreach (DataItem dataItem in dataItemList)
				{
					DataItemDPBinding xamlBinding = dataItem.DPBindings().FirstOrDefault();
					// The first binding is fetched before the count check but only dereferenced
					// when the count is one, so an item with no bindings never touches it.
					if (dataItem.DPBindings().Count() == 1 && xamlBinding.Control == xamlElement)
					{
						string defaultName = dataItem.MakeDefaultName();
						string dataItemName = QualifiedName.ToStringOrDefault(dataItem.Name);
						if (dataItemName != defaultName && dataItemName.StartsWith(oldDisplayName, StringComparison.CurrentCultureIgnoreCase))
						{
							dataItem.Name = new QualifiedName(defaultName);
						}
					}
				}

				FrontPanelModelElement labelElement = xamlElement.GetBuddyElement(_labelBuddyIdentifier) as FrontPanelModelElement;
				if (labelElement != null)
				{
					string oldValue = (string)labelElement.GetValueProperty(new PropertyIdentifier("Text"));
					if (oldValue != newDisplayName)
					{
						labelElement.SetValueProperty(new PropertyIdentifier("Text"), newDisplayName);
					}
				}
			}
			return TransactionResultStatus.Succeeded;
		}

		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "context", Justification = "TODO")]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
		private TransactionResultStatus HandleFrontPanelPropertyChanges(List<TransactionItem> transactions, TransactionContext context)
		{
			var propertyQuery = from t in transactions.AsEnumerable<TransactionItem>()
				where t.TargetElement is FrontPanelModelElement
				select t;

			foreach (TransactionItem item in propertyQuery)
			{
				var frontPanelProxy = (FrontPanelModelElement)item.TargetElement;

				var xamlElementPropertyChange = item as PropertyExpressionTransactionItem;
				if (xamlElementPropertyChange != null)
				{
					VirtualInstrument vi = VirtualInstrument.GetVirtualInstrument(frontPanelProxy);

					// Values that are markup extensions are not pushed to data items or labels;
					// the whole item is skipped.
					if (xamlElementPropertyChange.NewValue is MarkupExtension)
					{
						continue;
					}

                    //We're not reflected in a front panel so its not bound to a dataitem.
                    if (frontPanelProxy.GetFirstAncestorOfType<FrontPanel>() != null)
                    {
                        // Each data item bound to the changed property receives the new value. An
                        // ArgumentException from that setter is swallowed so the change still goes
                        // through.
                        var boundProperties = from pair in frontPanelProxy.BoundProperties()
                                              where pair.Property == xamlElementPropertyChange.Property
                                              select pair;

                        foreach (DataItemBinding databinding in boundProperties)
                        {
                            DataItem dataItem = databinding.DataItem;
                            if (dataItem != null)
                            {
                                try
                                {
                                    dataItem.CurrentValue = xamlElementPropertyChange.NewValue;
                                }
                                catch (ArgumentException)
                                {
                                    // We don't actually care when this happens, it's not our job to enforce things like bounds. 
                                }
                            }
                        }
                    }
					
					// Animations are copied to the label only when the label is locked to its
					// control.
					if (xamlElementPropertyChange.Property.FullName == "AnimationProperties.Animations")
					{
						FrontPanelModelElement labelElement = frontPanelProxy.GetBuddyElement(_labelBuddyIdentifier) as FrontPanelModelElement;
						if (labelElement != null)
						{
							if (labelElement.GetBuddyElementLocked())
							{
								FrontPanelModelElementHelper.SetLabelAnimations(frontPanelProxy, labelElement);
							}
						}
					}
					else if (xamlElementPropertyChange.Property.FullName == "Opacity")
					{
                        // If a label exists, apply opacity to the label too.
						FrontPanelModelElement labelElement = frontPanelProxy.GetBuddyElement("Label") as FrontPanelModelElement;
						if (labelElement != null)
						{
						    var newOpacityValue = xamlElementPropertyChange.NewValue;
							// A null opacity is treated as cleared and gives the label 1.0. Any
							// other value must be a double for this cast.
							labelElement.SetValueProperty(new PropertyIdentifier("Opacity"), newOpacityValue == null ? 1.0 : (double)newOpacityValue);
						}
					}
					else if (xamlElementPropertyChange.Property.FullName == "Text")
					{
						// Editing a label's Text renames the control that owns it. An empty text
						// fails the rule; a label with no owner is ignored.
						var ownerElement = frontPanelProxy.GetOwnerElement() as FrontPanelModelElement;
						var newName = (string)xamlElementPropertyChange.NewValue;

						if (ownerElement != null)
						{
							if (string.IsNullOrEmpty(newName))
							{
								return TransactionResultStatus.Failed;
							}

							ownerElement.Name = new QualifiedName(newName);
						}
					}
					else if (xamlElementPropertyChange.Property.FullName == "Canvas.Left" || xamlElementPropertyChange.Property.FullName == "Canvas.Top")
					{
						// Only changes from one double to another are handled, and the identifier
						// chosen next decides whether Left or Top is written.
						if (xamlElementPropertyChange.OldValue is double && xamlElementPropertyChange.NewValue is double)
						{
							PropertyIdentifier pointerPropertyIndentifier = PropertyIdentifier.CanvasLeft;
							if (xamlElementPropertyChange.Property.FullName == "Canvas.Top")
							{
								pointerPropertyIndentifier = PropertyIdentifier.CanvasTop;
							}

							// An old value of NaN, meaning no position, counts as 0. Example: NaN
							// to 10 is treated as 0 to 10 and is handled.
							double oldVal = 0;
							if (xamlElementPropertyChange.OldValue != null && !double.IsNaN((double)xamlElementPropertyChange.OldValue))
							{
								oldVal = (double)xamlElementPropertyChange.OldValue;
							}

							double newValue = (double)xamlElementPropertyChange.NewValue;
							if (newValue != oldVal)
							{
								// The element moved as a control, so its label follows to the new
								// value plus the stored offset. Example: Left goes 50 to 80 with
								// offset X -10, so the label's Left becomes 70 unless it is
								// already there. Labels whose parent is top-level or a grouper are
								// left alone.
								if (frontPanelProxy.HasBuddy(_labelBuddyIdentifier))
								{	// move the label
									FrontPanelModelElement label = frontPanelProxy.GetBuddyElement(_labelBuddyIdentifier) as FrontPanelModelElement;
									XamlElement parent = label.Parent as XamlElement;
									if (label != null && parent != null && parent.Parent != null && !(parent.Parent is GrouperModelElement) )
									{
										var offsetAdjust = label.GetBuddyElementOffset();
										double adjustAmount = offsetAdjust.X;
										if (xamlElementPropertyChange.Property.FullName == "Canvas.Top")
										{
											adjustAmount = offsetAdjust.Y;
										}

										double newLabelPosition = newValue + adjustAmount;
										double labelPosition = (double)label.GetValueProperty(pointerPropertyIndentifier);
										if (labelPosition != newLabelPosition)
										{
											label.SetValueProperty(pointerPropertyIndentifier, newValue + adjustAmount);
										}
									}
								}

								// The element moved as a label, so it has an owner. Runs only if
								// the old position was a real number and the batch holds no change
								// to the same property on the owner, so a control and label moved
								// together are not adjusted twice.
								var controlXamlElement = frontPanelProxy.GetOwnerElement() as FrontPanelModelElement;
								if (controlXamlElement != null
									&& xamlElementPropertyChange.OldValue != null && !double.IsNaN((double)xamlElementPropertyChange.OldValue)
									&& transactions.OfType<PropertyExpressionTransactionItem>().Where(
									c => c.TargetElement == controlXamlElement && c.Property == xamlElementPropertyChange.Property).FirstOrDefault() == null)
								{
									// Move the control as well
									// Does the proxy have a label
									bool locked = frontPanelProxy.GetBuddyElementLocked();
									var buddyOffset = frontPanelProxy.GetBuddyElementOffset();
									// A locked label drags its control: control = label - offset,
									// e.g. label Top 120 with offset Y 20 puts the control at 100.
									// An unlocked label leaves the control and stores a new offset
									// instead, e.g. label Left 130 and control Left 100 give
									// offset X 30; an unset control position counts as 0.
									if (locked)
									{
										double positionAdjust = buddyOffset.X;
										if (xamlElementPropertyChange.Property.FullName == "Canvas.Top")
										{
											positionAdjust = buddyOffset.Y;
										}

										controlXamlElement.SetValueProperty(pointerPropertyIndentifier, newValue - positionAdjust);
									}
									else
									{
										double controlPosition = 0;
										if (xamlElementPropertyChange.Property.FullName == "Canvas.Left")
										{
											controlPosition = controlXamlElement.IsValuePropertySet(PropertyIdentifier.CanvasLeft) ? (double)controlXamlElement.GetValueProperty(PropertyIdentifier.CanvasLeft) : 0;
											buddyOffset.X = newValue - controlPosition;
										}
										else
										{
											controlPosition = controlXamlElement.IsValuePropertySet(PropertyIdentifier.CanvasTop) ? (double)controlXamlElement.GetValueProperty(PropertyIdentifier.CanvasTop) : 0;
											buddyOffset.Y = newValue - controlPosition;
										}

										frontPanelProxy.SetBuddyElementOffset(buddyOffset);
									}
								}
							}
						}
					}
				}
				else
				{
					var propertyTransaction = item as PropertyTransactionItem;
					if (propertyTransaction != null)
					{
						// Runs when either side is a QualifiedName; a null side casts fine. The
						// continue skips the XamlName check for this item.
						if (propertyTransaction.PropertyName == "Name")
						{
							if ((propertyTransaction.OldValue is QualifiedName)
								|| (propertyTransaction.NewValue is QualifiedName))
							{
								string oldDisplayLabel = QualifiedName.ToStringOrDefault((QualifiedName)propertyTransaction.OldValue);
								string newDisplayLabel = QualifiedName.ToStringOrDefault((QualifiedName)propertyTransaction.NewValue);

								OnNameChanged(frontPanelProxy, oldDisplayLabel, newDisplayLabel);
								continue;
							}
						}

						if (propertyTransaction.PropertyName == "XamlName")
						{
							// The as casts turn non-string values into null, so OnXamlNameChanged
							// then skips the buddy re-registration.
							string oldXamlName = propertyTransaction.OldValue as string;
							string newXamlName = propertyTransaction.NewValue as string;

							this.OnXamlNameChanged(frontPanelProxy, oldXamlName, newXamlName);
						}
					}
				}
			}

			return TransactionResultStatus.Succeeded;
		}

		/// <summary>
		/// If the element's owner still sits in the old parent, the element (a label whose control
		/// stayed) is put back there and hidden instead of being deleted. Otherwise each of its
		/// buddies is deleted, working from a copied list so the buddy collection is not enumerated
		/// while deletions happen.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
		private void RemoveProxy(XamlElement xamlElement, Element oldParent)
		{
			FrontPanelModelElement logicalChild = xamlElement as FrontPanelModelElement;
			if (logicalChild != null)
			{
				if (logicalChild.GetOwnerElement() != null
					&& logicalChild.GetOwnerElement().Parent != null
					&& logicalChild.GetOwnerElement().Parent == oldParent)
				{
					oldParent.Children.Add(logicalChild);
					logicalChild.SetBuddyElementVisible(false);
					return;
				}

				var list = new List<Element>();
				list.AddRange(logicalChild.GetBuddyElementList());
				foreach (var buddyElement in list)
				{
					buddyElement.Delete();
				}
			}
		}

		/// <summary>
		/// Moves the label buddy from the removed element to its replacement: the buddy is
		/// unregistered from the old element, registered on the new one, and its owner pointer is
		/// updated. Nothing happens unless both are FrontPanelModelElements and the removed one has
		/// a label.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
		private void HandleFrontPanelItemReplaced(XamlElement replaced, XamlElement replacement)
		{
			FrontPanelModelElement replacedFrontPanelItem = replaced as FrontPanelModelElement;
			FrontPanelModelElement replacementFrontPanelItem = replacement as FrontPanelModelElement;
			if (replacedFrontPanelItem != null && replacementFrontPanelItem != null && replacedFrontPanelItem.HasBuddy(_labelBuddyIdentifier))
			{
				FrontPanelModelElement buddyElement = replacedFrontPanelItem.GetBuddyElement(_labelBuddyIdentifier) as FrontPanelModelElement;
				replacedFrontPanelItem.RemoveBuddy(_labelBuddyIdentifier);
				replacementFrontPanelItem.AddBuddyElement(buddyElement, _labelBuddyIdentifier);
				buddyElement.SetOwnerElement(replacementFrontPanelItem);
			}
		}
	}
}
