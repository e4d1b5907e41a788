using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A node that holds nested diagrams, with border nodes on its border.
    /// </summary>
    public abstract partial class Structure : Node
    {
        private bool _autoGrow = true;

        /// <summary>Gets or sets whether the structure grows to hold what is placed or grows inside it.</summary>
        public bool AutoGrow
        {
            get
            {
                return _autoGrow;
            }

            set
            {
                if (_autoGrow != value)
                {
                    var oldValue = _autoGrow;
                    _autoGrow = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(AutoGrow), oldValue, value, (v, _) => _autoGrow = v);
                }
            }
        }

        /// <summary>Gets the border nodes of the structure.</summary>
        public IEnumerable<BorderNode> BorderNodes => Components.OfType<BorderNode>();
    }
}
