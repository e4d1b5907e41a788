using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;

using NationalInstruments.Controls.LabVIEW.Design.Adorners;
using NationalInstruments.Core;
using NationalInstruments.Core.Platform.Restricted;
using NationalInstruments.Core.Restricted;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.LabVIEW.VI.Design;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Designer;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    /// <summary>
    /// ListBox model element.
    /// </summary>
    [ExportXamlElement(typeof(ListBox))]
    public class ListBoxModelElement : FrontPanelModelElement, IDesignerParent, IDesignerParentAdornerProvider, IProvidePropertyBindingBehavior
    {
        private IPropertyTypeModerator _cachedModerator;

        private static readonly PropertyIdentifier _itemsSourceId = new PropertyIdentifier("ItemsSource");
        private static readonly PropertyIdentifier _contentId = new PropertyIdentifier("Content");
        private static readonly PropertyIdentifier _selectedIndexId = new PropertyIdentifier("SelectedIndex");

        /// <summary>
        /// Initializes a new instance of the ListBoxModelElement class.
        /// </summary>
        public ListBoxModelElement()
        {
            // Adorners are for a list box unless a derived control changes this.
            this.ForComboBoxAdorner = false;
        }

        /// <summary>
        /// Gets whether items source is bound.
        /// </summary>
        public bool IsItemsSourceBound
        {
            get
            {
                return this.GetFirstAncestorOfType<VirtualInstrument>() != null &&
                      this.BoundProperties().Any(tuple => tuple.Property == _itemsSourceId);
            }
        }

        /// <functionalGroup>Runtime</functionalGroup>
        public override void SetValueProperty(PropertyIdentifier propIdent, object value, bool useTransactions)
        {
            // Get rid of underlying proxy items and children in the model if the items source is none
            if (propIdent.Name == "ItemsSource" && this.Children.Count > 0)
            {
                this.Children.Clear();
                foreach (ProxiedElementEntry element in this.ProxiedEntries)
                {
                    ListBox proxyListBox = (ListBox)element.ProxiedElement;
                    proxyListBox.Items.Clear();
                }
            }

            base.SetValueProperty(propIdent, value, useTransactions);
        }

        /// <summary>
        /// Occurs when a new binding is added to a XamlElement.
        /// </summary>
        /// <param name="boundProperty">Property to be bound.</param>
        /// <param name="path">BindingPath to be added.</param>
        protected void OnBindingAdded(PropertyIdentifier boundProperty, BindingPath path)
        {
            // On binding ItemsSource, the Content strings of the existing children become both the
            // default and current value of the data item, so the list keeps showing the same
            // items. Children whose Content is unset or not a string are dropped.
            if (this.Children.Count != 0 && boundProperty.Name == "ItemsSource")
            {
                VirtualInstrument vi = VirtualInstrument.GetVirtualInstrument(this);
                DataItem dataItem = null;
                if (vi != null)
                {
                    dataItem = vi.GetDataItem(path.LogicalPath);
                }
                if (dataItem != null)
                {
                    List<string> stringItems = new List<string>();

                    foreach (XamlElement child in this.Children)
                    {
                        if (child.IsValuePropertySet(_contentId))
                        {
                            object itemContent = child.GetValueProperty(_contentId);
                            if (itemContent is string)
                            {
                                stringItems.Add(itemContent as string);
                            }
                        }
                    }
                    dataItem.DefaultValue = dataItem.CurrentValue = stringItems.ToArray();
                }
            }
        }

        /// <summary>
        /// Occurs when a binding is removed from a XamlElement.
        /// </summary>
        /// <param name="boundProperty">Property that was bound.</param>
        /// <param name="oldPath">BindingPath that was removed.</param>
        protected void OnBindingRemoved(PropertyIdentifier boundProperty, BindingPath oldPath)
        {
            // The reverse of binding: the string array held in ItemsSource is read before
            // ItemsSource is cleared, then turned back into one child item per string, in the same
            // order and unselected.
            if (boundProperty.Name == _itemsSourceId.Name &&
                this.IsValuePropertySet(_itemsSourceId))
            {
                string[] itemsSourceItems = this.GetValueProperty(_itemsSourceId) as string[];
                // Clearing ItemsSource must come before creating items; it runs SetValueProperty,
                // which clears Children whenever any exist.
                this.SetValueProperty(_itemsSourceId, null);
                if (itemsSourceItems != null)
                {
                    for (int i = 0; i < itemsSourceItems.Length; i++)
                    {
                        ListBoxItemModelElement newItem = this.CreateNewListBoxItem(false, i);
                        newItem.SetValueProperty(_contentId, itemsSourceItems[i]);
                    }
                }
            }
        }

        /// <summary>
        /// If true the ItemsSource bound editor is not shown for strings or arrays of strings.
        /// </summary>
        public override bool ShowDefaultBindingEditor
        {
            get { return false; }
        }

        /// <summary>
        /// Gets or sets whether the adorners being shown is for a combobox.
        /// </summary>
        public bool ForComboBoxAdorner
        {
            get;
            set;
        }

        #region Base Overrides

        /// <inheritdoc cref="FrontPanelModelElement.FinishInitializing"/>
        protected override void FinishInitializing()
        {
            base.FinishInitializing();
        }

        #endregion

        /// <summary>
        /// Move item up 1
        /// </summary>
        /// <param name="selItemIndex">selected index</param>
        public void MoveUp(int selItemIndex)
        {
            int itemCount = Children.Count;
            // Index 0 cannot move up, and an index past the end is ignored, so the call does
            // nothing outside 1..Count-1.
            if (selItemIndex > 0 && selItemIndex < itemCount)
            {
                using (var trans = TransactionManager.BeginTransaction(ResourceStrings.ListBox_MoveUpTrans))
                {
                    Element itemToMove = this.Children[selItemIndex];
                    // Remove then insert at the neighbouring index; the selection follows the
                    // moved item so it stays selected.
                    Children.RemoveAt(selItemIndex);
                    Children.Insert(selItemIndex - 1, itemToMove);
                    SetValueProperty(_selectedIndexId, selItemIndex - 1);
                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// Move item down 1
        /// </summary>
        /// <param name="selItemIndex">selected index</param>
        public void MoveDown(int selItemIndex)
        {
            // itemCount is one less than the child count, so the last item cannot move down; with
            // 5 items only indices 0 to 3 are accepted.
            int itemCount = Children.Count - 1;
            if (selItemIndex >= 0 && selItemIndex < itemCount)
            {
                using (var trans = TransactionManager.BeginTransaction(ResourceStrings.ListBox_MoveDownTrans))
                {
                    Element itemToMove = this.Children[selItemIndex];
                    Children.RemoveAt(selItemIndex);
                    Children.Insert(selItemIndex + 1, itemToMove);
                    SetValueProperty(_selectedIndexId, selItemIndex + 1);
                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// Add an item
        /// </summary>
        /// <param name="selItemIndex">selected index</param>
        /// <returns>whether this done</returns>
        public bool Add(int selItemIndex)
        {
            // A bound list gets its items from data, so items cannot be added by hand.
            if (IsItemsSourceBound)
            {
                return false;
            }

            PropertyIdentifier contentId = new PropertyIdentifier("Content");
            string newItemName = "ListItem";
            string combinedName = newItemName;
            bool checkAnother = true;
            int additionalNumber = 0;
            // Picks the first name of the form ListItem0, ListItem1, ... that no content child
            // already has as its exact Content text (ordinal, case-sensitive). If ListItem0 and
            // ListItem1 exist, the new item gets ListItem2.
            while (checkAnother)
            {
                combinedName = newItemName + additionalNumber;
                checkAnother = false;
                foreach (XamlElement child in this.Children)
                {
                    if (child is ContentControlModelElement)
                    {
                        object itemContent = child.GetValueProperty(contentId);
                        if (itemContent is string && string.CompareOrdinal(itemContent as string, combinedName) == 0)
                        {
                            checkAnother = true;
                            break;
                        }
                    }
                }

                // If the name is already there, add a number onto it.
                if (checkAnother)
                {
                    additionalNumber++;
                }
            }

            using (var trans = TransactionManager.BeginTransaction("Add item"))
            {
                // The new item goes just after the selected one, or at the top when nothing is
                // selected (index -1), and becomes the selection.
                ListBoxItemModelElement newItem = this.CreateNewListBoxItem(true, selItemIndex >= 0 ? selItemIndex + 1 : 0);
                newItem.SetValueProperty(contentId, combinedName);
                trans.Commit();
            }
            return true;
        }

        /// <summary>
        /// remove an item
        /// </summary>
        /// <param name="selItemIndex">selected item index</param>
        /// <returns>whether this done</returns>
        public bool Remove(int selItemIndex)
        {
            bool removeDone = false;
            int initialItemCount = Children.Count;
            if (selItemIndex >= 0 && selItemIndex < initialItemCount)
            {
                using (IActiveTransaction trans = TransactionManager.BeginTransaction(ResourceStrings.ListBox_RemoveItemTrans))
                {
                    Element itemToRemove = Children[selItemIndex];
                    itemToRemove.Delete();
                    if (initialItemCount > 1)
                    {
                        // After deleting, the selection stays at the same index unless the last
                        // item was removed, in which case it moves up one; with 3 items, removing
                        // index 2 selects 1 and removing index 0 selects 0. A list that had one
                        // item leaves the selection untouched.
                        SetValueProperty(_selectedIndexId, selItemIndex < initialItemCount - 1 ? selItemIndex : selItemIndex - 1);
                    }
                    trans.Commit();
                }
                removeDone = true;
            }
            return removeDone;
        }

        private int ItemsCount
        {
            get
            {
                if (!IsItemsSourceBound)
                {
                    return Children.Count;
                }
                // When bound, the count comes from the string array in ItemsSource rather than
                // from Children, since bound items are not child models.
                string[] stringItems = GetValueProperty(_itemsSourceId) as string[];
                return stringItems.Length;
            }
        }

        /// <summary>
        /// Selects the next element.
        /// </summary>
        public void SelectNext()
        {
            // SelectNext wraps: from the last index (or beyond) it goes back to 0; with 4 items,
            // index 3 becomes 0 and index 1 becomes 2. An unset selection cast from the property
            // must already be an int.
            int currentIndex = (int)GetValueProperty(_selectedIndexId);
            int max = ItemsCount;
            if (max == 0)
            {
                return;
            }

            // currentIndex <= max - 2 means there is a next item; with max 4 the largest index
            // that can still step forward is 2.
            if (currentIndex <= max - 2)
            {
                currentIndex++;
            }
            else
            {
                currentIndex = 0;
            }

            using (var trans = this.TransactionManager.BeginTransaction("Selecting next"))
            {
                SetValueProperty(_selectedIndexId, currentIndex);
                trans.Commit();
            }
        }

        /// <summary>
        /// Selects the previous element.
        /// </summary>
        public void SelectPrev()
        {
            // SelectPrev wraps the other way: index 0 (or any negative value) becomes max - 1;
            // with 4 items, 0 becomes 3.
            int currentIndex = (int)GetValueProperty(_selectedIndexId);
            int max = ItemsCount;
            if (max == 0)
            {
                return;
            }

            if (currentIndex > 0)
            {
                currentIndex--;
            }
            else
            {
                currentIndex = max - 1;
            }

            using (var trans = this.TransactionManager.BeginTransaction("Selecting previous"))
            {
                SetValueProperty(_selectedIndexId, currentIndex);
                trans.Commit();
            }
        }

        private ListBoxItemModelElement CreateNewListBoxItem(bool select, int index)
        {
            XamlElementFactory factory = Host.CompositionContainer.GetExportedValue<XamlElementFactory>();
            ListBoxItemModelElement newItem = factory.FromType(typeof(ListBoxItem)) as ListBoxItemModelElement;
            this.Children.Insert(index, newItem);
            if (select)
            {
                SetValueProperty(new PropertyIdentifier("SelectedItem"), newItem.ProxiedObject);
            }
            return newItem;
        }

        internal int IndexFromPosition(UIPosition pos, DesignerEditControl editControl)
        {
            ListBox listBox = (ListBox)this.GetProxiedObject(editControl);
            FrameworkElement itemUnderMouse = this.ItemFromPosition(pos, editControl);

            if (itemUnderMouse != null)
            {
                Element modelUnderMouse = DesignerNodeHelpers.GetModelForVisual(itemUnderMouse);
                FrameworkElement visual = editControl.TryGetVisualForModel(modelUnderMouse);
                // The visual is mapped back through its model so the index is found in this edit
                // control's ListBox; -1 means no item is under the point.
                return listBox.Items.IndexOf(visual);
            }
            return -1;
        }

        internal FrameworkElement ItemFromPosition(UIPosition pos, DesignerEditControl editControl)
        {
            ListBox listBox = (ListBox)this.GetProxiedObject(editControl);
            Point point = pos.GetPosition(listBox);
            Rect rect = UIHelpers.GetVisualBoundingRect(listBox, listBox);
            FrameworkElement itemUnderMouse = null;
            foreach (FrameworkElementModel element in this.Children.OfType<FrameworkElementModel>())
            {
                FrameworkElement proxyElement = element.GetProxiedObject(editControl);
                if (proxyElement != null && proxyElement.Visibility == Visibility.Visible)
                {
                    Rect elementRect = UIHelpers.GetVisualBoundingRect(proxyElement, listBox);
                    // The first visible item whose bottom edge lies below the pointer is treated
                    // as the item under it; only the Y coordinate counts, so items are assumed to
                    // stack vertically.
                    if (elementRect.Bottom > point.Y)
                    {
                        itemUnderMouse = proxyElement;
                        break;
                    }
                }
            }
            return itemUnderMouse;
        }

        #region IDesignerParent Implementation

        /// <summary>
        /// Add children at the position in the appropriate index
        /// </summary>
        /// <param name="infos">array of reparent information</param>
        public void AddChildren(IEnumerable<ReparentingInformation> infos)
        {
            if (infos.Count() == 0)
            {
                return;
            }

            var firstInfo = infos.First();

            // Every dropped element goes to the slot under the first drop point; a drop below all
            // items (-1) appends at the end.
            int dropIndex = this.IndexFromPosition(firstInfo.NewPoint, firstInfo.EditControl);
            if (dropIndex == -1)
            {
                dropIndex = this.Children.Count;
            }
            foreach (var child in infos)
            {
                var newModel = DesignerNodeHelpers.GetModelForVisual(child.VisualObject) as FrontPanelModelElement;
                if (newModel != null)
                {
                    // Inserting each element at the same index places later ones ahead of earlier
                    // ones, so a group comes out in reverse order.
                    Children.Insert(dropIndex, newModel);
                }
            }
        }

        /// <summary>
        /// Determines if the drop is allowed based on semantics of this type of model.
        /// </summary>
        /// <param name="infos">The reparenting information.</param>
        /// <returns>True if the drop is allowed, false if it is not allowed.</returns>
        public bool CanAddChildren(IEnumerable<ReparentingInformation> infos)
        {
            // Only will accept a single element that is droppable
            if (!infos.Any())
            {
                return false;
            }
            if (infos.Any(info => !(info.Element is XamlElement)))
            {
                return false;
            }
            // A single element that already has an owner element is refused.
            if (infos.Count() == 1 && ((FrontPanelModelElement)infos.First().Element).GetOwnerElement() != null)
            {
                return false;
            }
            if (IsItemsSourceBound)
            {
                return false;
            }
            return IsDroppable((XamlElement)infos.First().Element);
        }

        /// <summary>
        /// Determines if the child can be removed based on semantics of this type of model.
        /// </summary>
        /// <param name="infos">The reparenting information.</param>
        /// <returns>True if the element can be removed, false if it is not allowed.</returns>
        public bool CanRemoveChildren(IEnumerable<ReparentingInformation> infos)
        {
            // List box items cannot be dragged out of the list.
            return !infos.Any(info => info.Element is ListBoxItemModelElement);
        }

        /// <summary>
        /// Finish the placement after a valid drag drop
        /// </summary>
        /// <param name="infos">array of reparenting information</param>
        public void FinishPlacement(IEnumerable<ReparentingInformation> infos)
        {
        }

        /// <summary>
        /// Remove children if the reparent is successful.
        /// </summary>
        /// <param name="infos">array of reparenting information</param>
        public void RemoveChildren(IEnumerable<ReparentingInformation> infos)
        {
            foreach (ReparentingInformation info in infos)
            {
                XamlElement modelToRemove = info.Element as XamlElement;
                modelToRemove.Remove();
                this.Children.Remove(modelToRemove);
            }
        }

        /// <summary>
        /// Gets the style over ReparentingStyle (move, copy etc).
        /// </summary>
        public ReparentingStyle ReparentingStyle
        {
            // Drops into the list copy the dragged element.
            get { return ReparentingStyle.Copy; }
        }

        /// <summary>
        /// Should only be called for same-object reparenting, like listbox item rearrange.
        /// Not called for to/from same VI operations.
        /// </summary>
        /// <param name="infos">reparenting information</param>
        public void UpdatePositions(IEnumerable<ReparentingInformation> infos)
        {
        }

        #endregion

        #region IDesignerParentAdornerProvider Implementation

        /// <summary>
        /// Whether highlight rect adorner is showed when drag over this control or not
        /// </summary>
        public bool ShowHighlightRect
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Get the bounds change adorners
        /// </summary>
        /// <param name="infos">reparenting informations</param>
        /// <returns>enumerator for the adorners</returns>
        public IEnumerable<Adorner> GetBoundsChangeAdorners(IEnumerable<ReparentingInformation> infos)
        {
            return null;
        }

        /// <summary>
        /// Get the adorners shown when drag over this element
        /// </summary>
        /// <param name="infos">reparenting informations</param>
        /// <returns>enumerator for the adorners</returns>
        public IEnumerable<Adorner> GetDragOverAdorners(IEnumerable<ReparentingInformation> infos)
        {
            List<Adorner> adorners = new List<Adorner>();
            ListBox listBox = this.GetProxiedObject(infos.First().EditControl) as ListBox;
            adorners.Add(new HighlightAdorner(listBox, new SolidColorBrush(MovementHelper.HighlightParentColor)));
            ListBoxDragLineAdorner lbDragLineAdorner = new ListBoxDragLineAdorner(listBox);
            adorners.Add(lbDragLineAdorner);

            return adorners;
        }
        #endregion

        #region Text Editing

        /// <inheritdoc cref="FrontPanelModelElement.CanEditText"/>
        public override bool CanEditText(FrameworkElement source)
        {
            if (IsItemsSourceBound)
            {
                return false;
            }
            // Clicks on an existing item are refused here; the item handles editing its own text.
            if (source.GetParentOfType<ListBoxItem>(this.ProxiedObject as DependencyObject) != null)
            {
                return false;
            }
            // Text editing starts only on the list itself or inside it, never on its scroll bar.
            return this.ProxiedObjects.Any(visual => visual == (object)source || (((FrameworkElement)visual).IsAncestorOf(source) && source.FindAncestorOfType<ScrollBar>() == null));
        }

        /// <inheritdoc cref="FrontPanelModelElement.EditText(FrameworkElement)"/>
        public override FrameworkElement EditText(FrameworkElement source)
        {
            if (IsItemsSourceBound)
            {
                return null;
            }
            foreach (ListBoxItemModelElement child in this.Children.OfType<ListBoxItemModelElement>())
            {
                if (child.CanEditText(source))
                {
                    return child.EditText(source);
                }
            }
            DesignerEditControl designer = DesignerEditControl.GetDesigner(source);

            // Editing on empty list space appends a new item and returns its visual as the edit
            // target; layout is updated so the item exists on screen before editing starts.
            IActiveTransaction transaction = this.TransactionManager.BeginTransaction(
                    "Create new list box item.", TransactionPurpose.UserAction);
            ListBoxItemModelElement newItem = this.CreateNewListBoxItem(false, this.Children.Count);
            transaction.Commit();
            ListBox listBox = this.GetProxiedObject(designer) as ListBox;
            listBox.ScrollIntoView(newItem.ProxiedObject);
            designer.UpdateLayout();
            return newItem.ProxiedObject as FrameworkElement;
        }

        /// <inheritdoc cref="TextEditableModelElement.EditText(FrameworkElement, TextEditorNavigation)" />
        public override FrameworkElement EditText(FrameworkElement source, TextEditorNavigation navigate)
        {
            // Down is left to the base class; the other directions move between items.
            if (navigate == TextEditorNavigation.Down)
            {
                return base.EditText(source, navigate);
            }
            else
            {
                DesignerEditControl designer = DesignerEditControl.GetDesigner(source);
                XamlElement element = DesignerNodeHelpers.GetModelForVisual(source) as XamlElement;
                ListBoxItemModelElement listBoxChild = element as ListBoxItemModelElement;
                int newIndex = -1;
                ListBoxItemModelElement itemToEdit = null;
                if (listBoxChild != null)
                {
                    newIndex = this.Children.IndexOf(listBoxChild);
                }
                // Right and Left stay within the list: Right on the last item keeps the last one,
                // Left on the first keeps index 0. When the source is not an item, Right goes to 0
                // and Left to 0.
                if (navigate == TextEditorNavigation.Right)
                {
                    newIndex = Math.Min(newIndex + 1, this.Children.Count - 1);
                }
                else if (navigate == TextEditorNavigation.Left)
                {
                    newIndex = Math.Max(newIndex - 1, 0);
                }
                else if (navigate == TextEditorNavigation.EnterKeyPressed)
                {
                    IActiveTransaction transaction = this.TransactionManager.BeginTransaction(
                        "Create new list box item.", TransactionPurpose.UserAction);
                    itemToEdit = this.CreateNewListBoxItem(false, newIndex + 1);
                    transaction.Commit();
                    ((ListBox)this.ProxiedObject).ScrollIntoView(itemToEdit.ProxiedObject);
                }

                // If we haven't been set in the above if statement, pull it off of the new index spot on Children.
                if (itemToEdit == null && newIndex != -1)
                {
                    itemToEdit = this.Children[newIndex] as ListBoxItemModelElement;
                }

                if (itemToEdit != null)
                {
                    ListBox listBox = this.GetProxiedObject(designer) as ListBox;
                    listBox.ScrollIntoView(itemToEdit.ProxiedObject);
                    designer.UpdateLayout();
                    return itemToEdit.EditText(itemToEdit.ProxiedObject as FrameworkElement);
                }
                else
                {
                    return null;
                }
            }
        }

        #endregion

        #region IProvidePropertyBindingBehavior members

        /// <summary>
        /// Creates a new property type moderator for array of strings
        /// </summary>
        /// <returns>the created moderator</returns>
        public IPropertyTypeModerator CreateModerator()
        {
            // One moderator is created lazily and reused on every later call.
            if (_cachedModerator == null)
            {
                _cachedModerator = new SelectorPropertyTypeModerator();
            }
            return _cachedModerator;
        }

        /// <summary>
        /// Get the control for displaying the array of string variable on the panel.
        /// </summary>
        /// <param name="propertyName">What property we are getting the control for.</param>
        /// <param name="propertyType">The property type.</param>
        /// <returns>Constant control that does not depend on property</returns>
        public Type GetControlTypeInCategory(PropertyIdentifier propertyName, NationalInstruments.SourceModel.DataTypes.IDataType propertyType)
        {
            // The control type does not depend on the property or its type.
            return this.ReflectedType;
        }

        #endregion
    }
}
