/*
 * Supplies per-control state tables that live either in the ASP.NET application cache or in the
 * session, through two shared broker instances or a broker looked up by name with FromName.
 * Callers pass a raw object to GetStateObjectForContext, which resolves it to a
 * StateManagementContext and hands it to the concrete broker's GetStateObject. Each broker keys
 * its store by the context's StateId and returns the Hashtable found there. For a context that is
 * not a handler context it creates and stores a new table when none exists, while a handler
 * context only reads and gets null when nothing is stored.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Security.Permissions;
using System.Web;
using System.Web.Caching;

namespace NationalInstruments.Restricted
{
	/// <include file='Restricted/Doc/Source.xml' path='doc/StateManagementBroker/class/*' />
    [StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
    [EditorBrowsable(EditorBrowsableState.Never)]
	public abstract class StateManagementBroker
	{
		/// <summary>
		/// Keeps state in HttpContext.Cache and applies the context's expiration mode whenever it
		/// stores a table.
		/// </summary>
		private class ServerCacheManagementBroker : StateManagementBroker
		{
			public override string Name
			{
				get { return StateManagementBroker.ServerCacheName; }
			}

			/// <summary>
			/// Returns the cached table for StateId; a cache entry of any other type counts as
			/// missing, because the as cast yields null for it.
			/// </summary>
			public override Hashtable GetStateObject(StateManagementContext context)
			{
				Hashtable stateHashtable = null;
				if (context != null && context.HttpContext != null && context.HttpContext.Cache != null)
				{
                    object obj = context.HttpContext.Cache[context.StateId];
					if (obj != null)
						stateHashtable = obj as Hashtable;
				}
				// Handler contexts never create or refresh entries, so they see only tables that a
				// page request already stored.
				if (!context.IsHandlerContext)
				{
					if (stateHashtable == null)
					{
						stateHashtable = new Hashtable();
						// These defaults are passed unchanged when the mode matches neither case
						// below.
						DateTime absoluteExpiration = System.DateTime.MinValue;
                        TimeSpan slidingExpiration = System.TimeSpan.Zero;
						switch (context.CacheExpirationMode)
						{
                            case NationalInstruments.UI.CacheExpirationMode.Absolute:
								// Absolute mode fixes the end time from now: with a 20 minute
								// expiration, a table created at time T is dropped at T plus 20
								// minutes.
								absoluteExpiration = System.DateTime.Now + context.CacheExpiration;
								slidingExpiration = System.Web.Caching.Cache.NoSlidingExpiration;
								break;
                            case NationalInstruments.UI.CacheExpirationMode.Sliding:
								// Sliding mode lets the cache extend the entry's lifetime by the
								// expiration on each access.
								absoluteExpiration = System.Web.Caching.Cache.NoAbsoluteExpiration;
								slidingExpiration = context.CacheExpiration;
								break;
						}
                        InsertCacheItem(context.HttpContext.Cache, context.StateId, stateHashtable, absoluteExpiration, slidingExpiration);
					}
                    else if (context.CacheExpirationMode == NationalInstruments.UI.CacheExpirationMode.Absolute)
                    {
                        // An existing table in absolute mode is reinserted with a fresh end time,
                        // so each non-handler access restarts the window: with 20 minutes, an
                        // access at T plus 15 minutes moves the end from T plus 20 to T plus 35
                        // minutes.
                        System.DateTime absoluteExpiration = System.DateTime.Now + context.CacheExpiration;
                        InsertCacheItem(context.HttpContext.Cache, context.StateId, stateHashtable, absoluteExpiration, System.TimeSpan.Zero);
                    }
				}
				return stateHashtable;
			}

            private static void InsertCacheItem(System.Web.Caching.Cache cache, string key, Hashtable state, DateTime absoluteExpiration, TimeSpan slidingExpiration)
            {
                // High priority makes the cache less likely to evict state under memory pressure;
                // no dependency or removal callback is attached.
                cache.Insert(key, state, null, absoluteExpiration, slidingExpiration, System.Web.Caching.CacheItemPriority.High, null);
            }
        }

		/// <summary>
		/// Keeps state in the ASP.NET session, so each table belongs to one user's session and
		/// lasts as long as that session does.
		/// </summary>
		private class SessionStateManagementBroker : StateManagementBroker
		{
			public override string Name
			{
				get { return StateManagementBroker.SessionStateName; }
			}

			public override Hashtable GetStateObject(StateManagementContext context)
			{
				Hashtable stateHashtable = null;
				if (context != null && context.HttpContext != null && context.HttpContext.Session != null)
				{
					object obj = context.HttpContext.Session[context.StateId];
					if (obj != null)
						stateHashtable = obj as Hashtable;
				}
				// Unlike the cache broker, an existing session table is returned as is, and no
				// expiration is applied here.
				if (stateHashtable == null && !context.IsHandlerContext)
				{
					stateHashtable = new Hashtable();
					// When a session is available, writes the new table into it right away, so
					// later requests in the same session receive this same instance.
					if (context.HttpContext.Session != null)
						context.HttpContext.Session[context.StateId] = stateHashtable;
				}
				return stateHashtable;
			}
		}

        #region Private Member Variables

        private const string ServerCacheName = "ServerCache";
        private const string SessionStateName = "SessionState";

        #endregion

        #region Construction

        /// <summary>
        /// Brokers hold no per-instance state, so these two instances are shared by all callers.
        /// </summary>
        public static readonly StateManagementBroker ServerCache = new ServerCacheManagementBroker();
        public static readonly StateManagementBroker SessionState = new SessionStateManagementBroker();

        #endregion

        #region Static Methods

        /// <summary>
        /// Matches the name case-insensitively under the current culture, so "servercache" selects
        /// ServerCache; any other name, including null, yields null.
        /// </summary>
        public static StateManagementBroker FromName(string name)
		{
			StateManagementBroker broker = null;
            if (string.Compare(name, ServerCacheName, true, System.Globalization.CultureInfo.CurrentCulture) == 0)
				broker = StateManagementBroker.ServerCache;
            else if (string.Compare(name, SessionStateName, true, System.Globalization.CultureInfo.CurrentCulture) == 0)
				broker = StateManagementBroker.SessionState;
			return broker;
		}

		#endregion

        #region Public Methods

        /// <summary>
        /// Returns null without calling GetStateObject when the object is neither a
        /// StateManagementContext nor a service provider that supplies one.
        /// </summary>
        public Hashtable GetStateObjectForContext(object context)
        {
            Hashtable hashtable = null;
            StateManagementContext smContext = StateManagementContext.GetContext(context);
            if (smContext != null)
                hashtable = GetStateObject(smContext);
            return hashtable;
        }

        #endregion

        #region Extensibility

        public abstract string Name { get; }

		/// <summary>
		/// Implementations return the table stored under context.StateId, or null when none exists
		/// and the context may not create one.
		/// </summary>
		public abstract Hashtable GetStateObject(StateManagementContext context);

        #endregion
    }
}
