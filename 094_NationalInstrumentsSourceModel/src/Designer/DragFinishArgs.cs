using System;
using NationalInstruments.SourceModel.Designer;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Container of information for a drag and drop end.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "TODO")]
    public class DragFinishArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DragFinishArgs"/> class.
        /// </summary>
        /// <param name="dragInformation">The drag information.</param>
        /// <param name="destinationDesigner">The destination designer.</param>
        public DragFinishArgs(DragInformation dragInformation, DesignerEditControl destinationDesigner)
        {
            // Both values are stored as given, with no null checks, and cannot change afterwards,
            // so every handler sees the same drag and destination.
            DragInformation = dragInformation;
            DestinationDesigner = destinationDesigner;
        }

        /// <summary>
        /// Gets or sets the drag information.
        /// </summary>
        /// <value>The drag information.</value>
        public DragInformation DragInformation
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets the destination designer.
        /// </summary>
        /// <value>The destination designer.</value>
        public DesignerEditControl DestinationDesigner
        {
            get;
            private set;
        }
    }
}
