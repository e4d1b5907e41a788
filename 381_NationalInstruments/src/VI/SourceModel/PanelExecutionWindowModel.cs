using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.LabVIEW.VI.Resources;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// This is the model for the panel execution window.
    /// </summary>
    public class PanelExecutionWindowModel : Content, IProvideDiagramEvents
    {
        #region static members

        /// <summary>
        /// Shared by the parser registration and XmlElementName, so saved files and loading use the
        /// same element name.
        /// </summary>
        private const string ElementName = "PanelExecutionWindow";
        #endregion static members

        private List<IDiagramEvent> _events;

        /// <summary>
        /// The XML parser calls this factory when it meets a PanelExecutionWindow element in the
        /// LabVIEW namespace. Init must run before the instance is used.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, XmlConstants.NationalInstrumentsLabVIEWNamespace)]
        public static PanelExecutionWindowModel Create(IElementCreateInfo info)
        {
            var retval = new PanelExecutionWindowModel();
            retval.Init(info);
            return retval;
        }

        #region Element members

        /// <summary>
        /// Xml Element Name for this element
        /// </summary>
        public override XName XmlElementName
            => XName.Get(ElementName, XmlConstants.NationalInstrumentsLabVIEWNamespace);

        #endregion

        #region IProvideDiagramEvents members

        /// <summary>
        /// Name of the panel execution window.
        /// Returned as the eventSourceName attribute of the diagram_event element.
        /// Required, Non null.
        /// </summary>
        public string EventSourceName
            => LocalizedStrings.PanelExecutionWindowEventSourceName;

        /// <summary>
        /// Gets the events available for this element.
        /// Required to be valid and stable.
        /// Used by the Dynamic Event System as the source of event information.
        /// Required, Non null.
        /// </summary>
        public IEnumerable<IDiagramEvent> DiagramEvents
        {
            get
            {
                if (_events == null)
                {
                    lock (_setupEventLock)
                    {
                        // The event list is built once, on first access, and the same instance is
                        // returned afterwards, since the events must stay stable. It always
                        // contains closed and closing events bound to this window.
                        if (_events == null)
                        {
                            _events = new List<IDiagramEvent> {new ClosedDiagramEvent(this), new ClosingDiagramEvent(this)};
                        }
                    }
                }
                return _events;
            }
        }

        /// <summary>
        /// Flag to indicate if this element can produce events on behalf of its children.
        /// If true the Dynamic Event System will ask child objects to produce events.
        /// Required, Non null.
        /// </summary>
        public bool CanDescendantsProvideDiagramEvents => true;

        #endregion

        #region IGetElementOverride members
        /// <summary>
        /// Queries the service given a descriptor of the service
        /// </summary>
        /// <typeparam name="T">service type descriptor</typeparam>
        /// <returns>service requested</returns>
        public override QueryResult<T> QueryService<T>()
        {
            // Hide the panel execution window from search
            if (typeof(T) == typeof(ISearchable))
            {
                ISearchable searchableService = base.QueryService<ISearchable>().FirstOrDefault();

                if (searchableService == null)
                {
                    // A default service is created when the base provides none, so an ISearchable
                    // query still returns a usable result.
                    searchableService = new DefaultSearchableService(this);
                }
                // Whether the search service comes from the base or is created here, it is marked
                // not searchable before it is returned, so this window never shows in search.
                searchableService.Searchable = false;
                return new QueryResult<T>(searchableService as T);
            }

            // Every service other than ISearchable is left to the base implementation.
            return base.QueryService<T>();
        }
        #endregion IGetElementOverride members

        /// <summary>
        /// Guards creation of the event list in DiagramEvents.
        /// </summary>
        private readonly object _setupEventLock = new object();
    }
}
