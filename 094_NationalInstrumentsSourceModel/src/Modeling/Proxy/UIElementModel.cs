#region Using directives

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Core.Restricted;

#endregion

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// A proxy for <see cref="UIElement"/>.
    /// </summary>
    [ExportXamlElement("System.Windows.UIElement")]
    public class UIElementModel : XamlElement, IViewElement, IResizableItem
    {
        /// <summary>
        /// Creates a new <see cref="UIElementModel"/> instance.
        /// </summary>
        public UIElementModel()
        {
        }

        /// <summary>
        /// Adds this UIElement to a UIElementCollection
        /// </summary>
        /// <param name="coll">the UIElementCollection to add this UIElement to.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "coll", Justification = "TODO")]
        public void AddToUIElementCollection(UIElementCollection coll)
        {
            // Only the first proxied entry's editing element is added, so any other proxied
            // entries of this element are not placed in the collection.
            coll.Add(ProxiedEntries.First().EditingElement as UIElement);
        }

        /// <summary>
        /// Removes this UIElement from a UIElementCollection
        /// </summary>
        /// <param name="coll">the UIElementCollection to remove this UIElement from.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "coll", Justification = "TODO")]
        public void RemoveFromUIElementCollection(UIElementCollection coll)
        {
            // Mirrors AddToUIElementCollection: only the first proxied entry's editing element is
            // removed, and First throws if there are no proxied entries.
            coll.Remove(ProxiedEntries.First().EditingElement as UIElement);
        }

        /// <inheritdoc />
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM001:EventHandlerMethodsArePrivateOrProtected", Justification = "TODO")]
        public override void OnChildrenChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs args)
        {
            // Only Add and Remove are forwarded; Replace, Move and Reset reach neither
            // UIChildAdded nor UIChildRemoved.
            switch (args.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    // Each new child is inserted after the previous one, starting at NewStartingIndex,
                    // so a multi-item add keeps the items in order.
                    var addIndex = args.NewStartingIndex;
                    foreach (var child in args.NewItems.OfType<UIElementModel>())
                    {
                        UIChildAdded(addIndex++, child);
                    }
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    foreach (var child in args.OldItems.OfType<UIElementModel>())
                    {
                        UIChildRemoved(args.OldStartingIndex, child);
                    }
                    break;
            }
        }

        /// <summary>
        /// Pending reparenting operations per child, kept only during an atomic action; null means
        /// nothing is pending and no handler is attached.
        /// </summary>
        private Dictionary<UIElementModel, List<DelayedReparenting>> _delayedReparenting = null;
        private ITransactionManager _attachedTransactionManager = null;

        /// <summary>
        /// The null check makes this idempotent, so the completion handler is attached once per
        /// batch and not once per queued operation.
        /// </summary>
        private void InitializeDelayedReparenting()
        {
            if (_delayedReparenting == null)
            {
                _delayedReparenting = new Dictionary<UIElementModel, List<DelayedReparenting>>();
                this.TransactionManager.AtomicActionComplete += HandleAtomicActionComplete;
                // The manager is remembered so the handler is detached from the same instance it
                // was attached to, even if TransactionManager changes meanwhile.
                _attachedTransactionManager = this.TransactionManager;
            }
        }

        private void DelayedReparentingAdd(int index, UIElementModel child)
        {
            InitializeDelayedReparenting();

            List<DelayedReparenting> operations = null;
            if (!_delayedReparenting.TryGetValue(child, out operations))
            {
                operations = new List<DelayedReparenting>();
                _delayedReparenting.Add(child, operations);
            }

            // Batch add operations made too close together. We need to do this because as soon as child is added to a panel,
            // its parent is set, which then causes delayed reparenting of child's children. This leads to batching a set of add ops
            // that have identical indices, which incorrectly results in these elements being inserted in reverse order.
            // This prevents differences in move undo/redo from happening.
            if ((operations.Any()) && (!operations.Last().Add) && (operations.Last().Index == index))
            {
                // A pending remove at this same index followed by an add cancels out, so the
                // remove is dropped and nothing is queued.
                operations.Remove(operations.Last());
                return;
            }

            operations.Add(new DelayedReparenting() { Add = true, Child = child, Index = index });
        }

        private void DelayedReparentingRemove(int index, UIElementModel child)
        {
            InitializeDelayedReparenting();

            List<DelayedReparenting> operations = null;
            if (!_delayedReparenting.TryGetValue(child, out operations))
            {
                operations = new List<DelayedReparenting>();
                _delayedReparenting.Add(child, operations);
            }

            // A pending add followed by a remove cancels out, so both are dropped. Unlike the add
            // path, the index is not compared.
            if ((operations.Any()) && (operations.Last().Add))
            {
                operations.Remove(operations.Last());
                return;
            }

            operations.Add(new DelayedReparenting() { Add = false, Child = child, Index = index });
        }

        /// <summary>
        /// One queued add or remove of a child, replayed in HandleAtomicActionComplete. Index is
        /// only used for adds.
        /// </summary>
        private class DelayedReparenting
        {
            public UIElementModel Child { get; set; }
            public bool Add { get; set; }
            public int Index { get; set; }
        }

        private void HandleAtomicActionComplete(object sender, AtomicActionCompleteEventArgs e)
        {
            // Queued operations are replayed only when pass 0 completes; other passes leave them
            // pending.
            if (e.Pass == 0)
            {
                // Detach from transaction manager
                _attachedTransactionManager.AtomicActionComplete -= HandleAtomicActionComplete;
                _attachedTransactionManager = null;

                // Process the reparenting requests
                var operations = _delayedReparenting;
                // The field is cleared before the replay, so changes made during the replay start
                // a new dictionary rather than changing the one being iterated.
                _delayedReparenting = null;
                // Operations for one child replay in the order queued, but the order across
                // children follows dictionary enumeration, not the order of the edits.
                foreach (var opsForChild in operations.Values)
                {
                    foreach (var op in opsForChild)
                    {
                        if (op.Add)
                        {
                            OnUIChildAdded(op.Index, op.Child);
                        }
                        else
                        {
                            OnUIChildRemoved(op.Child);
                        }       
                    }              
                }
            }
        }

        /// <summary>
        /// When a new proxied object is a Panel, editing elements of existing children that have no
        /// parent yet are added to it, appended in Children order.
        /// </summary>
        internal override void DoAddProxiedObject(ProxiedElementEntry entry)
        {
            base.DoAddProxiedObject(entry);
            System.Windows.Controls.Panel panel = entry.ProxiedElement as System.Windows.Controls.Panel;
            if (panel != null)
            {
                foreach (XamlElement child in Children.OfType<XamlElement>())
                {
                    // Passing true creates the child's proxied entry for this id if it does not
                    // exist yet.
                    ProxiedElementEntry childEntry = child.GetProxiedEntryById(entry.Id, true);
                    FrameworkElement childEditingElement = childEntry.EditingElement as FrameworkElement;
                    if (childEditingElement.Parent == null)
                    {
                        panel.Children.Add(childEntry.EditingElement as UIElement);
                    }
                }
            }
        }

        /// <summary>
        /// Inside an atomic action the change is queued and applied when the action completes;
        /// otherwise it is applied at once.
        /// </summary>
        private void UIChildAdded(int index, UIElementModel child)
        {
            // If the SourceModel is in an atomic action, put on the stack and release later.
            if ((TransactionManager != null) && (TransactionManager.InAtomicAction))
            {
                DelayedReparentingAdd(index, child);
                return;
            }
            OnUIChildAdded(index, child);
        }

        /// <summary>
        /// Moves the editing element of the added child into each proxied element of this element
        /// at the given index.
        /// </summary>
        protected virtual void OnUIChildAdded(int index, UIElementModel child)
        {
            // Repeated for each proxied entry, so the child's matching editing element is placed
            // into every proxied object of this element.
            foreach (ProxiedElementEntry childProxyEntry in ProxiedEntries)
            {
                //Find this proxied object's parent if it exists...
                object parentProxy = childProxyEntry.ProxiedElement;

                //we make sure the child has a corresponding proxied object.
                //This creates a new one if needed (this child hasn't created her proxy yet), or fetches an existing one.
                ProxiedElementEntry proxiedEntry = child.GetProxiedEntryById(childProxyEntry.Id, true);

                //We'll insert this proxied object using the visual tree...
                FrameworkElement uiChild = proxiedEntry.EditingElement as FrameworkElement;

                // The element is detached from its current parent first, because it can have only
                // one parent; adding it while still attached would fail.
                RemoveVisualFromParent(uiChild.Parent as UIElement, uiChild);
                AddVisualToParent(parentProxy as UIElement, index, uiChild);

                //And let the proxied object know she's in the visual tree, if needed.
                child.ProxiedObjectManager.OnAddedToVisualTree();
            }
        }

        /// <summary>
        /// Same deferral rule as UIChildAdded. The index is kept only for cancelling against a
        /// pending add.
        /// </summary>
        private void UIChildRemoved(int index, UIElementModel child)
        {
            // If the SourceModel is in an atomic action, put on the stack and release later.
            if ((TransactionManager != null) && (TransactionManager.InAtomicAction))
            {
                DelayedReparentingRemove(index, child);
                return;
            }
            OnUIChildRemoved(child);
        }

        protected virtual void OnUIChildRemoved(UIElementModel child)
        {
            foreach (ProxiedElementEntry parentProxyEntry in ProxiedEntries)
            {
                //Find this proxied object's parent if it exists...
                UIElement parentProxy = parentProxyEntry.ProxiedElement as UIElement;

                // Unlike the add path, nothing is created here, so the child is expected to
                // already have an entry for each proxied id.
                ProxiedElementEntry proxiedEntry = child.GetProxiedEntryById(parentProxyEntry.Id);

                FrameworkElement uiChild = (FrameworkElement)proxiedEntry.EditingElement;

                // The child is told it is leaving the visual tree and its adorners are cleared
                // before the element is detached, while it is still in the tree.
                child.ProxiedObjectManager.OnRemovedFromVisualTree();

                var adorner = AdornerLayer.GetAdornerLayer(uiChild);
                if (adorner != null)
                {
                    foreach (Adorner childAdorner in adorner.GetAdorners(uiChild) ?? new Adorner[0])
                    {
                        adorner.Remove(childAdorner);
                    }
                }

                RemoveVisualFromParent(parentProxy, uiChild);
            }
        }

        /// <summary>
        /// Workaround for framework issue where a visual parent is not cleared after
        /// reparenting to a Panel.
        /// The side-affect of this is that returning FrameworkElements are effected as well.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private void ClearChildElementFromVisualTree(UIElement uiElement)
        {
            // After removal from an ItemsControl, a ContentPresenter that still holds the element
            // is emptied so the element can be given a new parent.
            DependencyObject parent = VisualTreeWalker.GetParent(uiElement);
            var parentPresenter = parent as ContentPresenter;

            if (parentPresenter != null)
            {
                parentPresenter.Content = null;
            }
        }

        /// <summary>
        /// Removes the child element from the specified parent.
        /// </summary>
        private void RemoveVisualFromParent(UIElement parent, UIElement child)
        {
            // Panel, ItemsControl and ContentControl are each checked in turn; a parent of any
            // other type is left unchanged.
            Panel parentPanel = parent as Panel;

            if ((parentPanel != null) && (parentPanel.Children.Contains(child)))
            {
                parentPanel.Children.Remove(child);
            }

            ItemsControl parentItemsControl = parent as ItemsControl;

            if ((parentItemsControl != null) && (parentItemsControl.Items.Contains(child)))
            {
                parentItemsControl.Items.Remove(child);
                // On Silverlight not clearing this if it is a framework element will cause the framework element to become seperated from the logical tree.
                ClearChildElementFromVisualTree(child);
            }

            ContentControl contentControl = parent as ContentControl;

            if ((contentControl != null) && (contentControl.Content == child))
            {
                contentControl.Content = null;
            }
        }

        /// <summary>
        /// Adds the child element to the specified parent.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private void AddVisualToParent(UIElement parent, int index, FrameworkElement uiChild)
        {
            Panel parentPanel = parent as Panel;

            if ((parentPanel != null) && !parentPanel.Children.Contains(uiChild))
            {
                // Insert throws if the index is beyond the panel's child count.
                parentPanel.Children.Insert(index, uiChild);
            }

            ItemsControl parentItemsControl = parent as ItemsControl;

            if ((parentItemsControl != null) && (!parentItemsControl.Items.Contains(uiChild)))
            {
                // With ItemsSource set, Items cannot be changed directly, so the child is not
                // added to the control at all.
                if (parentItemsControl.ItemsSource == null)
                {
                    parentItemsControl.Items.Insert(index, uiChild);
                }
            }

            ContentControl contentControl = parent as ContentControl;

            if ((contentControl != null) && (contentControl.Content != uiChild))
            {
                // A ContentControl holds one child, so assigning Content replaces any previous
                // content rather than inserting at the index.
                contentControl.Content = uiChild;
            }
        }

        #region IResizableItem Members

        /// <summary>
        /// See <see cref="IResizableItem"/>
        /// </summary>
        public Size MaximumSize
        {
            get
            {
                // An unset maximum means no limit, shown as infinity.
                double defaultWidth = double.PositiveInfinity;
                double defaultHeight = double.PositiveInfinity;
                if (IsValuePropertySet(PropertyIdentifier.MaxWidth))
                {
                    defaultWidth = (double)CurrentPropertyValue(PropertyIdentifier.MaxWidth);
                }
                if (IsValuePropertySet(PropertyIdentifier.MaxHeight))
                {
                    defaultHeight = (double)CurrentPropertyValue(PropertyIdentifier.MaxHeight);
                }

                return new Size(defaultWidth, defaultHeight);
            }
            set
            {
                // The current size is shrunk to fit the new maximum before the maximum is stored,
                // so Width never ends above MaxWidth.
                if (value.Width < Width)
                {
                    Width = value.Width;
                }
                if (value.Height < Height)
                {
                    Height = value.Height;
                }

                SetValueProperty(PropertyIdentifier.MaxWidth, value.Width);
                SetValueProperty(PropertyIdentifier.MaxHeight, value.Height);
            }
        }

        #endregion


        #region ISelectable Members

        /// <summary>
        /// See <see cref="ISelectable"/>.
        /// </summary>
        public Element LogicalModel
        {
            get { return this; }
        }

        /// <summary>
        /// See <see cref="IResizableItem.Left"/>
        /// </summary>
        public double Left
        {
            get
            {
                var parentPositioner = Parent as IChildPositioner;
                if (parentPositioner != null)
                {
                    return parentPositioner.GetChildPosition(this).X;
                }
                return 0;
            }
            set
            {
                var parentPositioner = Parent as IChildPositioner;
                if (parentPositioner != null)
                {
                    parentPositioner.SetChildLeftPosition(this, value);
                }
            }
        }

        /// <summary>
        /// See <see cref="IResizableItem.Top"/>
        /// </summary>
        public double Top
        {
            get
            {
                var parentPositioner = Parent as IChildPositioner;
                if (parentPositioner != null)
                {
                    return parentPositioner.GetChildPosition(this).Y;
                }
                return 0;
            }
            set
            {
                var parentPositioner = Parent as IChildPositioner;
                if (parentPositioner != null)
                {
                    parentPositioner.SetChildTopPosition(this, value);
                }
            }
        }

        /// <summary>
        /// See <see cref="IResizableItem.Width"/>
        /// </summary>
        public double Width
        {
            get
            {
                // NaN means the width is automatic, so the rendered ActualWidth is reported
                // instead.
                double retVal = (double)CurrentPropertyValue(PropertyIdentifier.Width);
                if (double.IsNaN(retVal))
                {
                    retVal = (double)CurrentPropertyValue(PropertyIdentifier.ActualWidth);
                }
                return retVal;
            }
            set
            {
                double adjustedValue = value;

                // MaxWidth
                if (adjustedValue > MaximumSize.Width)
                {
                    adjustedValue = MaximumSize.Width;
                }

                // MinWidth
                if (adjustedValue < MinimumSize.Width)
                {
                    adjustedValue = MinimumSize.Width;
                }

                // A positioning parent decides how the width is stored; otherwise the Width
                // property is set directly.
                var parentPositioner = Parent as IChildPositioner;
                if (parentPositioner != null)
                {
                    parentPositioner.SetChildWidth(this, adjustedValue);
                }
                else
                {
                    SetValueProperty(PropertyIdentifier.Width, adjustedValue);
                }
            }
        }

        /// <summary>
        /// See <see cref="IResizableItem.Height"/>
        /// </summary>
        public double Height
        {
            get
            {
                // NaN means the height is automatic, so the rendered ActualHeight is reported
                // instead.
                double retVal = (double)CurrentPropertyValue(PropertyIdentifier.Height);
                if (double.IsNaN(retVal))
                {
                    retVal = (double)CurrentPropertyValue(PropertyIdentifier.ActualHeight);
                }
                return retVal;
            }
            set
            {
                double adjustedValue = value;

                // MaxHeight
                if (adjustedValue > MaximumSize.Height)
                {
                    adjustedValue = MaximumSize.Height;
                }

                // MinHeight
                if (adjustedValue < MinimumSize.Height)
                {
                    adjustedValue = MinimumSize.Height;
                }

                var parentPositioner = Parent as IChildPositioner;
                if (parentPositioner != null)
                {
                    parentPositioner.SetChildHeight(this, adjustedValue);
                }
                else
                {
                    SetValueProperty(PropertyIdentifier.Height, adjustedValue);
                }

            }
        }

        /// <summary>
        /// See <see cref="IResizableItem.Bounds"/>
        /// </summary>
        public Rect Bounds
        {
            get
            {
                return new Rect(Left, Top, Width, Height);
            }
            set
            {
                // Position is set before size, each through its own setter, so the width and
                // height are clamped to the minimum and maximum.
                Left = value.Left;
                Top = value.Top;
                Width = value.Width;
                Height = value.Height;
            }
        }

        /// <summary>
        /// See <see cref="IResizableItem.MinimumSize"/>
        /// </summary>
        public Size MinimumSize
        {
            get
            {
                double minwidth = (double)CurrentPropertyValue(PropertyIdentifier.MinWidth);
                double minheight = (double)CurrentPropertyValue(PropertyIdentifier.MinHeight);

                return new Size(minwidth, minheight);
            }
            set
            {
                // The current size is grown to the new minimum before the minimum is stored.
                if (value.Width > Width)
                {
                    Width = value.Width;
                }
                if (value.Height > Height)
                {
                    Height = value.Height;
                }

                SetValueProperty(PropertyIdentifier.MinWidth, value.Width);
                SetValueProperty(PropertyIdentifier.MinHeight, value.Height);
            }
        }

        /// <summary>
        /// See <see cref="IResizableItem"/>.
        /// </summary>
        public virtual bool Resizable { get { return true; } }

        /// <summary>
        /// See <see cref="ISelectable"/>
        /// </summary>
        public virtual bool Selectable { get { return true; } }

        /// <summary>
        /// See <see cref="ISelectable"/>.
        /// </summary>
        public virtual bool FavorChildSelection { get { return false; } }

        /// <summary>
        /// See <see cref="ISelectable"/>.
        /// </summary>
        public virtual bool Reparentable { get { return true; } }

        #endregion

        #region IPlaceable Members

        /// <summary>
        /// See <see cref="IResizableItem.PlacementResizeImportance" />
        /// </summary>
        public virtual PlacementResizeImportance PlacementResizeImportance { get { return PlacementResizeImportance.LowImportance; } }

        /// <summary>
        /// See <see cref="IActOnPlacement" />
        /// </summary>
        public virtual ResizeDirection ResizeDirections
        {
            get
            {
                return ResizeDirection.All;
            }
        }

        /// <summary>
        /// See <see cref="IActOnPlacement" />
        /// </summary>
        public virtual PlacementPosition PlacementPosition
        {
            get
            {
                return PlacementPosition.Center;
            }
        }

        /// <summary>
        /// See <see cref="IActOnPlacement" />
        /// </summary>
        public virtual double MinWidth
        {
            get
            {
                var width = (double)CurrentPropertyValue(PropertyIdentifier.MinWidth);
                // An unset or NaN minimum is reported as 0.
                if (!double.IsNaN(width))
                {
                    return width;
                }
                return 0;
            }
        }

        /// <summary>
        /// See <see cref="IActOnPlacement" />
        /// </summary>
        public virtual double MinHeight
        {
            get
            {
                double height = (double)CurrentPropertyValue(PropertyIdentifier.MinHeight);
                if (!double.IsNaN(height))
                {
                    return height;
                }
                return 0;
            }
        }

        #endregion

        #region ITransformable Members

        /// <summary>
        /// See <see cref="IResizableItem.Scale"/>
        /// </summary>
        public double Scale
        {
            get { return 1.0; }
            set
            {
                //do nothing if trying to set scale
            }
        }

        /// <summary>
        /// See <see cref="IResizableItem.Angle"/>
        /// </summary>
        public double Angle
        {
            get { return 0.0; }
            set
            {
                //do nothing if trying to set angle
            }
        }

        /// <summary>
        /// See <see cref="IResizableItem.Transform"/>
        /// </summary>
        public Transform Transform
        {
            get
            {
                return new MatrixTransform { Matrix = IViewElementHelper.GetMatrix(this) };
            }
        }

        /// <summary>
        /// Returns a transform to the parent's coordinate system.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public GeneralTransform GetTransformToParent()
        {
            if (IsPureModel)
            {
                throw new InvalidOperationException();
            }

            // The first proxied object is used, and it must be a UIElement or the cast throws.
            var uiElem = (UIElement)ProxiedObjects.First();
            DependencyObject parent = VisualTreeWalker.GetParent(uiElem);
            var parentElem = parent as UIElement;
            if (parentElem == null)
            {
                // With no visual parent, the identity transform is returned.
                return new MatrixTransform { Matrix = Matrix.Identity };
            }
            return uiElem.TransformToAncestor(parentElem);
        }

        #endregion

        #region IValidateValue

        /// <summary>
        /// See <see cref="IValidateValue"/>
        /// </summary>
        public bool CheckView(ValidationContext context)
        {
            return context.IsValid;
        }

        /// <summary>
        /// See <see cref="IViewElement"/>
        /// </summary>
        public virtual void EnsureView(ValidationContext context)
        {
            EnsureView();
        }

        /// <summary>
        /// See <see cref="IActOnPlacement"/>.
        /// </summary>
        public virtual void EnsureView()
        {
        }

        #endregion

        #region IViewElement

        /// <summary>
        /// See <see cref="IViewElement"/>
        /// </summary>
        public IEnumerable<IViewElement> HitTest(Rect r)
        {
            // Only direct children are tested, using their model Bounds and not rendered geometry.
            return Children.OfType<IViewElement>().Where(element => element.Bounds.IntersectsWith(r));
        }

        #endregion

        #region IViewElement Unused

        /// <summary>
        /// See <see cref="IViewElement"/>
        /// </summary>
        public string Template { get { return string.Empty;} set {throw new NotSupportedException();} }

        #endregion
    }
}
