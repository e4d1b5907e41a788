using System;
using System.ComponentModel;
using System.Drawing;
using NationalInstruments.Restricted;
using NationalInstruments.UI.WindowsForms.Internal;

namespace NationalInstruments.UI.WindowsForms
{
    /// <summary>
    /// Represents a Measurement Studio Windows Forms legend control to
    /// display symbols and descriptions of another object, such as the
    /// plots or cursors of a graph.
    /// </summary>
    [LicenseProvider(typeof(WindowsFormsLicenseProvider))]
    [ToolboxItem(true)]
    [DefaultProperty("Items")]
    [Designer("NationalInstruments.UI.Internal.Design.WindowsForms.LegendDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
    [DefaultEvent("ItemsChanged")]
    [Description("Represents a Measurement Studio Windows Forms legend control to display symbols and descriptions of another object, such as the plots or cursors of a graph.")]
    public class Legend : ControlBase, ILegend
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Legend"/> class.
        /// </summary>
        /// <exception cref="LicenseException">A valid license cannot be granted for this control.</exception>
        public Legend() : base()
        {
            // The license is checked before any handler is hooked, so a failed check throws
            // LicenseException with no subscriptions left behind. The license object is only
            // needed for the check and is disposed at once.
            LicenseManager.Validate(typeof(Legend), this).Dispose();

            // Each manager property notification is routed to its virtual On...Changed method.
            // Each property key is also the key under which the matching public ...Changed event
            // stores its handlers, so RaiseEvent can find them. A new property therefore needs a
            // handler here, a matching RemoveHandler in Dispose, and an event that uses the same
            // key.
            PropertyChangedEvents.AddHandler(LegendManager.PropertyItemSize, new PropertyChangedNotificationHandler(OnItemSizeChanged));
            PropertyChangedEvents.AddHandler(LegendManager.PropertyItemLayoutMode, new PropertyChangedNotificationHandler(OnItemLayoutModeChanged));
            PropertyChangedEvents.AddHandler(LegendManager.PropertyVerticalScrollMode, new PropertyChangedNotificationHandler(OnVerticalScrollModeChanged));
            PropertyChangedEvents.AddHandler(LegendManager.PropertyHorizontalScrollMode, new PropertyChangedNotificationHandler(OnHorizontalScrollModeChanged));
            PropertyChangedEvents.AddHandler(LegendManager.PropertyScrollBarBackColor, new PropertyChangedNotificationHandler(OnScrollBarBackColorChanged));
            PropertyChangedEvents.AddHandler(LegendManager.PropertyScrollBarForeColor, new PropertyChangedNotificationHandler(OnScrollBarForeColorChanged));
            PropertyChangedEvents.AddHandler(LegendManager.PropertyScrollBarStyle, new PropertyChangedNotificationHandler(OnScrollBarStyleChanged));

            // The public collection wraps the manager's item list and is created only once. The
            // field is never reassigned, so callers may hold on to Items for the life of the
            // control.
            items = new LegendItemCollection(LegendManager.Items);

            // hook ControlElementManager events
            LegendManager.BeforeDrawItem += new ControlElementDrawEventHandler(LegendManager_BeforeDrawItem);
            // Draw and collection events from the manager are turned into legend-specific events.
            // Dispose unhooks all three, so any handler added here must also be removed there.
            LegendManager.AfterDrawItem += new ControlElementDrawEventHandler(LegendManager_AfterDrawItem);
            // hook collection events
            LegendManager.ItemsChanged += new CollectionChangeEventHandler(Elements_ItemsChanged);
        }

        #endregion Constructors

        #region Public Events

        /// <summary>
        /// Occurs before a legend item is drawn.
        /// </summary>
        [Category("Appearance")]
        [Description("Occurs before a legend item is drawn.")]
        public event BeforeDrawLegendItemEventHandler BeforeDrawItem
        {
            // Handlers are stored under the manager's event key. OnBeforeDrawItem reads them back
            // using that same key.
            add { AddEventHandler(LegendManager.EventBeforeDrawItem, value); }
            remove { RemoveEventHandler(LegendManager.EventBeforeDrawItem, value); }
        }

        /// <summary>
        /// Occurs after a legend item is drawn.
        /// </summary>
        [Category("Appearance")]
        [Description("Occurs after a legend item is drawn.")]
        public event AfterDrawLegendItemEventHandler AfterDrawItem
        {
            add { AddEventHandler(LegendManager.EventAfterDrawItem, value); }
            remove { RemoveEventHandler(LegendManager.EventAfterDrawItem, value); }
        }

        /// <summary>
        /// Occurs when the content of the <see cref="Items"/> collection
        /// changes.
        /// </summary>
        [Category("Behavior")]
        [Description("Occurs when the content of the item collection changes.")]
        public event CollectionChangeEventHandler ItemsChanged
        {
            // ItemsChanged is raised by OnItemsChanged, which passes this same key to
            // RaiseCollectionChangeEvent.
            add { AddEventHandler(LegendManager.EventItemsChanged, value); }
            remove { RemoveEventHandler(LegendManager.EventItemsChanged, value); }
        }

        #endregion Public Events

        #region Public Properties

        /// <summary>
        /// Gets the collection of legend items in this
        /// <see cref="Legend"/>.
        /// </summary>
        [Category("Appearance")]
        [Description("The collection of legend items in the legend.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [MergableProperty(false)]
        public LegendItemCollection Items
        {
            get
            {
                // Reading Items after disposal throws ObjectDisposedException, even though the
                // collection object still exists.
                ThrowExceptionIfDisposed();
                return items;
            }
        }

        /// <summary>
        /// Gets or sets the size of the symbols in the legend control.
        /// </summary>
        /// <exception cref="ArgumentException">The value of ItemSize width or height is less than zero.</exception>
        [Category("Appearance")]
        [Description("The size of the symbols in the legend control.")]
        public Size ItemSize
        {
            get
            {
                ThrowExceptionIfDisposed();
                return LegendManager.ItemSize;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Zero width or height is accepted. Only negative values are rejected, and the
                // manager's value is left unchanged when they are.
                if (value.Width < 0 || value.Height < 0)
                    throw ExceptionBuilderBase.ArgumentOutOfRange("value");
                LegendManager.ItemSize = value;
            }
        }

        /// <include file='Legend.doc.xml' path='docs/ShouldSerializeItemSize/*' />
        private bool ShouldSerializeItemSize()
        {
            // The designer finds the ShouldSerialize and Reset methods by name through reflection,
            // so they work while private. Renaming the property means renaming both methods.
            return LegendManager.ShouldSerializeValue(LegendManager.PropertyItemSize);
        }

        /// <include file='Legend.doc.xml' path='docs/ResetItemSize/*' />
        private void ResetItemSize()
        {
            // Resetting returns the property to the manager's default. The manager's change
            // notification then raises ItemSizeChanged through the handler hooked in the
            // constructor.
            LegendManager.ResetValue(LegendManager.PropertyItemSize);
        }

        /// <summary>
        /// Raises the <see cref="ItemSizeChanged"/> event.
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected virtual void OnItemSizeChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();
            RaiseEvent(e, LegendManager.PropertyItemSize);
        }

        /// <summary>
        /// Occurs when the legend item size changes.
        /// </summary>
        [Category("Property Changed")]
        [Description("Occurs when the legend item size changes.")]
        public event EventHandler ItemSizeChanged
        {
            // The event uses the property key as its storage key, the same key that
            // OnItemSizeChanged passes to RaiseEvent.
            add { AddEventHandler(LegendManager.PropertyItemSize, value); }
            remove { RemoveEventHandler(LegendManager.PropertyItemSize, value); }
        }

        /// <summary>
        /// Gets or sets the layout mode for the legend items.
        /// </summary>
        /// <exception cref="InvalidEnumArgumentException">The value specified for set is not one of the <see cref="LegendItemLayoutMode"/> values.</exception>
        [Category("Appearance")]
        [Description("Determines the layout mode for the legend items")]
        public LegendItemLayoutMode ItemLayoutMode
        {
            get { ThrowExceptionIfDisposed(); return LegendManager.ItemLayoutMode; }
            set
            {
                ThrowExceptionIfDisposed();
                // Enum.IsDefined rejects numeric casts outside the declared members, for example
                // (LegendItemLayoutMode)99. The exception reports the bad value as an int.
                if (!Enum.IsDefined(typeof(LegendItemLayoutMode), value))
                    throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(LegendItemLayoutMode));
                LegendManager.ItemLayoutMode = value;
            }
        }

        /// <include file='Legend.doc.xml' path='docs/ShouldSerializeItemLayoutMode/*' />
        private bool ShouldSerializeItemLayoutMode()
        {
            return LegendManager.ShouldSerializeValue(LegendManager.PropertyItemLayoutMode);
        }

        /// <include file='Legend.doc.xml' path='docs/ResetItemLayoutMode/*' />
        private void ResetItemLayoutMode()
        {
            LegendManager.ResetValue(LegendManager.PropertyItemLayoutMode);
        }

        /// <summary>
        /// Raises the <see cref="ItemLayoutModeChanged"/> event.
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected virtual void OnItemLayoutModeChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();
            RaiseEvent(e, LegendManager.PropertyItemLayoutMode);
        }

        /// <summary>
        /// Occurs when the item layout mode changes.
        /// </summary>
        [Category("Property Changed")]
        [Description("Occurs when the item layout mode changes.")]
        public event EventHandler ItemLayoutModeChanged
        {
            add { AddEventHandler(LegendManager.PropertyItemLayoutMode, value); }
            remove { RemoveEventHandler(LegendManager.PropertyItemLayoutMode, value); }
        }

        /// <summary>
        /// Gets or sets the mode of the vertical scroll bar.
        /// </summary>
        /// <remarks>
        /// Vertical scrolling allows the user to scroll between legend items
        /// that is too big to fit in the display area.  If the mode is set to
        /// None, the scroll bar is disabled and the user cannot access items
        /// that are outside of the display area.
        /// </remarks>
        /// <exception cref="InvalidEnumArgumentException">The value specified for set is not one of the <see cref="ScrollMode"/> values.</exception>
        [Category("ScrollBars")]
        [Description("Determines whether the vertical scroll bar is enabled or disabled.")]
        public ScrollMode VerticalScrollMode
        {
            get { ThrowExceptionIfDisposed(); return LegendManager.VerticalScrollMode; }
            set
            {
                ThrowExceptionIfDisposed();
                // As with the layout mode, only declared ScrollMode members are accepted. The
                // manager is left unchanged when a value is rejected.
                if (!Enum.IsDefined(typeof(ScrollMode), value))
                    throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(ScrollMode));
                LegendManager.VerticalScrollMode = value;
            }
        }

        /// <include file='Legend.doc.xml' path='docs/ShouldSerializeVerticalScrollMode/*' />
        private bool ShouldSerializeVerticalScrollMode()
        {
            return LegendManager.ShouldSerializeValue(LegendManager.PropertyVerticalScrollMode);
        }

        /// <include file='Legend.doc.xml' path='docs/ResetVerticalScrollMode/*' />
        private void ResetVerticalScrollMode()
        {
            LegendManager.ResetValue(LegendManager.PropertyVerticalScrollMode);
        }

        /// <summary>
        /// Raises the <see cref="VerticalScrollModeChanged"/> event.
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected virtual void OnVerticalScrollModeChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();
            RaiseEvent(e, LegendManager.PropertyVerticalScrollMode);
        }

        /// <summary>
        /// Occurs when the mode of the vertical scroll bar changes.
        /// </summary>
        [Category("Property Changed")]
        [Description("Occurs when the mode of the vertical scroll bar changes.")]
        public event EventHandler VerticalScrollModeChanged
        {
            add { AddEventHandler(LegendManager.PropertyVerticalScrollMode, value); }
            remove { RemoveEventHandler(LegendManager.PropertyVerticalScrollMode, value); }
        }

        /// <summary>
        /// Gets or sets the mode of the horizontal scroll bar.
        /// </summary>
        /// <remarks>
        /// Horizontal scrolling allows the user to scroll between legend items
        /// that is too big to fit in the display area.  If the mode is set
        /// to None, the scroll bar is disabled and the user cannot access 
        /// items that are outside of the display area.
        /// </remarks>
        /// <exception cref="InvalidEnumArgumentException">The value specified for set is not one of the <see cref="ScrollMode"/> values.</exception>
        [Category("ScrollBars")]
            [Description("Determines whether the horizontal scroll bar is enabled or disabled.")]
        public ScrollMode HorizontalScrollMode
        {
            get { ThrowExceptionIfDisposed(); return LegendManager.HorizontalScrollMode; }
            set
            {
                ThrowExceptionIfDisposed();
                if (!Enum.IsDefined(typeof(ScrollMode), value))
                    throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(ScrollMode));
                LegendManager.HorizontalScrollMode = value;
            }
        }

        /// <include file='Legend.doc.xml' path='docs/ShouldSerializeHorizontalScrollMode/*' />
        private bool ShouldSerializeHorizontalScrollMode()
        {
            return LegendManager.ShouldSerializeValue(LegendManager.PropertyHorizontalScrollMode);
        }

        /// <include file='Legend.doc.xml' path='docs/ResetHorizontalScrollMode/*' />
        private void ResetHorizontalScrollMode()
        {
            LegendManager.ResetValue(LegendManager.PropertyHorizontalScrollMode);
        }

        /// <summary>
        /// Raises the <see cref="HorizontalScrollModeChanged"/> event.
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected virtual void OnHorizontalScrollModeChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();
            RaiseEvent(e, LegendManager.PropertyHorizontalScrollMode);
        }

        /// <summary>
        /// Occurs when the mode of the horizontal scroll bar changes.
        /// </summary>
        [Category("Property Changed")]
        [Description("Occurs when the mode of the horizontal scroll bar changes.")]
        public event EventHandler HorizontalScrollModeChanged
        {
            add { AddEventHandler(LegendManager.PropertyHorizontalScrollMode, value); }
            remove { RemoveEventHandler(LegendManager.PropertyHorizontalScrollMode, value); }
        }

        /// <summary>
        /// Gets or sets the background color of the horizontal scroll bar.
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("ScrollBars")]
        [Description("The background color of the horizontal scroll bar.")]
        [AmbientValue(typeof(Color), "")]
        public Color ScrollBarBackColor
        {
            get { ThrowExceptionIfDisposed(); return LegendManager.ScrollBarBackColor; }
            set { ThrowExceptionIfDisposed(); LegendManager.ScrollBarBackColor = value; }
        }

        /// <include file='Legend.doc.xml' path='docs/ShouldSerializeScrollBarBackColor/*' />
        private bool ShouldSerializeScrollBarBackColor()
        {
            return LegendManager.ShouldSerializeValue(LegendManager.PropertyScrollBarBackColor);
        }

        /// <include file='Legend.doc.xml' path='docs/ResetScrollBarBackColor/*' />
        private void ResetScrollBarBackColor()
        {
            LegendManager.ResetValue(LegendManager.PropertyScrollBarBackColor);
        }

        /// <summary>
        /// Raises the <see cref="ScrollBarBackColorChanged"/> event.
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected virtual void OnScrollBarBackColorChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();
            RaiseEvent(e, LegendManager.PropertyScrollBarBackColor);
        }

        /// <summary>
        /// Occurs when the scroll bar background color changes.
        /// </summary>
        [Category("Property Changed")]
        [Description("Occurs when the scroll bar background color changes.")]
        public event EventHandler ScrollBarBackColorChanged
        {
            add { AddEventHandler(LegendManager.PropertyScrollBarBackColor, value); }
            remove { RemoveEventHandler(LegendManager.PropertyScrollBarBackColor, value); }
        }

        /// <summary>
        /// Gets or sets the foreground color of the horizontal scroll bar.
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("ScrollBars")]
            [Description("The foreground color of the horizontal scroll bar.")]
        [AmbientValue(typeof(Color), "")]
        public Color ScrollBarForeColor
        {
            get { ThrowExceptionIfDisposed(); return LegendManager.ScrollBarForeColor; }
            set { ThrowExceptionIfDisposed(); LegendManager.ScrollBarForeColor = value; }
        }

        /// <include file='Legend.doc.xml' path='docs/ShouldSerializeScrollBarForeColor/*' />
        private bool ShouldSerializeScrollBarForeColor()
        {
            return LegendManager.ShouldSerializeValue(LegendManager.PropertyScrollBarForeColor);
        }

        /// <include file='Legend.doc.xml' path='docs/ResetScrollBarForeColor/*' />
        private void ResetScrollBarForeColor()
        {
            LegendManager.ResetValue(LegendManager.PropertyScrollBarForeColor);
        }

        /// <summary>
        /// Raises the <see cref="ScrollBarForeColorChanged"/> event.
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected virtual void OnScrollBarForeColorChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();
            RaiseEvent(e, LegendManager.PropertyScrollBarForeColor);
        }

        /// <summary>
        /// Occurs when the scroll bar foreground color changes.
        /// </summary>
        [Category("Property Changed")]
        [Description("Occurs when the scroll bar foreground color changes.")]
        public event EventHandler ScrollBarForeColorChanged
        {
            add { AddEventHandler(LegendManager.PropertyScrollBarForeColor, value); }
            remove { RemoveEventHandler(LegendManager.PropertyScrollBarForeColor, value); }
        }

        /// <summary>
        /// Gets or sets the style of the horizontal scroll bar.
        /// </summary>
        /// <exception cref="ArgumentNullException">The specified value is a null reference.</exception>
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("ScrollBars")]
        [Description("The style of the horizontal scroll bar.")]
        public ScrollBarStyle ScrollBarStyle
        {
            get { ThrowExceptionIfDisposed(); return LegendManager.ScrollBarStyle; }
            set
            {
                ThrowExceptionIfDisposed();
                // The cast to object compares references directly, so any == operator that
                // ScrollBarStyle overloads cannot affect the null check.
                if ((object)value == null)
                    throw ExceptionBuilderBase.ArgumentNull("value");
                LegendManager.ScrollBarStyle = value;
            }
        }

        /// <include file='Legend.doc.xml' path='docs/ShouldSerializeScrollBarStyle/*' />
        private bool ShouldSerializeScrollBarStyle()
        {
            return LegendManager.ShouldSerializeValue(LegendManager.PropertyScrollBarStyle);
        }

        /// <include file='Legend.doc.xml' path='docs/ResetScrollBarStyle/*' />
        private void ResetScrollBarStyle()
        {
            LegendManager.ResetValue(LegendManager.PropertyScrollBarStyle);
        }

        /// <summary>
        /// Raises the <see cref="ScrollBarStyleChanged"/> event.
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected virtual void OnScrollBarStyleChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();
            RaiseEvent(e, LegendManager.PropertyScrollBarStyle);
        }

        /// <summary>
        /// Occurs when the scroll bar style changes.
        /// </summary>
        [Category("Property Changed")]
        [Description("Occurs when the scroll bar style changes.")]
        public event EventHandler ScrollBarStyleChanged
        {
            add { AddEventHandler(LegendManager.PropertyScrollBarStyle, value); }
            remove { RemoveEventHandler(LegendManager.PropertyScrollBarStyle, value); }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Returns a string representation for this control.
        /// </summary>
        /// <returns>A string representation for this control.</returns>
        /// <exception cref="ObjectDisposedException">This object is disposed.</exception>
        public override string ToString()
        {
            ThrowExceptionIfDisposed();
            // Only the type name is returned, for example "Legend" or the name of a derived class.
            // No item or property state is included.
            return String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", GetType().Name);
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Releases the unmanaged resources used by the
        /// <see cref="Legend"/> and optionally
        /// releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged
        /// resources; false to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The lock together with the IsDisposed check means the unhooking and item
                // disposal run at most once, even if Dispose is called again or from more than one
                // thread.
                lock (this)
                {
                    if (!IsDisposed)
                    {
                        // The manager is told the control is disposing before any handlers are
                        // removed or items disposed, so it can tell teardown apart from normal use
                        // while the steps below run.
                        LegendManager.IsControlDisposing = true;
                        // A new delegate can be used for removal because delegate equality
                        // compares target and method, so it matches the instance added in the
                        // constructor.
                        PropertyChangedEvents.RemoveHandler(LegendManager.PropertyItemSize, new PropertyChangedNotificationHandler(OnItemSizeChanged));
                        PropertyChangedEvents.RemoveHandler(LegendManager.PropertyItemLayoutMode, new PropertyChangedNotificationHandler(OnItemLayoutModeChanged));
                        PropertyChangedEvents.RemoveHandler(LegendManager.PropertyVerticalScrollMode, new PropertyChangedNotificationHandler(OnVerticalScrollModeChanged));
                        PropertyChangedEvents.RemoveHandler(LegendManager.PropertyHorizontalScrollMode, new PropertyChangedNotificationHandler(OnHorizontalScrollModeChanged));
                        PropertyChangedEvents.RemoveHandler(LegendManager.PropertyScrollBarBackColor, new PropertyChangedNotificationHandler(OnScrollBarBackColorChanged));
                        PropertyChangedEvents.RemoveHandler(LegendManager.PropertyScrollBarForeColor, new PropertyChangedNotificationHandler(OnScrollBarForeColorChanged));
                        PropertyChangedEvents.RemoveHandler(LegendManager.PropertyScrollBarStyle, new PropertyChangedNotificationHandler(OnScrollBarStyleChanged));

                        LegendManager.AfterDrawItem -= new ControlElementDrawEventHandler(LegendManager_AfterDrawItem);
                        LegendManager.BeforeDrawItem -= new ControlElementDrawEventHandler(LegendManager_BeforeDrawItem);
                        LegendManager.ItemsChanged -= new CollectionChangeEventHandler(Elements_ItemsChanged);

                        // Items are disposed from last to first. If disposing an item takes it out
                        // of the collection, the indexes still to be visited stay valid. With an
                        // empty collection the loop does not run.
                        for (int ii = items.Count - 1; ii >= 0; ii--)
                        {
                            items[ii].Dispose();
                        }
                    }
                }
            }
            // The base class is always called, including when disposing is false or the control
            // was already disposed, so its own cleanup is never skipped.
            base.Dispose(disposing);
        }
        #endregion Protected Methods

        #region Protected Properties
        /// <summary>
        /// Gets the default size of the control.
        /// </summary>
        /// <value>The <see cref="Size"/> of the control.
        /// </value>
        protected override Size DefaultSize
        {
            // The default size comes from the manager, not the base control, so a new legend gets
            // the manager's chosen size.
            get { ThrowExceptionIfDisposed(); return LegendManager.DefaultLegendSize; }
        }
        #endregion Protected Properties

        #region Private Properties
        /// <summary>
        /// Gets the manager of this element.
        /// </summary>
        private LegendManager LegendManager
        {
            // The "as" cast gives null if Manager is not a LegendManager. CreateManager always
            // returns one, which the other members rely on.
            get { return Manager as LegendManager; }
        }
        #endregion Private Properties

        #region Internal Methods
        /// <summary>
        /// Creates the manager for the <see cref="Legend"/>.
        /// </summary>
        /// <returns>The manager.</returns>
        internal override ControlBaseManager CreateManager()
        {
            // The broker is given this control, so the manager works with the control through it
            // rather than directly.
            return new LegendManager(new WindowsFormsControlBroker(this));
        }
        #endregion Internal Methods

        #region Private Fields
        private LegendItemCollection items;
        #endregion Private Fields

        /// <summary>
        /// Gets the <see cref="LegendItem"/> in the legend control at the
        /// specified location.
        /// </summary>
        /// <param name="x">The x-coordinate, in pixels, of hit detection.</param>
        /// <param name="y">The y-coordinate, in pixels, of hit detection.</param>
        /// <returns>
        /// A <see cref="LegendItem"/> object that represents the legend item
        /// at the specified location, or a null reference if no legend item
        /// exists at that location.
        /// </returns>
        /// <exception cref="ObjectDisposedException">This object is disposed.</exception>
        public LegendItem GetItemAt(int x, int y)
        {
            ThrowExceptionIfDisposed();
            // The manager's hit result is an element. It is mapped to its LegendItem, and null
            // means no item at (x, y).
            return GetLegendItem(LegendManager.GetItemAt(x, y));
        }

        /// <summary>
        /// Returns the legend item that an element represents, or a null
        /// reference if there is no element.
        /// </summary>
        private static LegendItem GetLegendItem(ControlElement element)
        {
            LegendItem item = null;
            // A null element gives null. An element whose object is not a LegendItem also gives
            // null, because of the "as" cast.
            if (element != null)
                item = element.Object as LegendItem;
            return item;
        }

        /// <summary>
        /// Determines the component of a legend control that is located at
        /// the specified location.
        /// </summary>
        /// <param name="x">The x-coordinate, in pixels, of hit detection.</param>
        /// <param name="y">The y-coordinate, in pixels, of hit detection.</param>
        /// <returns>
        /// A <see cref="LegendHitTestInfo"/> containing information about
        /// the test.
        /// </returns>
        /// <exception cref="ObjectDisposedException">This object is disposed.</exception>
        public LegendHitTestInfo HitTest(int x, int y)
        {
            ThrowExceptionIfDisposed();
            // Hit testing is done entirely by the manager. The coordinates are passed through
            // unchanged, in pixels.
            return LegendManager.HitTest(x, y);
        }

        /// <summary>
        /// Raises the <see cref="BeforeDrawItem"/> event.
        /// </summary>
        /// <param name="e">A <see cref="BeforeDrawLegendItemEventArgs"/> that contains the event data.</param>
        protected virtual void OnBeforeDrawItem(BeforeDrawLegendItemEventArgs e)
        {
            ThrowExceptionIfDisposed();
            // The handler is read from the shared Events list under the manager's event key, the
            // same key the BeforeDrawItem accessors use. With no subscribers nothing is called and
            // Cancel keeps its incoming value.
            BeforeDrawLegendItemEventHandler handler =
                Events[LegendManager.EventBeforeDrawItem] as BeforeDrawLegendItemEventHandler;
            if (handler != null)
                handler(this, e);
        }

        protected virtual void OnItemsChanged(CollectionChangeEventArgs e)
        {
            ThrowExceptionIfDisposed();
            RaiseCollectionChangeEvent(e, LegendManager.EventItemsChanged);
        }

        /// <summary>
        /// Raised by the legend manager before drawing.
        /// </summary>
        private void LegendManager_BeforeDrawItem(object sender, ControlElementDrawEventArgs e)
        {
            // The args carry the incoming Cancel value, so a handler sees whether drawing was
            // already cancelled before it runs.
            BeforeDrawLegendItemEventArgs bdcei = CreateBeforeDrawItemEventArgs(e);
            OnBeforeDrawItem(bdcei);
            // The cancel flag is copied back to the manager's args, so a BeforeDrawItem handler
            // that sets Cancel stops the manager's drawing of that item.
            e.Cancel = bdcei.Cancel;
        }

        /// <summary>
        /// Raised by the legend manager after drawing.
        /// </summary>
        private void LegendManager_AfterDrawItem(object sender, ControlElementDrawEventArgs e)
        {
            // The after-draw event is informational only. Nothing is copied back to the manager's
            // args.
            OnAfterDrawItem(CreateAfterDrawItemEventArgs(e));
        }

        /// <summary>
        /// Called when the collection of legend elements changes.
        /// The <see cref="CollectionChangeEventArgs"/> object contains the event data.
        /// </summary>
        private void Elements_ItemsChanged(object sender, CollectionChangeEventArgs e)
        {
            // Subscribers receive the LegendItem that the manager's element wraps, not the
            // internal ControlElement, so the public event exposes only public types.
            OnItemsChanged(new CollectionChangeEventArgs(e.Action, (e.Element as ControlElement).Object as LegendItem));
        }

        /// <summary>
        /// Given an ElementDrawEventArgs, creates a BeforeDrawLegendItemEventArgs with
        /// the same data.
        /// </summary>
        private static BeforeDrawLegendItemEventArgs CreateBeforeDrawItemEventArgs(ControlElementDrawEventArgs e)
        {
            // The item is obtained with an "as" cast, so a non-LegendItem element gives a null
            // Item. Graphics and Bounds are passed through as they are.
            return new BeforeDrawLegendItemEventArgs(
                e.Element.Object as LegendItem,
                e.Graphics,
                e.Bounds,
                e.Cancel);
        }

        /// <summary>
        /// Raises the <see cref="AfterDrawItem"/> event.
        /// </summary>
        /// <param name="e">A <see cref="AfterDrawLegendItemEventArgs"/> that contains the event data.</param>
        protected virtual void OnAfterDrawItem(AfterDrawLegendItemEventArgs e)
        {
            // The handler is looked up by the same key that the AfterDrawItem accessors use.
            AfterDrawLegendItemEventHandler handler =
                Events[LegendManager.EventAfterDrawItem] as AfterDrawLegendItemEventHandler;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Given an ElementDrawEventArgs, creates an AfterDrawLegendItemEventArgs with
        /// the same data.
        /// </summary>
        private static AfterDrawLegendItemEventArgs CreateAfterDrawItemEventArgs(ControlElementDrawEventArgs e)
        {
            return new AfterDrawLegendItemEventArgs(
                e.Element.Object as LegendItem,
                e.Graphics,
                e.Bounds);
        }

        /// <summary>
        /// Determines the preferred size of the Legend
        /// </summary>
        /// <param name="proposedSize">The proposed size of the control.</param>
        /// <returns>The size of the Legend</returns>
        public override Size GetPreferredSize(Size proposedSize)
        {
            // Layout sizing is left entirely to the manager, which uses the item size and layout
            // mode it holds.
            return LegendManager.GetPreferredSize(proposedSize);
        }
    }
}
