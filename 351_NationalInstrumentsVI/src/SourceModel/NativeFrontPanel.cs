using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PanelRuntime;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Globalization;
using NationalInstruments.Core;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents the VI model for a FrontPanel.  This derives from
    /// FrontPanel and adds Native VI related properties and behaviors.
    /// </summary>
    public class NativeFrontPanel : FrontPanel, IViewElementParentWithMenu
    {
        /// <summary>
        /// Set at most once, either while parsing or on fresh creation; the setter asserts it was
        /// still null.
        /// </summary>
        private PanelExecutionWindowModel _panelExecutionWindowModel;
        /// <summary>
        /// We override this to always point to our FrontPanelCanvas, as there's no difference
        /// between a NativeFrontPanel and an HtmlFrontPanel from a compiler perspective.
        /// </summary>
        public override string ControlProxyKind { get; } = "NationalInstruments.PanelRuntime.FrontPanelCanvas";

        private FrontPanelTargetImplementation _frontPanelTargetImplementation;

        internal new const string ElementName = "NativeFrontPanel";

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        protected NativeFrontPanel()
        {
            // Every panel is given its native target implementation at construction, so
            // TargetImplementation is never null afterwards.
            _frontPanelTargetImplementation = new FrontPanelNativeTargetImplementation(this, false);
        }

        /// <summary>
        /// Parser factory method.
        /// </summary>
        /// <param name="elementCreateInfo">Object containing create information about this model element.</param>
        /// <returns>The newly created model element.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public new static NativeFrontPanel Create(IElementCreateInfo elementCreateInfo)
        {
            NativeFrontPanel node = new NativeFrontPanel();
            node.Initialize(elementCreateInfo);
            return node;
        }

        #endregion Constructors

        #region Persistence

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>Property symbol for <see cref="ShowApplicationMenu"/>.</summary>
        public static readonly PropertySymbol ShowApplicationMenuSymbol
            = UIModel.ExposePropertySymbol<NativeFrontPanel>("ShowApplicationMenu", false);

        /// <summary>Property symbol for <see cref="RunInWindow"/>.</summary>
        public static readonly PropertySymbol RunInWindowSymbol =
            UIModel.ExposePropertySymbol<NativeFrontPanel>("RunInWindow", false);

        /// <summary>Property symbol for <see cref="WindowTitleOption"/>.</summary>
        public static readonly PropertySymbol WindowTitleOptionSymbol
            = UIModel.ExposePropertySymbol<NativeFrontPanel>("WindowTitleOption", WindowTitleOption.Filename);

        /// <summary>Property symbol for <see cref="VerticalScrollBarVisibility"/>.</summary>
        public static readonly PropertySymbol VerticalScrollBarVisibilitySymbol
            = UIModel.ExposePropertySymbol<NativeFrontPanel>("VerticalScrollBarVisibility", SMScrollBarVisibility.Hidden);

        /// <summary>Property symbol for <see cref="HorizontalScrollBarVisibility"/>.</summary>
        public static readonly PropertySymbol HorizontalScrollBarVisibilitySymbol
            = UIModel.ExposePropertySymbol<NativeFrontPanel>("HorizontalScrollBarVisibility",
                SMScrollBarVisibility.Hidden);

        /// <summary>Property symbol for <see cref="Title"/>.</summary>
        public static readonly PropertySymbol TitleSymbol
            = UIModel.ExposePropertySymbol<NativeFrontPanel>("Title", string.Empty).AsLocalizablePropertyExpression(typeof(NativeFrontPanel));

        /// <summary>Property symbol for <see cref="AllowClose"/>.</summary>
        public static readonly PropertySymbol AllowCloseSymbol = UIModel.ExposePropertySymbol<NativeFrontPanel>(
            "AllowClose", true);

        /// <summary>Property symbol for <see cref="AllowMinimize"/>.</summary>
        public static readonly PropertySymbol AllowMinimizeSymbol = UIModel.ExposePropertySymbol<NativeFrontPanel>(
            "AllowMinimize", true);

        /// <summary>Property symbol for <see cref="AllowMaximize"/>.</summary>
        public static readonly PropertySymbol AllowMaximizeSymbol = UIModel.ExposePropertySymbol<NativeFrontPanel>(
            "AllowMaximize", true);

        /// <summary>Property symbol for <see cref="PanelSizeDirections"/>.</summary>
        public static readonly PropertySymbol PanelSizeDirectionSymbol = UIModel.ExposePropertySymbol<NativeFrontPanel>(
            "PanelSizeDirections", SizingDirections.Horizontal | SizingDirections.Vertical);

        /// <summary>Property symbol for <see cref="WindowSizeMode"/>.</summary>
        public static readonly PropertySymbol WindowSizeModeSymbol =
            UIModel.ExposePropertySymbol<NativeFrontPanel>(WindowSizeModeName,
                PanelSizeMode.Resizable);

        /// <summary>
        /// Gets the application menu.
        /// </summary>
        public MenuModel ApplicationMenu
        {
            get
            {
                // When several menus are present, only the first is treated as the application
                // menu.
                return this.Components.OfType<MenuModel>().FirstOrDefault();
            }
        }

        /// <summary>
        /// Returns or sets whether the application title bar menu bar is shown (if any menu is specified).
        /// </summary>
        public bool ShowApplicationMenu
        {
            get
            {
                return ImmediateValueOrDefault<bool>(ShowApplicationMenuSymbol);
            }

            set
            {
                SetOrReplaceImmediateValue(ShowApplicationMenuSymbol, value);
            }
        }

        /// <summary>
        /// Returns an instance of <see cref="PanelExecutionWindowModel"/>.
        /// </summary>
        public PanelExecutionWindowModel PanelExecutionWindowModel
        {
            get
            {
                return _panelExecutionWindowModel;
            }
            protected set
            {
                // The assert only logs; the new value is still assigned and added as a component.
                Log.Assert(2708560840, _panelExecutionWindowModel == null,
                        "PanelExecutionWindowModel should not be created multiple times.");
                _panelExecutionWindowModel = value;
                // A null value clears the field but adds no component; nothing is removed from the
                // component list here.
                if (_panelExecutionWindowModel != null)
                {
                    this.AddComponent(_panelExecutionWindowModel);
                }
            }
        }

        /// <inheritdoc />
        protected override void Initialize(IElementCreateInfo info)
        {
            // Set a default name for the Panel control since we are not using FrontPanelCanvasProxy.
            this.ToPanelControl().Name = "Panel";
            // Initialize the base class
            // Note: IElementServices is not yet ready/available at this point (but will be once
            // the XML parse process has been completed).
            base.Initialize(info);
            // Call set on our property directly to avoid immediate properties always being serialized. This allows
            // for us to extend the enum in the future without issue.
            this.PanelSizeMode = PanelSizeMode.FitToScreen;
            // When parsing, the execution window model arrives as a parsed component through
            // AddParsedComponent; only new panels create one here, so each path sets it exactly
            // once.
            if (info.ForParse)
            {
                // The registered fixup is empty.
                info.FixupRegistrar.RegisterPostParseFixup(this, PostParseNativeFrontPanel);
            }
            else
            {
                PanelExecutionWindowModel = PanelExecutionWindowModel.Create(info);
            }
            
        }
        internal override FrontPanelTargetImplementation TargetImplementation => _frontPanelTargetImplementation;

        private static void PostParseNativeFrontPanel(Element element, IElementServices services)
        {
        }

        /// <summary>
        /// Adds a parsed component.
        /// </summary>
        /// <param name="component">The component to add.</param>
        protected override void AddParsedComponent(Element component)
        {
            // Routed through the property so the single-assignment assert and the AddComponent
            // call apply; returning early keeps it from being added a second time by the base
            // method.
            if (component is PanelExecutionWindowModel)
            {
                this.PanelExecutionWindowModel = (PanelExecutionWindowModel)component;
                return;
            }
            base.AddParsedComponent(component);
        }

        #endregion Persistence

        #region Properties
        
        /// <summary>
        /// Gets or sets a value indicating whether to run the VI in a floating window.
        /// </summary>
        public bool RunInWindow
        {
            get
            {
                return ImmediateValueOrDefault<bool>(RunInWindowSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(RunInWindowSymbol, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show the title bar when running in a floating window.
        /// </summary>
        public WindowTitleOption WindowTitleOption
        {
            get
            {
                return ImmediateValueOrDefault<WindowTitleOption>(WindowTitleOptionSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(WindowTitleOptionSymbol, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show the vertical scroll bar on the front panel window and limit the front panel window width to monitor width.
        /// </summary>
        public SMScrollBarVisibility VerticalScrollBarVisibility
        {
            get { return ImmediateValueOrDefault<SMScrollBarVisibility>(VerticalScrollBarVisibilitySymbol); }
            set { SetOrReplaceImmediateValue(VerticalScrollBarVisibilitySymbol, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show the horizontal scroll bar on the front panel window and limit the front panel window height to monitor height.
        /// </summary>
        public SMScrollBarVisibility HorizontalScrollBarVisibility
        {
            get { return ImmediateValueOrDefault<SMScrollBarVisibility>(HorizontalScrollBarVisibilitySymbol); }
            set { SetOrReplaceImmediateValue(HorizontalScrollBarVisibilitySymbol, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating the title the of front panel window shown when running as a floating window.
        /// </summary>
        public string Title
        {
            get
            {
                return ImmediateValueOrDefault<string>(TitleSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(TitleSymbol, value);
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether the front panel window includes <see href="http://msdn.microsoft.com/en-us/library/system.windows.forms.form.formclosing.aspx">close button</see>.
        /// </summary>
        public bool AllowClose
        {
            get
            {
                return ImmediateValueOrDefault<bool>(AllowCloseSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(AllowCloseSymbol, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the front panel window includes <see href="http://msdn.microsoft.com/en-us/library/26bs0twh.aspx">minimize button</see>.
        /// </summary>
        public bool AllowMinimize
        {
            get
            {
                return ImmediateValueOrDefault<bool>(AllowMinimizeSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(AllowMinimizeSymbol, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the front panel window includes <see href="http://msdn.microsoft.com/en-us/library/windows/desktop/ms632605.aspx">maximize button</see>.
        /// </summary>
        public bool AllowMaximize
        {
            get
            {
                return ImmediateValueOrDefault<bool>(AllowMaximizeSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(AllowMaximizeSymbol, value);
            }
        }

        /// <summary>
        /// Gets or sets the panel size.
        /// </summary>
        public SizingDirections PanelSizeDirections
        {
            get
            {
                return ImmediateValueOrDefault<SizingDirections>(PanelSizeDirectionSymbol);
            }

            set
            {
                SetOrReplaceImmediateValue(PanelSizeDirectionSymbol, value);
            }
        }

        /// <summary>
        /// Gets or sets the size mode of the window.
        /// </summary>
        public PanelSizeMode WindowSizeMode
        {
            get
            {
                return ImmediateValueOrDefault<PanelSizeMode>(WindowSizeModeSymbol);
            }

            set
            {
                SetOrReplaceImmediateValue(WindowSizeModeSymbol, value);
            }
        }

        /// <summary>
        /// Gets or sets the reconstructed size.
        /// </summary>
        public SMSize? LastRunSize { get; set; }

        /// <summary>The name of the window size mode property.</summary>
        public const string WindowSizeModeName = "WindowSizeMode";

        /// <summary>
        /// Gets or sets whether the maximum size of the window is enforced.
        /// </summary> 
        public bool EnforceMaximumSize { get { return ImmediateValueOrDefault<bool>(EnforceMaximumSizeSymbol); } set { SetOrReplaceImmediateValue(EnforceMaximumSizeSymbol, value); } }

        /// <summary>
        /// Gets or sets whether the minimum size of the window is enforced.
        /// </summary> 
        public bool EnforceMinimumSize { get { return ImmediateValueOrDefault<bool>(EnforceMinimumSizeSymbol); } set { SetOrReplaceImmediateValue(EnforceMinimumSizeSymbol, value); } }

        /// <summary>The name of the enforce maximum size property.</summary>
        public const string EnforceMaximumSizeName = "EnforceMaximumSize";
        /// <summary>The name of the enforce minimum size property.</summary>
        public const string EnforceMinimumSizeName = "EnforceMinimumSize";

        /// <summary>Property symbol for <see cref="EnforceMaximumSize"/>.</summary>
        public static readonly PropertySymbol EnforceMaximumSizeSymbol = UIModel.ExposePropertySymbol<NativeFrontPanel>(EnforceMaximumSizeName, false);
        /// <summary>Property symbol for <see cref="EnforceMinimumSize"/>.</summary>
        public static readonly PropertySymbol EnforceMinimumSizeSymbol = UIModel.ExposePropertySymbol<NativeFrontPanel>(EnforceMinimumSizeName, false);

        #endregion Properties

        #region Methods

        /// <summary>
        /// Sets the application-wide menu
        /// </summary>
        /// <param name="menuModel">Menu to set</param>
        public void SetApplicationMenu(MenuModel menuModel)
        {
            // Any previous menu is removed first, so the panel holds at most one menu and
            // ApplicationMenu always returns the latest one.
            if (ApplicationMenu != null)
            {
                this.RemoveComponent(ApplicationMenu);
            }

            // Passing null only removes the current menu.
            if (menuModel != null)
            {
                this.AddComponent(menuModel);
            }
        }

        /// <summary>
        /// The culture used to generate serialized XAML.
        /// </summary>
        internal CultureInfo XamlCulture { get; set; }

        /// <inheritdoc />
        public override object DefaultValue(PropertySymbol identifier)
        {
            // These defaults override the ones given when the symbols were exposed: for example,
            // WindowSizeMode defaults to Static, not UserResizable. Initialize, however, sets
            // PanelSizeMode to FitToScreen.
            switch (identifier.Name)
            {
                case "PanelSizeMode":
                    return PanelSizeMode.Manual;
                case WindowSizeModeName:
                    return PanelSizeMode.Static;
                default:
                    return base.DefaultValue(identifier);
            }
        }

        /// <inheritdoc cref="QueryResult{T}"/>
        public override QueryResult<T> QueryService<T>()
        {
            // Queries for this exact type resolve to the panel itself; every other type goes to
            // the base.
            if (typeof(T) == typeof(NativeFrontPanel))
            {
                return new QueryResult<T>(this as T);
            }
            else
            {
                return base.QueryService<T>();
            }
        }
        #endregion Methods

        #region IUIModel

        /// <inheritdoc />
        public override DependencyCollection Dependencies
        {
            get
            {
                var dependency = GetApplicationMenuDependency();
                // The dependencies contain only the application menu's dependency, and are empty
                // when there is no menu or it has no dependency.
                return dependency == null ? DependencyCollection.Empty : DependencyCollection.CreateReadOnly(dependency);
            }
        }

        #endregion IUIModel

        #region IElementWithMenu implementation

        /// <inheritdoc />
        public IEnumerable<IViewElement> LayoutChildren
        {
            get
            {
                //we need to exclude the application menu since it is not part of
                //the front panel surface and is drawn as part of the title bar
                return Components.OfType<IViewElement>().Where(component => !(component.GetType() == typeof(MenuModel)));
            }
        }

        private IQualifiedDependency GetApplicationMenuDependency()
        {
            return ApplicationMenu?.MenuDependency;
        }

        #endregion IElementWithMenu implementation
    }
}
