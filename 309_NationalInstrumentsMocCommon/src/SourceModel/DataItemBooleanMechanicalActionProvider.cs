using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Mechanical action provider for <see cref="DataItem">data item</see> based boolean controls
    /// </summary>
    public class DataItemBooleanMechanicalActionProvider : BooleanMechanicalActionProvider
    {
        private readonly DataItem _dataItem;

        /// <summary>Initializes a new instance of the <see cref="DataItemBooleanMechanicalActionProvider"/> class.</summary>
        /// <param name="dataItem">The data item associated with the control.</param>
        /// <param name="booleanControl">Boolean control whose behavior is defined by this provider</param>
        public DataItemBooleanMechanicalActionProvider(DataItem dataItem, IBooleanModel booleanControl)
            : base(booleanControl)
        {
            _dataItem = dataItem;
        }

        /// <summary>Gets a value indicating whether behavior supports latch.</summary>
        public override bool CanLatch
        {
            // Latching is offered only for controls that are backed by a data item.
            get { return _dataItem != null; }
        }

        /// <summary>Gets or sets a value indicating whether the control has a latching mechanical action.</summary>
        public override bool Latch
        {
            // The latch state lives on the data item, not on the control, so every control sharing
            // the item sees the same value.
            get { return _dataItem != null && _dataItem.IsLatched; }
            set
            {
                if (_dataItem != null)
                {
                    // Without a data item, setting the latch is silently ignored.
                    _dataItem.IsLatched = value;
                }
            }
        }
    }
}
