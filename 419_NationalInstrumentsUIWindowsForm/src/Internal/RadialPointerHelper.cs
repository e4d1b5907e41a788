/*
 * Specializes the numeric pointer edit range for radial pointers, reporting rotation as enabled
 * only when the pointer's interaction mode has its 8 flag set.
 */
namespace NationalInstruments.UI.WindowsForms.Internal
{
    internal class RadialPointerHelper : NumericPointerScaleEditRange
    {
        public RadialPointerHelper(RadialNumericPointer pointer, NationalInstruments.Restricted.INumericScaleEditRange scaleEditRange) : base(pointer, scaleEditRange)
        {
        }

        private RadialNumericPointer Pointer
        {
            get
            {
                RadialNumericPointer v = this.e() as RadialNumericPointer;
                return v;
            }
        }

        protected override bool IsRotateEnabled()
        {
            // Mode 12 has the 8 bit set, so rotation is on; mode 7 lacks it.
            return ((int) this.Pointer.InteractionMode & 8) == 8;
        }
    }
}
