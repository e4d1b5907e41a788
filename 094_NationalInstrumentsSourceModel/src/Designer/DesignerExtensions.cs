using System;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Provides extension methods for the model commonly used by the designer.
    /// </summary>
    public static class DesignerExtensions
    {
        /// <summary>
        /// Gets the current composition host from a dependency object which is in a tree
        /// which is hooked up to its design (ie. via DesignerControl).
        /// If the dependency object is not hooked up via the designer, tries to get the host
        /// from the DocumentEditSite.
        /// </summary>
        /// <param name="obj">Object to query.</param>
        /// <returns>Host.</returns>
        public static ICompositionHost GetHost(this DependencyObject obj)
        {
            // A null object yields null rather than throwing, so the GetUserInterface and
            // GetDocumentManager helpers are safe to call on any element.
            if (obj != null)
            {
                // The designer attached to the tree wins over the edit site; the edit site is only
                // consulted when no designer host is available.
                var designerEdit = DesignerEditControl.GetDesigner(obj);
                if (designerEdit != null && designerEdit.Host != null)
                {
                    return designerEdit.Host;
                }

                // An object flagged by DoNotUseMe stops the lookup here, so no edit-site host is
                // returned for it even if one is attached.
                if (DocumentEditSite.DoNotUseMe(obj))
                {
                    return null;
                }
                var es = DocumentEditSite.GetEditSite(obj);
                if (es != null)
                {
                    return es.Host;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the current user interface from a dependency object which is in a tree
        /// which is hooked up to its design (ie. via DesignerControl).
        /// </summary>
        /// <param name="obj">Object to query.</param>
        /// <returns>User interface.</returns>
        public static IUserInterface GetUserInterface(this DependencyObject obj)
        {
            ICompositionHost host = obj.GetHost();
            if (host != null)
            {
                // GetExportedValue throws when the container has no single export of this type;
                // only a missing host is turned into null.
                return host.CompositionContainer.GetExportedValue<IUserInterface>();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the document manager from a dependency object.
        /// </summary>
        /// <remarks>
        /// This method is only viable if the dependency object is in an actual live
        /// document.
        /// </remarks>
        /// <param name="obj">Object to query.</param>
        /// <returns>Document manager.</returns>
        public static IDocumentManager GetDocumentManager(this DependencyObject obj)
        {
            ICompositionHost host = obj.GetHost();
            if (host != null)
            {
                // As above, a missing export throws rather than returning null.
                return host.CompositionContainer.GetExportedValue<IDocumentManager>();
            }
            else
            {
                return null;
            }
        }
    }

}
