/*
 * Bundles the request, identifiers and cache expiration settings that a state broker needs to find
 * or create a control's state table. Instances come only from CreateContext for page requests or
 * CreateHandlerContext for handler requests, and they never change afterwards. GetContext recovers
 * one from an arbitrary object.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Security.Permissions;

namespace NationalInstruments.Restricted
{
	/// <include file='Restricted/Doc/Source.xml' path='doc/StateManagementContext/class/*' />
    [StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
    [EditorBrowsable(EditorBrowsableState.Never)]
	public class StateManagementContext
	{
		#region Private Member Variables

		private HttpContext m_httpContext;
		private string m_controlId;
		private string m_stateId;
        private NationalInstruments.UI.CacheExpirationMode m_cacheExpirationMode;
		private TimeSpan m_cacheExpiration;
		/// <summary>
		/// True only for contexts from CreateHandlerContext; brokers then read existing state but
		/// never create it.
		/// </summary>
		private bool m_isHandlerContext;

		#endregion

		#region Construction

		/// <summary>
		/// Private, so that every instance comes from one of the two factory methods below.
		/// </summary>
		private StateManagementContext(HttpContext httpContext, string controlId, string stateId, NationalInstruments.UI.CacheExpirationMode expirationMode, TimeSpan expiration, bool isHandlerContext)
		{
			m_httpContext = httpContext;
			m_controlId = controlId;
			m_stateId = stateId;
			m_cacheExpirationMode = expirationMode;
			m_cacheExpiration = expiration;
			m_isHandlerContext = isHandlerContext;
		}
		/// <summary>
		/// Page-request contexts may create state, which is stored with the given expiration mode
		/// and duration.
		/// </summary>
		public static StateManagementContext CreateContext(HttpContext httpContext, string controlId, string stateId, NationalInstruments.UI.CacheExpirationMode expirationMode, TimeSpan expiration)
		{
			return new StateManagementContext(httpContext, controlId, stateId, expirationMode, expiration, false);
		}

		/// <summary>
		/// Handler contexts carry no control ID, and their expiration settings are fixed values
		/// that the brokers never use, because they never store a table for a handler context.
		/// </summary>
		public static StateManagementContext CreateHandlerContext(HttpContext httpContext, string stateId)
		{
            return new StateManagementContext(httpContext, string.Empty, stateId, NationalInstruments.UI.CacheExpirationMode.Absolute, TimeSpan.Zero, true);
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Accepts either a context itself or an IServiceProvider that can supply one; null,
		/// unrelated objects and providers that return no context all yield null.
		/// </summary>
		public static StateManagementContext GetContext(object context)
		{
			StateManagementContext smContext = null;
			if (context is StateManagementContext)
				smContext = (StateManagementContext)context;
			else if (context is IServiceProvider)
				smContext = ((IServiceProvider)context).GetService(typeof(StateManagementContext)) as StateManagementContext;
			return smContext;
		}

		#endregion

		#region Public Properties

		public HttpContext HttpContext
		{
			get { return m_httpContext; }
		}

		public string ControlId
		{
			get { return m_controlId; }
		}

		public string StateId
		{
			get { return m_stateId; }
		}

        public NationalInstruments.UI.CacheExpirationMode CacheExpirationMode
		{
			get { return m_cacheExpirationMode; }
		}

		public TimeSpan CacheExpiration
		{
			get { return m_cacheExpiration; }
		}

		public bool IsHandlerContext
		{
			get { return m_isHandlerContext; }
		}

		#endregion
	}
}
