/*
 * Gives the editor switcher one command for each DocumentSwitcher obtained from the edit site's
 * host. When run, each command switches the host. When queried, it sets its checked state from the
 * switcher's IsEnabled. The commands are wrapped in small providers and cached on the first call.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.SystemDiagram.Design;

internal sealed class SystemDiagramEditorSwitcherControl : EditorSwitcherControl
{
    private List<SystemDiagramSwitchCommandProvider>? _commandProviders;

    protected override IEnumerable<ICommandProvider> GetCommandProviders(DocumentEditSite? site)
    {
        // The list is built once. The first call needs a non-null site, and later calls return the
        // cached list whatever site they pass.
        if (_commandProviders == null)
        {
            _commandProviders = DocumentSwitcher.GetFrom(site!.Host)
                .Select(CreateSwitchDocumentCommand)
                .Select(x => new SystemDiagramSwitchCommandProvider(x))
                .ToList();
        }

        return _commandProviders;
    }

    private static ShellRelayCommand CreateSwitchDocumentCommand(DocumentSwitcher documentSwitcher)
    {
        var command = new ShellRelayCommand(
            (_, host, _) => documentSwitcher.Switch(host),
            (parameter, host, site) =>
            {
                // Always returns true, so the command stays executable; IsEnabled only drives its
                // checked state.
                CheckableCommandParameter.SetChecked(parameter, documentSwitcher.IsEnabled(site));
                return true;
            })
        {
            // All switch commands share the SwitchEditor UniqueId and differ only in label and
            // weight.
            LabelTitle = documentSwitcher.DisplayName,
            UniqueId = DocumentCommands.SwitchEditor.UniqueId,
            Weight = documentSwitcher.Weight,
        };

        return command;
    }

    private sealed class SystemDiagramSwitchCommandProvider : ICommandProvider
    {
        public SystemDiagramSwitchCommandProvider(ICommandEx command)
        {
            Command = command;
        }

        public ICommandEx Command { get; }

        /// <summary>
        /// Falls back to an empty string when the command or its label is null.
        /// </summary>
        public string Name => Command?.LabelTitle ?? string.Empty;
    }
}
