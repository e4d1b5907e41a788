using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Threading;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.Web.RalmeMex;
using NationalInstruments.Web.RalmeMex.Links;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Link service that downloads links from a service
    /// </summary>
    public class LinkServiceLinkProvider
        :
        IProvideLinks,
        IPartImportsSatisfiedNotification
    {
        private Dictionary<string, Uri> _links;
        private LinkServiceClient _linkClient;

        /// <summary>
        /// Gets or sets the composition host.
        /// </summary>
        /// <value>The host.</value>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Gets or sets the state of the web service.
        /// </summary>
        /// <value>The state of the service.</value>
        [Import(AllowDefault = true)]
        public ServiceState ServiceState { get; set; }

        #region IPartImportsSatisfiedNotification Members

        /// <summary>
        /// Called when imports have been satisfied by the Composition Container.
        /// </summary>
        public void OnImportsSatisfied()
        {
            // ServiceState allows a default, so the client may be built with null when no service
            // state is exported.
            _linkClient = new LinkServiceClient(this.ServiceState);
        }

        #endregion

	    #region Public Methods

        /// <summary>
        /// Occurs when the links have been updated.
        /// </summary>
        public event EventHandler LinksUpdated;

        /// <summary>
        /// Gets a value indicating whether this instance has successfully obtained 
        /// the links data
        /// </summary>
        /// <value>
        /// <c>true</c> if links data available; otherwise, <c>false</c>.
        /// </value>
	    public bool LinksAvailable
        {
	        get
	        {
	            // Stays false until a load succeeds; a failed load never resets links that were
	            // fetched earlier.
	            return _links != null;
	        }
	    }

        /// <summary>
        /// Gets the link.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>The URI matching the given key; otherwise, null</returns>
        public Uri GetLink(string key)
        {
            // Returns null both before links have loaded and for keys the service did not provide.
            if (_links != null && _links.ContainsKey(key))
            {
                return _links[key];
            }

            return null;
        }

        /// <summary>
        /// Gets the help link.
        /// </summary>
        /// <value>The help link.</value>
	    public Uri HelpLink
	    {
	        get
	        {
	            // Fixed key looked up in the downloaded link table; this is null until the links
	            // load.
	            return this.GetLink("uibuilder-2010-online-help");
	        }
	    }

	    #endregion

        /// <summary>
        /// Raises the LinksUpdated event when the links are ready.
        /// </summary>
        /// <param name="args">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected virtual void OnLinksUpdated(EventArgs args)
		{
            // The event is raised through the host dispatcher, so handlers run on the UI thread
            // whatever thread the service callback uses.
            if (LinksUpdated != null)
            {
                Host.Dispatcher.BeginInvoke(NationalInstruments.Core.PlatformDispatcherPriority.Normal, () => true, () => LinksUpdated(this, args));
            }
		}

        /// <summary>
        /// Loads links from a service.
        /// </summary>
        /// <param name="dispatcher">The current dispatcher</param>
        /// <param name="onComplete">The function to call once links are ready</param>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#", Justification = "TODO")]
        public void LoadLinks(Dispatcher dispatcher, Action<bool> onComplete)
        {
            // The callback passes true only when there was no error; on error the earlier links,
            // or null, are kept and LinksUpdated is not raised.
            _linkClient.GetLinks("links.xml", dispatcher, new ServiceComplete<Dictionary<string, Uri>>((result, error) =>
            {
                if (error == null)
                {
                    _links = result;
                    OnLinksUpdated(EventArgs.Empty);
                }

                // onComplete is optional and is called on both success and failure.
                if (onComplete != null)
                {
                    onComplete(error == null);
                }
            }));
        }
    }
}
