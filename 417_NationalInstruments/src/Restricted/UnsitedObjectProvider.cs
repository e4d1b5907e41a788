using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Security.Permissions;

namespace NationalInstruments.Restricted
{
    /// <summary>
    /// This class allows window creation helpers to set a site on window
    /// instances that are not regular components.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    [StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001003300e3b6e53c2622ef3c5fde7236accaa9e8c5822414a8ecceff394f62385c7127ab095742b0c800d37f6a83bedf5326e161b4bd5a01034663195410c6bdf9ae6cc9f4dcb119964e7f60bd0f885fbdb99b71f8e3f54fbe1b78d45822cad8fee6db73e75b1e3d9083bfaad701a28ba849854c1944f3b788835ff4a8010138a5b1")]
    public abstract class UnsitedObjectProvider
    {
        /// <summary>
        /// Gets the site controlling this component.
        /// </summary>
        public abstract ISite Site { get; }

        /// <summary>
        /// Returns whether the given object is an unsited object provider.
        /// </summary>
        public static bool IsUnsitedObjectProvider(object obj)
        {
            // Stays false unless the object is an IServiceProvider that yields an
            // UnsitedObjectProvider, so plain objects and null both report false.
            bool result = false;
            IServiceProvider serviceProvider = obj as IServiceProvider;
            if (serviceProvider != null)
            {
                UnsitedObjectProvider unsitedObjectProvider = 
                    serviceProvider.GetService(typeof(UnsitedObjectProvider)) as UnsitedObjectProvider;
                if (unsitedObjectProvider != null)
                {
                    // The provider decides; a subclass that overrides IsUnsitedObject to false
                    // makes its owner report as not unsited even though a provider exists.
                    result = unsitedObjectProvider.IsUnsitedObject;
                }
            }
            
            return result;
        }

        /// <summary>
        /// Returns the ISite associated with the given object, if one exists.
        /// </summary>
        public static ISite GetSite(object obj)
        {
            ISite site = null;

            // First, see if the object can give us a site.  This is the easiest situation.
            if (obj is IComponent)
            {
                // A component's own site wins; the provider route below is tried only when this
                // yields null.
                site = ((IComponent) obj).Site;
            }

            // If that didn't work, see if the object is an IServiceProvider with an underlying UnsitedObjectProvider.
            // This is a little more indirect.
            if (site == null && obj is IServiceProvider)
            {
                IServiceProvider sp = (IServiceProvider) obj;
                // Any service that is not an UnsitedObjectProvider is ignored, and null is
                // returned when neither route gives a site.
                UnsitedObjectProvider provider = sp.GetService(typeof (UnsitedObjectProvider)) as UnsitedObjectProvider;

                if (provider != null)
                {
                    site = provider.Site;
                }
            }

            return site;
        }

        /// <summary>
        /// Returns whether this UnsitedObjectProvider should actually impersonate an unsited object.
        /// </summary>
        public virtual bool IsUnsitedObject
        {
            // Defaults to true so a provider impersonates an unsited object unless a subclass opts
            // out.
            get {return true;}
        }
    }
}
