#region Using directives

using System.ComponentModel.Composition;
using NationalInstruments.Core;

#endregion

namespace NationalInstruments.MetaDiagram.Design
{
    /// <summary>
    /// Defines diagram policies for editing content in the SCT.
    /// </summary>
    [BindsToKeyword("NI.SystemDesigner.SystemManagementEditControl")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IDiagramPolicy))]
    [Foundation.Preserve(AllMembers = true)]
    internal sealed class LiveSystemDiagramPolicy : IDiagramPolicy
    {
        #region IDiagramPolicy Members
        /// <summary>
        /// Gets the boolean value of whether or not the diagram supports wire editing.
        /// </summary>
        public bool SupportsWireEditing => false;

        /// <summary>
        /// Gets the boolean value of whether or not the diagram supports decorations.
        /// </summary>
        public bool SupportsDecorations => false;

        /// <summary>
        /// Gets the boolean value of whether or not the diagram supports the context palette.
        /// </summary>
        public bool SupportsContextPalette => false;

        /// <summary>
        /// Gets the boolean value of whether or not the diagram supports wire selection and moving.
        /// </summary>
        public bool SupportsWireSelectingAndMoving => false;

        /// <summary>
        /// Gets the boolean value of whether or not the diagram supports design commands.
        /// </summary>
        public bool SupportsDesignCommands => false;

        /// <summary>
        /// Gets the boolean value of whether or not the diagram supports label rename specifically.
        /// </summary>
        public bool SupportsLabelRename => false;

        /// <summary>
        /// Gets the boolean value of whether or not nodes fit in the diagram.
        /// </summary>
        public bool FitNodesToEditControl => true;

        #endregion IDiagramPolicy Members
    }
}
