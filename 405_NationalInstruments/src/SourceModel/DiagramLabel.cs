using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A label on a diagram: the text of the node or literal it is a component of (see <see cref="AttachedTo"/>).
    /// </summary>
    public class DiagramLabel : DiagramText
    {
        /// <summary>Gets or sets the element the label names: its owner, or null for a label standing free on a diagram.
        /// Attaching it to another element makes it that element's component (238's ports attach their label so after a
        /// parse).</summary>
        public Element AttachedTo
        {
            get
            {
                return Owner is Diagram ? null : Owner;
            }

            set
            {
                if (value != null && value != AttachedTo)
                {
                    Owner?.RemoveComponent(this);
                    value.AddComponent(this);
                }
            }
        }

        private LabelPosition _position;
        private ViewAlignment _viewAlignment;

        /// <summary>
        /// Gets or sets how the label's text is aligned (a node's new label takes the node's
        /// <see cref="Node.DefaultLabelAlignment"/>).
        /// </summary>
        public ViewAlignment ViewAlignment
        {
            get
            {
                return _viewAlignment;
            }

            set
            {
                if (_viewAlignment != value)
                {
                    var oldValue = _viewAlignment;
                    _viewAlignment = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(ViewAlignment), oldValue, value, (v, _) => _viewAlignment = v);
                }
            }
        }

        /// <summary>Gets or sets where the label stands beside the element it names (<see cref="LabelHelpers.SetLabelPosition"/>).</summary>
        public LabelPosition Position
        {
            get
            {
                return _position;
            }

            set
            {
                if (_position != value)
                {
                    var oldValue = _position;
                    _position = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Position), oldValue, value, (v, _) => _position = v);
                }
            }
        }
    }
}
