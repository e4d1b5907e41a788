using System;
using NationalInstruments.Design;
using MMD = NationalInstruments.MocCommon.Design;
using MMS = NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.VI.Designer.Resources;
using NationalInstruments.Core;
using NationalInstruments.Controls.Shell;

using NationalInstruments.VI.Design.Communication;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Represents Method Call on virtual instrument.
    /// </summary>
    public class VIMethodCallViewModel : MMD.MocMethodCallViewModel
    {
        /// <summary>
        /// Creates a new instance of <see cref="VIMethodCallViewModel"/>.
        /// </summary>
        [Foundation.PreserveAttribute]
        public VIMethodCallViewModel(MMS.MocCommonMethodCall methodCall) : base(methodCall)
        {
        }

        /// <inheritdoc />
        public override void EditTarget(Type desiredEditorType)
        {
            // Target editing works only inside a VI diagram editor; elsewhere the call does
            // nothing.
            if (!(DocumentEditor is VIDiagramControl))
                return;
            VIMethodCallTargetEditor targetEditor = new VIMethodCallTargetEditor(DocumentEditor as VIDiagramControl);
            // The edit runs without being awaited, so this method returns before editing finishes.
            AsyncHelpers.IgnoreAwait(targetEditor.EditTargetAsync(Model, desiredEditorType));
        }

        /// <summary>
        /// Panel, diagram and icon commands share one pattern: the system-diagram variant differs
        /// only in command class and the "FromSD" suffix on its UniqueId, which keeps the two ids
        /// distinct.
        /// </summary>
        private static ICommandEx CreateOpenEditorToPanelCommand(bool systemDiagram)
        {
            var command = systemDiagram ? new OpenEditorCommandFromSystemDiagram() : new OpenEditorCommand();
            // UniqueId must stay unique per command; two commands with the same id would clash.
            command.UniqueId = NodeCommands.UniqueIdPrefix + (systemDiagram ? "OpenEditorToPanelFromSD" : "OpenEditorToPanel");
            command.EditorType = typeof(VIPanelControl);
            command.LargeImageSource = ResourceHelpers.LoadImage(typeof(VIMethodCallViewModel), "Designer/Resources/FrontPanel/OpenToPanel_32x32.png");
            command.SmallImageSource = ResourceHelpers.LoadImage(typeof(VIMethodCallViewModel), "Designer/Resources/FrontPanel/OpenToPanel_16x16.png");
            // Every open command hangs under the same Open popup menu.
            command.PopupMenuParent = OpenPopupMenuCommand;
            command.LabelTitle = VIMethodCallViewModelStrings.Panel;
            return command;
        }

        /// <summary>
        /// Gets default <see cref="ICommand"/> for opening VI panel editor.
        /// </summary>
        public static readonly ICommandEx OpenEditorToPanelCommand = CreateOpenEditorToPanelCommand(false);

        /// <summary>
        /// Gets default <see cref="ICommand"/> for opening VI panel editor.
        /// </summary>
        public static readonly ICommandEx OpenEditorToPanelSDCommand = CreateOpenEditorToPanelCommand(true);

        /// <summary>
        /// Creates <see cref="ICommand"/> for opening VI editor to diagram.
        /// </summary>
        /// <param name="editorType">Type of editor.</param>
        /// <param name="isSystemDiagram">True if method call is located in system diagram, false otherwise.</param>
        public static ICommandEx CreateOpenEditorToDiagramCommand(Type editorType, bool isSystemDiagram)
        {
            // Each call creates a new command object; the static fields below hold the shared
            // defaults for the VI diagram editor.
            var command = isSystemDiagram ? new OpenEditorCommandFromSystemDiagram() : new OpenEditorCommand();
            command.UniqueId = NodeCommands.UniqueIdPrefix + (isSystemDiagram ? "OpenEditorToDiagramFromSD" : "OpenEditorToDiagram");
            command.EditorType = editorType;
            command.LargeImageSource = ResourceHelpers.LoadImage(typeof(VIMethodCallViewModel), "Designer/Resources/FrontPanel/OpenToDiagram_32x32.png");
            command.SmallImageSource = ResourceHelpers.LoadImage(typeof(VIMethodCallViewModel), "Designer/Resources/FrontPanel/OpenToDiagram_16x16.png");
            command.PopupMenuParent = OpenPopupMenuCommand;
            command.LabelTitle = VIMethodCallViewModelStrings.Diagram;
            return command;
        }

        /// <summary>
        /// Gets default <see cref="ICommand"/> for opening VI diagram editor.
        /// </summary>
        public static readonly ICommandEx OpenEditorToDiagramCommand = CreateOpenEditorToDiagramCommand(typeof(VIDiagramControl), false);

        /// <summary>
        /// Gets default <see cref="ICommand"/> for opening VI diagram editor.
        /// </summary>
        public static readonly ICommandEx OpenEditorToDiagramSDCommand = CreateOpenEditorToDiagramCommand(typeof(VIDiagramControl), true);

        /// <summary>
        /// Creates <see cref="ICommand"/> for opening VI editor to icon.
        /// </summary>
        /// <param name="editorType">Type of editor.</param>
        /// <param name="isSystemDiagram">True if method call is located in system diagram, false otherwise.</param>
        public static ICommandEx CreateOpenEditorToIconCommand(Type editorType, bool isSystemDiagram)
        {
            // Each call creates a new command object; the static fields below hold the shared
            // defaults for the icon editor.
            var command = isSystemDiagram ? new OpenEditorCommandFromSystemDiagram() : new OpenEditorCommand();
            command.UniqueId = NodeCommands.UniqueIdPrefix + (isSystemDiagram ? "OpenEditorToIconFromSD" : "OpenEditorToIcon");
            command.EditorType = editorType;
            command.LargeImageSource = ResourceHelpers.LoadImage(typeof(VIMethodCallViewModel), "Designer/Resources/FrontPanel/OpenToIcon_32x32.png");
            command.SmallImageSource = ResourceHelpers.LoadImage(typeof(VIMethodCallViewModel), "Designer/Resources/FrontPanel/OpenToIcon_16x16.png");
            command.PopupMenuParent = OpenPopupMenuCommand;
            command.LabelTitle = VIMethodCallViewModelStrings.Icon;
            return command;
        }

        /// <summary>
        /// Gets default <see cref="ICommand"/> for opening VI icon editor.
        /// </summary>
        public static readonly ICommandEx OpenEditorToIconCommand = CreateOpenEditorToIconCommand(typeof(Restricted.LabVIEW.VI.Designer.VIIconDocumentEditControl), false);

        /// <summary>
        /// Gets default <see cref="ICommand"/> for opening VI icon editor.
        /// </summary>
        public static readonly ICommandEx OpenEditorToIconSDCommand = CreateOpenEditorToIconCommand(typeof(Restricted.LabVIEW.VI.Designer.VIIconDocumentEditControl), true);
    }
}
