using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A joint of a wire, where its segments meet or end.
    /// </summary>
    public class WireJoint : Content
    {
        private SMPoint _location;

        /// <summary>Gets or sets where the joint is, in the coordinates of the wire's diagram.</summary>
        public SMPoint Location
        {
            get
            {
                return _location;
            }

            set
            {
                if (_location != value)
                {
                    var oldValue = _location;
                    _location = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Location), oldValue, value, (v, _) => _location = v);
                }
            }
        }
    }
}
