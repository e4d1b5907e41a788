using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
	/// <summary>
	/// Element representing the non-editable ComboBox.
	/// </summary>
	[ExportXamlElement("System.Windows.Controls.ComboBox")]
    public class ComboBoxModelElement : FrontPanelModelElement, IDesignerParent
	{
        ///<summary>
        /// Initializes a new instance of the <see cref="ComboBoxModelElement"/> class.
        ///</summary>
		public ComboBoxModelElement()
		{
		}

        /// <summary>
        /// Gets the combobox.
        /// </summary>
        /// <value>The combobox.</value>
        public ComboBox ComboBox
        {
            get { return ProxiedObject as ComboBox; }
        }

        /// <summary>
        /// Gets or sets the selected index of the ComboBox.
        /// </summary>
        public Int32 SelectedIndex
        {
            get { return (Int32)GetValueProperty(new PropertyIdentifier("SelectedIndex")); }
            private set
            {
                // The stored index is clamped to 0..Children.Count-1, so a caller passing -1
                // becomes 0. With no children the Min bound is -1 and wins, giving -1; e.g. value
                // 5 with 3 children stores 2.
                var index = Math.Max(0, value);
                index = Math.Min(Children.Count - 1, index);
                SetValueProperty(new PropertyIdentifier("SelectedIndex"), index);
            }
        }

        /// <summary>
        /// Gets the selected item.
        /// </summary>
        public ComboBoxItemModelElement SelectedProxy
        {
            get
            {
                var index = SelectedIndex;
                // SelectedIndex can be -1 or can point past the end after children change outside
                // this class, so both bounds are checked before indexing.
                if (index != -1 && index < Children.Count)
                {
                    return Children[index] as ComboBoxItemModelElement;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the content of the currently selected item.
        /// </summary>
        public object SelectedProxyContent
        {
            get
            {
                if (SelectedProxy != null)
                {
                    return SelectedProxy.GetValueProperty(PropertyIdentifier.Content);
                }

                return null;
            }
        }

        /// <summary>
        /// Invokes after deserialization has finished but before the model is root locked.
        /// </summary>
        protected override void FinishInitializing()
        {
            base.FinishInitializing();
        }

        #region ISelectionActions Interface
        /// <summary>
        /// Moves the combo box item at the passed in index up in the order.
        /// </summary>
        /// <param name="selItemIndex">The index of the item to move up.</param>
        /// <returns>True if action was possible.</returns>
        public bool MoveUp(Int32 selItemIndex)
        {
            var success = false;
            // Captured before the move, because the selection follows the moved item only if it
            // was the one selected.
            var selected = SelectedIndex == selItemIndex;
            // Index 0 cannot move up; the upper bound rejects indexes past the end.
            if (selItemIndex > 0 && selItemIndex < Children.Count)
            {
                using (var txn = TransactionManager.BeginTransaction("Move combobox item up", TransactionPurpose.NonUndoable))
                {
                    var item = Children[selItemIndex];
                    Children.RemoveAt(selItemIndex);
                    Children.Insert(selItemIndex - 1, item);
                    if (selected)
                    {
                        SelectedIndex = selItemIndex - 1;
                    }

                    txn.Commit();
                    success = true;
                }
            }

            return success;
        }

        /// <summary>
        /// Moves the combo box item at the passed in index down in the order.
        /// </summary>
        /// <param name="selItemIndex">The index of the item to move down.</param>
        /// <returns>True if action was possible.</returns>
        public bool MoveDown(Int32 selItemIndex)
        {
            var success = false;
            var selected = SelectedIndex == selItemIndex;
            // The last item cannot move down, so the upper bound is Count - 1.
            if (selItemIndex >= 0 && selItemIndex < Children.Count - 1)
            {
                using (var txn = TransactionManager.BeginTransaction("Move combobox item down", TransactionPurpose.NonUndoable))
                {
                    var item = Children[selItemIndex];
                    Children.RemoveAt(selItemIndex);
                    Children.Insert(selItemIndex + 1, item);
                    if (selected)
                    {
                        SelectedIndex = selItemIndex + 1;
                    }

                    txn.Commit();
                    success = true;
                }
            }

            return success;
        }

        /// <summary>
        /// Inserts an item after the passed in item index.
        /// </summary>
        /// <param name="selItemIndex">The index of the item that the new item
        /// will be inserted after.</param>
        /// <returns>True if action was possible.</returns>
        public bool AddAfter(Int32 selItemIndex)
        {
            var success = false;
            // Captured before insertion so the selection moves to the new item only when the
            // anchor item was selected.
            var selected = SelectedIndex == selItemIndex;
            if (selItemIndex >= 0 && selItemIndex < Children.Count)
            {
                using (var txn = TransactionManager.BeginTransaction("Add combobox item", TransactionPurpose.NonUndoable))
                {
                    CreateNewComboBoxItem(selItemIndex + 1);
                    txn.Commit();
                    success = true;
                    if (selected)
                    {
                        // The selection change is committed in its own Internal transaction,
                        // separate from the NonUndoable insert.
                        using (var txn2 = TransactionManager.BeginTransaction("Add combobox item", TransactionPurpose.Internal))
                        {
                            SelectedIndex = selItemIndex + 1;
                            txn2.Commit();
                        }
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Removes the combo box item at the passed in index from the order.
        /// </summary>
        /// <param name="selItemIndex">The index of the item to remove.</param>
        /// <returns>True if action was possible.</returns>
        public bool Remove(Int32 selItemIndex)
        {
            var success = false;
            // Captured before removal, since afterwards the same index refers to the next item.
            var selected = SelectedIndex == selItemIndex;
            if (selItemIndex >= 0 && selItemIndex < Children.Count)
            {
                using (var txn = TransactionManager.BeginTransaction("Remove combobox item", TransactionPurpose.NonUndoable))
                {
                    Children.RemoveAt(selItemIndex);
                    if (selected)
                    {
                        // Selection moves to the previous item; removing item 0 gives -1, which
                        // the setter clamps to 0 when items remain, or leaves -1 when the list is
                        // now empty.
                        SelectedIndex = selItemIndex - 1;
                    }

                    txn.Commit();
                    success = true;
                }
            }

            return success;
        }
        #endregion
  
        /// <summary>
        /// Wraps the insert in its own NonUndoable transaction; callers that already hold a
        /// transaction nest this one inside it.
        /// </summary>
        private XamlElement CreateNewComboBoxItem(Int32 index)
        {
            var transaction = TransactionManager.BeginTransaction("Create new combo box item.", TransactionPurpose.NonUndoable);
            var item = CreateNewComboBoxItemCore(index);
			transaction.Commit();
            return item;
        }

        private ComboBoxItemModelElement CreateNewComboBoxItemCore(Int32 index)
        {
            // Index may equal Count, which appends at the end; anything outside 0..Count throws.
            if (index > Children.Count || index < 0)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            var factory = Host.CompositionContainer.GetExportedValue<XamlElementFactory>();
            var newItemElement = factory.FromType(typeof(ComboBoxItem)) as ComboBoxItemModelElement;
            Children.Insert(index, newItemElement);
            return newItemElement;
        }

        private void SetSelectedItem(XamlElement child)
        {
            var index = Children.IndexOf(child);
            var transaction = TransactionManager.BeginTransaction("set selected combo box item.", TransactionPurpose.NonUndoable);
            // Writes the property directly, bypassing the clamping setter, so a child not in the
            // list stores -1.
            SetValueProperty(new PropertyIdentifier("SelectedIndex"), index);
            transaction.Commit();
        }

        private bool CanEditText(ComboBoxItemModelElement proxy)
        {
            var content = proxy.GetValueProperty(PropertyIdentifier.Content);
            // Only empty or string content is text-editable; items holding other content such as
            // dragged-in elements are not.
            return content == null || content is string;
        }

        /// <summary> Notifies the element of items being added to it.</summary>
        /// <param name="infos">Reparenting information</param>
        /// <remarks>This is the second step in the reparenting process.</remarks>
        public void AddChildren(IEnumerable<ReparentingInformation> infos)
        {
            foreach (var reparentInfo in infos)
            {
                // Each dropped element is wrapped in a new item appended at the end, and the
                // element is reparented into that item instead of into the combo box directly.
                var childItem = CreateNewComboBoxItemCore(Children.Count);
                childItem.AddChildren(new[] { reparentInfo });
            }
        }

        /// <summary> Returns true if this element is interested in
        /// any of the additional items</summary>
        /// <param name="infos">information about one or more runtime Visuals</param>
        /// <returns>true if this element is interested in any of the additional items</returns>
        public bool CanAddChildren(IEnumerable<ReparentingInformation> infos)
        {
            return true;
        }

        /// <summary>Returns true if this element is interested in any of the passed in items</summary>
        /// <param name="infos">information about one or more runtime Visuals</param>
        /// <returns>true if this element is interested in any of the additional items</returns>
        public bool CanRemoveChildren(IEnumerable<ReparentingInformation> infos)
        {
            return true;
        }

        /// <summary>Initializes the Canvas after all items have been reparented</summary>
        /// <param name="info">contains all items that are being reparented</param>
        public void FinishPlacement(IEnumerable<ReparentingInformation> info)
        {
        }

        /// <summary>
        /// Notifies the element of items being remove from it.
        /// </summary>
        /// <param name="infos">Reparenting information</param>
        /// <remarks>This is the second step in the reparenting process.</remarks>
        public void RemoveChildren(IEnumerable<ReparentingInformation> infos)
        {
            foreach (var item in infos)
            {
                var element = item.Element as XamlElement;
                // The dropped element's parent is the wrapping item; the element is detached first
                // and then its now-empty wrapper is dropped from the list.
                var parent = item.Element.Parent as ComboBoxItemModelElement;
                element.Remove();
                Children.Remove(parent);
            }
        }

        /// <summary>
        /// Gets the reparenting style for the element.  If a model passes information with
        /// the ReparentingInformation class to this method, it will return what reparenting separately
        /// visual elements should look like.
        /// </summary>
        public ReparentingStyle ReparentingStyle
        {
            get { return ReparentingStyle.Attached; }
        }

        /// <summary>
        /// Updates the positions.
        /// </summary>
        /// <param name="info">The info.</param>
        public void UpdatePositions(IEnumerable<ReparentingInformation> info)
        {
            return;
        }
        #region ITextEditControl interface
        /// <summary> Informs the UI whether it can edit text on this model. </summary>
        /// <param name="source">The visual used to edit the text</param>
        /// <returns>True if text editing is possible</returns>
        public override bool CanEditText(FrameworkElement source)
        {
            var selected = SelectedProxy;
            // With no selection, editing is allowed because EditText creates or selects an item
            // first.
            return selected == null || CanEditText(selected);
        }

        /// <summary> Edit the text of the model </summary>
        /// <param name="source">The visual used to edit the text</param>
        /// <param name="navigate">The navigate option</param>
        /// <returns>The UI element used to edit the text</returns>
        public override FrameworkElement EditText(FrameworkElement source, TextEditorNavigation navigate)
        {
            var designer = DesignerEditControl.GetDesigner(source);
            // Reads the raw property rather than SelectedProxy so that a -1 selection skips all
            // navigation.
            var selIndex = (Int32)GetValueProperty(new PropertyIdentifier("SelectedIndex"));
            XamlElement newElement = null;
            if (selIndex != -1)
            {
                if (navigate == TextEditorNavigation.InsertItemAfter)
                {
                    newElement = CreateNewComboBoxItem(selIndex + 1);
                    // Layout is updated so the new item has a visual before the editor is
                    // returned.
                    designer.UpdateLayout();
                }
                else if (navigate == TextEditorNavigation.Previous)
                {
                    // Previous and Next stay on the first or last item instead of wrapping; e.g.
                    // Next from the last of 3 items stays at index 2.
                    newElement = Children[Math.Max(0, selIndex - 1)] as XamlElement;
                }
                else if (navigate == TextEditorNavigation.Next)
                {
                    newElement = Children[Math.Min(Children.Count - 1, selIndex + 1)] as XamlElement;
                }
            }

            // When no navigation applied, newElement is null and CanEditText receives null, which
            // dereferences it.
            if (CanEditText(newElement as ComboBoxItemModelElement))
            {
                SetSelectedItem(newElement);
            }

            return designer.TryGetVisualForModel(this);
        }

        /// <summary> Edit the text of the model </summary>
        /// <param name="source">The visual used to edit the text</param>
        /// <returns>The UI element used to edit the text</returns>
        public override FrameworkElement EditText(FrameworkElement source)
        {
            // An empty list gets one item so there is always something to edit.
            if (Children.Count == 0)
            {
                CreateNewComboBoxItem(0);
            }

            // Ensures an item is selected before checking whether its content is editable.
            if (SelectedIndex == -1)
            {
                SetSelectedItem(Children[0] as XamlElement);
            }

            if (!CanEditText(SelectedProxy))
            {
                // Returning null tells the UI that in-place editing is not possible for non-text
                // content.
                return null;
            }

            var designer = DesignerEditControl.GetDesigner(source);
            return designer.TryGetVisualForModel(this);
        }

        /// <summary>
        /// Gets the text for a given field or subelement
        /// </summary>
        /// <param name="source">The visual used to edit the text</param>
        /// <returns>The text of the subelement or field the caret is in</returns>
        public override string GetText(FrameworkElement source)
        {
            if (SelectedProxyContent is string)
            {
                return SelectedProxyContent as string;
            }

            return string.Empty;
        }

        /// <summary>
        /// Sets the text for a given field or subelement without committing
        /// </summary>
        /// <param name="source">The visual used to edit the text</param>
        /// <param name="value">The new text value</param>
        public override void SetText(FrameworkElement source, string value)
        {
            // Non-text content is left untouched so that element content is never overwritten by a
            // string.
            if (CanEditText(SelectedProxy))
            {
                var transaction = TransactionManager.BeginTransaction("Set content.", TransactionPurpose.NonUndoable);
                SelectedProxy.SetValueProperty(new PropertyIdentifier("Content"), value);
                transaction.Commit();
            }
        }
        #endregion
    }
}
