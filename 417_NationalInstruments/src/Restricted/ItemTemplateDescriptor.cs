using System;

namespace NationalInstruments.Restricted
{
    /// <summary>
    /// Describes relevant information about object's status as an item template.
    /// </summary>
    [System.Security.Permissions.StrongNameIdentityPermissionAttribute(System.Security.Permissions.SecurityAction.InheritanceDemand, PublicKey="00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class ItemTemplateDescriptor
    {
        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="isItemTemplate">
        /// If <c>true</c> the created object is an item template, otherwise it is
        /// not an item template.
        /// </param>
        public ItemTemplateDescriptor(bool isItemTemplate)
        {
            // The flag is fixed at construction; there is no setter, so a descriptor never changes
            // its answer after it is handed out.
            this.m_isItemTemplate = isItemTemplate;
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Tells if this object describes an item template or not.
        /// </summary>
        public bool IsItemTemplate
        {
            get { return m_isItemTemplate; }
        }

        /// <summary>
        /// Returns <c>true</c> if the object provides an ItemTemplateDescriptor
        /// that marks it as an item template, otherwise <c>false</c>.
        /// </summary>
        /// <param name="obj">Object to test</param>
        public static bool IsItemTemplateObject(object obj)
        {
            // Objects that supply no descriptor count as not being item templates, so a null or
            // non-provider object yields false rather than throwing.
            bool result = false;
            ItemTemplateDescriptor descr = GetDescriptor(obj);
            if (descr != null)
            {
                result = descr.IsItemTemplate;
            }

            return result;
        }

        /// <summary>
        /// Gets the ItemTemplateDescriptor from the specified object.
        /// </summary>
        /// <param name="obj">Object to get the ItemTemplateDescriptor from.</param>
        public static ItemTemplateDescriptor GetDescriptor(object obj)
        {
            ItemTemplateDescriptor result = null;
            // Only objects that implement IServiceProvider can carry a descriptor; anything else,
            // including null, falls through to a null result.
            IServiceProvider p = obj as IServiceProvider;
            if (p != null)
            {
                // The "as" cast turns a service of the wrong type into null instead of an
                // exception.
                result = p.GetService(typeof(ItemTemplateDescriptor)) as ItemTemplateDescriptor;
            }

            return result;
        }
        #endregion

        #region Private data

        private bool m_isItemTemplate;

        #endregion
    }
}
