using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part of this generation; 094's IPushRibbonContent is the older ribbon's form): the
    // content a plug-in pushes into the shell's command presentations. The command content manager asks each exported
    // provider bound to the keywords of the active views (BindsToKeyword: "StudioWindow" for the application window, the
    // edit control's type names, the document's envoy keywords) for its content, so a provider's content is shown while
    // a view it binds to is active and is gone once that view is not.

    /// <summary>
    /// The base of the providers that push commands into the shell: the application's bars, the active document's
    /// content, the selection's and the context menus'. Every member does nothing until overridden.
    /// </summary>
    public abstract class PushCommandContent : IPushCommandContent
    {
        /// <summary>Gets the binding keywords this provider adds to the contexts it adds content to, so the commands
        /// bound to them are acquired there too.</summary>
        public virtual IEnumerable<BindingKeyword> BindingKeywords => Enumerable.Empty<BindingKeyword>();

        /// <summary>Gets the key bindings of the provider's commands (351's VI content binds the edit-icon command): the
        /// command content manager gives them to the active edit control while the provider's content is pushed there.</summary>
        public System.Windows.Input.InputBindingCollection InputBindings { get; } = new System.Windows.Input.InputBindingCollection();

        /// <summary>Adds the application's content (menu bar, title bar, global commands).</summary>
        /// <param name="context">The application context.</param>
        public virtual void CreateApplicationContent(ICommandPresentationContext context)
        {
        }

        /// <summary>Adds the content of the active document.</summary>
        /// <param name="context">The context of the active edit control.</param>
        /// <param name="document">The document.</param>
        public virtual void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
        {
        }

        /// <summary>Adds the content of the active edit control.</summary>
        /// <param name="context">The context of the active edit control.</param>
        public virtual void CreateCommandContentForElement(ICommandPresentationContext context)
        {
        }

        /// <summary>Adds the content of the selection.</summary>
        /// <param name="context">The context of the selection.</param>
        public virtual void CreateCommandContentForSelection(ICommandPresentationContext context)
        {
        }

        /// <summary>Adds the content of a context menu.</summary>
        /// <param name="context">The context of the menu.</param>
        /// <param name="sourceVisual">The visual the menu was opened on.</param>
        public virtual void CreateContextMenuContent(ICommandPresentationContext context, PlatformVisual sourceVisual)
        {
        }

        /// <inheritdoc />
        public virtual bool CanExecuteCommand(ICommandEx command, object sender, object commandParameter, DocumentEditSite editSite, ref bool handled)
        {
            return true;
        }

        /// <inheritdoc />
        public virtual void ExecuteCommand(ICommandEx command, object sender, object commandParameter, DocumentEditSite editSite, ref bool handled)
        {
        }
    }

    /// <summary>Exports a <see cref="PushCommandContent"/> to the shell (contract <see cref="IPushCommandContent"/>).</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ExportPushCommandContentAttribute : ExportAttribute
    {
        /// <summary>Initializes a new instance of the <see cref="ExportPushCommandContentAttribute"/> class.</summary>
        public ExportPushCommandContentAttribute()
            : base(typeof(IPushCommandContent))
        {
        }
    }
}
