using System.Linq;
using NationalInstruments.Core;

// Written new (declared in no part): a comment made for a wire (133's converter gives a converted wire the label its
// source wire had), as the wire's comment command makes one (WireViewModel.Commands).
namespace NationalInstruments.SourceModel
{
    public partial class Wire
    {
        /// <summary>
        /// Makes a comment attached to the wire on the wire's diagram, at a point of the diagram; where the point is not a
        /// number, beside the middle of the wire's first segment (10 below it, as the comment command places one).
        /// </summary>
        /// <param name="info">How the comment is created (null: as a new element).</param>
        /// <param name="position">Where its top left corner goes.</param>
        /// <returns>The comment.</returns>
        public WireComment CreateComment(IElementCreateInfo info, SMPoint position)
        {
            var comment = WireComment.Create(info ?? ElementCreateInfo.ForNew);
            if (double.IsNaN(position.X) || double.IsNaN(position.Y))
            {
                var segment = Segments.FirstOrDefault();
                SMPoint first = segment?.FirstJoint.Location ?? default(SMPoint), second = segment?.SecondJoint.Location ?? default(SMPoint);
                position = new SMPoint((first.X + second.X) / 2, ((first.Y + second.Y) / 2) + 10);
            }
            comment.Left = (float)position.X;
            comment.Top = (float)position.Y;
            OwningDiagram.AddContent(comment);
            comment.AttachedWire = this;
            return comment;
        }
    }
}
