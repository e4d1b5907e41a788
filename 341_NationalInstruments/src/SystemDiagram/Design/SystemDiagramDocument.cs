using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Written new from its callers (the live system document, the system diagram commands and helpers, the table
    /// view, the operation progress banners): the document of a system diagram definition. Its editor is a split view
    /// whose first half is the diagram's edit control; banners of a system's operations are alerts of that control.
    /// </summary>
    public abstract class SystemDiagramDocument : DefinitionDocument
    {
        /// <summary>The prefix of the overlay help ids of the system diagram's panes.</summary>
        public const string OverlayHelpSystemDiagramDomain = "SystemDesigner.";

        private readonly Dictionary<Guid, string> _operationProgressAlerts = new Dictionary<Guid, string>();

        /// <summary>The diagram's definition.</summary>
        public SystemDiagramDefinition Model => (SystemDiagramDefinition)Definition;

        /// <summary>The split editor holding the diagram.</summary>
        public SplitEditControl SplitEditControl => Editors.OfType<SplitEditControl>().FirstOrDefault();

        /// <summary>The diagram's edit control.</summary>
        public SystemDiagramEditControl SystemDiagramEditControl =>
            Editors.OfType<SystemDiagramEditControl>().FirstOrDefault()
            ?? SplitEditControl?.ContainedEditControls.OfType<SystemDiagramEditControl>().FirstOrDefault();

        internal virtual string PaletteIdentifier => null;

        protected virtual string ClipboardDataFormat => null;

        public virtual bool CanPasteItem => true;

        /// <summary>The split view editor info whose first editor is the diagram edit control of type <typeparamref name="T"/>.</summary>
        protected IDocumentEditControlInfo CreateSplitViewEditorInfoWithDiagramEditControlType<T>(string uniqueId)
            where T : SystemDiagramEditControl, new()
        {
            var diagramInfo = new DocumentEditControlInfo<T>(uniqueId, this, Definition, null, PaletteIdentifier, null, null)
            {
                ClipboardDataFormat = ClipboardDataFormat
            };
            return new SplitEditControlInfo(uniqueId + ".Split", this, Definition, null, diagramInfo, null);
        }

        /// <summary>Shows a banner of an operation running on a system; returns its id, or an empty id when no diagram is shown.</summary>
        internal Guid AddOperationProgressAlert(string systemId, string message, string tooltip)
        {
            var editControl = SystemDiagramEditControl;
            if (editControl == null)
            {
                return Guid.Empty;
            }
            var alertId = Guid.NewGuid();
            editControl.AddAlert(null, AlertCategory.Status, message, alertId, systemId);
            _operationProgressAlerts[alertId] = systemId;
            return alertId;
        }

        /// <summary>Removes an operation's banner.</summary>
        internal void RemoveOperationProgressAlert(string systemId, Guid alertId)
        {
            if (_operationProgressAlerts.TryGetValue(alertId, out var id) && id == systemId)
            {
                _operationProgressAlerts.Remove(alertId);
                SystemDiagramEditControl?.RemoveAlert(alertId);
            }
        }
    }
}
