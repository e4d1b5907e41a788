using System.Windows.Controls;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Adapter class that wraps a non-compliant boolean control in a
    /// <see cref="IBooleanMechanicalActionProvider"/> interface.
    /// </summary>
    public class BooleanMechanicalActionProvider : IBooleanMechanicalActionProvider
    {
        /// <summary>
        /// The wrapped control stores the click mode and momentary state; latching is not stored
        /// here.
        /// </summary>
        private readonly IBooleanModel _booleanControl;

        /// <summary>
        /// Initializes a new instance of the <see cref="BooleanMechanicalActionProvider"/> class.
        /// </summary>
        /// <param name="booleanControl">The adapted boolean control.</param>
        public BooleanMechanicalActionProvider(IBooleanModel booleanControl)
        {
            _booleanControl = booleanControl;
        }

        /// <summary>
        /// Gets a value indicating whether the control can be latched.
        /// </summary>
        public virtual bool CanLatch
        {
            // The base adapter never supports latching. Subclasses override CanLatch and Latch to
            // add it.
            get { return false; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the control is latched.
        /// </summary>
        public virtual bool Latch
        {
            get { return false; }
            // Writes are ignored here, so the setter below has no latch effect unless a subclass
            // overrides Latch.
            set { }
        }

        /// <summary>
        /// Gets or sets the mechanical action of the adapted boolean control.
        /// </summary>
        /// <value>The mechanical action of the boolean control.</value>
        public BooleanMechanicalAction MechanicalAction
        {
            get
            {
                // Three independent flags are combined. Release click mode maps to
                // SwitchWhenReleased, and any other click mode reports SwitchWhenPressed.
                return (Latch ? BooleanMechanicalAction.LatchWhenPressed : BooleanMechanicalAction.None) | (_booleanControl.IsMomentary ? BooleanMechanicalAction.Until : BooleanMechanicalAction.None) | (_booleanControl.ClickMode == ClickMode.Release ? BooleanMechanicalAction.SwitchWhenReleased : BooleanMechanicalAction.SwitchWhenPressed);
            }

            set
            {
                // The setter decodes the same flags that the getter composes, so a value
                // round-trips for the parts this control can store.
                Latch = value.HasFlag(BooleanMechanicalAction.LatchWhenPressed);
                _booleanControl.IsMomentary = value.HasFlag(BooleanMechanicalAction.Until);
                // A click mode other than Release or Press cannot be set through this property.
                _booleanControl.ClickMode = value.HasFlag(BooleanMechanicalAction.SwitchWhenReleased) ? ClickMode.Release : ClickMode.Press;
            }
        }
    }
}
