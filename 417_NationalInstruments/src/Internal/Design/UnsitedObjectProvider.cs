using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing.Design;


namespace NationalInstruments.Internal.Design
{
    using NationalInstruments.UI.Design;

    /// <summary>
    /// Subclasses are obtained from an object through IServiceProvider.GetService and supply a
    /// design site for objects that are not components.
    /// </summary>
    internal abstract class UnsitedObjectProvider
    {
        /// <summary>
        /// Ctor is protected, which provides the architecture.
        /// </summary>
        protected UnsitedObjectProvider()
        {
        }

        /// <summary>
        /// True if this is an unsited object, false otherwise.
        /// </summary>
        public virtual bool IsUnsitedObject
        {
            get
            {
                // Overrides can return false to opt out even when a provider is present.
                return true;
            }
        }

        public abstract ISite Site{get;}

        /// <summary>
        /// Get the ISite out of a component.
        /// </summary>
        public static ISite GetSite(object obj)
        {
            // Returns null when neither path yields a site, including for a null obj.
            ISite site = null;

            // normal case, this component is sited, just use it
            //
            if (obj is IComponent)
            {
                // A component's own site takes precedence over any provider.
                site = ((IComponent)obj).Site;
            }

            // if not sited, check to see if it is unsited,
            // and get the design site from the provider
            //
            if (site == null)
            {
                IServiceProvider sp = obj as IServiceProvider;
                if (sp != null)
                {
                    // A missing service or one of the wrong type gives null through "as", not an
                    // exception.
                    UnsitedObjectProvider unsittedObjProvider = sp.GetService(typeof(UnsitedObjectProvider)) as UnsitedObjectProvider;

                    if (unsittedObjProvider != null)
                    {
                        site = unsittedObjProvider.Site;
                    }

                }
            }

            return site;
        }

        public static bool IsUnsitedObjectProvider(Object obj)
        {
            // False for objects that are not service providers or that expose no provider.
            bool isUnsitedObject = false;

            IServiceProvider sp = obj as IServiceProvider;
            
            if (sp != null)
            {
                UnsitedObjectProvider unsittedObjProvider = sp.GetService(typeof(UnsitedObjectProvider)) as UnsitedObjectProvider;
                
                if (unsittedObjProvider != null)
                {
                    isUnsitedObject = unsittedObjProvider.IsUnsitedObject;
                }
            }

            return isUnsitedObject;
        }
        
    }
}
