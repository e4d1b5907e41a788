#region Using directives

using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;

#endregion

namespace NationalInstruments.MetaDiagram.Design
{
    /// <summary>
    /// Defines diagram policies for editing content in the System Design environment.
    /// </summary>
    [BindsToKeyword("NI.SystemDesigner.SystemDesignEditControl")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IDiagramPolicy))]
    [Foundation.Preserve(AllMembers = true)]
    internal sealed class SystemDesignDiagramPolicy : IDiagramPolicy
    {
        #region IDiagramPolicy Members

        /// <summary>
        /// Gets the boolean value of whether or not the diagram supports wire editing.
        /// </summary>
        public bool SupportsWireEditing => true;

        /// <summary>
        /// Gets the boolean value of whether or not the diagram supports decorations.
        /// </summary>
        public bool SupportsDecorations => true;

        /// <summary>
        /// Gets the boolean value of whether or not the diagram supports the context palette.
        /// </summary>
        public bool SupportsContextPalette => true;

        /// <summary>
        /// Gets the boolean value of whether or not the diagram supports wire selection and moving.
        /// </summary>
        public bool SupportsWireSelectingAndMoving => true;

        /// <summary>
        /// Gets the boolean value of whether or not the diagram supports design commands.
        /// </summary>
        public bool SupportsDesignCommands => true;

        /// <summary>
        /// Gets the boolean value of whether or not the diagram supports label rename specifically.
        /// </summary>
        public bool SupportsLabelRename => true;

        /// <summary>
        /// Gets the boolean value of whether or not nodes fit in the diagram.
        /// </summary>
        public bool FitNodesToEditControl => false;

        #endregion
    }
}
