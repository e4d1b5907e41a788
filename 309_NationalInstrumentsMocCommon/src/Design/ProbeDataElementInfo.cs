using NationalInstruments.Composition;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Controls;
using NationalInstruments.Core;

using NationalInstruments.Resources;
using DataManagementStrings = NationalInstruments.PlatformFramework.Resources.LocalizedStrings;
using NationalInstruments.Linking;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Provides <see cref="IDataElementInfo" /> for a passed in <see cref="ProbeViewModel" />.
    /// </summary>
    internal sealed class ProbeDataElementInfo : IDataElementInfo, IDataElementNameControlProvider, IDataDisplayFormatProvider
    {
        private readonly ProbeViewModel _probeViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProbeDataElementInfo"/> class.
        /// </summary>
        /// <param name="probeViewModel">Probe ViewModel</param>
        public ProbeDataElementInfo(ProbeViewModel probeViewModel)
        {
            _probeViewModel = probeViewModel;
        }

        /// <summary>
        /// Queries the service.
        /// </summary>
        /// <typeparam name="T">Service type to query for</typeparam>
        /// <returns>Query result</returns>
        public QueryResult<T> QueryService<T>()
            where T : class
        {
            // NOTE: Any services defined here need to go through lazy ViewModel exposure because of problems caused by
            //       eager loading in cases where the ViewModel hasn't been loaded yet.
            //       Specifically: The ViewModel needs to be loaded for the MocPageDataModel to find the Probe, but MocPageDataModel already instantiated.
            if (typeof(T) == typeof(Probe))
            {
                // Probe and Element are resolved from the view model on each call rather than
                // cached, so the query sees whatever the view model holds at that moment.
                return new QueryResult<T>(_probeViewModel.Probe as T);
            }
            else if (typeof(T) == typeof(Element))
            {
                return new QueryResult<T>(_probeViewModel.AssociatedElement as T);
            }

            // Any other service type is answered by this object itself; the result holds null when
            // this class does not implement the requested type.
            return new QueryResult<T>(this as T);
        }

        /// <summary>
        /// Gets the name of the data element.
        /// </summary>
        /// <value>The data element name.</value>
        public string Name
        {
            get { return DataManagementStrings.CapturedProbeItemName; }
        }

        /// <inheritdoc />
        public ValriTor DataType
        {
            get { return _probeViewModel.DataType; }
        }

        /// <summary>
        /// Gets the display format.
        /// </summary>
        /// <value>The display format.</value>
        public DataDisplayFormat DisplayFormat
        {
            get { return _probeViewModel.DisplayFormat; }
        }

        /// <summary>
        /// Gets the scope of the data element.
        /// </summary>
        /// <value>The scope for this element</value>
        public IQualifiedScope Scope
        {
            // Null when the probe has no associated element, so callers must handle a missing
            // scope.
            get { return _probeViewModel.AssociatedElement?.ParentScope; }
        }

        /// <summary>
        /// Gets the source of the data element. May not be <c>null</c>.
        /// </summary>
        /// <value>The source.</value>
        public string Source
        {
            get { return DataManagementStrings.ProbeName; }
        }

        /// <summary>
        /// Gets the document type identifier.
        /// </summary>
        /// <returns>Nothing, as there is no document checking against the project containing the referenced probe.</returns>
        public string DocumentTypeIdentifier
        {
            // Empty rather than null because there is no document to check against the project
            // that holds the referenced probe.
            get { return string.Empty; }
        }

        /// <inheritdoc />
        public INameControlProviderProxy NameControlProviderProxy
        {
            get
            {
                Envoy envoy = null;

                Element element = _probeViewModel.AssociatedElement;
                // The read lock is taken only when an element exists; using on a null expression
                // is legal and disposes nothing.
                using (element?.AcquireModelReadLock())
                {
                    // The envoy lookup runs under the element's model read lock.
                    envoy = Envoy.GetEnvoy(element);
                }

                // With no element or no envoy, no name control proxy can be built, so null is
                // returned.
                if (envoy == null)
                {
                    return null;
                }

                return NameControlProviderHelper.GetOrCreateNameControlProviderProxy(envoy);
            }
        }
    }
}
