/*
 * Design-time designers for web chart and gauge controls, built on DynamicWebImageDesigner, which
 * paints a preview and returns itself for any service interface it implements. ControlBaseDesigner
 * sits on top of it. Its Initialize subscribes to component-change events, which repaint the
 * control and mark its tag dirty, and its Dispose removes that subscription. It merges action
 * lists and builds the auto-format property list. That list is built lazily:
 * GetAutoFormatProperties creates it, then calls the GenerateAutoFormatProperties chain, which
 * recursively walks property descriptors. Each derived designer calls its base first, then adds
 * its own verbs, action list, auto-format editor or appearance properties.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;
using System.Windows.Forms.Design;
using NationalInstruments.Internal.Design;
using NationalInstruments.Internal.Design.WebForms;
using NationalInstruments.UI;
using NationalInstruments.UI.WebForms;
using NationalInstruments.UI.Internal.Design.WebForms;
using NationalInstruments.UI.Internal.Design;

namespace NationalInstruments.UI.Internal.Design.WebForms
{
    /// <summary>
    /// Base designer for the chart and gauge controls. It adds an Auto Format verb when the most
    /// derived class enables it, tracks edits to the control and its child entities, and collects
    /// the properties an auto format may set.
    /// </summary>
    internal class ControlBaseDesigner : DynamicWebImageDesigner, IAutoFormatProvider, IAutoFormatPropertiesService
    {
        #region Constants

        /// <summary>
        /// Property names looked up in GetExcludedResetProperties; they must match the control's
        /// property names exactly, because the collection indexer is case-sensitive.
        /// </summary>
        private const string PropertyNameWidth = "Width";
        private const string PropertyNameHeight = "Height";

        #endregion Constants

        #region Protected Data Members

        /// <summary>
        /// Stays null until GetAutoFormatProperties first runs. AddPropertyDescriptor appends to
        /// it, so that method must only run while GetAutoFormatProperties is building the list.
        /// </summary>
        protected System.Collections.Generic.IList<PropertyDescriptorTargetAggregate>
            _autoFormatProperties;

        #endregion Protected Data Members

        #region Construction & Cleanup

        /// <summary>
        ///      Initializes a new instance of the <see cref="T:ControlBaseDesigner" /> class.
        /// </summary>
        public ControlBaseDesigner()
        {
            // SupportsAutoFormat is virtual, and C# constructors dispatch to the most derived
            // override, so designers such as GaugeDesigner that return true get the verb even
            // though this base constructor runs first.
            if (SupportsAutoFormat)
            {
                // Added before derived constructors run, so their Verbs.Insert(0, ...) calls push
                // it to the end of the verb list.
                Verbs.Add(new DesignerVerb("Auto Format ...", OnAutoFormatClicked));
            }
        }

        /// <summary>
        /// This method is used to initialize the designer and associates the specified component with it. This method is called after the designer is instantiated
        /// and before any other members are accessed.
        /// </summary>
        /// <param name="component">The IComponent to associate the designer with, usually the WebControl for which this ControlDesigner was created.</param>
        public override void Initialize(System.ComponentModel.IComponent component)
        {
            // The base call comes first so that Component and the designer's services are
            // available before the change handler is attached.
            base.Initialize(component);

            // The same handler is removed in Dispose. If the host offers no change service, the
            // designer silently skips change tracking.
            IComponentChangeService service =
                GetService(typeof(IComponentChangeService)) as IComponentChangeService;
            if (service != null)
            {
                service.ComponentChanged +=
                    new ComponentChangedEventHandler(OnComponentChangedService);
            }
        }

        private void OnComponentChangedService(object sender, ComponentChangedEventArgs e)
        {
            // Ignores events without a component and events that arrive before this designer has a
            // component.
            if (e != null && e.Component != null && Component != null)
            {
                // Reacts to changes on the control itself and on objects IsChildObject accepts,
                // such as entities owned by this control; changes to unrelated components on the
                // page are ignored.
                if (e.Component == Component || IsChildObject(e.Component))
                {
                    // Repaints the design-surface preview, then marks the tag dirty so its
                    // persisted markup is treated as changed.
                    Invalidate();
                    SetDirty();
                }
            }
        }

        /// <summary>
        /// Called after a designer changes its control during initialization, for example after
        /// LegendDesigner adds a default item, to store freshly generated markup in the tag. It
        /// does nothing when dirty is false or there is no Tag.
        /// </summary>
        protected void InitializeContentIfDirty(bool dirty)
        {
            if (dirty && Tag != null)
            {
                // The tag is marked dirty before the content is read, and again before the second
                // read after the tag prefix is registered.
                Tag.SetDirty(true);
                string content = GetPersistenceContent();

                // If we need to register the tag prefix for DW controls, we need to invalidate and regenerate the persisted content
                if (content.IndexOf("NationalInstruments.UI", StringComparison.OrdinalIgnoreCase) >= 0 && RootDesigner != null && RootDesigner.ReferenceManager != null)
                {
                    var refManager = RootDesigner.ReferenceManager;
                    refManager.RegisterTagPrefix(typeof(ReferenceDesignControl));

                    // Update the persisted content now that the tag prefix is registered
                    Tag.SetDirty(true);
                    content = GetPersistenceContent();
                }

                // Stores whichever content was read last: the regenerated content if the
                // tag-prefix pass ran, otherwise the first read.
                Tag.SetContent(content);
            }
        }

        #endregion Construction & Cleanup

        #region AutoFormat Support

        /// <summary>
        /// Gets a value indicating whether this <see cref="T:ControlBaseDesigner"/> supports auto format.
        /// </summary>
        /// <value><c>true</c> if auto format is supported; otherwise, <c>false</c>.</value>
        public virtual bool SupportsAutoFormat
        {
            // The default is false, so the base designer and any subclass that does not override
            // this get no Auto Format verb.
            get { return false; }
        }

        /// <summary>
        /// Creates the auto format editor for this designer.
        /// </summary>
        /// <returns></returns>
        public virtual AutoFormatEditor CreateAutoFormatEditor()
        {
            // The default is null. GaugeDesigner, KnobDesigner and MeterDesigner, which return
            // true from SupportsAutoFormat, override this to return their own editor.
            return null;
        }

        #endregion AutoFormat Support

        /// <summary>
        ///     Retrieve the list of actions this designer supports.
        /// </summary>
        /// <remarks>
        ///     Sets auto show to false for all DesignerActionLists.
        /// </remarks>
        public override DesignerActionListCollection ActionLists
        {
            get
            {
                // The designer's own lists are added first and the base lists after them, so the
                // control-specific actions appear ahead of the inherited ones.
                DesignerActionListCollection baseActionLists = base.ActionLists;
                DesignerActionListCollection actionListsNew = new DesignerActionListCollection();
                actionListsNew.AddRange(GetDesignerActionList());
                actionListsNew.AddRange(baseActionLists);
                foreach (DesignerActionList list in actionListsNew)
                {
                    // Applied to every list, including the inherited ones, so that no smart-tag
                    // panel opens automatically when the lists are created.
                    list.AutoShow = false;
                }
                return actionListsNew;
            }
        }

        /// <summary>
        /// Public so that code holding the designer can mark the markup dirty. It does nothing
        /// while there is no Tag.
        /// </summary>
        public void SetDirty()
        {
            if (Tag != null)
            {
                Tag.SetDirty(true);
            }
        }

        #region Overrides

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing a new delegate over the same method works, because delegate equality
                // compares the target and the method, so this undoes the subscription made in
                // Initialize.
                IComponentChangeService service =
                    GetService(typeof(IComponentChangeService)) as IComponentChangeService;
                if (service != null)
                {
                    service.ComponentChanged -=
                        new ComponentChangedEventHandler(OnComponentChangedService);
                }
            }
            base.Dispose(disposing);
        }

        #endregion Overrides

        #region Protected Methods

        /// <summary>
        /// Gets the list of actions supported by this designer.
        /// </summary>
        /// <returns>
        /// TheDesignerActionList array for this designer
        /// </returns>
        protected virtual DesignerActionList[] GetDesignerActionList()
        {
            // Returns an empty array so the ActionLists merge still works for designers that add
            // no actions of their own.
            return new DesignerActionList[0];
        }

        #endregion Protected Methods

        #region Public Methods

        /// <summary>
        /// Gets the excluded reset properties.
        /// </summary>
        /// <returns></returns>
        public virtual PropertyDescriptorCollection GetExcludedResetProperties()
        {
            // Builds a fresh collection holding the control's Width and Height descriptors on each
            // call. NumericPointerDesigner appends two more to the result, giving four entries.
            PropertyDescriptorCollection propertyDescriptors = TypeDescriptor.GetProperties(Control);
            PropertyDescriptorCollection excludedDescriptors = new PropertyDescriptorCollection(new System.ComponentModel.PropertyDescriptor[0]);
            excludedDescriptors.Add(GetPropertyDescriptor(propertyDescriptors, PropertyNameWidth));
            excludedDescriptors.Add(GetPropertyDescriptor(propertyDescriptors, PropertyNameHeight));

            return excludedDescriptors;
        }

        #endregion Public Methods

        #region IAutoFormatPropertiesService

        /// <summary>
        /// Gets the auto format properties.
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.IList<PropertyDescriptorTargetAggregate> GetAutoFormatProperties()
        {
            // Lazy build: the list must exist before GenerateAutoFormatProperties runs, because
            // AddPropertyDescriptor appends to the field. Later calls return the same list without
            // regenerating it.
            if (_autoFormatProperties == null)
            {
                _autoFormatProperties = new System.Collections.Generic.List<PropertyDescriptorTargetAggregate>();
                GenerateAutoFormatProperties();
            }
            return _autoFormatProperties;
        }

        /// <summary>
        /// Generates the auto format properties.
        /// </summary>
        protected virtual void GenerateAutoFormatProperties()
        {
            // Each override calls its base first and then adds its own type. For a Gauge the order
            // is ControlBase, NumericPointer plus six named scale properties,
            // RadialNumericPointer, and finally Gauge.
            GenerateAutoFormatAppearanceProperties(typeof(ControlBase));
        }

        /// <summary>
        /// Adds the control's properties in the Appearance category that are declared in the given
        /// type, so each level of the Generate chain contributes the properties of its own type.
        /// </summary>
        protected void GenerateAutoFormatAppearanceProperties(Type typeObject)
        {
            // Iteratively walk appearance object graph:
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(Control);
            foreach (System.ComponentModel.PropertyDescriptor descriptor in properties)
            {
                // CompareTo returning 0 requires the category to equal "Appearance" exactly;
                // properties in any other category are skipped here.
                if (descriptor.Category.CompareTo("Appearance") == 0 &&
                    DesignUtility.IsPropertyDeclaredInType(descriptor, typeObject))
                {
                    AddPropertyDescriptor(descriptor, Control);
                }
            }
        }

        /// <summary>
        /// Walks the pd to infinity and beyond.
        /// </summary>
        /// <param name="descriptor"></param>
        /// <param name="target">Optional target of the property descriptor.</param>
        protected void AddPropertyDescriptor(System.ComponentModel.PropertyDescriptor descriptor, object target)
        {
            // Hidden, design-time-only and non-browsable descriptors are skipped at every
            // recursion depth, so their whole subtree is left out as well.
            if (descriptor.SerializationVisibility == DesignerSerializationVisibility.Hidden ||
                descriptor.DesignTimeOnly || descriptor.IsBrowsable == false)
                return;

            // A collection-valued property is never recorded itself. Instead, the first element
            // serves as the template whose properties are recorded.
            if (typeof(System.Collections.ICollection).IsAssignableFrom(descriptor.PropertyType))
            {
                // Collection of sub objects is handled here
                System.Collections.ICollection collection
                    = ComponentAutoFormat.GetPropertyDescriptorValue(target, descriptor)
                        as System.Collections.ICollection;
                // Null or empty collections contribute nothing.
                if (collection != null && collection.Count > 0)
                {
                    System.Collections.IList list = collection as System.Collections.IList;
                    // Only the first element is inspected; the properties of any later elements
                    // are never walked.
                    PropertyDescriptorCollection childProperties
                        = TypeDescriptor.GetProperties(list[0]);

                    // For sub-object collections, the work is handed to the designer of the first
                    // element when that designer implements the same service. Its descriptors are
                    // fed back through this method with their own targets, so the same filters
                    // apply again.
                    if (UIDesignUtility.IsSubObjectCollection(collection))
                    {
                        IDesignerHost host
                            = GetService(typeof(IDesignerHost)) as IDesignerHost;
                        if (host != null)
                        {
                            IDesigner designer = host.GetDesigner(list[0] as IComponent);
                            IAutoFormatPropertiesService designerService
                                = designer as IAutoFormatPropertiesService;
                            if (designerService != null)
                            {
                                System.Collections.Generic.IList<PropertyDescriptorTargetAggregate>
                                    props = designerService.GetAutoFormatProperties();
                                foreach (PropertyDescriptorTargetAggregate pd in props)
                                {
                                    AddPropertyDescriptor(pd.Descriptor, pd.Target);
                                }
                            }
                        }
                    }
                    else
                    {
                        // For any other collection, every property of the first element is walked,
                        // with that element as the target.
                        foreach (System.ComponentModel.PropertyDescriptor childPd in childProperties)
                        {
                            AddPropertyDescriptor(childPd, list[0]);
                        }
                    }
                }
            }
            else
            {
                // Recurse on sub object properties
                object subObject = ComponentAutoFormat.GetPropertyDescriptorValue(target, descriptor);
                PropertyDescriptorCollection properties = descriptor.GetChildProperties(subObject);

                // Only writable descriptors are recorded, but read-only ones are still descended
                // into, so a read-only appearance object still contributes its writable members.
                if (!descriptor.IsReadOnly)
                {
                    PropertyDescriptorTargetAggregate pd
                        = new PropertyDescriptorTargetAggregate(descriptor, target);
                    _autoFormatProperties.Add(pd);
                }

                // Recursion stops at EnumObject-derived values, at values with no child
                // properties, and at null values. The descriptor may already have been recorded
                // above.
                if ((DesignUtility.IsPropertyDerivedFromType(descriptor.PropertyType, typeof(EnumObject))
                    || properties.Count == 0) || subObject == null)
                {
                    return;
                }
                foreach (System.ComponentModel.PropertyDescriptor pd in properties)
                {
                    // Ignore properties that are a nested object with the same name
                    if (!pd.IsReadOnly || !pd.PropertyType.Equals(descriptor.PropertyType))
                    {
                        AddPropertyDescriptor(pd, subObject);
                    }
                }
            }
        }

        /// <summary>
        /// The string indexer matches names case-sensitively and yields null when no property has
        /// that name.
        /// </summary>
        protected static PropertyDescriptor GetPropertyDescriptor(PropertyDescriptorCollection properties, string propertyName)
        {
            PropertyDescriptor property = properties[propertyName];
            return property;
        }

        protected void LaunchModalPropertyEditor(string propertyName)
        {
            // Opens the editor for the named property of this designer's component; the verb
            // handlers of the derived designers call it.
            DesignUtility.LaunchEditor(Component, propertyName);
        }

        #endregion IAutoFormatPropertiesService

        /// <summary>
        /// Draws the preview of the control.
        /// </summary>
        protected override void DrawPreview(ComponentDrawArgs args)
        {
            // Renders the actual control: ToStream writes the control image at the bounds size
            // into memory, the bytes are decoded back into an Image, and the image is drawn into
            // the bounds. Components that are not ControlBase draw nothing.
            ControlBase controlBase = Component as ControlBase;
            if (controlBase != null)
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    controlBase.ToStream(stream, controlBase.ImageType, args.Bounds.Size);
                    // The write leaves the stream position at its end, so it is rewound before
                    // Image.FromStream reads it. The stream also stays open until the decoded
                    // image has been drawn.
                    stream.Position = 0;
                    using (Image graph = Image.FromStream(stream))
                    {
                        args.Graphics.DrawImage(graph, args.Bounds);
                    }
                }
            }
        }

        #region Private Methods

        /// <summary>
        /// Determines whether the specidied object is a child object.
        /// </summary>
        private bool IsChildObject(object obj)
        {
            bool isChild = false;
            UI.ControlEntity entity = obj as UI.ControlEntity;
            if (entity != null)
            {
                // An entity counts as a child only when its owner is the same control instance
                // this designer edits.
                if (entity.Owner != null && entity.Owner is ControlBase
                    && entity.Owner == (ControlBase)Control)
                {
                    isChild = true;
                }
            }
            else
            {
                // Objects that are not entities count as children whenever the unsited-provider
                // check passes; no owner comparison is made for them.
                isChild = NationalInstruments.Restricted.UnsitedObjectProvider.IsUnsitedObjectProvider(obj);
            }
            return isChild;
        }

        private void OnAutoFormatClicked(object sender, EventArgs e)
        {
            // Hands this designer, as the auto-format source, and the host UI service to the
            // shared auto-format routine.
            UIDesignUtility.AutoFormatControl(this, GetService(typeof(IUIService)) as IUIService);
        }

        #endregion Private Methods
    }

    /// <summary>
    /// URL editor whose file dialog is titled for cursors and lists only .cur and .ani files.
    /// </summary>
    internal class CursorUrlPropertyEditor : UrlPropertyEditor
    {
        #region Protected Members

        protected override string Caption
        {
            get { return "Select Cursor File"; }
        }

        protected override string Filter
        {
            // The filter follows the dialog convention "description|patterns", with patterns
            // separated by semicolons.
            get { return "Cursor Files(.cur;.ani)|*.cur;*.ani"; }
        }

        #endregion Protected Members

        #region Constructor

        public CursorUrlPropertyEditor()
        {
        }

        #endregion Constructor
    }

    /// <summary>
    /// Graph designer that adds plot and template editing verbs and its own action list.
    /// </summary>
    internal class DigitalWaveformGraphDesigner : GraphDesigner
    {
        private const string PropertyNamePlots = "Plots";
        private const string PropertyNameSignalPlotTemplate = "SignalPlotTemplate";
        private const string PropertyNameWaveformPlotTemplate = "WaveformPlotTemplate";

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="T:DigitalWaveformGraphDesigner"/> class.
        /// </summary>
        public DigitalWaveformGraphDesigner()
            : base()
        {
            // Each Insert at index 0 pushes the earlier verbs down, so the final order is Edit
            // Signal Plot Template, Edit Waveform Plot Template, Edit Plots, then the verbs added
            // by the base constructors.
            this.Verbs.Insert(0, new DesignerVerb("Edit Plots ...", OnEditPlotsClicked));
            this.Verbs.Insert(0, new DesignerVerb("Edit Waveform Plot Template...",
                OnEditWaveformPlotTemplateClicked));
            this.Verbs.Insert(0, new DesignerVerb("Edit Signal Plot Template...",
                OnEditSignalPlotTemplateClicked));
        }

        #endregion Construction

        private void OnEditPlotsClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNamePlots);
        }

        private void OnEditSignalPlotTemplateClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameSignalPlotTemplate);
        }

        private void OnEditWaveformPlotTemplateClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameWaveformPlotTemplate);
        }

        protected override DesignerActionList[] GetDesignerActionList()
        {
            // Binds the action list to the control, cast to DigitalWaveformGraph, and to this
            // designer.
            DigitalWaveformGraph target = Control as DigitalWaveformGraph;
            DigitalWaveformGraphDesignerActionList<DigitalWaveformGraph, DigitalWaveformGraphDesigner> actionList
                = new DigitalWaveformGraphDesignerActionList<DigitalWaveformGraph, DigitalWaveformGraphDesigner>(target, this);
            return new DesignerActionList[] { actionList };
        }
    }

    /// <summary>
    /// Designer for the DynamicWebImage class.
    /// </summary>
    internal class DynamicWebImageDesigner
        : AbstractControlDesigner, IServiceProvider, IDesignerActionServiceProvider, IDesignerView
    {
        /// <summary>
        /// Text that is used in the preview.
        /// </summary>
        private const string PreviewText = "Dynamic Web Image";

        #region Construction

        /// <summary>
        /// This method is used to initialize the designer and associates the specified component with it.
        /// </summary>
        /// <param name="component">The WebControl to associate the designer with.</param>
        public override void Initialize(System.ComponentModel.IComponent component)
        {
            // CustomPaint makes the design surface call OnPaint, so the preview is drawn by this
            // designer.
            base.Initialize(component);
            SetViewFlags(System.Web.UI.Design.ViewFlags.CustomPaint, true);
        }

        #endregion Construction

        #region IServiceProvider

        /// <summary>
        /// Proxy command to the protected GetService on the designer.
        /// This is needed so that we can pass our designer to the UITypeEditors
        /// and allow them to request UI Services.
        /// </summary>
        object IServiceProvider.GetService(Type serviceType)
        {
            // Routes through the GetService override below, so a UITypeEditor asking for an
            // interface this designer implements receives the designer itself.
            return GetService(serviceType);
        }

        #endregion IServiceProvider

        #region IDesignerView

        void IDesignerView.BeginUpdate()
        {
            // Together with EndUpdate, this brackets an edit as one component change. A null
            // member means the whole component changed rather than one property.
            RaiseComponentChanging(null);
        }

        void IDesignerView.EndUpdate()
        {
            RaiseComponentChanged(null, null, null);
        }

        #endregion IDesignerView

        #region Overrides

        /// <summary>
        /// Returns an object that represents a service provided by the
        /// Component or by its Container.
        /// </summary>
        /// <param name="serviceType">The service type requested.</param>
        /// <returns>
        /// An implementer of the requested service type.
        /// </returns>
        protected override object GetService(Type serviceType)
        {
            object service = null;
            // A request for any interface this designer implements, such as IDesignerView or
            // IServiceProvider, returns the designer. All other requests, and a null type, go to
            // the base lookup.
            if (serviceType != null && serviceType.IsInstanceOfType(this))
            {
                service = this;
            }
            if (service == null)
            {
                service = base.GetService(serviceType);
            }
            return service;
        }

        #endregion Overrides

        protected System.Web.UI.WebControls.WebControl Control
        {
            // Null when the component is not a WebControl.
            get { return Component as System.Web.UI.WebControls.WebControl; }
        }

        protected ISite Site
        {
            get
            {
                ISite site = null;
                // Null when there is no control or the control has no site; the auto-format
                // editors receive this value.
                if (Control != null && Control.Site != null)
                {
                    site = Control.Site;
                }
                return site;
            }
        }

        /// <summary>
        /// Gets the control configuration.
        /// </summary>
        /// <returns></returns>
        protected override WebControlConfiguration GetControlConfiguration()
        {
            // Extends the base configuration with an HTTP handler entry for ImageStateHandler,
            // using its path and verb.
            WebControlConfiguration configuration = base.GetControlConfiguration();
            configuration.AddHttpHandlerEntry(ImageStateHandler.HandlerPath,
                typeof(ImageStateHandler), ImageStateHandler.HandlerVerb);
            return configuration;
        }

        /// <summary>
        /// Draws the preview of the control. 
        /// </summary>
        protected sealed override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // Sealed, so derived designers change the preview only through DrawPreview; the choice
            // between enabled and disabled drawing stays here.
            base.OnPaint(e);
            // An enabled control is drawn straight into the clip rectangle on the surface
            // graphics.
            if (Control.Enabled)
            {
                ComponentDrawArgs args = new ComponentDrawArgs(e.Graphics, e.ClipRectangle);
                DrawPreview(args);
            }
            else
            {
                // A disabled control is first drawn into an off-screen bitmap at the origin and
                // then copied greyed into the clip rectangle. For example, a 100x40 clip at
                // (10,20) gives a 100x40 bitmap drawn at (0,0), placed at (10,20).
                Rectangle bounds = new Rectangle(0, 0, e.ClipRectangle.Width, e.ClipRectangle.Height);
                using (Image image = Restricted.GraphicsInternal.CreateBitmap(bounds.Width, bounds.Height))
                {
                    using (Graphics pGraphics = Graphics.FromImage(image))
                    {
                        ComponentDrawArgs args = new ComponentDrawArgs(pGraphics, bounds);
                        DrawPreview(args);
                        Restricted.GraphicsInternal.DrawImageDisabled(e.Graphics, image, e.ClipRectangle);
                    }
                }
            }
        }

        /// <summary>
        /// Draws the preview of the control. 
        /// </summary>
        protected virtual void DrawPreview(ComponentDrawArgs args)
        {
            // Default preview: a filled box with a border and the centred placeholder text,
            // coloured from the DynamicWebImage's colours when they are set.
            Graphics graphics = args.Graphics;
            Rectangle bounds = args.Bounds;
            Color backColor = Color.White;
            Color foreColor = Color.Black;
            Font font = SystemFonts.CaptionFont;

            // Aquire the control's back color and foreground color.
            DynamicWebImage webImage = Component as DynamicWebImage;
            if (webImage != null)
            {
                // Empty or transparent colours fall back to white and black, so the background and
                // text always get a solid colour.
                if (webImage.BackColor != Color.Empty && webImage.BackColor != Color.Transparent)
                    backColor = webImage.BackColor;

                if (webImage.ForeColor != Color.Empty && webImage.ForeColor != Color.Transparent)
                    foreColor = webImage.ForeColor;
            }

            SizeF sizeText = graphics.MeasureString(PreviewText, font);
            // Centres the text inside the bounds. For bounds at X 10 with width 200 and text 120
            // wide, x = 10 + 40 = 50. Text wider than the bounds is placed at x = 0, not at
            // bounds.X; y follows the same rule.
            float x = sizeText.Width > bounds.Width ? 0 : (bounds.X + (bounds.Width - sizeText.Width) / 2f);
            float y = sizeText.Height > bounds.Height ? 0 : (bounds.Y + (bounds.Height - sizeText.Height) / 2f);

            using (Brush backBrush = new SolidBrush(backColor))
            using (Brush textBrush = new SolidBrush(foreColor))
            using (Pen borderPen = new Pen(foreColor))
            {
                graphics.FillRectangle(backBrush, bounds);
                graphics.DrawString(PreviewText, font, textBrush, x, y);
                // The width and height are reduced by one because DrawRectangle outlines one pixel
                // beyond the given size; this keeps the border inside the bounds.
                graphics.DrawRectangle(borderPen, new Rectangle(bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1));
            }
        }
    }

    /// <summary>
    /// Auto-format editor for gauges; GaugeAutoFormat.Default is passed to the base as its initial
    /// format.
    /// </summary>
    internal class GaugeAutoFormatEditor : AutoFormatEditor
    {
        #region Construction & Cleanup

        /// <summary>
        /// Initializes a new instance of the <see cref="T:GaugeAutoFormatEditor"/> class.
        /// </summary>
        /// <param name="formatType"></param>
        /// <param name="site"></param>
        public GaugeAutoFormatEditor(Type formatType, System.ComponentModel.ISite site)
            : base(formatType, site, GaugeAutoFormat.Default)
        {
        }

        /// <summary>
        ///  Creates a new IControlBase.
        /// </summary>
        /// <returns></returns>
        protected override IControlBase CreateFormatPreviewControl()
        {
            // Each call returns a new Gauge, which the base editor uses to show the formats.
            return new Gauge();
        }

        #endregion Construction & Cleanup
    }

    /// <summary>
    /// Gauge designer: enables auto format and adds the Gauge-level appearance properties after the
    /// radial pointer ones.
    /// </summary>
    internal class GaugeDesigner : RadialNumericPointerDesigner
    {
        /// <summary>
        /// Gets a value indicating whether this <see cref="T:GaugeDesigner"/> supports auto format.
        /// </summary>
        public override bool SupportsAutoFormat
        {
            get
            {
                // Returning true makes the ControlBaseDesigner constructor add the Auto Format
                // verb.
                return true;
            }
        }

        /// <summary>
        /// Creates the auto format editor for this designer.
        /// </summary>
        public override AutoFormatEditor CreateAutoFormatEditor()
        {
            // Site comes from the control and is null when the control is not sited.
            return new GaugeAutoFormatEditor(typeof(GaugeAutoFormat), Site);
        }

        protected override System.ComponentModel.Design.DesignerActionList[] GetDesignerActionList()
        {
            Gauge target = this.Control as Gauge;
            GaugeDesignerActionList<Gauge, GaugeDesigner> actionList
                = new GaugeDesignerActionList<Gauge, GaugeDesigner>(target, this);
            return new DesignerActionList[] { actionList };
        }

        protected override void GenerateAutoFormatProperties()
        {
            base.GenerateAutoFormatProperties();
            GenerateAutoFormatAppearanceProperties(typeof(Gauge));
        }
    }

    /// <summary>
    /// Extends the auto-format walk with Appearance properties declared in Graph. GraphDesigner
    /// does not override SupportsAutoFormat, so graphs get no Auto Format verb.
    /// </summary>
    internal class GraphDesigner : ControlBaseDesigner
    {
        #region AutoFormat Support

        protected override void GenerateAutoFormatProperties()
        {
            base.GenerateAutoFormatProperties();
            GenerateAutoFormatAppearanceProperties(typeof(Graph));
        }

        #endregion AutoFormat Support
    }

    /// <summary>
    /// Adds nothing to ImageUrlEditor; it only gives the editor a type of its own in this
    /// namespace.
    /// </summary>
    internal class ImageUrlPropertyEditor : System.Web.UI.Design.ImageUrlEditor
    {
    }

    /// <summary>
    /// Auto-format editor for knobs; KnobAutoFormat.Raised3DKnob is passed to the base as its
    /// initial format.
    /// </summary>
    internal class KnobAutoFormatEditor : AutoFormatEditor
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="T:KnobAutoFormatEditor"/> class.
        /// </summary>
        public KnobAutoFormatEditor(Type formatType, System.ComponentModel.ISite site)
            : base(formatType, site, KnobAutoFormat.Raised3DKnob)
        {
        }

        #endregion Construction

        /// <summary>
        ///  Creates a new IControlBase.
        /// </summary>
        /// <returns></returns>
        protected override IControlBase CreateFormatPreviewControl()
        {
            // Each call returns a new Knob as the preview control for the formats.
            return new Knob();
        }
    }

    /// <summary>
    /// Knob designer: enables auto format and adds the Knob-level appearance properties after the
    /// radial pointer ones.
    /// </summary>
    internal class KnobDesigner : RadialNumericPointerDesigner
    {
        /// <summary>
        /// Gets a value indicating whether this <see cref="T:KnobDesigner"/> supports auto format.
        /// </summary>
        public override bool SupportsAutoFormat
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Creates the auto format editor for this designer.
        /// </summary>
        public override AutoFormatEditor CreateAutoFormatEditor()
        {
            // Builds the knob editor over the KnobAutoFormat type, using the control's site.
            return new KnobAutoFormatEditor(typeof(KnobAutoFormat), Site);
        }

        protected override System.ComponentModel.Design.DesignerActionList[] GetDesignerActionList()
        {
            Knob target = this.Control as Knob;
            KnobDesignerActionList<Knob, KnobDesigner> actionList
                = new KnobDesignerActionList<Knob, KnobDesigner>(target, this);
            return new DesignerActionList[] { actionList };
        }

        protected override void GenerateAutoFormatProperties()
        {
            base.GenerateAutoFormatProperties();
            GenerateAutoFormatAppearanceProperties(typeof(Knob));
        }
    }

    /// <summary>
    /// Adds only an LED action list to what BooleanDesigner provides.
    /// </summary>
    internal class LedDesigner : BooleanDesigner
    {
        protected override System.ComponentModel.Design.DesignerActionList[] GetDesignerActionList()
        {
            Led target = Control as Led;
            LedDesignerActionList<Led, LedDesigner> actionList
                = new LedDesignerActionList<Led, LedDesigner>(target, this);
            return new DesignerActionList[] { actionList };
        }
    }

    /// <summary>
    /// Legend designer: adds an Edit Items verb, and on initialization gives an empty legend one
    /// default item.
    /// </summary>
    internal class LegendDesigner : ControlBaseDesigner
    {
        private const string PropertyNameItems = "Items";

        #region Construction

        /// <summary>
        ///      Initializes a new instance of the <see cref="T:LegendDesigner" /> class.
        /// </summary>
        public LegendDesigner()
            : base()
        {
            // Inserted at index 0 after the base constructor has run, so Edit Items comes before
            // any inherited verbs.
            Verbs.Insert(0, new DesignerVerb("Edit Items ...", OnEditItemsClicked));
        }

        /// <summary>
        /// This method is used to initialize the designer and associates the specified component with it. This method is called after the designer is 
        /// instantiated and before any other members are accessed.
        /// </summary>
        /// <param name="component">The IComponent to associate the designer with, usually the WebControl for which this ControlDesigner was created.</param>
        public override void Initialize(System.ComponentModel.IComponent component)
        {
            // The base Initialize runs first, so the change subscription and the Tag exist before
            // the default item is added and the content is stored.
            base.Initialize(component);
            ILegend legend = component as ILegend;
            if (legend != null)
            {
                InitializeDefaultSubObjects(legend);
            }
        }

        protected override System.ComponentModel.Design.DesignerActionList[] GetDesignerActionList()
        {
            Legend target = Control as Legend;
            LegendDesignerActionList<Legend, LegendDesigner> actionList
                = new LegendDesignerActionList<Legend, LegendDesigner>(target, this);
            return new DesignerActionList[] { actionList };
        }

        #endregion Construction

        private void OnEditItemsClicked(object sender, System.EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameItems);
        }

        #region Private Methods

        /// <summary>
        /// Initializes the default sub objects if necessary.
        /// </summary>
        /// <param name="legend">The legend.</param>
        private void InitializeDefaultSubObjects(ILegend legend)
        {
            // An empty legend gets a single item with caption "Item 0", and only then is the
            // content marked dirty; a legend that already has items is left as it is.
            if (legend != null)
            {
                bool contentDirty = false;
                if (legend.Items.Count == 0)
                {
                    contentDirty = true;
                    legend.Items.Add(new LegendItem(null, "Item 0"));
                }
                // When no item was added, dirty is false and InitializeContentIfDirty does
                // nothing. Siting the sub-objects below happens in both cases.
                InitializeContentIfDirty(contentDirty);
                SiteSubObjectsIfDesignerLoaded(legend);
            }
        }

        #endregion Private Methods
    }

    /// <summary>
    /// Designer for linear pointer controls that adds an Invert Orientation verb to the numeric
    /// pointer verbs.
    /// </summary>
    internal class LinearNumericPointerDesigner : NumericPointerDesigner, IOrientationProvider
    {
        /// <summary>
        ///      Initializes a new instance of the <see cref="LinearNumericPointerDesigner" /> class.
        /// </summary>
        public LinearNumericPointerDesigner()
        {
            // Inserted after the NumericPointerDesigner constructor has run, so the verb order is
            // Invert Orientation, Edit Custom Divisions, Edit Range Fills, then any verbs from
            // ControlBaseDesigner.
            Verbs.Insert(0, new DesignerVerb("Invert Orientation",
                OnInvertOrientationClicked));
        }

        #region IOrientationProvider

        /// <summary>
        /// Inverts the orientation of the control by switching the width/height properties 
        /// and scale positions.
        /// </summary>
        void IOrientationProvider.InvertOrientation()
        {
            ILinearNumericPointer control = Control as ILinearNumericPointer;
            if (control != null)
            {
                // Swaps the two sides and mirrors the scale: a 200x40 control with its scale on
                // the Left becomes 40x200 with its scale on the Right.
                int temp = control.Height;
                int width = control.Width;

                // Brackets all three property writes as one change to the whole component, so the
                // host is notified once.
                RaiseComponentChanging(null);
                    
                control.Width = temp;
                control.Height = width;
                control.ScalePosition = GetInvertedScalePosition(control.ScalePosition);

                RaiseComponentChanged(null, null, null);
            }
        }

        #endregion

        #region Actions

        private void OnInvertOrientationClicked(object sender, EventArgs e)
        {
            ((IOrientationProvider)this).InvertOrientation();
        }

        #endregion Actions

        #region Private Methods

        /// <summary>
        /// Left and right are mirrored. Top, Bottom and the other positions fall through to the
        /// initial value, so they become Right.
        /// </summary>
        private static NumericScalePosition GetInvertedScalePosition(NumericScalePosition position)
        {
            // Right is the fallback for every position not matched below.
            NumericScalePosition newScalePosition = NumericScalePosition.Right;
            switch (position)
            {
                case NumericScalePosition.Left:
                    newScalePosition = NumericScalePosition.Right;
                    break;

                case NumericScalePosition.Right:
                    newScalePosition = NumericScalePosition.Left;
                    break;

                case NumericScalePosition.Top:
                case NumericScalePosition.Bottom:
                default:
                    break;
            }

            return newScalePosition;
        }

        #endregion Private Methods
    }

    /// <summary>
    /// Auto-format editor for meters; MeterAutoFormat.Top is passed to the base as its initial
    /// format.
    /// </summary>
    internal class MeterAutoFormatEditor : AutoFormatEditor
    {
        #region Construction & Cleanup

        /// <summary>
        /// Initializes a new instance of the <see cref="T:MeterAutoFormatEditor"/> class.
        /// </summary>
        /// <param name="formatType"></param>
        public MeterAutoFormatEditor(Type formatType, System.ComponentModel.ISite site)
            : base(formatType, site, MeterAutoFormat.Top)
        {
        }

        /// <summary>
        ///  Creates a new IControlBase.
        /// </summary>
        /// <returns></returns>
        protected override IControlBase CreateFormatPreviewControl()
        {
            // Each call returns a new Meter as the preview control.
            return new Meter();
        }

        /// <summary>
        /// Gets the bounds of the preview control.
        /// </summary>
        /// <returns></returns>
        protected override Rectangle GetFormatPreviewBounds()
        {
            Rectangle bounds = base.GetFormatPreviewBounds();
            // Passes the base preview rectangle through GetSquareBoundsFromRectangle before the
            // editor uses it.
            return GraphicsUtility.GetSquareBoundsFromRectangle(bounds);
        }

        #endregion Construction & Cleanup
    }

    /// <summary>
    /// Meter designer: enables auto format and adds the Meter-level appearance properties after the
    /// radial pointer ones.
    /// </summary>
    internal class MeterDesigner : RadialNumericPointerDesigner
    {
        /// <summary>
        /// Gets a value indicating whether this <see cref="T:MeterDesigner"/> supports auto format.
        /// </summary>
        public override bool SupportsAutoFormat
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Creates the auto format editor for this designer.
        /// </summary>
        public override AutoFormatEditor CreateAutoFormatEditor()
        {
            // Builds the meter editor over the MeterAutoFormat type, using the control's site.
            return new MeterAutoFormatEditor(typeof(MeterAutoFormat), Site);
        }

        protected override System.ComponentModel.Design.DesignerActionList[] GetDesignerActionList()
        {
            Meter target = this.Control as Meter;
            MeterDesignerActionList<Meter, MeterDesigner> actionList
                = new MeterDesignerActionList<Meter, MeterDesigner>(target, this);
            return new DesignerActionList[] { actionList };
        }

        protected override void GenerateAutoFormatProperties()
        {
            base.GenerateAutoFormatProperties();
            GenerateAutoFormatAppearanceProperties(typeof(Meter));
        }
    }

    /// <summary>
    /// Derives directly from AbstractControlDesigner, so it has no change tracking and no auto
    /// format. It repeats the action-list merge and the self-returning service lookup of the
    /// designers above.
    /// </summary>
    internal class NumericEditDesigner : AbstractControlDesigner, IDesignerActionServiceProvider, IServiceProvider
    {
        /// <summary>
        /// Retrieve the list of actions this designer supports.
        /// </summary>
        /// <remarks>
        /// Sets auto show to false for all DesignerActionLists.
        /// </remarks>
        public override DesignerActionListCollection ActionLists
        {
            get
            {
                // As in ControlBaseDesigner, the own list goes before the base lists and every
                // list has AutoShow turned off.
                DesignerActionListCollection baseActionLists = base.ActionLists;
                DesignerActionListCollection actionListsNew = new DesignerActionListCollection();
                actionListsNew.AddRange(GetDesignerActionList());
                actionListsNew.AddRange(baseActionLists);
                foreach (DesignerActionList list in actionListsNew)
                {
                    list.AutoShow = false;
                }
                return actionListsNew;
            }
        }

        protected virtual System.ComponentModel.Design.DesignerActionList[] GetDesignerActionList()
        {
            // Casts Component rather than a Control property, which this class does not define.
            NumericEdit target = Component as NumericEdit;
            NumericEditDesignerActionList<NumericEdit, NumericEditDesigner> actionList
                = new NumericEditDesignerActionList<NumericEdit, NumericEditDesigner>(target, this);
            return new DesignerActionList[] { actionList };
        }

        protected override object GetService(System.Type serviceType)
        {
            // Returns the designer itself for any interface it implements, and otherwise falls
            // back to the base lookup.
            object service = null;
            if (serviceType != null && serviceType.IsInstanceOfType(this))
            {
                service = this;
            }
            if (service == null)
            {
                service = base.GetService(serviceType);
            }
            return service;
        }

        #region IServiceProvider

        /// <summary>
        /// Lets UITypeEditors that receive this designer as a provider reach the protected lookup
        /// above.
        /// </summary>
        object IServiceProvider.GetService(System.Type serviceType)
        {
            return GetService(serviceType);
        }

        #endregion IServiceProvider
    }

    /// <summary>
    /// Adds editing verbs for range fills and custom divisions, keeps those two properties out of
    /// the reset set, and adds scale properties to auto format.
    /// </summary>
    internal class NumericPointerDesigner : ControlBaseDesigner
    {
        #region Constants

        private const string PropertyNameRangeFills = "RangeFills";
        private const string PropertyNameCustomDivisions = "CustomDivisions";

        #endregion Constants

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericPointerDesigner"/> class.
        /// </summary>
        public NumericPointerDesigner()
        {
            this.Verbs.Insert(0, new DesignerVerb("Edit Range Fills ...", OnEditRangeFillsClicked));
            // Inserted after Edit Range Fills, so Edit Custom Divisions comes first, followed by
            // Edit Range Fills.
            this.Verbs.Insert(0, new DesignerVerb("Edit Custom Divisions ...", OnEditCustomDivisionsClicked));
        }

        public override PropertyDescriptorCollection GetExcludedResetProperties()
        {
            // Extends the base Width and Height set with RangeFills and CustomDivisions, giving
            // four entries for a numeric pointer.
            PropertyDescriptorCollection collection = base.GetExcludedResetProperties();
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(Control);
            PropertyDescriptor property = properties[PropertyNameRangeFills];
            collection.Add(property);
            property = properties[PropertyNameCustomDivisions];
            collection.Add(property);
            return collection;
        }

        #endregion Construction

        #region AutoFormat Support

        protected override void GenerateAutoFormatProperties()
        {
            base.GenerateAutoFormatProperties();
            GenerateAutoFormatAppearanceProperties(typeof(NumericPointer));

            // Beyond the Appearance walk, six scale properties are added by name whatever their
            // category. Each still passes the visibility and read-only filters in
            // AddPropertyDescriptor.
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(Control);
            AddPropertyDescriptor(GetPropertyDescriptor(properties, "AutoDivisionSpacing"), Control);
            AddPropertyDescriptor(GetPropertyDescriptor(properties, PropertyNameCustomDivisions), Control);
            AddPropertyDescriptor(GetPropertyDescriptor(properties, "MajorDivisions"), Control);
            AddPropertyDescriptor(GetPropertyDescriptor(properties, "MinorDivisions"), Control);
            AddPropertyDescriptor(GetPropertyDescriptor(properties, "ScaleBaseLineColor"), Control);
            AddPropertyDescriptor(GetPropertyDescriptor(properties, "ScaleBaseLineVisible"), Control);
        }

        #endregion AutoFormat Support

        private void OnEditCustomDivisionsClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameCustomDivisions);
        }

        private void OnEditRangeFillsClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameRangeFills);
        }
    }

    /// <summary>
    /// Adds the Appearance properties declared in RadialNumericPointer between the numeric pointer
    /// level and the concrete Gauge, Knob or Meter level.
    /// </summary>
    internal class RadialNumericPointerDesigner : NumericPointerDesigner
    {
        #region AutoFormat Support

        protected override void GenerateAutoFormatProperties()
        {
            base.GenerateAutoFormatProperties();
            GenerateAutoFormatAppearanceProperties(typeof(RadialNumericPointer));
        }

        #endregion AutoFormat Support
    }
}
