#pragma warning disable 1591

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using NationalInstruments.Restricted;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.UI.WindowsForms.Internal;
using PropertyChangedEventArgs = System.ComponentModel.PropertyChangedEventArgs;
using PropertyChangedEventHandler = System.ComponentModel.PropertyChangedEventHandler;

namespace NationalInstruments.UI.WindowsForms
{
    /// <summary>
    /// Provides the base class for arrays of controls.
    /// </summary>
    /// <typeparam name="TControl">
    /// The type of control in this control array.
    /// </typeparam>
    [Description("Provides the base class for arrays of controls.")]
    [DefaultEvent("ItemPropertyChanged")]
    [Designer("NationalInstruments.UI.Internal.Design.WindowsForms.ControlArrayDesigner, NationalInstruments.UI.Design, " +
        "Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
    [DefaultProperty("ItemTemplate")]
    [ListBindable(false)]
    public class ControlArray<TControl> : ContainerControl, ICollection<TControl>, ICloneable, INotifyPropertyChanged
        where TControl : Control, ICloneable, INotifyPropertyChanged, new()
    {
        #region Static Members

        internal const int DefaultItemDistance = 1;

        private const int WM_SETREDRAW = 0x000B;

        private static readonly PropertyKey PropertyKeyAutoScroll = new PropertyKey("AutoScroll");
        private static readonly PropertyKey PropertyKeyAutoSize = new PropertyKey("AutoSize");
        private static readonly PropertyKey PropertyKeyText = new PropertyKey("Text");
        private static readonly PropertyKey PropertyKeyCount = new PropertyKey("Count");
        private static readonly PropertyKey PropertyKeyBorder = new PropertyKey("Border");
        private static readonly PropertyKey PropertyKeyCanShowFocus = new PropertyKey("CanShowFocus");
        private static readonly PropertyKey PropertyKeyLayoutMode = new PropertyKey("LayoutMode");
        private static readonly PropertyKey PropertyKeyItemDistance = new PropertyKey("ItemDistance");
        private static readonly PropertyKey PropertyKeyScaleMode = new PropertyKey("ScaleMode");

        private static readonly object EventPropertyChanged = new object();
        private static readonly object EventItemPropertyChanged = new object();

        private static readonly Border DefaultBorder = Border.None;
        private static readonly ControlArrayScaleMode DefaultScaleMode = 
            ControlArrayScaleMode.CreateAutomaticMode();

        #endregion Static Members

        #region Constructors
        
        /// <summary>
        /// Initializes an instance of the ControlArray class.
        /// </summary>
        public ControlArray()
            : base()
        {
            InitializeComponents();

            SetStyle(ControlStyles.ResizeRedraw |
                ControlStyles.StandardClick |
                ControlStyles.Selectable |
                ControlStyles.UserMouse |
                ControlStyles.SupportsTransparentBackColor |
                ControlStyles.StandardDoubleClick, true);

            // The table must exist before AutoScroll is set below, because AutoScroll reads and
            // writes the table's AutoScroll.
            displayTable = new ControlArrayInternal();

            m_border = DefaultBorder;
            borderLeft = 0;
            borderTop = 0;
            m_canShowFocus = false;
            m_layoutMode = ControlArrayLayoutMode.Vertical;
            m_itemDistance = 1;

            m_scaleMode = ControlArrayScaleMode.CreateAutomaticMode();
            emptyAutomaticScaleModeControl = default(TControl);

            itemHasFocus = false;
            siteDisposing = false;

            // we need to know whether we will be able to implement functionality for the improvement
            // in updating; this operation is expensive so we do it only once here
            SecurityPermission perm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
            // Begin/EndUpdate send a native window message, and the permission result is cached
            // here. Without the permission, BeginUpdate and EndUpdate do nothing, and layout
            // repaints normally.
            hasUnmanagedCodePermission = SecurityManager.IsGranted(perm);

            cancelUpdateRefCount = 0;
            lastBounds = Rectangle.Empty;

            Controls.Add(displayTable);
            // This assignment raises PropertyChanged and performs a layout, so the table must
            // already be added to Controls.
            AutoScroll = true;

            contextChanged = new NotifyContextChanged(this);

            subscribedProperties = new Hashtable();
        }

        /// <summary>
        /// Clones the ControlArray instance, but not its children.
        /// </summary>
        /// <param name="copy"></param>
        internal ControlArray(ControlArray<TControl> copy)
        {
            SuspendLayout();
            InitializeComponents();

            SetStyle(ControlStyles.ResizeRedraw |
                ControlStyles.StandardClick |
                ControlStyles.Selectable |
                ControlStyles.UserMouse |
                ControlStyles.SupportsTransparentBackColor |
                ControlStyles.StandardDoubleClick, true);

            displayTable = new ControlArrayInternal();

            // The template is cloned and subscribed again, so changes to the copy's template never
            // reach the source array. The children of the source table are not copied.
            itemTemplate = copy.ItemTemplate.Clone() as TControl;
            itemTemplate.PropertyChanged += new PropertyChangedEventHandler(HandleTemplatePropertyChanged);
            
            m_border = copy.m_border;
            borderLeft = copy.borderLeft;
            borderTop = copy.borderTop;
            m_canShowFocus = copy.m_canShowFocus;
            m_layoutMode = copy.m_layoutMode;
            m_itemDistance = copy.m_itemDistance;

            m_scaleMode = copy.m_scaleMode;
            emptyAutomaticScaleModeControl = default(TControl);

            siteDisposing = copy.siteDisposing;

            hasUnmanagedCodePermission = copy.hasUnmanagedCodePermission;

            // The update reference count and the saved bounds are copied as they stand. EndUpdate
            // on the copy therefore continues any update that was open on the source.
            cancelUpdateRefCount = copy.cancelUpdateRefCount;
            lastBounds = copy.lastBounds;

            Controls.Add(displayTable);
            displayTable.CopyFrom(copy.displayTable);

            AutoScroll = copy.AutoScroll;

            PropertyCopier.CopyProperties<ContainerControl>(copy, this);
            contextChanged = new NotifyContextChanged(this);
            subscribedProperties = new Hashtable();

            ResumeLayout();
        }

        private void RaisePropertyChange()
        {
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(this);
            foreach (PropertyInfo p in this.GetType().GetProperties())
            {
                string propertyName = p.Name;
                // Only properties declared by ContainerControl or one of its base types qualify.
                // Among those, only names not yet present as keys in subscribedProperties are
                // bound, so a binding stored earlier is kept.
                if (p.DeclaringType.IsAssignableFrom(typeof(ContainerControl)) && !subscribedProperties.ContainsKey(propertyName))
                {
                    subscribedProperties[propertyName] = 
                        new PropertyBinding(new RaisePropertyChangeImpl(this), this, props[propertyName]);
                }
            }
        }

        private void RemoveRaisePropertyChange()
        {
            foreach (PropertyBinding propertyChangeHandler in subscribedProperties.Values)
            {
                // Each binding is disposed before the table is cleared, so no binding keeps
                // forwarding notifications to this array.
                propertyChangeHandler.Dispose();
            }
            subscribedProperties.Clear();
        }

        /// <summary>
        /// Enables raising of base property changed events.
        /// </summary>
        public void EnableBasePropertyChangedEvents()
        {
            ThrowExceptionIfDisposed();
            RaisePropertyChange();
        }

        /// <summary>
        /// Disable raising base property changed events.
        /// </summary>
        public void DisableBasePropertyChangedEvents()
        {
            ThrowExceptionIfDisposed();
            RemoveRaisePropertyChange();
        }

        private class RaisePropertyChangeImpl : IPropertyChangeObserver
        {
            private ControlArray<TControl> control;

            public RaisePropertyChangeImpl(ControlArray<TControl> control)
            {
                this.control = control;
            }

            public void HandlePropertyChanged(PropertyChangedEventArgs e)
            {
                if (control != null)
                    control.RaisePropertyChanged(e);
            }
            
            public void Refresh()
            {
                // After Refresh, later notifications are dropped instead of being raised on the
                // array.
                control = null;
            }
        }

        #endregion Constructors

        #region Component Members

        /// <summary>
        /// Releases the unmanaged resources used by the ControlArray
        /// and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// <b>false</b> to release only unmanaged resources when called 
        /// from the runtime's finalizer; otherwise, <b>true</b>.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && !IsDisposed)
            {
                if (Site != null)
                {
                    // This is set before anything is torn down, so property access and layout
                    // during the rest of disposal do not throw ObjectDisposedException.
                    siteDisposing = true;
                }

                contextChanged.Disable();
                contextChanged = null;
                // Bindings are disposed before the template, so base property notifications stop
                // first.
                DisableBasePropertyChangedEvents();
                if (itemTemplate != null)
                {
                    // The template is unsubscribed before it is disposed, so disposing it cannot
                    // copy a change to the items.
                    itemTemplate.PropertyChanged -= new PropertyChangedEventHandler(HandleTemplatePropertyChanged);
                    itemTemplate.Dispose();
                }
                displayTable.Dispose();
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Gets the object that provides custom user-interface behavior for this control array.
        /// </summary>
        /// <param name="service">A service provided by this control array.</param>
        /// <returns>An <see cref="object"/> that provides custom user-interface behavior for this control array.</returns>
        protected override object GetService(Type service)
        {
            object obj = null;

            if (service != null)
            {
                // Requests for INotifyContextChanged are answered by this array itself and not by
                // its site. A null type always returns null.
                if (service == typeof(INotifyContextChanged))
                {
                    obj = contextChanged;
                }
                else
                {
                    obj = base.GetService(service);
                }
            }

            return obj;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// This method supports Windows Forms infrastructure and is not intended 
        /// for direct use from within user code. Contents may change.
        /// </summary>
        private void InitializeComponents()
        {
            components = new Container();
        }

        #endregion

        #endregion Component Members

        #region INotifyPropertyChanged Members

        internal void RaisePropertyChanged(System.ComponentModel.PropertyChangedEventArgs args)
        {
            OnPropertyChanged(args);
        }

        #endregion

        #region Design-Time Property Hiding

        /// <summary>
        /// Hides the AutoScroll property from designer serialization and the
        /// Properties window.
        /// </summary>
        [Browsable(false)]
        [Localizable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool AutoScroll
        {
            get 
            {
                ThrowExceptionIfDisposed();
                
                return displayTable.AutoScroll; 
            }

            set 
            {
                ThrowExceptionIfDisposed();

                if (AutoScroll != value)
                {
                    displayTable.AutoScroll = value;
                    OnPropertyChanged(PropertyKeyAutoScroll);
                    PerformLayout();
                }
            }
        }

        /// <summary>
        /// Hides the <seealso cref="Control.AutoSize"/> property from Visual Studio.
        /// </summary>
        [Browsable(false)]
        [Localizable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool AutoSize
        {
            get 
            { 
                ThrowExceptionIfDisposed();
                
                return base.AutoSize; 
            }

            set
            {
                ThrowExceptionIfDisposed();

                if (AutoSize != value)
                {
                    base.AutoSize = value;
                    OnPropertyChanged(PropertyKeyAutoSize);
                }
            }
        }

        /// <summary>
        /// Hides the <seealso cref="Control.Text"/> property from Visual Studio.
        /// </summary>
        [Browsable(false)]
        [Localizable(true)]
        [Bindable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string Text
        {
            get 
            {
                ThrowExceptionIfDisposed();

                return base.Text;
            }

            set
            {
                ThrowExceptionIfDisposed();

                if (!Text.Equals(value))
                {
                    base.Text = value;
                    OnPropertyChanged(PropertyKeyText);
                }
            }
        }

        #endregion Design-Time Property Hiding

        #region Design-Time Configuration

        /// <summary>
        /// Gets the template control used to create new items for the array of controls.
        /// </summary>
        [Category("Appearance")]
        [Description("The template control used to create items in the array.")]
        [Editor("NationalInstruments.Restricted.ExpandableObjectEditor, NationalInstruments.UI, " +
            "Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter("NationalInstruments.UI.Converters.ControlArrayItemTemplateConverter, NationalInstruments.UI, " +
            "Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
        public TControl ItemTemplate
        {
            get 
            {
                ThrowExceptionIfDisposed();

                // The template is created on first access, so reading ItemTemplate never returns
                // null.
                if (itemTemplate == null)
                    CreateDefaultItemTemplate();
                return itemTemplate; 
            }
        }

        internal virtual void InitializeTemplate()
        {
            itemTemplate.PropertyChanged += new PropertyChangedEventHandler(HandleTemplatePropertyChanged);
            // When the template is itself an array of the same type, its base property changes
            // must be raised too, so that HandleTemplatePropertyChanged can copy them to the
            // items.
            if (ItemTemplate.GetType() == GetType())
            {
                EnableBasePropertyChangedEvents();
            }
            // The template is never shown. TabStop is cleared on it, so every clone starts out
            // without a tab stop.
            itemTemplate.TabStop = false;
        }

        #endregion Design-Time Configuration

        #region IList<TControl> Members

        /// <summary>
        /// Gets the item at the specified index.
        /// </summary>
        /// <param name="index">
        /// The index of the item to get.
        /// </param>
        /// <returns>
        /// The item at the specified index.
        /// </returns>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TControl this[int index]
        {
            get 
            {
                ThrowExceptionIfDisposed();

                return displayTable.Controls[index] as TControl; 
            }
        }

        #endregion IList<TControl> Members

        #region Public Configuration

        /// <summary>
        /// Gets and sets the border of the control array.
        /// </summary>
        [Category("Appearance")]
        [Description("The border style of the control.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Border Border
        {
            get 
            { 
                ThrowExceptionIfDisposed();
                
                return m_border; 
            }

            set
            {
                ThrowExceptionIfDisposed();

                if (value == null)
                    throw ExceptionBuilderBase.ArgumentNull("Border");

                // Changes are detected by reference, and ShouldSerializeBorder compares by
                // reference in the same way. A different instance that looks equal still counts as
                // a change.
                if (ReferenceEquals(m_border, value) == false)
                {
                    m_border = value;
                    PerformLayout();
                    OnPropertyChanged(PropertyKeyBorder);
                }
            }
        }

        private bool ShouldSerializeBorder()
        {
            return !ReferenceEquals(Border, DefaultBorder);
        }

        private void ResetBorder()
        {
            Border = DefaultBorder;
        }

        /// <summary>
        /// Gets and sets whether the control will show a focus indicator when the control has focus.
        /// </summary>
        [Category("Appearance")]
        [Description("Determines if the control draws a focus rectangle when the control has focus.")]
        public bool CanShowFocus
        {
            get 
            { 
                ThrowExceptionIfDisposed();
                
                return m_canShowFocus; 
            }

            set
            {
                ThrowExceptionIfDisposed();

                if (m_canShowFocus != value)
                {
                    m_canShowFocus = value;
                    Invalidate(true);
                    OnPropertyChanged(PropertyKeyCanShowFocus);
                }
            }
        }

        private bool ShouldSerializeCanShowFocus()
        {
            return CanShowFocus;
        }

        private void ResetCanShowFocus()
        {
            CanShowFocus = false;
        }

        /// <summary>
        /// Gets and sets the layout mode of items in the control array. The layout
        /// determines the location of the items relative to each other.
        /// </summary>
        [Category("Appearance")]
        [Description("The mode used to layout the items of the control.")]
        public ControlArrayLayoutMode LayoutMode
        {
            get 
            { 
                ThrowExceptionIfDisposed();
                
                return m_layoutMode;
            }

            set
            {
                ThrowExceptionIfDisposed();

                // The value is checked against the enum, because casting an integer can produce a
                // value the layout switches ignore.
                if (!Enum.IsDefined(typeof(ControlArrayLayoutMode), value))
                    throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(ControlArrayLayoutMode));

                if (m_layoutMode != value)
                {
                    m_layoutMode = value;
                    UpdateLayoutSize();
                    OnPropertyChanged(PropertyKeyLayoutMode);
                }
            }
        }

        private bool ShouldSerializeLayoutMode()
        {
            return LayoutMode != ControlArrayLayoutMode.Vertical;
        }

        private void ResetLayoutMode()
        {
            LayoutMode = ControlArrayLayoutMode.Vertical;
        }

        /// <summary>
        /// Gets and sets the distance in pixels between items of the control array. 
        /// The distance is relative to the layout, so if the LayoutMode is set to 
        /// <seealso cref="ControlArrayLayoutMode.Horizontal"/> the 'ItemDistance' will determine
        /// the distance between items in the horizontal plane.
        /// </summary>
        [Description("The distance between items of the control.")]
        [Category("Appearance")]
        public int ItemDistance
        { 
            get 
            { 
                ThrowExceptionIfDisposed();
                
                return m_itemDistance; 
            }

            set
            {
                ThrowExceptionIfDisposed();

                // Zero is allowed and places the items edge to edge. Negative values are rejected.
                if (value < 0)
                    throw ExceptionBuilderBase.ArgumentOutOfRange("ItemDistance");

                if (m_itemDistance != value)
                {
                    m_itemDistance = value;
                    PerformLayout();
                    OnPropertyChanged(PropertyKeyItemDistance);
                }
            }
        }

        private bool ShouldSerializeItemDistance()
        {
            return ItemDistance != 1;
        }

        private void ResetItemDistance()
        {
            ItemDistance = 1;
        }

        /// <summary>
        /// Gets and sets the scale mode applied to the control array. The scale mode
        /// determines whether the control array is fixed size or can be modified
        /// in size by the user or through script.
        /// </summary>
        [Description("The mode used to modify the number of items in the control.")]
        [Category("Behavior")]
        public ControlArrayScaleMode ScaleMode
        {
            get 
            { 
                ThrowExceptionIfDisposed();
                
                return m_scaleMode; 
            }

            set
            {
                ThrowExceptionIfDisposed();

                if (value == null)
                    throw ExceptionBuilderBase.ArgumentNull("ScaleMode");

                if (m_scaleMode != value)
                {
                    // The placeholder is removed while the old mode is still in effect, because
                    // IsEmptyAutomaticScaleMode checks for automatic mode. If this ran after the
                    // assignment, a switch to fixed mode would leave the placeholder in place and
                    // count it as an item.
                    RemoveEmptyAutomaticItem();
                    m_scaleMode = value;
                    UpdateItems();
                    OnPropertyChanged(PropertyKeyScaleMode);
                }
            }
        }

        private bool ShouldSerializeScaleMode()
        {
            return ScaleMode != DefaultScaleMode;
        }

        private void ResetScaleMode()
        {
            ScaleMode = DefaultScaleMode;
        }

        /// <summary>
        /// Updates the items in the control array to reflect changes in the layout.
        /// </summary>
        protected virtual void UpdateItems()
        {
            ThrowExceptionIfDisposed();

            switch (m_scaleMode.Type)
            {
                case ControlArrayScaleModeType.Fixed:
                    bool fixedCountChanged = false;
                    // The count is compared before EnsureItems changes it. Otherwise the
                    // fixed-count notification could never be raised.
                    if (ActualCount != m_scaleMode.FixedCount)
                        fixedCountChanged = true;

                    EnsureItems(m_scaleMode.FixedCount);

                    if (fixedCountChanged)
                        OnFixedCountChanged();
                    break;
                case ControlArrayScaleModeType.Automatic:
                    EnsureEmptyAutomaticItem();
                    break;
                default:
                    break;
            }
        }

        internal virtual void OnFixedCountChanged()
        {
            // Subclasses can override this method to get the count changed event.
        }

        #endregion Public Configuration

        #region ICollection<TControl> Members

        /// <summary>
        /// Gets the number of elements actually contained in the collection.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Count
        {
            get 
            { 
                ThrowExceptionIfDisposed();

                // The native 'count' property should not include the placeholder
                // control when empty and running in automatic mode.
                int count = -1;
                // In automatic mode with no real items, one disabled placeholder is still shown.
                // For example, with only the placeholder present, ActualCount is 1 and Count is 0.
                // With three real items and no placeholder, both are 3.
                if (!IsEmptyAutomaticScaleMode)
                    count = ActualCount;
                else
                    count = ActualCount - 1;

                return count; 
            }
        }

        internal int ActualCount
        {
            get
            {
                return this.displayTable.Controls.Count;
            }
        }

        internal bool IsEmptyAutomaticScaleMode
        {
            get
            {
                // All three conditions must hold. The placeholder field is cleared before the
                // control is removed, and set before it is added. That ordering decides whether
                // Count notifications are raised during those calls.
                return m_scaleMode.Type == ControlArrayScaleModeType.Automatic
                    && ActualCount == 1
                    && emptyAutomaticScaleModeControl != null;
            }
        }

        internal bool ShouldSetEmptyAutomaticScaleMode
        {
            get
            {
                // In design mode a placeholder may be added even when items exist. Outside design
                // mode it is added only when the array holds no controls at all. A placeholder
                // that already exists is never added twice.
                return m_scaleMode.Type == ControlArrayScaleModeType.Automatic 
                    && (ActualCount == 0 || DesignMode) 
                    && emptyAutomaticScaleModeControl == null;
            }
        }

        internal void EnsureEmptyAutomaticItem()
        {
            if (ShouldSetEmptyAutomaticScaleMode)
            {
                // All real items are removed first, so afterwards the placeholder is the only
                // control. With exactly one control, IsEmptyAutomaticScaleMode can become true.
                EnsureItems(0);

                // The placeholder is a disabled clone of the template, added without the focus and
                // property handlers used for real items. Because the field is set before the Add,
                // OnControlAdded sees the empty state and raises no Count change.
                emptyAutomaticScaleModeControl = ItemTemplate.Clone() as TControl;
                emptyAutomaticScaleModeControl.Enabled = false;
                displayTable.Controls.Add(emptyAutomaticScaleModeControl);
            }
        }

        internal void RemoveEmptyAutomaticItem()
        {
            if (IsEmptyAutomaticScaleMode)
            {
                TControl control = emptyAutomaticScaleModeControl;
                // The field is cleared before the Remove, so IsEmptyAutomaticScaleMode is already
                // false when OnControlRemoved runs. As a result, a Count change is raised for this
                // removal.
                emptyAutomaticScaleModeControl = default(TControl);
                this.displayTable.Controls.Remove(control);
                control.Dispose();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        bool ICollection<TControl>.IsReadOnly
        {
            get 
            { 
                ThrowExceptionIfDisposed();

                bool isReadOnly = false;
                switch (m_scaleMode.Type)
                {
                    // A fixed array cannot be changed through the collection interface. In
                    // automatic mode this reports writable, but Add and Remove below still throw.
                    case ControlArrayScaleModeType.Fixed:
                        isReadOnly = true;
                        break;
                    case ControlArrayScaleModeType.Automatic:
                        isReadOnly = false;
                        break;
                    default:
                        break;
                }
                
                return isReadOnly; 
            }
        }

        /// <summary>
        /// Removes all elements from the collection. For normal ControlArray objects,
        /// this method resets the control array to its default state.
        /// </summary>
        public void Reset()
        {
            ThrowExceptionIfDisposed();

            // Subclass state is reset first. The placeholder is then removed so EnsureItems(0)
            // really empties the table. UpdateItems then restores the fixed count or a new
            // placeholder, and listeners get a notification with no item and an empty property
            // name.
            ResetInternal();
            RemoveEmptyAutomaticItem();

            EnsureItems(0);
            UpdateItems();
            OnItemPropertyChanged(new ControlArrayPropertyChangedEventArgs<TControl>(null, string.Empty));
        }

        /// <summary>
        /// Resets the control array to its default state.
        /// </summary>
        internal virtual void ResetInternal()
        {
            // Sub classes can override this method
        }

        /// <summary>
        /// Copies the elements of the collection to the specified array.
        /// </summary>
        /// <param name="array">
        /// The destination array.
        /// </param>
        /// <param name="arrayIndex">
        /// The zero-based relative index in the destination array
        /// at which copying begins.
        /// </param>
        public void CopyTo(TControl[] array, int arrayIndex)
        {
            ThrowExceptionIfDisposed();
            if (!IsEmptyAutomaticScaleMode)
                displayTable.Controls.CopyTo(array, arrayIndex);
        }

        bool ICollection<TControl>.Contains(TControl item)
        {
            ThrowExceptionIfDisposed();

            return displayTable.Controls.Contains(item);
        }

        void ICollection<TControl>.Add(TControl item)
        {
            ThrowExceptionIfDisposed();

            throw ExceptionBuilderBase.NotSupported();
        }

        bool ICollection<TControl>.Remove(TControl item)
        {
            ThrowExceptionIfDisposed();

            throw ExceptionBuilderBase.NotSupported();
        }

        void ICollection<TControl>.Clear()
        {
            ThrowExceptionIfDisposed();

            // Clearing resets the array to its default state instead of emptying it. In fixed mode
            // it ends up holding FixedCount items again.
            Reset();
        }

        #endregion ICollection<TControl> Members

        #region IEnumerable<TControl> Members

        IEnumerator<TControl> IEnumerable<TControl>.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Gets the contols array enumerator.
        /// </summary>
        /// <returns></returns>
        protected IEnumerator<TControl> GetEnumerator()
        {
            ThrowExceptionIfDisposed();

            return new ControlArrayEnumerator(displayTable.Controls);
        }

        private class ControlArrayEnumerator : IEnumerator<TControl>
        {
            private IEnumerator enumerator;
            private IEnumerable ienumerable;

            public ControlArrayEnumerator(IEnumerable ienumerable)
            {
                this.ienumerable = ienumerable;
                enumerator = this.ienumerable.GetEnumerator();
            }


            #region IEnumerator<TControl> Members

            TControl IEnumerator<TControl>.Current
            {
                // Controls that are not TControl come back as null here.
                get { return enumerator.Current as TControl; }
            }

            #endregion

            #region IEnumerator Members

            object IEnumerator.Current
            {
                get { return enumerator.Current; }
            }

            public bool MoveNext()
            {
                return enumerator.MoveNext();
            }

            public void Reset()
            {
                enumerator.Reset();
            }

            #endregion

            #region IDisposable Members

            public void Dispose()
            {
                
            }

            #endregion
        }

        #endregion IEnumerable<TControl> Members

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion IEnumerable Members

        #region Cached Layout

        
        #region Update with Dirty Layout

        private bool HasUnmanagedCodePermission
        {
            get { return hasUnmanagedCodePermission; }
        }

        /// <summary>
        /// Prepares control array for updating of it's own looks, do not call it for each child control.
        /// </summary>
        public void BeginUpdate()
        {
            ThrowExceptionIfDisposed();
            if (this.HasUnmanagedCodePermission)
            {
                BeginUpdateImpl();
            }
        }

        /// <summary>
        /// Ends update of control array.
        /// </summary>
        public void EndUpdate()
        {
            ThrowExceptionIfDisposed();
            if (this.HasUnmanagedCodePermission)
            {
                EndUpdateImpl();
            }
        }

        /// <summary>
        /// Calls nest through a reference count, and only the outermost call suspends layout and
        /// stops redrawing. For example, two BeginUpdate calls followed by one EndUpdate leave
        /// redrawing off. The second EndUpdate turns it back on. Nothing is counted before the
        /// handle exists.
        /// </summary>
        private void BeginUpdateImpl()
        {
            if (this.IsHandleCreated)
            {
                if (cancelUpdateRefCount == 0)
                {
                    this.SuspendLayout();

                    // The bounds are saved at the outermost BeginUpdate, so EndUpdate can tell
                    // whether the array moved or resized while redrawing was off.
                    lastBounds = this.Bounds;

                    // WM_SETREDRAW with a zero wParam stops the window from repainting until a
                    // non-zero value is sent.
                    Win32.SendMessage(new HandleRef(this, this.Handle), WM_SETREDRAW, 0, 0);
                }
                cancelUpdateRefCount++;
            }
        }

        private bool EndUpdateImpl()
        {
            bool changed = false;

            if (cancelUpdateRefCount > 0)
            {
                cancelUpdateRefCount--;
                if (cancelUpdateRefCount == 0)
                {
                    // A non-zero wParam turns repainting back on. Layout is resumed only after
                    // that, so the final layout is drawn.
                    Win32.SendMessage(new HandleRef(this, this.Handle), WM_SETREDRAW, unchecked((int)0xFFFFFFFF), 0);

                    this.ResumeLayout();

                    // invalidate parent instead of this if bounds are different in order to avoid drawing
                    // emptiness of the region, or flicker caused by drawing in parent and in control array and vice versa
                    if (lastBounds != this.Bounds && this.Parent != null)
                    {
                        this.Parent.Invalidate(true);
                    }
                    else
                    {
                        this.Invalidate(true);
                    }

                    changed = true;
                }
            }
            return changed;
        }

        #endregion

        /// <summary>
        /// Clones the ControlArray.
        /// </summary>
        /// <returns></returns>
        public virtual object Clone()
        {
            ThrowExceptionIfDisposed();

            ControlArray<TControl> controlArray = new ControlArray<TControl>(this);
            
            return controlArray;
        }

        #endregion Cached Layout
        
        #region Notifications

        #region PropertyChanged

        #region Provider

        /// <summary>
        /// Raises the PropertyName changed event for the given property key.
        /// </summary>
        /// <param name="propertyKey">
        /// The property key of the property that changed.
        /// </param>
        protected void OnPropertyChanged(PropertyKey propertyKey)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyKey.PropertyName));
        }

        /// <summary>
        /// Raises the OnPropertyChanged event.
        /// </summary>
        /// <param name="e">
        /// Provides information about the event.
        /// </param>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            ThrowExceptionIfDisposed();
            
            PropertyChangedEventHandler handler = Events[EventPropertyChanged] as PropertyChangedEventHandler;
            if (handler != null)
                handler(this, e);
        }

        #endregion Provider

        #region Event

        /// <summary>
        /// Occurs when a property on the control changes.
        /// </summary>
        /// <remarks>
        /// Note: This event is distinct from the event that is raised when a property on an item of the
        /// control changes, which is the ItemPropertyChanged event.
        /// </remarks>
        /// <seealso cref="ControlArray{TControl}.ItemPropertyChanged"/>
        [Category("Property Changed")]
        [Description("Occurs when a property on the control changes.")]
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { AddEventHandlerInternal(EventPropertyChanged, value); }
            remove { RemoveEventHandlerInternal(EventPropertyChanged, value); }
        } 

        #endregion Event

        #endregion PropertyChanged

        #region ItemPropertyChanged

        /// <summary>
        /// Occurs when a property of an item in the array changes.
        /// </summary>
        [Category("Property Changed")]
        [Description("Occurs when a property of an item in the array changes.")]
        public event EventHandler<ControlArrayPropertyChangedEventArgs<TControl>> ItemPropertyChanged
        {
            add { AddEventHandlerInternal(EventItemPropertyChanged, value); }
            remove { RemoveEventHandlerInternal(EventItemPropertyChanged, value); }
        }

        #endregion ItemPropertyChanged

        #region PropertyChangeHelpers

        internal void AddEventHandlerInternal(object key, Delegate value)
        {
            ThrowExceptionIfDisposed();
            lock (this)
            {
                this.Events.AddHandler(key, value);
            }
        }

        internal void RemoveEventHandlerInternal(object key, Delegate value)
        {
            lock (this)
            {
                this.Events.RemoveHandler(key, value);
            }
        }

        #endregion PropertyChangeHelpers

        #endregion Notifications

        #region Internal

        /// <summary>
        /// Throws an ObjectDistposedException if the control has been disposed.
        /// </summary>
        protected void ThrowExceptionIfDisposed()
        {
            // No exception is thrown in design mode or while the site is being disposed. This lets
            // the designer and teardown code keep reading properties of a disposed array.
            if (!siteDisposing && !DesignMode && IsDisposed)
                throw ExceptionBuilderBase.ObjectDisposed(this);
        }

        /// <summary>
        /// Copies the changed property of the item template to all items.
        /// </summary>
        private void HandleTemplatePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The value is read from the template and written to every control in the table,
            // including the automatic placeholder. The property name must resolve to a descriptor
            // on both the template and each item.
            object value = TypeDescriptor.GetProperties(this.ItemTemplate)[e.PropertyName].GetValue(this.ItemTemplate);

            foreach (TControl item in this.displayTable.Controls)
            {
                TypeDescriptor.GetProperties(item)[e.PropertyName].SetValue(item, value);
            }
            PerformLayout();
            // Repaints the children as well, so edits to the template made in the designer appear
            // on every item.
            Invalidate(true); // refresh itemtemplate editor changes
        }

        /// <summary>
        /// Layout
        /// </summary>
        private void CalculateBorder()
        {
            Rectangle rect = this.ClientRectangle;

            // used to offset our line separators by the border 
            Rectangle borderRect = this.Border.GetInnerRectangle(rect);
            // These offsets record the border width on the left and top. The thickness properties
            // double them, so the right and bottom are taken to match.
            borderLeft = borderRect.Left - rect.Left;
            borderTop = borderRect.Top - rect.Top;

            // The table is inset one more pixel on each side inside the border. That is why every
            // size calculation adds 2 on top of the border thickness.
            borderRect = Rectangle.Inflate(borderRect, -1, -1);

            displayTable.SetBounds(borderRect.X, borderRect.Y, borderRect.Width, borderRect.Height);
            displayTable.PerformLayout();
        }

        private Size GetDefaultSize()
        {
            int itemCount = 1;

            // scale mode will be null until this class was fully contructed
            if (m_scaleMode != null)
            {
                switch (m_scaleMode.Type)
                {
                    case ControlArrayScaleModeType.Fixed:
                        itemCount = m_scaleMode.FixedCount;
                        break;
                    case ControlArrayScaleModeType.Automatic:
                        itemCount = ActualCount;
                        break;
                    default:
                        break;
                }
            }

            Size size = this.Size;
            // DefaultSize can be read by the base constructor before this constructor has created
            // the table. In that case the size is computed here directly from the template size
            // and the scroll bar size.
            if (displayTable != null)
            {
                size = displayTable.GetPreferredSize(itemCount);
            }
            else
            {
                switch (m_layoutMode)
                {
                    case ControlArrayLayoutMode.Horizontal:
                        size.Width = GetWidthForItemCount(itemCount);
                        size.Height = GetVerticalPreferredHeight();
                        break;
                    case ControlArrayLayoutMode.Vertical:
                        size.Width = GetHorizontalPreferredWidth();
                        size.Height = GetHeightForItemCount(itemCount);
                        break;
                    default:
                        break;
                }
            }

            // now calculate border
            size.Width += BorderHorizontalThickness + 2;
            size.Height += BorderVerticalThickness + 2;

            return size;
        }

        private int GetWidthForItemCount(int itemCount)
        {
            // The total size is the item size times the count, plus one distance per gap. For
            // example, a width of 40, a count of 3 and a distance of 1 give 40*3 + 1*2 = 122.
            return ItemTemplateSizeForWidth().Width * itemCount + ItemDistance * (itemCount - 1);
        }

        private int GetHeightForItemCount(int itemCount)
        {
            return ItemTemplateSizeForWidth().Height * itemCount + ItemDistance * (itemCount - 1);
        }

        /// <summary>
        /// Gets the default size of the control.
        /// </summary>
        protected override Size DefaultSize
        {
            get
            {
                return GetDefaultSize();
            }
        }

        #region Layout Related

        /// <summary>
        /// Resizes the control array to the size needed to fit all of the items with respect to
        /// the identified layout and distance.
        /// </summary>
        private void UpdateLayoutSize()
        {
            int rowcount = this.Width;
            int columncount = this.Height;

            int itemCount;
            
            switch (m_layoutMode)
            {
                case ControlArrayLayoutMode.Horizontal:
                    // The number of items is derived from how many template-sized items fit in the
                    // table's current cross dimension. For example, a table 95 high with items 30
                    // high gives 3.
                    itemCount = displayTable.Height / ItemTemplateSizeForWidth().Height;
                    rowcount = ItemTemplateSizeForWidth().Width * itemCount + (itemCount - 1) * ItemDistance + BorderVerticalThickness + 2;
                    columncount = PreferredHeight;
                    break;
                case ControlArrayLayoutMode.Vertical:
                    itemCount = displayTable.Width / ItemTemplateSizeForWidth().Width;
                    rowcount = PreferredWidth;
                    columncount = ItemTemplateSizeForWidth().Height * itemCount + (itemCount - 1) * ItemDistance + BorderHorizontalThickness + 2;
                    break;
            }
            Size = new Size(rowcount, columncount);

            PerformLayout();
        }

        internal void ApplyDefaultSize()
        {
            // The size is recomputed from the current scale mode, layout and template, not from
            // the size the user last set.
            Size = GetDefaultSize();
            PerformLayout();
        }

        private Size ItemTemplateSizeForWidth()
        {
            Size templateSize;

            if (itemTemplate == null)
            {
                templateSize = DefaultTemplateSize;
            }
            else
            {
                templateSize = ItemTemplate.Size;
            }

            return templateSize;
        }

        internal virtual Size DefaultTemplateSize
        {
            // An empty size makes every item computation zero until a template exists.
            get { return Size.Empty; }
        }

        internal int PreferredHeight
        {
            get
            {
                int preferredHeight = BorderVerticalThickness + 2;
                if (displayTable != null)
                {
                    preferredHeight += displayTable.PreferredHeight;
                }
                else
                {
                    preferredHeight += GetVerticalPreferredHeight();
                }

                return preferredHeight;
            }
        }

        internal int PreferredWidth
        {
            get
            {
                int preferredWidth = BorderHorizontalThickness + 2;
                if (displayTable != null)
                {
                    preferredWidth += displayTable.PreferredWidth;
                }
                else
                {
                    preferredWidth += GetHorizontalPreferredWidth();
                }
                return preferredWidth;
            }
        }

        private int GetVerticalPreferredHeight()
        {
            int itemHeight = ItemTemplateSizeForWidth().Height;

            // Room is reserved for the scroll bar that runs along the item row, so showing it does
            // not clip the items.
            itemHeight += SystemInformation.HorizontalScrollBarHeight;
            return itemHeight;
        }

        private int GetHorizontalPreferredWidth()
        {
            int itemWidth = ItemTemplateSizeForWidth().Width;
            itemWidth += SystemInformation.VerticalScrollBarWidth;
            return itemWidth;
        }

        private int BorderHorizontalThickness
        {
            get { return borderLeft * 2; }
        }

        private int BorderVerticalThickness
        {
            get { return borderTop * 2; }
        }

        #endregion Layout Related

        #region Overrides

        #region SetBoundsCore
        /// <summary>
        /// Forces the control to adjust its size to accommodate its contents.
        /// This forces the control to scale its width and height based on the
        /// current layout and item distance.
        /// </summary>
        /// <param name="x">The left position.</param>
        /// <param name="y">The top position.</param>
        /// <param name="width">The width of the control.</param>
        /// <param name="height">The height of the control.</param>
        /// <param name="specified">The position/size to set.</param>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            ThrowExceptionIfDisposed();
            
            Rectangle rect = new Rectangle(x, y, width, height);
            switch (m_layoutMode)
            {
                case ControlArrayLayoutMode.Horizontal:
                    rect = SetBoundsCoreWithHorizontalLayout(rect, specified);
                    break;
                case ControlArrayLayoutMode.Vertical:
                    rect = SetBoundsCoreWithVerticalLayout(rect, specified);
                    break;
                default:
                    break;
            }

            base.SetBoundsCore(rect.X, rect.Y, rect.Width, rect.Height, specified);

            this.PerformLayout();
        }

        /// <summary>
        /// These return the bounds unchanged. They let a subclass constrain size per layout before
        /// the base applies it.
        /// </summary>
        internal virtual Rectangle SetBoundsCoreWithHorizontalLayout(Rectangle bounds, BoundsSpecified specified)
        {
            return bounds;
        }

        internal virtual Rectangle SetBoundsCoreWithVerticalLayout(Rectangle bounds, BoundsSpecified specified)
        {
            return bounds;
        }        
        #endregion

        /// <summary>
        /// Provides a notification that the Handle was succssfully cresated. We can 
        /// now update our items.
        /// </summary>
        /// <param name="e">
        /// Provides information about the event.
        /// </param>
        protected override void OnHandleCreated(EventArgs e)
        {
            ThrowExceptionIfDisposed();
            
            base.OnHandleCreated(e);
            
            // Items can only be created once the handle exists, so a missing template is created
            // here before UpdateItems fills in the fixed count or the placeholder.
            if (itemTemplate == null)
                CreateDefaultItemTemplate();

            UpdateItems();
            PerformLayout();
        }

        private void CreateDefaultItemTemplate()
        {
            itemTemplate = new TControl();
            InitializeTemplate();
        }

        /// <summary>
        /// Redraws the display table when it is scrolled.
        /// </summary>
        /// <param name="se">A <see cref="ScrollEventArgs"/> that contains the event data.</param>
        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            RefreshDesignTime();
        }

        /// <summary>
        /// Implements the mouse wheel scroll when an item does not have the focus.
        /// </summary>
        /// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // While an item has focus, the wheel is left to that item and the array does not
            // scroll.
            if (!ItemHasFocus)
            {
                base.OnMouseWheel(e);
            }

            RefreshDesignTime();
        }

        private void RefreshDesignTime()
        {
            if (DesignMode)
            {
                Invalidate(true);
            }
        }

        /// <summary>
        /// Forces the control to adjust its size to accommodate its contents.
        /// This forces the control to scale its width and height based on the
        /// current layout and item distance.
        /// </summary>
        /// <param name="levent">Provides information about the event.</param>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            // This repeats the ThrowExceptionIfDisposed test without throwing, because layout can
            // still be requested during disposal.
            bool controlDisposed = !siteDisposing && !DesignMode && IsDisposed;

            if (!controlDisposed)
            {
                CalculateBorder();

                base.OnLayout(levent);
                Invalidate(true);
            }
        }

        /// <summary>
        /// Paints the background of the control and border.
        /// </summary>
        /// <param name="e">A <see cref="PaintEventArgs"/> that contains the event data.</param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            ThrowExceptionIfDisposed();

            base.OnPaintBackground(e);
            Graphics graphics = e.Graphics;
            Rectangle clippingBounds = this.ClientRectangle;
            if (this.Enabled)
            {
                DrawBorder(graphics, clippingBounds);
            }
            else
            {
                // When disabled, the border is first drawn off screen. It is then veiled with the
                // window color at alpha 96 of 255, so the border looks dimmed.
                using (Image image = GraphicsInternal.CreateBitmap(clippingBounds.Width, clippingBounds.Height))
                using (Graphics offScreenGraphics = Graphics.FromImage(image))
                using (Brush disabledFillBrush = new SolidBrush(Color.FromArgb(96, SystemColors.Window)))
                {
                    DrawBorder(offScreenGraphics, clippingBounds);
                    graphics.DrawImage(image, clippingBounds.X, clippingBounds.Y);
                    graphics.FillRectangle(disabledFillBrush, clippingBounds);
                }
            }
        }

        /// <summary>
        /// Draws the control array.
        /// </summary>
        /// <param name="e">A <see cref="PaintEventArgs"/> that contains the event data.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            ThrowExceptionIfDisposed();

            Graphics graphics = e.Graphics;
            Rectangle clippingBounds = this.ClientRectangle;
            if (this.Enabled && this.CanShowFocus && this.ContainsFocus)
            {
                // We need to shrink the rectangle in the border rectangle in order to focus work inside.
                clippingBounds = this.Border.GetInnerRectangle(clippingBounds);
                ControlPaint.DrawFocusRectangle(graphics, clippingBounds, ForeColor, BackColor);
            }
            base.OnPaint(e);
        }

        private void DrawBorder(Graphics graphics, Rectangle bounds)
        {
            this.Border.Draw(this, new BorderDrawArgs(graphics, bounds));
        }

        /// <summary>
        /// Sets the <see cref="Control.Visible"/> property of the display table.
        /// </summary>
        /// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			// The items live in the table, so its visibility follows the array's.
			this.displayTable.Visible = this.Visible;
		}

        #endregion Overrides

        #region Multiple Control Transactions

        /// <summary>
        /// Ensures that the collection contains the 
        /// desired number of items.
        /// </summary>
        /// <param name="count">
        /// The desired number of items.
        /// </param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Count cannot be negative.
        /// </exception>
        protected void EnsureItems(int count)
        {
            ThrowExceptionIfDisposed();

            if (count < 0)
                throw ExceptionBuilderBase.ArgumentOutOfRange("count");

            // Each pass adds or removes exactly one item, so the absolute difference is the number
            // of passes. For example, 5 items and a count of 2 gives 3 passes, each removing the
            // last item. 7 items and a count of 7 gives 0 passes, and no layout is performed.
            int addCount = Math.Abs(ActualCount - count);
            if (addCount != 0)
            {
                try
                {
                    // Suspend layout to prevent changing the bounds on a control because, because it will possibly
                    // fire the SizeChanged event, which can invalidate this class.
                    this.SuspendLayout();

                    for (int i = 0; i < addCount; i++)
                    {
                        // add items
                        if (ActualCount < count)
                        {
                            // New items are always clones of the template, so they take its
                            // current property values. Every item gets the focus and property
                            // handlers. The automatic-mode placeholder is added elsewhere without
                            // them.
                            TControl item = ItemTemplate.Clone() as TControl;
                            item.PerformLayout();
                            item.GotFocus += new EventHandler(HandleItemGotFocus);
                            item.LostFocus += new EventHandler(HandleItemLostFocus);
                            item.PropertyChanged += new PropertyChangedEventHandler(HandleItemPropertyChanged);
                            displayTable.Controls.Add(item);
                        }
                        // remove items
                        else if (ActualCount > count)
                        {
                            // Items are always removed from the end, so the remaining items keep
                            // their indexes.
                            TControl control = this[ActualCount - 1];
                            // These handlers are detached before the item is disposed, so a
                            // disposed item can no longer report focus or property changes to this
                            // array. Removing a new delegate instance works because delegates to
                            // the same method and target compare equal.
                            control.GotFocus -= new EventHandler(HandleItemGotFocus);
                            control.LostFocus -= new EventHandler(HandleItemLostFocus);
                            control.PropertyChanged -= new PropertyChangedEventHandler(HandleItemPropertyChanged);
                            displayTable.Controls.Remove(control);
                            control.Dispose();
                            control = default(TControl);
                        }
                    }
                }
                finally
                {
                    // ResumeLayout sits in a finally block, so the suspend count is balanced even
                    // if cloning or disposing an item throws. The single PerformLayout that
                    // follows lays out all added or removed items at once.
                    this.ResumeLayout();
                }

                this.PerformLayout();
            }
        }

        #endregion Multiple Control Operations

        #region Internal Control Change Events

        /// <summary>
        /// Raises the OnControlAdded event.
        /// </summary>
        /// <param name="e">
        /// Provides information about the event.
        /// </param>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // Used to update objects referencing the given control count because these objects
            // must track the control count.
            if (!IsEmptyAutomaticScaleMode)
                OnPropertyChanged(PropertyKeyCount);
        }

        /// <summary>
        /// Raises the OnControlRemoved event.
        /// </summary>
        /// <param name="e">
        /// Provides information about the event.
        /// </param>
        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            // Used to update objects referencing the given control count because these objects
            // must track the control count.
            if (!IsEmptyAutomaticScaleMode)
                OnPropertyChanged(PropertyKeyCount);
        }

        private void HandleItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            TControl control = sender as TControl;
            if (control != null)
            {
                ControlArrayPropertyChangedEventArgs<TControl> ce = new ControlArrayPropertyChangedEventArgs<TControl>(control, e.PropertyName);
                OnItemPropertyChanged(ce);
            }
        }

        /// <summary>
        /// Raises the ItemPropertyChanged event.
        /// </summary>
        /// <param name="e">An instance of the ControlArrayPropertyChangedEventArgs class.</param>
        protected virtual void OnItemPropertyChanged(ControlArrayPropertyChangedEventArgs<TControl> e)
        {
            ThrowExceptionIfDisposed();

            EventHandler<ControlArrayPropertyChangedEventArgs<TControl>> handler =
                Events[EventItemPropertyChanged] as EventHandler<ControlArrayPropertyChangedEventArgs<TControl>>;

            if (handler != null)
                handler(this, e);
        }

        #endregion Internal Control Change Events

        #region Focus

        private bool ItemHasFocus
        {
            get { return itemHasFocus; }
            set { itemHasFocus = value; }
        }

        private void HandleItemGotFocus(object sender, EventArgs e)
        {
            ItemHasFocus = true;
            // Repaints the array so its focus drawing follows the items.
            Invalidate();
        }

        private void HandleItemLostFocus(object sender, EventArgs e)
        {
            ItemHasFocus = false;
            Invalidate();
        }

        /// <summary>
        /// Raises the GotFocus event.
        /// </summary>
        /// <param name="e">
        /// Provides information about the event.
        /// </param>
        protected override void OnGotFocus(EventArgs e)
        {
            ThrowExceptionIfDisposed();

            base.OnGotFocus(e);
            Invalidate(true);
        }

        /// <summary>
        /// Raises the LostFocus event.
        /// </summary>
        /// <param name="e">
        /// Provides information about the event.
        /// </param>
        protected override void OnLostFocus(EventArgs e)
        {
            ThrowExceptionIfDisposed();
            
            base.OnLostFocus(e);
            Invalidate(true);
        }

        #endregion Focus

        #region Debugging

        private bool siteDisposing;
        
        /// <summary>
        /// Returns a string that represents the current array.
        /// </summary>
        /// <returns>A string that contains a string representation of the control array.</returns>
        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "{0}: Count={1}", GetType().Name, Count);
        }

        /// <summary>
        /// This class <b>DOES NOT</b> inherit the disposed pattern from its parent. 
        /// </summary>
        private class ControlArrayInternal : ContainerControl
        {
            public ControlArrayInternal()
            {
                SetStyle(ControlStyles.SupportsTransparentBackColor, true);
                BackColor = Color.Transparent;
            }

            public void CopyFrom(ControlArrayInternal copy)
            {
                SuspendLayout();
                // Parent is excluded, so copying does not move this table into the source array's
                // control tree.
                PropertyCopier.CopyProperties<ContainerControl>(copy, this, new string[] { "Parent" });
                ResumeLayout();
            }

            private ControlArray<TControl> ParentContainer
            {
                get
                {
                    return Parent as ControlArray<TControl>;
                }
            }

            // Properties in Parent
            private ControlArrayLayoutMode LayoutMode
            {
                get
                {
                    return ParentContainer.LayoutMode;
                }
            }

            private int ItemDistance
            {
                get
                {
                    return ParentContainer.ItemDistance;
                }
            }

            private TControl ItemTemplate
            {
                get
                {
                    return ParentContainer.ItemTemplate;
                }
            }

            private int ActualCount
            {
                get
                {
                    return ParentContainer.ActualCount;
                }
            }

            protected override void OnGotFocus(EventArgs e)
            {
                base.OnGotFocus(e);
                ParentContainer.Invalidate(true);
            }

            protected override void OnLostFocus(EventArgs e)
            {
                base.OnLostFocus(e);
                ParentContainer.Invalidate(true);
            }

            private Size GetTemplateSizeForWidth()
            {
                return ParentContainer.ItemTemplateSizeForWidth();
            }

            protected override void OnLayout(LayoutEventArgs e)
            {
                // Layout of the items is bracketed by the parent's BeginUpdate/EndUpdate, so
                // repositioning many items produces one repaint instead of one per item.
                ParentContainer.BeginUpdate();
                try
                {
                    // The first pass places the items without centering, so the base layout and
                    // the scroll range see the stacked extent. The second pass then centers the
                    // items across the layout direction.
                    LayoutControlTables(false);
                    base.OnLayout(e);

                    switch (LayoutMode)
                    {
                        case ControlArrayLayoutMode.Horizontal:
                            LayoutControlTables(true);
                            break;
                        case ControlArrayLayoutMode.Vertical:
                            LayoutControlTables(true);
                            break;
                        default:
                            break;
                    }

                    Invalidate(true);
                }
                finally
                {
                    ParentContainer.EndUpdate();
                }
            }

            private void LayoutControlTables(bool attemptCenter)
            {
                Size templateSize = GetTemplateSizeForWidth();
                int width = templateSize.Width;
                int height = templateSize.Height;

                Rectangle bounds = ClientRectangle;
                int x = bounds.Left;
                int y = bounds.Top;

                // Ensure the base control applies the scrollable attributes based on 
                // the new layout.
                AutoScrollPosition = AutoScrollPosition;

                switch (LayoutMode)
                {
                    case ControlArrayLayoutMode.Horizontal:
                        // Centering happens only when there is spare room. For example, a table 50
                        // high with items 30 high starts the row at y + 10. A table 20 high leaves
                        // y unchanged.
                        if (attemptCenter && bounds.Height > height)
                            y += (bounds.Height - height) / 2;

                        foreach (TControl item in Controls)
                        {
                            item.SetBounds(x, y, width, height);
                            x += width;
                            // ItemDistance is added only between items, never after the last one.
                            // For example, 3 items 40 wide with distance 1 end at x + 122.
                            if (Controls.IndexOf(item) < ActualCount - 1)
                                x += ItemDistance;
                        }
                        break;

                    case ControlArrayLayoutMode.Vertical:
                        if (attemptCenter && bounds.Width > width)
                            x += (bounds.Width - width) / 2;

                        foreach (TControl item in Controls)
                        {
                            item.SetBounds(x, y, width, height);
                            y += height;
                            if (Controls.IndexOf(item) < ActualCount - 1)
                                y += ItemDistance;
                        }
                        break;
                    default:
                        break;
                }
            }

            private int GetWidthForItemCount(int itemCount)
            {
                return ParentContainer.GetWidthForItemCount(itemCount);
            }

            private int GetHeightForItemCount(int itemCount)
            {
                return ParentContainer.GetHeightForItemCount(itemCount);
            }

            public Size GetPreferredSize(int itemCount)
            {
                int width = this.Width;
                int height = this.Height;
                
                switch (LayoutMode)
                {
                    case ControlArrayLayoutMode.Horizontal:
                        width = GetWidthForItemCount(itemCount);
                        height = PreferredHeight;
                        break;

                    case ControlArrayLayoutMode.Vertical:
                        width = PreferredWidth;
                        height = GetHeightForItemCount(itemCount);
                        break;
                    default:
                        break;
                }
                return new Size(width, height);
            }

            public int PreferredHeight
            {
                get
                {
                    return ParentContainer.GetVerticalPreferredHeight();
                }
            }

            public int PreferredWidth
            {
                get
                {
                    return ParentContainer.GetHorizontalPreferredWidth();
                }
            }

            // Cascade these events
            protected override void OnControlAdded(ControlEventArgs e)
            {
                base.OnControlAdded(e);
                // Adds and removes happen on this table. They are forwarded so the parent can
                // raise its Count notification.
                ParentContainer.OnControlAdded(e);
            }

            protected override void OnControlRemoved(ControlEventArgs e)
            {
                base.OnControlRemoved(e);
                ParentContainer.OnControlRemoved(e);
            }

            protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
            {
                base.SetBoundsCore(x, y, width, height, specified);
                // Any bounds change on the table immediately lays out the items again.
                this.PerformLayout(); //force reflow
            }

            private bool ItemHasFocus
            {
                get 
                { 
                    return ParentContainer.ItemHasFocus; 
                }
            }

            /// <summary>
            /// Updates the control array when it is scrolled.
            /// </summary>
            /// <param name="se">A <see cref="ScrollEventArgs"/> that contains the event data.</param>
            protected override void OnScroll(ScrollEventArgs se)
            {
                base.OnScroll(se);
                // Scrolls happen on the inner table, so they are forwarded to the parent to
                // refresh the surface in design mode.
                ParentContainer.OnScroll(se);
            }

            /// <summary>
            /// Implements the mouse wheel scroll when an item does not have the focus.
            /// </summary>
            /// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
            protected override void OnMouseWheel(MouseEventArgs e)
            {
                // The same rule applies to the inner table. The parent is notified only when the
                // table itself scrolled.
                if (!ItemHasFocus)
                {
                    base.OnMouseWheel(e);
                    ParentContainer.OnMouseWheel(e);
                }
            }
        }

        #endregion Debugging
        
        #endregion

        #region PrivateMembers

        private IContainer components;

        private TControl itemTemplate;
        private Border m_border;
        private ControlArrayLayoutMode m_layoutMode;
        private int m_itemDistance;
        private ControlArrayScaleMode m_scaleMode;
        int cancelUpdateRefCount;
        private int borderLeft;
        private int borderTop;
        Rectangle lastBounds;
        private bool m_canShowFocus;

        private TControl emptyAutomaticScaleModeControl;

        private bool itemHasFocus;

        private ControlArrayInternal displayTable;

        private bool hasUnmanagedCodePermission;

        private INotifyContextChanged contextChanged;

        private Hashtable subscribedProperties;

        #endregion
    }
}

#pragma warning restore 1591
