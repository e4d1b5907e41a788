using System;
using System.Collections;
using System.Web;
using System.Web.Caching;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// The broker is responsible for managing state objects that live on the web server.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	[System.Security.Permissions.StrongNameIdentityPermission(System.Security.Permissions.SecurityAction.InheritanceDemand, PublicKey="00240000048000009400000006020000002400005253413100040000010001003300e3b6e53c2622ef3c5fde7236accaa9e8c5822414a8ecceff394f62385c7127ab095742b0c800d37f6a83bedf5326e161b4bd5a01034663195410c6bdf9ae6cc9f4dcb119964e7f60bd0f885fbdb99b71f8e3f54fbe1b78d45822cad8fee6db73e75b1e3d9083bfaad701a28ba849854c1944f3b788835ff4a8010138a5b1")]
    public abstract partial class StateManagementBroker
	{
		private class ServerCacheBroker : StateManagementBroker
		{
			/// <include file='DocInclude.xml' path='docs/property[@name="doc_name"]/*'/>
			public override string Name
			{
				get
				{
					return "ServerCache";
				}
			}

			public override Hashtable GetStateObject(StateManagementContext stateManagementContext)
			{
				Hashtable hashtable = null;

				// If the context is valid then the cache should be as well.
				if (stateManagementContext != null && stateManagementContext.HttpContext != null && stateManagementContext.HttpContext.Cache != null)
				{
					object o = stateManagementContext.HttpContext.Cache[stateManagementContext.StateId];
					if (o != null)
					{
						hashtable = o as Hashtable;
					}
				}

				// Handler requests only read state and never create or refresh the cache entry, so
				// they can receive null.
				if (!stateManagementContext.IsHandlerContext)
				{
					// If for some reason the hashtable has been removed from
					// the cache before its expiration mode runs out then
					// reinsert it. We should still use the coorect state ID
					if (hashtable == null)
					{
						hashtable = new Hashtable();

						// Default the absolue and sliding values, depending on our
						// expiration mode will they get used or not.

						DateTime absoluteExpirationTime = DateTime.MinValue;
						TimeSpan slidingExpirationTime = TimeSpan.Zero;
						switch (stateManagementContext.CacheExpirationMode)
						{
							case UI.CacheExpirationMode.Absolute:
								// Absolute expiration counts from this moment; sliding expiration
								// restarts on each access. Any other mode keeps the MinValue and
								// Zero defaults.
								absoluteExpirationTime = DateTime.Now + stateManagementContext.CacheExpiration;
								slidingExpirationTime = Cache.NoSlidingExpiration;
								break;
							case UI.CacheExpirationMode.Sliding:
								absoluteExpirationTime = Cache.NoAbsoluteExpiration;
								slidingExpirationTime = stateManagementContext.CacheExpiration;
								break;
						}

						Insert(stateManagementContext.HttpContext.Cache, stateManagementContext.StateId, hashtable, absoluteExpirationTime, slidingExpirationTime);
					}
						// If this is an absolute expiration then set it so that the context
						// has the correct expiration time. No need to modify the cache
						// itself because the object is hanging around
					else if (stateManagementContext.CacheExpirationMode == UI.CacheExpirationMode.Absolute)
					{
						// Reinserting with a new absolute time pushes the expiry forward on every
						// page request, so an active state stays in the cache.
						DateTime absoluteExpirationTime = DateTime.Now + stateManagementContext.CacheExpiration;
						Insert(stateManagementContext.HttpContext.Cache, stateManagementContext.StateId, hashtable, absoluteExpirationTime, TimeSpan.Zero);
					}
				}

				return hashtable;
			}

			private static void Insert(Cache cache, string stateId, Hashtable hashtable, DateTime absoluteExpirationTime, TimeSpan slidingExpirationTime)
			{
				// High priority makes the cache less likely to evict state under memory pressure,
				// and no removal callback is registered.
				cache.Insert(stateId, hashtable, null, absoluteExpirationTime, slidingExpirationTime, CacheItemPriority.High, (CacheItemRemovedCallback)null);
			}
		}

		private class SessionStateBroker : StateManagementBroker
		{
			/// <include file='DocInclude.xml' path='docs/property[@name="doc_name"]/*'/>
			public override string Name
			{
				get
				{
					return "SessionState";
				}
			}

			public override Hashtable GetStateObject(StateManagementContext stateManagementContext)
			{
				Hashtable hashtable = null;

				// If the context is valid then the HttpContext's session object should be as well.
				if (stateManagementContext != null && stateManagementContext.HttpContext != null && stateManagementContext.HttpContext.Session != null)
				{
					object o = stateManagementContext.HttpContext.Session[stateManagementContext.StateId];
					if (o != null)
					{
						hashtable = o as Hashtable;
					}
				}

				// Unlike the cache broker, session entries have no expiry of their own here; they
				// live as long as the session does.
				if (hashtable == null && !stateManagementContext.IsHandlerContext)
				{
					hashtable = new Hashtable();
					if (stateManagementContext.HttpContext.Session != null)
					{
						stateManagementContext.HttpContext.Session[stateManagementContext.StateId] = hashtable;
					}
				}

				return hashtable;
			}
		}
	}
}
