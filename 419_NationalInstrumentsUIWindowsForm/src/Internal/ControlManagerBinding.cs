/*
 * Specializes the numeric pointer edit range for linear pointers, reporting drag as enabled only
 * when the pointer's interaction mode has its 4 flag set.
 */
namespace NationalInstruments.UI.WindowsForms.Internal
{
    internal class ControlManagerBinding : NumericPointerScaleEditRange
    {
        public ControlManagerBinding(LinearNumericPointer pointer, NationalInstruments.Restricted.INumericScaleEditRange scaleEditRange) : base(pointer, scaleEditRange)
        {
        }

        private LinearNumericPointer Pointer
        {
            get
            {
                LinearNumericPointer v = this.e() as LinearNumericPointer;
                return v;
            }
        }

        protected override bool IsDragEnabled()
        {
            // Mode 5 has the 4 bit set, so drag is on; mode 3 lacks it, so drag is off.
            return ((int) this.Pointer.InteractionMode & 4) == 4;
        }
    }
}
