using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// SM Model object for the file properties related to the execution window of the file. Knows about its diagram events, in the event case where the object is created before the diagram is set on it.
    /// </summary>
    public class PanelExecutionWindowModel : UIModel, IProvideDiagramEvents
    {
        #region fields

        /// <summary>
        /// The element name and namespace key both the XML parser factory and XmlElementName, so
        /// they must stay in sync.
        /// </summary>
        private const string ElementName = "PanelExecutionWindow";
        private const string DataNamespace = "http://www.vendor.example/LabVIEW.VI";
        /// <summary>
        /// Lazy so the events are built on first access, after construction completes, rather than
        /// inside the constructor.
        /// </summary>
        private readonly Lazy<List<IDiagramEvent>> _events;

        /// <summary>
        /// Property symbol for the startup location property
        /// </summary>
        public static readonly PropertySymbol StartupLocationSymbol =
        ExposePropertySymbol<PanelExecutionWindowModel>(nameof(StartupLocation), SMWindowStartupLocation.CenterScreen);

        /// <summary>
        /// Property symbol for the window state property
        /// </summary>
        public static readonly PropertySymbol WindowStateSymbol =
        ExposePropertySymbol<PanelExecutionWindowModel>(nameof(WindowState), SMWindowState.Normal);

        /// <summary>
        /// Property symbol for the top property when the window is manually positioned.
        /// </summary>
        public static readonly PropertySymbol ManualTopSymbol =
        ExposePropertySymbol<PanelExecutionWindowModel>(nameof(ManualTop), default(double));

        /// <summary>
        /// Property symbol for the left property when the window is manually positioned.
        /// </summary>
        public static readonly PropertySymbol ManualLeftSymbol =
        ExposePropertySymbol<PanelExecutionWindowModel>(nameof(ManualLeft), default(double));

        /// <summary>
        /// Property symbol for the screen on which the window should be positioned.
        /// </summary>
        public static readonly PropertySymbol ScreenIndexSymbol =
        ExposePropertySymbol<PanelExecutionWindowModel>(nameof(ScreenIndex), -1);

        #region Xml names

        /// <summary>
        /// The Xml name of startup location property
        /// </summary>
        public const string StartupLocationName = nameof(StartupLocation);

        /// <summary>
        /// The Xml name of window state property
        /// </summary>
        public const string WindowStateName = nameof(WindowState);

        /// <summary>
        /// The Xml name of manual top property
        /// </summary>
        public const string ManualTopName = nameof(ManualTop);

        /// <summary>
        /// The Xml name of manual left property
        /// </summary>
        public const string ManualLeftName = nameof(ManualLeft);

        /// <summary>
        /// The Xml name of screen index property
        /// </summary>
        public const string ScreenIndexName = nameof(ScreenIndex);

        #endregion

        #endregion fields

        /// <summary>
        /// Constructor
        /// </summary>
        protected PanelExecutionWindowModel()
        {
            // Each event is given this model as its source, in the order closed, then closing.
            _events = new Lazy<List<IDiagramEvent>>(() => new List<IDiagramEvent>()
            {
                new ClosedDiagramEvent(this),
                new ClosingDiagramEvent(this),
            });
        }

        #region IProvideDiagramEvents Members

        /// <inheritdoc />
        public string EventSourceName => LocalizedStrings.PanelExecutionWindowEventSourceName;

        /// <inheritdoc />
        public IEnumerable<IDiagramEvent> DiagramEvents => _events.Value;

        /// <inheritdoc />
        public bool CanDescendantsProvideDiagramEvents => true;

        /// <inheritdoc />
        public bool IsDescendantEventSupported(IDiagramEvent diagramEvent) => true;

        #endregion

        /// <summary>
        /// Gets the Startup Location of the Window.
        /// </summary>
        public SMWindowStartupLocation StartupLocation
        {
            // Reading returns the symbol default when no immediate value is set; setting
            // overwrites any existing value.
            get { return ImmediateValueOrDefault<SMWindowStartupLocation>(StartupLocationSymbol); }
            set { SetOrReplaceImmediateValue(StartupLocationSymbol, value); }
        }

        /// <summary>
        /// Gets the WindowState of the Window.
        /// </summary>
        public SMWindowState WindowState
        {
            get { return ImmediateValueOrDefault<SMWindowState>(WindowStateSymbol); }
            set { SetOrReplaceImmediateValue(WindowStateSymbol, value); }
        }

        /// <summary>
        /// Gets the Top property of the window, used when the startup location is manual.
        /// </summary>
        public double ManualTop
        {
            get { return ImmediateValueOrDefault<double>(ManualTopSymbol); }
            set { SetOrReplaceImmediateValue(ManualTopSymbol, value); }
        }

        /// <summary>
        /// Gets the Left property of the window, used when the startup location is manual.
        /// </summary>
        public double ManualLeft
        {
            get { return ImmediateValueOrDefault<double>(ManualLeftSymbol); }
            set { SetOrReplaceImmediateValue(ManualLeftSymbol, value); }
        }

        /// <summary>
        /// Gets the ScreenIndex property of the window, used when the startup location is a manual.
        /// </summary>
        public int ScreenIndex
        {
            get { return ImmediateValueOrDefault<int>(ScreenIndexSymbol); }
            set { SetOrReplaceImmediateValue(ScreenIndexSymbol, value); }
        }

        /// <inheritdoc/>
        public override QueryResult<T> QueryService<T>()
        {
            // The execution window is never searchable: the found service, or a new default one,
            // has Searchable forced off.
            if(typeof(T) == typeof(ISearchable))
            {
                var searchableService = base.QueryService<ISearchable>().FirstOrDefault() ?? new DefaultSearchableService(this);
                searchableService.Searchable = false;
                // The cast succeeds because T is known here to be ISearchable.
                return new QueryResult<T>(searchableService as T);
            }

            return base.QueryService<T>();
        }

        /// <inheritdoc />
        [XmlParserFactoryMethod(ElementName, DataNamespace)]
        public static PanelExecutionWindowModel Create(IElementCreateInfo info)
        {
            PanelExecutionWindowModel panelExecutionWindowModel = new PanelExecutionWindowModel();
            panelExecutionWindowModel.Initialize(info);
            return panelExecutionWindowModel;
        }

        #region Persistence

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, DataNamespace);

        #endregion
    }
}
