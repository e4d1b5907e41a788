using System;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Describes a Label control embedded in another control (the owner).
    /// This class implements the logic required when that grouped control is
    /// reparented to another.
    /// </summary>
    [ExportGroupedControl(typeof(LabelModel))]
    public class LabelGroupedControl : IGroupedControl
    {
        private LabelModel _labelModel;

        /// <summary>
        /// Gets the owning element of the label.
        /// </summary>
        public IViewElement GroupedControlOwner
        {
            // Null when the label's owner is not an IViewElement. Throws if Initialize was not
            // called first.
            get { return _labelModel.LabelOwner as IViewElement; }
        }

        /// <summary>
        /// The locked property in the toolbox.
        /// </summary>
        public bool IsLocked
        {
            get { return _labelModel.Locked; }
            set { _labelModel.Locked = value; }
        }

        /// <summary>
        /// The OffsetX property in the toolbox.
        /// </summary>
        public float OffsetX
        {
            get { return _labelModel.OffsetX; }
            set { _labelModel.OffsetX = value; }
        }

        /// <summary>
        /// The OffsetY property in the toolbox.
        /// </summary>
        public float OffsetY
        {
            get { return _labelModel.OffsetY; }
            set { _labelModel.OffsetY = value; }
        }

        /// <summary>
        /// Initializes the owner for the label.
        /// </summary>
        /// <param name="element">Label element</param>
        public void Initialize(IViewElement element)
        {
            // Must be called before any other member; anything other than a LabelModel is
            // rejected.
            _labelModel = element as LabelModel;
            if (_labelModel == null)
                throw new ArgumentException("LabelGroupedControl must be initialized with a LabelModel.");
        }

        /// <summary>
        /// Reparent implementation for labels.
        /// </summary>
        /// <param name="oldOwner">Old owner.</param>
        /// <param name="newOwner">New owner.</param>
        public void Reparent(IViewElement oldOwner, IViewElement newOwner)
        {
            // Both casts throw InvalidCastException if an owner is not a UIModel. A null newOwner
            // leaves the label owner expression pointing to null.
            var oldControlModel = (UIModel)oldOwner;
            var newControlModel = (UIModel)newOwner;

            // Reset the parent control label if the control does have a new label owner.
            if (oldOwner != null)
                oldControlModel.ToPanelControl().Label = null;

            // Set the lexical owner of the label.
            _labelModel.SetPropertyExpression(LabelModel.LabelOwnerSymbol, new ModelExpression(newControlModel));

            // The call to reparent control model can produce ReparentLabel twice on the same label.
            if (!_labelModel.IsVisualChild && (oldControlModel == null || _labelModel.Owner != oldControlModel.Owner))
                _labelModel.ReparentUnder(newControlModel);
        }
    }
}
