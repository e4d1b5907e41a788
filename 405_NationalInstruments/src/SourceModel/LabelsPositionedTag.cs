using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Tag to indicate that a list of labels on the diagram have been manually positioned and should not be touched by the auto-layout algorithm. 
    /// </summary>
    public class LabelsPositionedTag : ITag
    {
        /// <summary>
        /// Labels positioned tag name
        /// </summary>
        public static readonly string LabelsPositionedTagName = LocalizationHelpers.NotLocalized("LabelsExplicitlyPositionedTag");

        /// <summary>
        /// Gets the list of labels that have been explicitly positioned
        /// </summary>
        public IList<DiagramLabel> PositionedLabels { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LabelsPositionedTag"/> class.
        /// </summary>
        public LabelsPositionedTag()
        {
            // Starts empty; callers add labels to this list after creating the tag.
            PositionedLabels = new List<DiagramLabel>();
        }
        #region ITag implementation
        /// <summary>
        /// Gets the tag name that identifies the type of the tag.
        /// </summary>
        public string TagName
        {
            get
            {
                return LabelsPositionedTagName;
            }
        }

        /// <summary>
        /// Gets if the tag participates in undo/redo.
        /// </summary>
        public bool ParticipatesInUndoRedo
        {
            // The tag is kept with undo and redo, so restored transactions still mark the labels
            // as manually placed.
            get { return true; }
        }
        #endregion
    }
}
