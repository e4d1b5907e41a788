using System;
using System.Text;
using NationalInstruments.Restricted.SystemConfiguration;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SystemConfiguration
{
    /// <summary>
    /// this class is used to track the software feeds on a target machine.
    /// </summary>
    public class SoftwareFeedManager
    {
        // Reference to the owning SystemConfiguration object
        private SystemConfiguration _session;
        // Reference to the native handle held by SystemConfiguration object.
        private readonly SessionHandle _sessionHandle;

        internal SoftwareFeedManager(SystemConfiguration session)
        {
            this._session = session;
            this._sessionHandle = session.SessionHandle;
        }

        /// <summary>
        /// Returns an IEnumerable of SoftwareFeed describing all the software feeds
        /// on the target machine.
        /// </summary>
        public IEnumerable<SoftwareFeed> SoftwareFeeds
        {
            get
            {
                this._session.ThrowExceptionIfDisposed();

                int result = NativeMethods.NISysCfgGetSoftwareFeeds(this._sessionHandle, out SoftwareFeedEnumeratorHandle enumeratorHandle);
                ExceptionBuilder.CheckErrorAndThrow(result, this._sessionHandle);
                try
                {
                    ExceptionBuilder.CheckErrorAndThrow(NativeMethods.NISysCfgResetEnumeratorGetCount(enumeratorHandle, out uint objectCount));
                    return Enumerable.Range(0, (int)objectCount).Select(x => this.CreateNextFeedFromEnumHandle(enumeratorHandle)).ToList();
                }
                finally
                {
                    enumeratorHandle.Dispose();
                }
            }
        }

        /// <summary>
        /// This method adds a software fee to the target. The software feed will be enabled, and will not be trusted.
        /// </summary>
        /// <param name="feedName">The name identifying the feed.</param>
        /// <param name="uri">The URI, local path or UNC path where the feed resides.</param>
        public void AddSoftwareFeed(string feedName, string uri)
        {
            this.AddSoftwareFeed(feedName, uri, true, false);
        }

        /// <summary>
        /// This method adds a software fee to the target.
        /// </summary>
        /// <param name="feedName">The name identifying the feed.</param>
        /// <param name="uri">The URI, local path or UNC path where the feed resides.</param>
        /// <param name="enabled">Whether or not the feed is enabled.</param>
        /// <param name="trusted">Whether or not the feed is trusted.</param>
        public void AddSoftwareFeed(string feedName, string uri, bool enabled, bool trusted)
        {
            this._session.ThrowExceptionIfDisposed();

            int result = NativeMethods.NISysCfgAddSoftwareFeed(this._sessionHandle, feedName, uri, enabled, trusted);
            ExceptionBuilder.CheckErrorAndThrow(result, this._sessionHandle);
        }

        /// <summary>
        /// This method updates the feedname of an existing software feed.
        /// </summary>
        /// <param name="feedName">The name identifying the feed.</param>
        /// <param name="newFeedName">The new name identifying the feed.</param>
        public void SetFeedName(string feedName, string newFeedName)
        {
            if (newFeedName == null) { throw ExceptionBuilder.ArgumentNull("newFeedName"); }

            this.ModifySoftwareFeedCore(feedName, newFeedName, null, null, null);
        }

        /// <summary>
        /// This method updates the URI of an existing software feed.
        /// </summary>
        /// <param name="feedName">The name identifying the feed.</param>
        /// <param name="uri">The URI, local path or UNC path where the feed resides.</param>
        public void SetFeedUri(string feedName, string uri)
        {
            if (uri == null) { throw ExceptionBuilder.ArgumentNull("uri"); }

            this.ModifySoftwareFeedCore(feedName, null, uri, null, null);
        }

        /// <summary>
        /// This method updates the enabled property of a software feed.
        /// </summary>
        /// <param name="feedName">The name identifying the feed.</param>
        /// <param name="enabled">Whether or not the feed is enabled.</param>
        public void SetFeedEnabled(string feedName, bool enabled)
        {
            this.ModifySoftwareFeedCore(feedName, null, null, enabled, null);
        }

        /// <summary>
        /// This method updates the trusted property of a software feed.
        /// </summary>
        /// <param name="feedName">The name identifying the feed.</param>
        /// <param name="trusted">Whether or not the feed is trusted.</param>
        public void SetFeedTrusted(string feedName, bool trusted)
        {
            this.ModifySoftwareFeedCore(feedName, null, null, null, trusted);
        }

        /// <summary>
        /// Modifies a software feed on the target.
        /// </summary>
        /// <param name="feedName">The name identifying the feed.</param>
        /// <param name="newFeedName">The new name identifying the feed.</param>
        /// <param name="uri">The URI, local path or UNC path where the feed resides.</param>
        /// <param name="enabled">Whether or not the feed is enabled.</param>
        /// <param name="trusted">Whether or not the feed is trusted.</param>
        public void ModifySoftwareFeed(string feedName, string newFeedName, string uri, bool enabled, bool trusted)
        {
            this.ModifySoftwareFeedCore(feedName, newFeedName, uri, enabled, trusted);
        }

        /// <summary>
        /// Removes a software feed from the target.
        /// </summary>
        /// <param name="feedName">The name identifying the feed.</param>
        public void RemoveSoftwareFeed(string feedName)
        {
            this._session.ThrowExceptionIfDisposed();

            int result = NativeMethods.NISysCfgRemoveSoftwareFeed(this._sessionHandle, feedName);
            ExceptionBuilder.CheckErrorAndThrow(result, this._sessionHandle);
        }

        private SoftwareFeed CreateNextFeedFromEnumHandle(SoftwareFeedEnumeratorHandle enumeratorHandle)
        {
            StringBuilder feedName = new StringBuilder(NativeMethods.MaxStaticStringLengthBytes);
            StringBuilder uri = new StringBuilder(NativeMethods.MaxStaticStringLengthBytes);
            int result = NativeMethods.NISysCfgNextSoftwareFeed(enumeratorHandle, feedName, uri, out bool enabled, out bool trusted);
            ExceptionBuilder.CheckErrorAndThrow(result);
            return new SoftwareFeed(feedName.ToString(), uri.ToString(), enabled, trusted);
        }

        private void ModifySoftwareFeedCore(string feedName, string newFeedName, string uri, bool? enabled, bool? trusted)
        {
            this._session.ThrowExceptionIfDisposed();

            // NOTE: If any of the values is not being updated, its current value is looked up from the existing feed.
            SoftwareFeed currentFeed = null;
            if (uri == null || enabled == null || trusted == null)
            {
                currentFeed = this.SoftwareFeeds.FirstOrDefault(x => x.Name == feedName);
                if (currentFeed == null)
                {
                    ExceptionBuilder.CheckErrorAndThrow(-2147220383, this._sessionHandle);
                    return;
                }
            }

            int result = NativeMethods.NISysCfgModifySoftwareFeed(this._sessionHandle, feedName, newFeedName, uri ?? currentFeed.Uri, enabled ?? currentFeed.IsEnabled, trusted ?? currentFeed.IsTrusted);
            ExceptionBuilder.CheckErrorAndThrow(result, this._sessionHandle);
        }
    }
}
