using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// This tag indicates the directionality of a control on a Panel or a window.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("ControlDirectionTag - {Direction}")]
    public class ControlDirectionTag : ITag
    {
        private const string ControlDirectionTagName = "ControlDirectionTag";

        /// <summary>
        /// Constructor
        /// </summary>
        public ControlDirectionTag(UIModel control, Directionality direction)
        {
            // Both values are fixed at construction; the tag records one direction change for one
            // control.
            _control = control;
            _direction = direction;
        }

        /// <summary>
        /// Gets the UIModel of the control with directionality change.
        /// </summary>
        public UIModel Control
        {
            get { return _control; }
        }

        /// <summary>
        /// Gets the directionality of the control with directionality change.
        /// </summary>
        public Directionality Direction
        {
            get { return _direction; }
        }

        #region ITag
        /// <inheritdoc />
        bool ITag.ParticipatesInUndoRedo => false;
        /// <inheritdoc />
        string ITag.TagName => ControlDirectionTagName;
        #endregion Itag

        #region private_fields
        private readonly UIModel _control;
        private readonly Directionality _direction;
        #endregion
    }
}
