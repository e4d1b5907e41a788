using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.LabVIEW.VI.Design;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Represents the node icon that is displayed on block diagrams that contain references to instances of
    /// this VI.
    /// </summary>
    public partial class Icon : Content, IMergeTarget
    {
        /// <summary>
        /// The default dimensions of the icon.
        /// </summary>
        public static readonly double DefaultWidth = 56, DefaultHeight = 56;

        // Holds the XAML string of the icon.
        private string _xaml = string.Empty;

        // Holds the design-time XAML string of the icon.
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
        private string _designTimeXaml = string.Empty;

        // Holds the canvas of the template.
        private FrontPanelModelElement _iconCanvas;

        // Whether or not the icon is the default icon created by VirtualInstrument.Initialize.
        private bool _isDefault = true;

        /// <summary>
        /// Initializes a new VI Icon source-model element.
        /// </summary>
        public Icon()
        {
            _xaml = string.Empty;
        }

        /// <summary>
        /// Gets or sets the proxied icon canvas.
        /// </summary>
        /// <value>The proxied icon canvas.</value>
        public FrontPanelModelElement IconCanvasProxy
        {
            get
            {
                return _iconCanvas;
            }

            private set
            {
                // Keeps the current canvas as a child of this element. The old one is removed
                // before the new one is added, and assigning the same value does nothing.
                if (_iconCanvas != value)
                {
                    if (_iconCanvas != null)
                    {
                        Children.Remove(_iconCanvas);
                    }

                    _iconCanvas = value;

                    if (_iconCanvas != null)
                    {
                        Children.Add(_iconCanvas);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the icon canvas.
        /// </summary>
        /// <value>The icon canvas.</value>
        public Panel IconCanvas
        {
            get
            {
                // Needs InitIconCanvas or CreateCanvasFromTypeless to have run first. Yields null
                // when the proxied object is not a Panel.
                return _iconCanvas.ProxiedObject as Panel;
            }
        }

        /// <summary>
        /// Returns the canvas, initializing it as a proxy if necessary.
        /// </summary>
        /// <param name="host">The composition host</param>
        /// <returns>The <see cref="IconCanvas"/>.</returns>
        public XamlElement InitIconCanvas(ICompositionHost host)
        {
            // Fills the [Import] properties Host and DefaultIconProvider, which Reset and
            // CreateCanvasFromTypeless depend on.
            host.CompositionContainer.SatisfyImportsOnce(this);

            var factory = host.CompositionContainer.GetExportedValue<XamlElementFactory>();

            // Since the icon canvas is the root of a UIElement-derived namespace, we must create it as a real proxy, not as a shadow.
            IconCanvasProxy = (FrontPanelModelElement)factory.FromType(typeof(IconPanel), false);

            return _iconCanvas;
        }

        /// <summary>
        /// Gets or sets the icon to be saved.
        /// </summary>
        /// <value>The icon to be saved.</value>
        public string RuntimeXaml
        {
            get
            {
                // A default icon is stored as an empty string and rebuilt by ResetToDefault on
                // first attach, not saved as markup.
                if (IsDefault)
                {
                    return string.Empty;
                }

                // Acts as a cache: the markup is generated only while the field is empty. Setting
                // RuntimeXaml to empty forces regeneration on the next read.
                if (string.IsNullOrEmpty(_xaml))
                {
                    // Fragment conformance and no declaration let the output be embedded inside
                    // another document.
                    var settings = new XmlWriterSettings
                                        {
                                            Indent = true,
                                            IndentChars = "    ",
                                            OmitXmlDeclaration = true,
                                            ConformanceLevel = ConformanceLevel.Fragment
                                       };

                    var builder = new StringWriter(CultureInfo.InvariantCulture);
                    using (var writer = XmlWriter.Create(builder, settings))
                    {
                        // all icon elements should be generated in Runtime mode
                        GenerateXaml(writer, XamlGeneratorOption.Runtime);
                        // Flush before reading the StringWriter, or buffered output would be
                        // missing from the cached string.
                        writer.Flush();
                        _xaml = builder.ToString();
                    }
                }

                return _xaml;
            }

            set
            {
                // The old value is enlisted so undo and redo can restore the cached markup through
                // the callback.
                this.TransactionRecruiter.EnlistPropertyItem(
                    this,
                    "RuntimeXaml",
                    _xaml,
                    value,
                    delegate(string b, TransactionItemCallbackReason _) { _xaml = b; });
                _xaml = value;
            }
        }

        /// <summary>
        /// Initializes the Icon when the item is first attached.
        /// </summary>
        /// <param name="oldState">The state that the document was initialzed with on the first load</param>
        protected override void OnFirstAttach(ContentState oldState)
        {
            base.OnFirstAttach(oldState);

            // Only for documents loaded as modified and saved by a version earlier than the one
            // compared. Those get the same opaque gray background that Reset applies.
            if (oldState == ContentState.Modified)
            {
                if (VirtualInstrument.GetVirtualInstrument(this).LoadedFromVersion.CompareTo(new Version(1, 0, 0, 271)) == -1)
                {
                    _iconCanvas.SetValueProperty(PropertyIdentifier.Background, new SolidColorBrush(Color.FromArgb(255, 224, 224, 224)));
                }
            }

            // Default icons are rebuilt on every first attach, so their layout follows the current
            // terminals and template.
            if (IsDefault)
            {
                ResetToDefault();
            }
        }

        /// <summary>
        /// Gets the <see cref="VirtualInstrument"/> that owns the icon.
        /// </summary>
        /// <value>The <see cref="VirtualInstrument"/> that owns the icon.</value>
        public VirtualInstrument VirtualInstrument
        {
            get
            {
                return VirtualInstrument.GetVirtualInstrument(this);
            }
        }

        /// <summary>
        /// Sets the design time XAML.
        /// </summary>
        /// <value>The design time XAML.</value>
        internal string DesignTimeXaml
        {
            set
            {
                _designTimeXaml = value;
            }
        }

        /// <summary>
        /// Ensures that the icon more or less corresponds to the size expectations of the VI instance.
        /// </summary>
        public void EnsureView()
        {
            if (VirtualInstrument != null)
            {
                int inputs = VirtualInstrument.Inputs.Count();
                int outputs = VirtualInstrument.Outputs.Count();

                // Height is 14 plus 14 for each step of the highest CallIndex, used when there is
                // any input or output. With a highest CallIndex of 3 that is 14 + 42 = 56. Width
                // is 28 only when there are both inputs and outputs, otherwise 14.
                double height = 14 + ((inputs > 0 || outputs > 0) ? VirtualInstrument.DataItems.Max(d => d.CallIndex) * 14 : 0);
                double width = (inputs > 0 && outputs > 0) ? 28 : 14;

                // The canvas only grows here and is never shrunk below its current size.
                if (IconCanvasProxy.Height < height)
                {
                    IconCanvasProxy.Height = height;
                }

                if (IconCanvasProxy.Width < width)
                {
                    IconCanvasProxy.Width = width;
                }
            }
        }

        /// <summary>
        /// Accepts a specific visitor for Icon.
        /// </summary>
        /// <param name="visitor">A visitor for an Icon.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor typedVisitor = visitor as IVirtualInstrumentVisitor;
            if (typedVisitor != null)
            {
                // Prior runs the base visit before VisitIcon and Post runs it after. Any other
                // setting skips the base visit for typed visitors.
                if (typedVisitor.BaseCalling == ElementVisitorBaseCalling.Prior)
                {
                    base.AcceptVisitor(visitor);
                }

                typedVisitor.VisitIcon(this);

                if (typedVisitor.BaseCalling == ElementVisitorBaseCalling.Post)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Gets or sets whether or not the <see cref="Icon"/> is the default <see cref="Icon"/> created by VirtualInstrument.Initialize.
        /// </summary>
        /// <value><c>true</c> if the icon is a default <see cref="Icon"/>;otherwise <c>false</c>.</value>
        public bool IsDefault
        {
            get
            {
                return _isDefault;
            }

            set
            {
                // Enlisted before assignment so the transaction records the old value for undo.
                this.TransactionRecruiter.EnlistPropertyItem(
                                this,
                                "IsDefault",
                                IsDefault,
                                value,
                                delegate(bool b, TransactionItemCallbackReason _) { _isDefault = b; });
                _isDefault = value;
            }
        }

        /// <summary>
        /// Called before generating code for this icon
        /// </summary>
        /// <param name="writer">The XML generator writer used to generate XAML</param>
        /// <param name="options">Indicating what this element am I being generated for (is it for runtime, or design time0</param>
        [SuppressMessage("NationalInstruments", "NI004:DoNotInstantiateMefExportedTypes", MessageId = "NationalInstruments.SourceModel.Modeling.Proxy.XamlModelGenerator.#ctor", Justification = "TODO")]
        public virtual void GenerateXaml(XmlWriter writer, XamlGeneratorOption options)
        {
            // The generator comes from the canvas's own host, not from the Icon's Host import.
            var generator = IconCanvasProxy.Host.GetExportedValue<XamlModelGenerator>();
            generator.Initialize(writer, options, PropertyContext.EmptyContext);

            // indicate that the XAML generator should generate all elements except for design only elements in Runtime mode,
            // and only design-only elements otherwise
            XamlGeneratingHints generatingHintsForXAMLBasedOnActualStorage = (options == XamlGeneratorOption.Runtime) ? XamlGeneratingHints.GenerateAllElementsExceptDesignOnlyElements : XamlGeneratingHints.GenerateDesignOnlyElementsOnly;
            generator.GenerateXamlElement(IconCanvasProxy, XamlGeneratingHints.Standalone | generatingHintsForXAMLBasedOnActualStorage);
        }

        /// <summary>
        /// Add items to the icon.
        /// </summary>
        /// <param name="resolver">The MergeScriptResolver to be used for the merge process..</param>
        /// <param name="toMerge">The elements to merge with the icon.</param>
        /// <returns>A <see cref="MergeResult"/> containing the elements that have been merged sucessfully.</returns>
        public MergeResult Merge(MergeScriptResolver resolver, IEnumerable<Element> toMerge)
        {
            // we want to add to the canvas of the VI icon, so this method will suffice
            var items = new List<Element>();
            // Only FrontPanelModelElements are considered. Paths, other shapes, text blocks and
            // drop objects are accepted, Panel subclasses never are, and anything else is silently
            // skipped.
            foreach (var element in toMerge)
            {
                var proxyElement = element as FrontPanelModelElement;
                var dropObject = element as IDropObject;

                if (proxyElement != null)
                {
                    // Merge Control isn't handling paths; however, we can drop them on the icon editor.
                    // We need to handle the case that we have dropped a path or a shape.
                    if (proxyElement.ReflectedType == typeof(System.Windows.Shapes.Path) ||
                        typeof(Shape).IsAssignableFrom(proxyElement.ReflectedType) ||
                        proxyElement.ReflectedType == typeof(TextBlock) ||
                        dropObject.IsDropObject)
                    {
                        // Don't accept pure panels
                        if (!proxyElement.ReflectedType.IsSubclassOf(typeof(Panel)))
                        {
                            // This is a mp element, lets merge
                            items.Add(element);
                        }
                    }
                }
            }

            // Accepted items are added in one call. The result lists only these, not everything
            // passed in.
            IconCanvasProxy.Children.AddRange(items);
            return new MergeResult() { ElementsAdded = items };
        }

        /// <summary>
        /// Resets the Icon to default. Should be called ONLY by <see cref="VirtualInstrument"/>
        /// </summary>
        public void ResetToDefault()
        {
            // Layout is reset first, then the flag and cached markup are cleared. RuntimeXaml then
            // returns empty for this default icon.
            Reset();

            IsDefault = true;
            RuntimeXaml = string.Empty;
        }

        /// <summary>
        /// Resets the Icon to default without modifying the XAML/Model
        /// </summary>
        private void Reset()
        {
            // Order matters: clear, size to 56 x 56, gray background, template, then EnsureView.
            // EnsureView can still enlarge the canvas; a highest CallIndex of 4 gives a height of
            // 70.
            IconCanvasProxy.Children.Clear();
            IconCanvasProxy.Height = DefaultHeight;
            IconCanvasProxy.Width = DefaultWidth;
            _iconCanvas.SetValueProperty(PropertyIdentifier.Background, new SolidColorBrush(Color.FromArgb(255, 224, 224, 224)));
            ApplyDefaultIconTemplate();
            EnsureView();
        }

        /// <summary>
        /// Gets or sets the default icon provider.
        /// </summary>
        /// <value>The default icon provider.</value>
        [Import]
        [DefaultValue(null)]
        public IProvideDefaultIcon DefaultIconProvider { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="ICompositionHost"/>.
        /// </summary>
        /// <value>The <see cref="ICompositionHost"/>.</value>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Applies the default icon template.
        /// </summary>
        public void ApplyDefaultIconTemplate()
        {
            // Without a provider the icon stays an empty gray canvas.
            if (DefaultIconProvider != null)
            {
                ApplyIconTemplate(DefaultIconProvider.GetDefaultIconPanel());
            }
        }

        /// <summary>
        /// Creates an icon canvas from the typeless element
        /// </summary>
        /// <param name="typelessIcon">The typeless icon.</param>
        internal void CreateCanvasFromTypeless(TypelessXamlElement typelessIcon)
        {
            var typelessToModel = Host.CompositionContainer.GetExportedValue<TypelessToPureModelVisitor>();
            FrontPanelModelElement importedIconCanvas = typelessToModel.TransformTypelessRoot(typelessIcon) as FrontPanelModelElement;

            // A root of another type is converted to IconPanel. Children and background are
            // captured before the conversion and reapplied to the new element.
            if (importedIconCanvas.ReflectedType != typeof(IconPanel))
            {
                var children = importedIconCanvas.Children.ToArray();
                var background = importedIconCanvas.GetValueProperty(new PropertyIdentifier("Background"));
                importedIconCanvas = Host.GetExportedValue<XamlElementFactory>().FromXamlElement(importedIconCanvas, typeof(IconPanel), null) as IconPanelModelElement;
                importedIconCanvas.SetValueProperty(new PropertyIdentifier("Background"), background);

                foreach (var child in children)
                {
                    importedIconCanvas.Children.Add(child);
                }
            }

            // We need to explicitly clear both OwnerClassClipToBoundsProperty and the untyped ClipToBoundsProperty
            importedIconCanvas.ClearValueProperty(new PropertyIdentifier("ClipToBounds", typeof(NationalInstruments.Core.UIHelpers)));
            importedIconCanvas.ClearValueProperty(new PropertyIdentifier("ClipToBounds"));

            // Assigning through the property swaps the old canvas out of Children.
            IconCanvasProxy = importedIconCanvas as FrontPanelModelElement;
        }

        /// <summary>
        /// Replaces the icon's template elements (see <see cref="IsTemplateElement"/>) with the children of the given
        /// panel, made model elements (written new: <see cref="ApplyDefaultIconTemplate"/> calls it).
        /// </summary>
        /// <param name="templatePanel">The panel whose children make the template.</param>
        private void ApplyIconTemplate(Panel templatePanel)
        {
            if (templatePanel == null)
            {
                return;
            }
            foreach (var element in _iconCanvas.Children.OfType<FrontPanelModelElement>().Where(IsTemplateElement).ToList())
            {
                RemoveElementFromIcon(element);
            }
            var factory = Host.GetExportedValue<XamlElementFactory>();
            foreach (var child in templatePanel.Children.Cast<System.Windows.UIElement>().ToList())
            {
                templatePanel.Children.Remove(child);
                var element = factory.CreateModelElement(child) as FrontPanelModelElement;
                if (element != null)
                {
                    _iconCanvas.Children.Add(element);
                }
            }
        }

        private void RemoveElementFromIcon(FrontPanelModelElement elementToRemove)
        {
            _iconCanvas.Children.Remove(elementToRemove);
        }

        /// <summary>
        /// Case-insensitive substring match on the name, so "MyTemplate1" counts as a template
        /// element.
        /// </summary>
        private static bool IsTemplateElement(FrontPanelModelElement e)
        {
            // This implementation determines if an child of the icon is the template, via its name.
            return e.Name.ToString().ToLower(CultureInfo.CurrentCulture).Contains("template");
        }
    }
}
