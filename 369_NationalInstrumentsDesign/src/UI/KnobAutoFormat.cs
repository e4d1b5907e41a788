using System.ComponentModel;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Knob auto formats base class
    /// </summary>
    internal abstract class KnobAutoFormat : ControlAutoFormat
    {
        #region Auto-formats

        /// <summary>
        /// Flat dial auto format.
        /// </summary>
        public static readonly ComponentAutoFormat FlatDial = new FlatDialAutoFormat();

        /// <summary>
        /// Raised dial auto format.
        /// </summary>
        public static readonly ComponentAutoFormat RaisedDial = new RaisedDialAutoFormat();

        /// <summary>
        /// Raised 3D dial auto format.
        /// </summary>
        public static readonly ComponentAutoFormat Raised3DDial = new Raised3DDialAutoFormat();

        /// <summary>
        /// Raised knob auto format.
        /// </summary>
        public static readonly ComponentAutoFormat RaisedKnob = new RaisedKnobAutoFormat();

        /// <summary>
        /// Raised 3D knob auto format.
        /// </summary>
        public static readonly ComponentAutoFormat Raised3DKnob = new Raised3DKnobAutoFormat();

        #endregion

        /// <summary>
        /// Flat dial auto format.
        /// </summary>
        private sealed class FlatDialAutoFormat : KnobAutoFormat
        {
            /// <summary>
            /// Name of this auto format.
            /// </summary>
            public override string Name
            {
                get 
                {
                    return "Flat dial";
                }
            }

            /// <summary>
            /// Description of this auto format
            /// </summary>
            public override string Description
            {
                get
                {
                    return "Configures the knob with a flat dial style.";
                }
            }

            /// <summary>
            /// Configures the knob with a flat dial style.
            /// </summary>
            /// <param name="knob">The knob to apply this auto format to.</param>
            protected override void ApplyChanges(NationalInstruments.UI.IKnob knob)
            {
                // Dial formats set the pointer to black; the raised knob formats leave the pointer
                // colour as it was.
                knob.KnobStyle = NationalInstruments.UI.KnobStyle.FlatWithThinNeedle;
                knob.PointerColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Raised dial auto format.
        /// </summary>
        private sealed class RaisedDialAutoFormat : KnobAutoFormat
        {
            /// <summary>
            /// Name of this auto format.
            /// </summary>
            public override string Name
            {
                get
                {
                    return "Raised dial";
                }
            }

            /// <summary>
            /// Description of this auto format
            /// </summary>
            public override string Description
            {
                get
                {
                    return "Configures the knob with a raised dial style.";
                }
            }

            /// <summary>
            /// Configures the knob with a raised dial style.
            /// </summary>
            /// <param name="knob">The knob to apply this auto format to.</param>
            protected override void ApplyChanges(NationalInstruments.UI.IKnob knob)
            {
                knob.KnobStyle = NationalInstruments.UI.KnobStyle.RaisedWithThinNeedle;
                knob.PointerColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Raised 3D dial auto format.
        /// </summary>
        private sealed class Raised3DDialAutoFormat : KnobAutoFormat
        {
            /// <summary>
            /// Name of this auto format.
            /// </summary>
            public override string Name
            {
                get
                {
                    return "Raised 3D dial";
                }
            }

            /// <summary>
            /// Description of this auto format
            /// </summary>
            public override string Description
            {
                get
                {
                    return "Configures the knob with a 3D raised dial style.";
                }
            }

            /// <summary>
            /// Configures the knob with a 3D raised dial style.
            /// </summary>
            /// <param name="knob">The knob to apply this auto format to.</param>
            protected override void ApplyChanges(NationalInstruments.UI.IKnob knob)
            {
                knob.KnobStyle = NationalInstruments.UI.KnobStyle.RaisedWithThinNeedle3D;
                knob.PointerColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Raised knob auto format.
        /// </summary>
        private sealed class RaisedKnobAutoFormat : KnobAutoFormat
        {
            /// <summary>
            /// Name of this auto format.
            /// </summary>
            public override string Name
            {
                get
                {
                    return "Raised knob";
                }
            }

            /// <summary>
            /// Description of this auto format
            /// </summary>
            public override string Description
            {
                get
                {
                    return "Configures the knob with a raised style.";
                }
            }

            /// <summary>
            /// Configures the knob with a raised style.
            /// </summary>
            /// <param name="knob">The knob to apply this auto format to.</param>
            protected override void ApplyChanges(NationalInstruments.UI.IKnob knob)
            {
                // Only the knob style changes here; the pointer colour is left unchanged.
                knob.KnobStyle = NationalInstruments.UI.KnobStyle.RaisedWithThumb;
            }
        }

        /// <summary>
        /// Raised 3D knob auto format.
        /// </summary>
        private sealed class Raised3DKnobAutoFormat : KnobAutoFormat
        {
            /// <summary>
            /// Name of this auto format.
            /// </summary>
            public override string Name
            {
                get
                {
                    return "Raised 3D knob";
                }
            }

            /// <summary>
            /// Description of this auto format
            /// </summary>
            public override string Description
            {
                get
                {
                    return "Configures the knob with a 3D raised knob style.";
                }
            }

            /// <summary>
            /// Configures the knob with a 3D raised knob style.
            /// </summary>
            /// <param name="knob">The knob to apply this auto format to.</param>
            protected override void ApplyChanges(NationalInstruments.UI.IKnob knob)
            {
            }
        }

        /// <summary>
        /// Applies the changes.
        /// </summary>
        /// <param name="component">The component to apply changes to.</param>
        protected sealed override void ApplyChanges(IComponent component)
        {
            // A component that is not an IKnob arrives as null, and the concrete formats then
            // dereference it.
            NationalInstruments.UI.IKnob knob = component as NationalInstruments.UI.IKnob;
            this.ApplyChanges(knob);
        }

        /// <summary>
        /// Applies the changes.
        /// </summary>
        /// <param name="knob">The knob to apply changes to.</param>
        protected abstract void ApplyChanges(NationalInstruments.UI.IKnob knob);
    }
}
