using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// The editor side of an edit control's view model: it is initialized with its editor once the edit control is
    /// opened in its edit site, names the keywords its commands are bound by, and hears the property changes it
    /// listens to weakly (<see cref="PropertyChangedEventManager"/>).
    /// </summary>
    public partial class DocumentEditControlViewModel : IWeakEventListener
    {
        /// <summary>Gets the composition host of the edit control's edit site, or null.</summary>
        public ICompositionHost Host => EditControl?.Host;

        /// <summary>
        /// Gets the keywords the editor's commands are bound by, the most derived first: the edit control's type, then
        /// the base edit control's.
        /// </summary>
        public virtual IEnumerable<BindingKeyword> BindingKeywords
        {
            get
            {
                if (EditControl != null)
                {
                    yield return EditControl.GetType().FullName;
                }
                yield return typeof(DocumentEditControl).FullName;
            }
        }

        /// <summary>Gets the command bindings the edit control handles for its editor: none by default.</summary>
        protected virtual IEnumerable<CommandBinding> CommandBindings => System.Linq.Enumerable.Empty<CommandBinding>();

        /// <summary>Called by the edit control as it is initialized with its editor: the view model initializes, then
        /// its command bindings join the edit control's.</summary>
        internal void InitializeForEditor(DocumentEditControl editControl, IDocumentEditControlInfo info)
        {
            Initialize(info);
            foreach (var binding in CommandBindings)
            {
                editControl.CommandBindings.Add(binding);
            }
        }

        /// <summary>
        /// Initializes the view model once its edit control is opened for an editor (the document and edit site are
        /// known); derived view models set the model they show and start listening here.
        /// </summary>
        /// <param name="info">The editor.</param>
        protected virtual void Initialize(IDocumentEditControlInfo info)
        {
        }

        /// <summary>Handles a property change of an object the view model listens to.</summary>
        /// <param name="sender">The object whose property changed.</param>
        /// <param name="args">The change.</param>
        protected virtual void HandlePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }

        /// <inheritdoc />
        public virtual bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(PropertyChangedEventManager) && e is PropertyChangedEventArgs args)
            {
                HandlePropertyChanged(sender, args);
                return true;
            }
            return false;
        }
    }
}
