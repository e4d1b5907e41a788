using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// A factory that creates an <see cref="EditorSwitcherControl"/>.
    /// </summary>
    public class SystemDiagramEditorSwitcherControlFactory : EditorSwitcherFactory
    {
        /// <inheritdoc />
        protected override PlatformVisual CreateVisual() => new SystemDiagramEditorSwitcherControl();
    }

    /// <summary>
    /// Control element that displays active command buttons
    /// </summary>
    internal class SystemDiagramEditorSwitcherControl : EditorSwitcherControl
    {
        /// <summary>
        /// Gets the command providers available from the specified <see cref="DocumentEditSite"/>.
        /// </summary>
        /// <param name="site">A <see cref="DocumentEditSite"/>.</param>
        /// <returns>A list of command providers for the site.</returns>
        protected override IEnumerable<ICommandProvider> GetCommandProviders(DocumentEditSite site)
        {
            // Builds one command and one provider for each switcher registered on the host, so the
            // buttons follow the available editors.
            return DocumentSwitcher.GetFrom(site.Host).Select(CreateSwitchDocumentCommand).Select(x => new SystemDiagramSwitchCommandProvider(x));
        }

        /// <summary>
        /// Creates a new command which switches active documents from the specified source.
        /// </summary>
        /// <param name="documentSwitcher">A <see cref="DocumentSwitcher"/>.</param>
        /// <returns>An <see cref="ICommandEx"/>.</returns>
        private static ICommandEx CreateSwitchDocumentCommand(DocumentSwitcher documentSwitcher)
        {
            // Every switch command shares the SwitchEditor help id. Weight sets button order, and
            // DisplayName gives the label.
            return new ShellRelayCommand(Execute, CanExecute)
            {
                LabelTitle = documentSwitcher.DisplayName,
                UniqueId = DocumentCommands.SwitchEditor.UniqueId,
                Weight = documentSwitcher.Weight
            };

            // Captures documentSwitcher as a local function, so each button switches only to its
            // own editor.
            void Execute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
            {
                documentSwitcher.Switch(host);
            }

            // Always enabled. The checked state marks the switcher that is active for the current
            // site.
            bool CanExecute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
            {
                parameter.SetChecked(documentSwitcher.IsEnabled(site));
                return true;
            }
        }

        /// <summary>
        /// Command provider for System diagram lineals
        /// </summary>
        private class SystemDiagramSwitchCommandProvider : ICommandProvider
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="SystemDiagramSwitchCommandProvider"/> class.
            /// </summary>
            /// <param name="command">The display </param>
            public SystemDiagramSwitchCommandProvider(ICommandEx command)
            {
                Command = command;
            }

            /// <summary>
            /// Gets the command associated with the display unit
            /// </summary>
            public ICommandEx Command { get; }

            /// <summary>
            /// Gets the name of the command.
            /// </summary>
            public string Name => Command?.LabelTitle ?? String.Empty;
        }
    }
}
