/*
 * Describes whether an object stands in for an item of a collection, and records the owner ID,
 * collection name and index that identify that item. Objects publish a descriptor through
 * IServiceProvider, and GetDescriptor and IsVirtualProxyObject read it back from any object. The
 * fields are set only in the constructors, so a descriptor does not change once built. None
 * represents an object that is not a virtual proxy.
 */
using System;
using System.ComponentModel;
using System.Security.Permissions;

namespace NationalInstruments.Restricted
{
    /// <include file='Restricted/Doc/Source.xml' path='doc/VirtualProxyDescriptor/class/*' />
    [StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class VirtualProxyDescriptor
    {
        #region Private Fields

        /// <summary>
        /// Set true by both public constructors and false only by the protected one, which None and
        /// derived types use.
        /// </summary>
        private bool m_isVirtualProxy;
        private string m_ownerId;
        private string m_collectionName;
        private int m_index;

		private const string NoOwnerId = "";
		private const string NoCollectionName = "";
		private const int NoIndex = 0;

        #endregion

        #region Construction

        /// <include file='Restricted/Doc/Source.xml' path='doc/VirtualProxyDescriptor.VirtualProxyDescriptor/*' />
        protected VirtualProxyDescriptor()
        {
            // Marks a non-proxy descriptor, and the other fields get the No* constants.
            m_isVirtualProxy = false;
			m_ownerId = VirtualProxyDescriptor.NoOwnerId;
			m_collectionName = VirtualProxyDescriptor.NoCollectionName;
			m_index = VirtualProxyDescriptor.NoIndex;
        }

        /// <include file='Restricted/Doc/Source.xml' path='doc/VirtualProxyDescriptor.VirtualProxyDescriptor/*' />
        public VirtualProxyDescriptor(string collectionName, int index) : this(VirtualProxyDescriptor.NoOwnerId, collectionName, index)
        {
        }

        /// <include file='Restricted/Doc/Source.xml' path='doc/VirtualProxyDescriptor.VirtualProxyDescriptor/*' />
        public VirtualProxyDescriptor(string ownerId, string collectionName, int index)
        {
            // Any descriptor built here counts as a proxy whatever the arguments, so even one with
            // the same field values as None is told apart by IsVirtualProxy alone.
            m_isVirtualProxy = true;
            // Arguments are stored as given, with no null or range checks.
            m_ownerId = ownerId;
            m_collectionName = collectionName;
            m_index = index;
        }

        #endregion

        #region Readonly Static Variables

		/// <include file='Restricted/Doc/Source.xml' path='doc/VirtualProxyDescriptor.None/*' />
        public static readonly VirtualProxyDescriptor None = new VirtualProxyDescriptor();

        #endregion

        #region Public Properties

		/// <include file='Restricted/Doc/Source.xml' path='doc/VirtualProxyDescriptor.IsVirtualProxy/*' />
        public bool IsVirtualProxy
        {
            get { return m_isVirtualProxy; }
        }

		/// <include file='Restricted/Doc/Source.xml' path='doc/VirtualProxyDescriptor.OwnerId/*' />
        public string OwnerId
        {
            get { return m_ownerId; }
        }

		/// <include file='Restricted/Doc/Source.xml' path='doc/VirtualProxyDescriptor.CollectionName/*' />
		public string CollectionName
        {
            get { return m_collectionName; }
        }

		/// <include file='Restricted/Doc/Source.xml' path='doc/VirtualProxyDescriptor.Index/*' />
        public int Index
        {
            get { return m_index; }
        }

        #endregion

        #region Public Methods

        /// <include file='Restricted/Doc/Source.xml' path='doc/VirtualProxyDescriptor.IsVirtualProxyObject/*' />
        public static bool IsVirtualProxyObject(object obj)
        {
            // An object without a descriptor counts as not being a virtual proxy.
            bool isVirtualProxy = false;
            VirtualProxyDescriptor descriptor = VirtualProxyDescriptor.GetDescriptor(obj);
            if (descriptor != null)
                isVirtualProxy = descriptor.IsVirtualProxy;
            return isVirtualProxy;
        }

        /// <include file='Restricted/Doc/Source.xml' path='doc/VirtualProxyDescriptor.GetDescriptor/*' />
        public static VirtualProxyDescriptor GetDescriptor(object obj)
        {
            // Yields null when obj is null or not a service provider, or when the provider returns
            // nothing or an object of another type.
            VirtualProxyDescriptor descriptor = null;
            IServiceProvider provider = obj as IServiceProvider;
            if (provider != null)
                descriptor = provider.GetService(typeof(VirtualProxyDescriptor)) as VirtualProxyDescriptor;
            return descriptor;
        }

        #endregion
    }
}
