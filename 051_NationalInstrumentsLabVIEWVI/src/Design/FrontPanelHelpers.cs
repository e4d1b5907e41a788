/*
 * Supplies the command handlers for a front-panel designer: grouping and ungrouping, label lock
 * and visibility, switching between control and indicator, and z-order moves. Each handler gets
 * the current selection the same way, through the DocumentEditSite found from EditControl and the
 * host's IUserInterface, and then maps each selected view back to its model element. Model edits
 * run inside a user transaction that is committed once, after every selected item has been
 * processed. Label edits take their transaction manager from EditCanvas, and the other edits take
 * it from the selection or its model parent. The OnUpdate methods set CanExecute, and a checked
 * state for the two switch commands, for the execute handlers they pair with.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Controls.Extensions;
using NationalInstruments.Controls.LabVIEW;
using NationalInstruments.ShellControls;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Designer.SelectionHandles;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.LabVIEW.VI.SourceModel;

#endregion

namespace NationalInstruments.LabVIEW.VI.Design
{
    /// <summary>
    /// Holds no selection state of its own: every call reads the active selection again, so one
    /// instance can serve all command bindings of one designer as long as both properties point at
    /// it.
    /// </summary>
    public class FrontPanelHelpers
    {
        #region Annotate Menu

        /// <summary>
        /// The four label commands are created without images, with null for both image arguments.
        /// </summary>
        public static readonly RibbonCommand LockLabel = DocumentCommands.CreateRibbonCommand("Lock Label", typeof(FrontPanelHelpers), null, null);
        public static readonly RibbonCommand UnlockLabel = DocumentCommands.CreateRibbonCommand("Unlock Label", typeof(FrontPanelHelpers), null, null);
        public static readonly RibbonCommand ShowLabel = DocumentCommands.CreateRibbonCommand("Show Label", typeof(FrontPanelHelpers), null, null);
        public static readonly RibbonCommand HideLabel = DocumentCommands.CreateRibbonCommand("Hide Label", typeof(FrontPanelHelpers), null, null);
        /// <summary>
        /// The two switch commands pass the same image path for both image arguments. Their checked
        /// state is set by the OnUpdate switch handlers below.
        /// </summary>
        public static readonly RibbonCommand SwitchControlToIndicatorCommand = DocumentCommands.CreateRibbonCommand("Indicator", typeof(FrontPanelHelpers), "Designer/CommandBar/Images/indicator16x16.png", "Designer/CommandBar/Images/indicator16x16.png");
        public static readonly RibbonCommand SwitchIndicatorToControlCommand = DocumentCommands.CreateRibbonCommand("Control", typeof(FrontPanelHelpers), "Designer/CommandBar/Images/control16x16.png", "Designer/CommandBar/Images/control16x16.png");

        #endregion

        #region Edit Canvas and Edit Control

        /// <summary>
        /// Used only to find the DocumentEditSite, from which every handler gets the host's
        /// IUserInterface and its active selection.
        /// </summary>
        public DocumentEditControl EditControl { get; set; }
        /// <summary>
        /// Provides the model whose TransactionManager the label lock and show/hide edits use. It
        /// is also passed to the designer lookup when ungrouping.
        /// </summary>
        public Panel EditCanvas { get; set; }

        #endregion

        #region  Group / Ungroup

        /// <summary>
        /// Enables Ungroup only when every selected view maps to a GrouperModelElement. One
        /// ordinary control in a mixed selection disables it, and so does an empty selection.
        /// </summary>
        public void OnUpdateUngroup(object sender, CanExecuteRoutedEventArgs e)
        {
            var editSite = DocumentEditSite.GetEditSite(EditControl);
            var ui = editSite.Host.CompositionContainer.GetExportedValue<IUserInterface>();
            var selectionList = ui.ActiveSelection.Select(item => item.View);
            if (selectionList == null || !selectionList.Any())
            {
                e.CanExecute = false;
            }
            else
            {
                var can = true;
                foreach (FrameworkElement selection in selectionList)
                {
                    // A view whose model is not an XamlElement gives null here and counts the same
                    // as a non-group item.
                    var el = selection.GetModelForVisual() as NationalInstruments.SourceModel.Modeling.Proxy.XamlElement;
                    if (el == null || !(el is GrouperModelElement))
                    {
                        can = false;
                        break;
                    }
                }
                e.CanExecute = can;
            }
        }

        /// <summary>
        /// Dissolves each selected group and then selects the children it released. The parent
        /// panel and the selection tool both come from the first selected view, so every group is
        /// ungrouped into that one panel.
        /// </summary>
        public void OnUngroup(object sender, ExecutedRoutedEventArgs e)
        {
            var editSite = DocumentEditSite.GetEditSite(EditControl);
            var ui = editSite.Host.CompositionContainer.GetExportedValue<IUserInterface>();
            var selectionList = ui.ActiveSelection.Select(item => item.View);
            // Gathers the children released by PanelGrouper.Ungroup across all groups, so they can
            // all be reselected afterwards.
            var items = new List<NationalInstruments.SourceModel.Modeling.Proxy.XamlElement>();
            var arraySelectList = selectionList.ToArray();
            Panel parent = arraySelectList[0].GetParentPanel();
            int numGroupers = selectionList.Count();
            var tool = SelectionTool.GetSelectionTool(arraySelectList[0]);
            for (int i = 0; i < numGroupers; i++)
            {
                var el = (NationalInstruments.SourceModel.Modeling.Proxy.XamlElement) arraySelectList[i].GetModelForVisual();
                // Non-group items in the selection are skipped, so a mixed selection ungroups only
                // its groups.
                if (el is GrouperModelElement)
                    PanelGrouper.Ungroup(parent, (Panel) arraySelectList[i], items);
            }

            // Reselection happens only when at least one group released children. It is also
            // skipped when the selection tool lookup returned null.
            if (items.Count > 0)
            {
                DesignerEditControl.GetDesigner(EditCanvas);
                if (tool != null)
                    tool.SelectItems(items.Cast<NationalInstruments.SourceModel.Modeling.Element>());
            }
        }

        /// <summary>
        /// Enables Group when two or more views are selected and all of them share the first view's
        /// visual Parent. A single item, or items from different containers, disable it.
        /// </summary>
        public void OnUpdateGroup(object sender, CanExecuteRoutedEventArgs e)
        {
            var editSite = DocumentEditSite.GetEditSite(EditControl);
            var ui = editSite.Host.CompositionContainer.GetExportedValue<IUserInterface>();
            var selectionList = ui.ActiveSelection.Select(item => item.View);
            e.CanExecute = (selectionList != null) && (selectionList.Count() > 1) && !selectionList.Any(f => !ReferenceEquals(f.Parent, selectionList.First().Parent));
        }

        /// <summary>
        /// Wraps the selected views in a new group created in the first view's parent panel, and
        /// then selects the group's visual. It relies on OnUpdateGroup having already checked that
        /// all views share one parent.
        /// </summary>
        public void OnGroup(object sender, ExecutedRoutedEventArgs e)
        {
            var editSite = DocumentEditSite.GetEditSite(EditControl);
            var ui = editSite.Host.CompositionContainer.GetExportedValue<IUserInterface>();
            var selectionList = ui.ActiveSelection.Select(item => item.View);
            if (selectionList == null || !selectionList.Any())
            {
                return;
            }
            var arraySelectList = selectionList.ToArray();
            Panel parent = arraySelectList[0].GetParentPanel();
            var group = PanelGrouper.CreateGroup(parent, arraySelectList, selectionList.Count());
            var tool = SelectionTool.GetSelectionTool(parent);
            var control = DesignerEditControl.GetDesigner(parent);
            // CreateGroup returns a model element, so its visual is looked up through the designer
            // before the selection tool can select it.
            tool.SelectItem(control.TryGetVisualForModel(group), false);
        }

        #endregion

        #region Label Lock State / Show Hide

        /// <summary>
        /// Locks or unlocks labels for the selection, whether the user picked the labels themselves
        /// or the controls that own them. All changes share one transaction, opened on EditCanvas's
        /// model and committed after the loop.
        /// </summary>
        private void LockLabels(bool locked)
        {
            var editSite = DocumentEditSite.GetEditSite(EditControl);
            var ui = editSite.Host.CompositionContainer.GetExportedValue<IUserInterface>();
            var selectionList = ui.ActiveSelection.Select(item => item.View);
            // Only null is rejected here. An empty selection opens and commits a transaction that
            // contains no changes.
            if (selectionList == null)
            {
                return;
            }

            using (var transaction = EditCanvas.GetModelForVisual().TransactionManager.BeginTransaction("Lock/Unlock label", TransactionPurpose.User))
            {
                foreach (FrameworkElement selection in selectionList)
                {
                    var model = (FrontPanelModelElement)selection.GetModelForVisual();
                    var owner = (FrontPanelModelElement)model.GetOwnerElement();
                    // The item is a label when its owner's Label buddy is the item itself. The
                    // label is then locked or unlocked: locking has the owner apply label
                    // animations to it, and unlocking clears them from the label.
                    if (owner != null && owner.GetBuddyElement("Label") == model)
                    {
                        model.SetBuddyElementLocked(locked);
                        if (locked)
                            owner.SetLabelAnimations(model);
                        else
                            model.ClearLabelAnimations();
                    }
                    else
                    {
                        // Otherwise the item is treated as an owner, and the same lock and
                        // animation steps are applied to its Label buddy. An item with no Label
                        // buddy is left unchanged.
                        var label = (FrontPanelModelElement)model.GetBuddyElement("Label");
                        if (label != null)
                        {
                            label.SetBuddyElementLocked(locked);
                            if (locked)
                                model.SetLabelAnimations(label);
                            else
                                label.ClearLabelAnimations();
                        }
                    }
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Both lock handlers share LockLabels, which differs only in the flag passed.
        /// </summary>
        public void OnLockLabel(object sender, ExecutedRoutedEventArgs e)
        {
            LockLabels(true);
        }

        public void OnUnlockLabel(object sender, ExecutedRoutedEventArgs e)
        {
            LockLabels(false);
        }

        /// <summary>
        /// Shows or hides labels for the selected items in one transaction. A model with a Label
        /// buddy toggles that label. An item that has an owner is itself a label and toggles
        /// itself. Anything else is skipped, including views whose model is not a
        /// FrontPanelModelElement.
        /// </summary>
        private void ShowHideLabel(bool visible)
        {
            var editSite = DocumentEditSite.GetEditSite(EditControl);
            var ui = editSite.Host.CompositionContainer.GetExportedValue<IUserInterface>();
            var selectionList = ui.ActiveSelection.Select(item => item.View);
            if (selectionList == null || !selectionList.Any())
            {
                return;
            }

            using (var transaction = EditCanvas.GetModelForVisual().TransactionManager.BeginTransaction("Show label", TransactionPurpose.User))
            {
                foreach (FrameworkElement selection in selectionList)
                {
                    var model = selection.GetModelForVisual() as FrontPanelModelElement;
                    if (model == null)
                        continue;
                    FrontPanelModelElement label = null;
                    if (model.HasBuddy("Label"))
                        label = (FrontPanelModelElement)model.GetBuddyElement("Label");
                    else if (model.GetOwnerElement() != null)
                        label = model;
                    if (label != null)
                        label.SetBuddyElementVisible(visible);
                }
                transaction.Commit();
            }
        }

        public void OnShowLabel(object sender, ExecutedRoutedEventArgs e)
        {
            ShowHideLabel(true);
        }

        public void OnHideLabel(object sender, ExecutedRoutedEventArgs e)
        {
            ShowHideLabel(false);
        }

        #endregion

        #region Control/Indicator switch

        /// <summary>
        /// Drives the Indicator toggle. Passing false makes the check return true when the whole
        /// selection is indicators, so the button shows checked. Example: two indicators selected
        /// gives true, so enabled and checked; two controls gives false, so enabled but unchecked;
        /// one of each gives null, so disabled.
        /// </summary>
        public void OnUpdateSwitchControlToIndicator(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            var switchAbility = CanSwitchControlsAndIndicators(false);

            if (switchAbility.HasValue)
            {
                // Only command parameters that implement ICheckableCommandParameter receive a
                // checked state. Other invocations see only CanExecute.
                var commandParameterCheckable = e.Parameter as ICheckableCommandParameter;
                if (commandParameterCheckable != null)
                    commandParameterCheckable.IsChecked = switchAbility.HasValue && (bool) switchAbility;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// Mirror of the handler above for the Control toggle. Passing true yields true for an
        /// all-control selection, so the button is checked when controls are selected.
        /// </summary>
        public void OnUpdateSwitchIndicatorToControl(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            var switchAbility = CanSwitchControlsAndIndicators(true);

            if (switchAbility.HasValue)
            {
                var commandParameterCheckable = e.Parameter as ICheckableCommandParameter;
                if (commandParameterCheckable != null)
                    commandParameterCheckable.IsChecked = switchAbility.HasValue && (bool) switchAbility;
            }
            else
            {
                e.CanExecute = false;
            }
        }
        /// <summary>
        /// Determines if the current selection can be switched to Indicator or Control
        /// </summary>
        /// <param name="toIndicator"> true: check if the current selection can be switched to indicator
        /// false: check if the current selection can be switched to control</param>
        /// <returns>
        /// true/false: the Selection can be switched or not
        /// null: the switch status is undefined (for multiple components which have different switch state
        /// </returns>
        private bool? CanSwitchControlsAndIndicators(bool toIndicator)
        {
            // With no edit site, or with an empty selection, the result is false rather than null.
            // The update handlers therefore keep the command enabled and unchecked.
            var editSite = DocumentEditSite.GetEditSite(EditControl);
            if (editSite == null)
            {
                return false;
            }
            var ui = editSite.Host.CompositionContainer.GetExportedValue<IUserInterface>();
            var selectionList = ui.ActiveSelection.Select(item => item.View);
            if (selectionList == null || !selectionList.Any())
            {
                return false;
            }

            // isControl takes the first FrontPanelModelElement's state, and every later one must
            // match it. Views without such a model are ignored.
            var first = true;
            bool undefined = false;
            bool? isControl = null;
            foreach (FrameworkElement selection in selectionList)
            {
                var model = selection.GetModelForVisual() as FrontPanelModelElement;
                if (model != null)
                {
                    if (first)
                    {
                        isControl = model.IsControl();
                        first = false;
                    }

                    // The first model is also compared here, against its own state, so it always
                    // matches.
                    var modelStatus = model.IsControl();
                    if (modelStatus != isControl)
                    {
                        undefined = true;
                        break;
                    }
                }
            }

            // Null also covers a selection with no FrontPanelModelElement at all, and one whose
            // first model reports no state.
            if (undefined || !isControl.HasValue)
                return null;
            // Reduces to isControl == toIndicator. For example, all controls with toIndicator true
            // gives true, and all indicators with toIndicator false gives true as well.
            return ((isControl.HasValue &&  isControl.Value && toIndicator ) || ( isControl.HasValue &&  !isControl.Value && !toIndicator));
        }

        /// <summary>
        /// Executes the Indicator command. Items that are already indicators are left as they are
        /// by SwitchControlAndIndicator.
        /// </summary>
        public void SwitchControlToIndicator(object sender, ExecutedRoutedEventArgs e)
        {
            SwitchControlsAndIndicators(true);
        }

        public void SwitchIndicatorToControl(object sender, ExecutedRoutedEventArgs e)
        {
            SwitchControlsAndIndicators(false);
        }

        /// <summary>
        /// Switches every selected front-panel model toward the requested kind, inside one
        /// transaction. Each item is handled on its own, so a mixed selection changes only the
        /// items not already of that kind. The per-item results are not collected.
        /// </summary>
        public void SwitchControlsAndIndicators(bool toIndicator)
        {
            var editSite = DocumentEditSite.GetEditSite(EditControl);
            if (editSite == null)
                return;
            var ui = editSite.Host.CompositionContainer.GetExportedValue<IUserInterface>();
            var selectionList = ui.ActiveSelection.Select(item => item.View);
            if (selectionList == null || !selectionList.Any())
            {
                return;
            }
            // Only the first selected model supplies the transaction manager; the loop below
            // handles every selected model.
            var el = (NationalInstruments.SourceModel.Modeling.Proxy.XamlElement)selectionList.First().GetModelForVisual();

            using (var tran = el.TransactionManager.BeginTransaction("Switch control to indicator", TransactionPurpose.User))
            {
                foreach (FrameworkElement selection in selectionList)
                {
                    selection.GetType();
                    var model = selection.GetModelForVisual() as FrontPanelModelElement;
                    if (model != null)
                        SwitchControlAndIndicator(model, toIndicator);
                }
                tran.Commit();
            }
        }

        /// <summary>
        /// Switches one element and returns the model's own switch result. It returns false when
        /// the element is already the requested kind or reports no control state. The parameter's
        /// call direction and terminal placement are updated before the model itself is switched.
        /// </summary>
        public static bool SwitchControlAndIndicator(NationalInstruments.SourceModel.Modeling.Proxy.XamlElement dp, bool toIndicator)
        {
            // The element is read as a FrontPanelModelElement both for the state check and for the
            // switch itself.
            var isControl = ((FrontPanelModelElement)dp).IsControl();
            if (isControl != null && isControl == true && toIndicator)
            {
                ChangeParameterDirection(dp, false, true);
                return ((FrontPanelModelElement)dp).SwitchControlAndIndicator(toIndicator);
            }
            if (isControl != null && isControl == false && !toIndicator)
            {
                ChangeParameterDirection(dp, true, false);
                return ((FrontPanelModelElement)dp).SwitchControlAndIndicator(toIndicator);
            }

            return false;
        }

        /// <summary>
        /// Public entry that sets the old read-only state to the opposite of the new one, so the
        /// change is never a no-op. toIndicator true means newReadOnly true.
        /// </summary>
        public static void ChangeParameterDirection(NationalInstruments.SourceModel.Modeling.Proxy.XamlElement el, bool toIndicator)
        {
            ChangeParameterDirection(el, !toIndicator, toIndicator);
        }
        
        /// <summary>
        /// Rewrites el's default data item for the new direction, but only when el belongs to a
        /// VirtualInstrument and has such a data item; otherwise it does nothing. Only the specific
        /// values it flips are touched. Becoming read-only turns ByReference into ByValue and a
        /// Bottom terminal into Left; becoming writable does the reverse. All other values are
        /// kept.
        /// </summary>
        private static void ChangeParameterDirection(NationalInstruments.SourceModel.Modeling.Proxy.XamlElement el, bool oldReadOnly, bool newReadOnly)
        {
            // Equal states mean there is nothing to change, so the method returns before any
            // lookup.
            if (oldReadOnly == newReadOnly)
            {
                return;
            }

            var virtualInstrument = VirtualInstrument.GetVirtualInstrument(el);
            // The edited data item is the element's default property data item. The
            // VirtualInstrument is only checked for presence.
            var di = DataItemHelpers.GetDefaultPropertyDataItem(el);
            if (virtualInstrument != null && di != null)
            {
                if (newReadOnly)
                {
                    if (di.CallDirection == ParameterCallDirection.ByReference)
                    {
                        di.CallDirection = ParameterCallDirection.ByValue;
                    }
                    if (di.DefaultTerminalDirection == NationalInstruments.SourceModel.Modeling.Direction.Bottom)
                    {
                        di.DefaultTerminalDirection = NationalInstruments.SourceModel.Modeling.Direction.Left;
                    }
                }
                else
                {
                    if (di.CallDirection == ParameterCallDirection.ByValue)
                    {
                        di.CallDirection = ParameterCallDirection.ByReference;
                    }
                    if (di.DefaultTerminalDirection == NationalInstruments.SourceModel.Modeling.Direction.Left)
                    {
                        di.DefaultTerminalDirection = NationalInstruments.SourceModel.Modeling.Direction.Bottom;
                    }
                }

                // Accessor direction is adjusted only when there is exactly one accessor. With
                // zero accessors, or several, every accessor keeps its direction.
                var accessors = di.DataAccessors;
                if (accessors.Count() == 1)
                {
                    var accessor = accessors.First();
                    if (!newReadOnly && accessor.Direction == NationalInstruments.SourceModel.Modeling.Direction.Left)
                    {
                        accessor.Direction = NationalInstruments.SourceModel.Modeling.Direction.Bottom;
                    }
                    else if (newReadOnly && accessor.Direction == NationalInstruments.SourceModel.Modeling.Direction.Bottom)
                    {
                        accessor.Direction = NationalInstruments.SourceModel.Modeling.Direction.Left;
                    }
                }
            }
        }

        #endregion

        #region Changing order of elements

        /// <summary>
        /// Shared selection lookup for the z-order commands. It does the same lookup that the other
        /// handlers do inline.
        /// </summary>
        private IEnumerable<FrameworkElement> GetSelectionList()
        {
            var editSite = DocumentEditSite.GetEditSite(EditControl);
            var ui = editSite.Host.CompositionContainer.GetExportedValue<IUserInterface>();
            // Select is lazy, so every enumeration of the result reads ActiveSelection again. The
            // move handlers therefore copy it into listForSelect before they reorder anything.
            return ui.ActiveSelection.Select(item => item.View);
        }

        /// <summary>
        /// Selects the given views again after a z-order move, walking from last to first. items
        /// must not be empty, because the selection tool is found from items[0]. Each caller
        /// returns early on an empty selection.
        /// </summary>
        private void ReselectItems(IList<FrameworkElement> items)
        {
            var tool = SelectionTool.GetSelectionTool(items[0]);
            if (tool != null)
            {
                for (int i = items.Count - 1; i >= 0; i--)
                {
                    var item = items[i];
                    tool.SelectItem(item, false);
                }
            }
        }

        /// <summary>
        /// Enables the four z-order commands when something is selected and the first item's model
        /// parent has at least two children. With a single child there is nothing to reorder.
        /// </summary>
        private bool CanChangeZOrder()
        {
            bool can = false;
            var selectList = GetSelectionList();
            can = selectList != null && selectList.Any();
            if (can)
            {
                FrameworkElement first = selectList.First();
                // FrameworkElement may not be in a container
                var model =  first.GetModelForVisual().Parent;
                if (model != null)
                {
                    can = model.Children.Count > 1;
                }
            }
            return can;
        }

        /// <summary>
        /// Computes the target index in modelParent.Children for moving model by delta steps,
        /// counting only top-level, non-collapsed siblings. Example: children [A, A's label, B, C
        /// collapsed, D] give the visible list [A, B, D], mapped to indices 0, 2 and 4. Moving B by
        /// +1 reaches D and returns 4; by -1 it reaches A and returns 0; by +5 it clamps to D and
        /// also returns 4.
        /// </summary>
        private int ChangePosition(NationalInstruments.SourceModel.Modeling.Element modelParent, FrontPanelModelElement model, int delta)
        {
            // A zero delta means no move, so the current index is returned.
            if (delta == 0)
            {
                return modelParent.Children.IndexOf(model);
            }

            int index = 0;
            Dictionary<FrontPanelModelElement, int> dictSlider = new Dictionary<FrontPanelModelElement, int>();
            List<FrontPanelModelElement> list = new List<FrontPanelModelElement>();
            FrontPanelModelElement modelTmp = null;
            System.Windows.Visibility visi;
            foreach (NationalInstruments.SourceModel.Modeling.Element el in modelParent.Children)
            {
                modelTmp = (FrontPanelModelElement)el;
                // Elements with an owner, such as labels, never become targets, but they still
                // advance index so the mapping lines up with Children.
                if (modelTmp.GetOwnerElement() != null)
                {
                    index++;
                }
                else
                {
                    // Visibility is read from the model's Visibility property, not from the
                    // visual.
                    visi = (System.Windows.Visibility)(modelTmp.GetValueProperty(new NationalInstruments.SourceModel.Modeling.Proxy.PropertyIdentifier("Visibility")));
                    if(visi == System.Windows.Visibility.Collapsed)
                    {
                        index++; //if slider with hidden border, don't add to the dictionary(index and corresponding slider map will be know by list index)
                    }
                    else
                    {
                        dictSlider.Add(modelTmp, index++);
                        list.Add(modelTmp);
                    }
                }
            }

            int position = list.IndexOf(model);
            if (position < 0)
            {
                return modelParent.Children.IndexOf(model);
            }
            // The step is clamped to the ends of the visible list instead of wrapping around.
            int index1 = position + delta;
            if (delta > 0 && index1 > list.Count - 1)
            {
                index1 = list.Count - 1;
            }
            else if (delta < 0 && index1 < 0)
            {
                index1 = 0;
            }
            // Maps the clamped visible-list entry back to its index in the full child collection,
            // so labels and collapsed items keep their slots in the count. A model that is not in
            // the visible list keeps its current index, as returned above.
            return dictSlider[list[index1]];
        }

        /// <summary>
        /// Moves model to a new slot in modelParent.Children, then moves its Label buddy to the
        /// same slot; each move has its own transaction. A delta of int.MaxValue means the end and
        /// int.MinValue means the start; any other value goes through ChangePosition.
        /// </summary>
        private void ChangeZOrder(NationalInstruments.SourceModel.Modeling.Element modelParent, FrontPanelModelElement model, int delta)
        {
            int index = modelParent.Children.IndexOf(model);
            // An item already at the start or end cannot move further in that direction, so the
            // call returns before any index work.
            if (index == 0 && delta < 0)
                return;
            if (index == modelParent.Children.Count - 1 && delta > 0)
                return;

            int nextModelParentIndex = -1;
            if (delta == int.MaxValue)
                nextModelParentIndex = modelParent.Children.Count;
            else if (delta == int.MinValue)
                nextModelParentIndex = 0;
            else
                nextModelParentIndex = ChangePosition(modelParent, model, delta);

            // Keeps the target within 0..Count, where Count means append.
            if (nextModelParentIndex < 0)
                nextModelParentIndex = 0;
            else if (nextModelParentIndex > modelParent.Children.Count)
                nextModelParentIndex = modelParent.Children.Count;

            //continuously change to same position
            if (index != nextModelParentIndex)
            {
                using (IActiveTransaction transaction = modelParent.TransactionManager.BeginTransaction("ChangeZOrder", TransactionPurpose.User))
                {
                    // Removing the model first shrinks Children by one, so a target equal to the
                    // old Count is pulled back to the new Count. Example: with 5 children, moving
                    // to the front gives 5; after removal Count is 4, and the model is inserted at
                    // 4, the last slot.
                    modelParent.Children.Remove(model);
                    if (nextModelParentIndex > modelParent.Children.Count)
                        nextModelParentIndex = modelParent.Children.Count;
                    modelParent.Children.Insert(nextModelParentIndex, model);
                    transaction.Commit();
                }

                // The label follows in a second transaction that uses the same target index. After
                // a move to the front the model sits at the last index. Removing a label that lies
                // before it shifts the model down one, and the label is then appended after it,
                // directly above its control.
                var labelSelection = (FrontPanelModelElement)model.GetBuddyElement("Label");
                if (labelSelection != null)
                {
                    using (IActiveTransaction transaction = modelParent.TransactionManager.BeginTransaction("ChangeZOrder", TransactionPurpose.User))
                    {
                        modelParent.Children.Remove(labelSelection);
                        if (nextModelParentIndex > modelParent.Children.Count)
                            nextModelParentIndex = modelParent.Children.Count;
                        modelParent.Children.Insert(nextModelParentIndex, labelSelection);
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// The four z-order update handlers all use CanChangeZOrder, so they are enabled and
        /// disabled together.
        /// </summary>
        public void OnUpdateMoveToFront(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanChangeZOrder();
        }

        /// <summary>
        /// Moves every selected child of the first item's model parent to the end of Children,
        /// keeping their relative order. Example: children [A, B, C, D] with A and C selected. A
        /// goes to the end, giving [B, C, D, A]; the scan restarts, and C then gives [B, D, A, C].
        /// </summary>
        public void OnMoveToFront(object sender, ExecutedRoutedEventArgs e)
        {
            var selectList = GetSelectionList();
            if (selectList == null || !selectList.Any())
                return;

            // The selected views are copied before any model moves, so they can be reselected
            // afterwards.
            var listForSelect = new List<FrameworkElement>();
            listForSelect.AddRange(selectList);
            var modelParent = selectList.First().GetModelForVisual().Parent;
            var modeList = new List<NationalInstruments.SourceModel.Modeling.Element>();
            selectList.ForEach(f=>modeList.Add(f.GetModelForVisual()));
            // modelParent is checked only after modeList has been built. A null parent returns
            // with nothing changed.
            if (modelParent == null)
                return;
            // Each ChangeZOrder call, which opens its own transactions, runs while this outer
            // transaction is active. The outer transaction commits once at the end, and the
            // finally block disposes it even if a move throws.
            var tran = modelParent.TransactionManager.BeginTransaction("Move element to front", TransactionPurpose.User);
            try
            { 
                bool didChange = false;
                do 
                {
                    didChange = false;
                    // The scan restarts from index 0 after each move, because the move reorders
                    // Children under the loop. Removing the model from modeList keeps it from
                    // being moved twice. Selected items under another parent are never found here,
                    // so the loop still ends.
                    for (int i = 0; i < modelParent.Children.Count; i++)
                    {
                        NationalInstruments.SourceModel.Modeling.Element model = modelParent.Children[i];
                        if (modeList.Contains(model))
                        {
                            // int.MaxValue asks ChangeZOrder for the end of Children rather than a
                            // number of steps.
                            ChangeZOrder(modelParent, (FrontPanelModelElement)model, int.MaxValue);
                            modeList.Remove(model);
                            didChange = true;
                            break;
                        }
                    }
                } while (didChange);
                tran.Commit();
            }
            finally 
            {
                if (tran != null)
                tran.Dispose();
            }
            // Reselection runs after the transaction has been disposed, using the views captured
            // before the moves.
            ReselectItems(listForSelect);
        }

        public void OnUpdateBringForward(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanChangeZOrder();
        }

        /// <summary>
        /// Moves each selected child one visible step forward, beginning with the frontmost
        /// selected item. Example: [A, B, C] with A and B selected. B passes C, giving [A, C, B]; A
        /// then passes C, giving [C, A, B], so A stays below B.
        /// </summary>
        public void OnBringForward(object sender, ExecutedRoutedEventArgs e)
        {
            var selectList = GetSelectionList();
            if (selectList == null || !selectList.Any())
                return;
            var listForSelect = new List<FrameworkElement>();
            listForSelect.AddRange(selectList);
            var modelParent = selectList.First().GetModelForVisual().Parent;
            var modeList = new List<NationalInstruments.SourceModel.Modeling.Element>();
            selectList.ForEach(f=>modeList.Add(f.GetModelForVisual()));
            if (modelParent == null)
                return;
            var tran = modelParent.TransactionManager.BeginTransaction("Move element forwards", TransactionPurpose.User);
            try
            { 
                bool didChange = false;
                do 
                {
                    didChange = false;
                    // Scans from the last child down and restarts after every move, in the same
                    // way as OnMoveToFront.
                    for (int i = modelParent.Children.Count - 1; i >= 0; i--)
                    {
                        NationalInstruments.SourceModel.Modeling.Element model = modelParent.Children[i];
                        if (modeList.Contains(model))
                        {
                            // A delta of +1 goes through ChangePosition, so the item passes one
                            // visible, top-level sibling and skips labels and collapsed items.
                            ChangeZOrder(modelParent, (FrontPanelModelElement)model, 1);
                            modeList.Remove(model);
                            didChange = true;
                            break;
                        }
                    }
                } while (didChange);
                tran.Commit();
            }
            finally 
            {
                if (tran != null)
                tran.Dispose();
            }
            ReselectItems(listForSelect);
        }

        public void OnUpdateMoveToBack(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanChangeZOrder();
        }

        /// <summary>
        /// Moves every selected child to index 0, taking the frontmost first so that the bottommost
        /// ends up first. Example: [A, B, C, D] with B and D selected. D goes to the start, giving
        /// [D, A, B, C]; B then gives [B, D, A, C], keeping B below D.
        /// </summary>
        public void OnMoveToBack(object sender, ExecutedRoutedEventArgs e)
        {
            var selectList = GetSelectionList();
            if (selectList == null || !selectList.Any())
                return;
            var listForSelect = new List<FrameworkElement>();
            listForSelect.AddRange(selectList);
            var modelParent = selectList.First().GetModelForVisual().Parent;
            var modeList = new List<NationalInstruments.SourceModel.Modeling.Element>();
            selectList.ForEach(f=>modeList.Add(f.GetModelForVisual()));
            if (modelParent == null)
                return;
            var tran = modelParent.TransactionManager.BeginTransaction("Move element to back", TransactionPurpose.User);
            try
            { 
                bool didChange = false;
                do 
                {
                    didChange = false;
                    for (int i = modelParent.Children.Count - 1; i >= 0; i--)
                    {
                        NationalInstruments.SourceModel.Modeling.Element model = modelParent.Children[i];
                        if (modeList.Contains(model))
                        {
                            // int.MinValue asks ChangeZOrder for index 0 rather than a number of
                            // steps.
                            ChangeZOrder(modelParent, (FrontPanelModelElement)model, int.MinValue);
                            modeList.Remove(model);
                            didChange = true;
                            break;
                        }
                    }
                } while (didChange);
                tran.Commit();
            }
            finally
            {
                if (tran != null)
                    tran.Dispose();
            }
            ReselectItems(listForSelect);
        }

        public void OnUpdateSendBackwards(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanChangeZOrder();
        }

        /// <summary>
        /// Moves each selected child one visible step back, beginning with the bottommost selected
        /// item; this is the mirror of OnBringForward. The scan runs from index 0 and restarts
        /// after each move.
        /// </summary>
        public void OnSendBackwards(object sender, ExecutedRoutedEventArgs e)
        {
            var selectList = GetSelectionList();
            if (selectList == null || !selectList.Any())
                return;
            var listForSelect = new List<FrameworkElement>();
            listForSelect.AddRange(selectList);
            var modelParent = selectList.First().GetModelForVisual().Parent;
            var modeList = new List<NationalInstruments.SourceModel.Modeling.Element>();
            selectList.ForEach(f=>modeList.Add(f.GetModelForVisual()));
            if (modelParent == null)
                return;
            var tran = modelParent.TransactionManager.BeginTransaction("Move element backwards", TransactionPurpose.User);
            try
            { 
                bool didChange = false;
                do 
                {
                    didChange = false;
                    for (int i = 0; i < modelParent.Children.Count; i++)
                    {
                        NationalInstruments.SourceModel.Modeling.Element model = modelParent.Children[i];
                        if (modeList.Contains(model))
                        {
                            // A delta of -1 goes through ChangePosition, so the item drops below
                            // one visible, top-level sibling.
                            ChangeZOrder(modelParent, (FrontPanelModelElement)model, -1);
                            modeList.Remove(model);
                            didChange = true;
                            break;
                        }
                    }
                } while (didChange);
                tran.Commit();
            }
            finally 
            {
                if (tran != null)
                    tran.Dispose();
            }
            ReselectItems(listForSelect);
        }

        #endregion
    }
}
