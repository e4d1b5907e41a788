using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part of this generation): a document's unsaved state, its tab's tool tip and name
    // decoration, the end of its close (FinalizeClose runs FinalizeCloseInternal; the document manager closes a document
    // without removing its file from the project), and the property changes of the objects it listens to weakly
    // (PropertyChangedEventManager), which 212's compare and project-difference documents and 259's documents override.
    public partial class Document : IWeakEventListener
    {
        /// <summary>Gets whether the document holds changes not saved: its envoy's dirty state.</summary>
        public virtual bool IsDirty => Envoy?.QueryService<IDirtyStateNotificationService>().FirstOrDefault()?.IsDirty ?? false;

        /// <summary>Gets the name of a document with unsaved changes: the name marked with an asterisk unless overridden.</summary>
        /// <param name="documentName">The document's name.</param>
        /// <returns>The decorated name.</returns>
        protected virtual string DecorateDirtyDocumentName(string documentName) => documentName + "*";

        /// <summary>Creates the content of the document tab's tool tip: the document's name unless overridden.</summary>
        /// <returns>The tool tip's content.</returns>
        public virtual object CreateToolTipContent() => DocumentName;

        /// <summary>Ends the document's close (see <see cref="FinalizeClose"/>); nothing unless overridden.</summary>
        /// <param name="removeFromProject">Whether the document's file is removed from the project too.</param>
        protected virtual void FinalizeCloseInternal(bool removeFromProject)
        {
        }

        /// <summary>Handles the change of a property of an object the document listens to; nothing unless overridden.</summary>
        /// <param name="sender">The object.</param>
        /// <param name="e">The change.</param>
        protected virtual void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <inheritdoc />
        bool IWeakEventListener.ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            var propertyChanged = e as PropertyChangedEventArgs;
            if (propertyChanged == null)
            {
                return false;
            }
            HandlePropertyChanged(sender, propertyChanged);
            return true;
        }
    }
}
