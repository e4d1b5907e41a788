using System.ComponentModel;
using System.Drawing;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Contains AutoFormat objects that apply predefined user input regarding appearance and behavior to an <see cref="IKnob"/>.
    /// </summary>
    internal abstract class KnobAutoFormat : ControlAutoFormat
    {
        #region Public Static Fields

        /// <summary>
        /// Represents an AutoFormat option that makes the knob a flat dial.
        /// </summary>
        public static readonly ComponentAutoFormat FlatDial = new FlatDialAutoFormat();

        /// <summary>
        /// Represents an AutoFormat option that makes the knob a raised dial.
        /// </summary>
        public static readonly ComponentAutoFormat RaisedDial = new RaisedDialAutoFormat();

        /// <summary>
        /// Represents an AutoFormat option that makes the knob a 3D raised dial.
        /// </summary>
        public static readonly ComponentAutoFormat Raised3DDial = new Raised3DDialAutoFormat();

        /// <summary>
        /// Represents an AutoFormat option that makes the knob a raised knob.
        /// </summary>
        public static readonly ComponentAutoFormat RaisedKnob = new RaisedKnobAutoFormat();

        /// <summary>
        /// Represents an AutoFormat option that makes the knob a 3D raised knob.
        /// </summary>
        public static readonly ComponentAutoFormat Raised3DKnob = new Raised3DKnobAutoFormat();

        private class FlatDialAutoFormat : KnobAutoFormat
        {
            public override string Name
            {
                get
                {
                    return "Flat dial";
                }
            }

            public override string Description
            {
                get
                {
                    return "Configures the knob with a flat dial style.";
                }
            }

            /// <summary>
            /// The dial presets also force a black pointer, while the knob presets leave the
            /// pointer color unchanged.
            /// </summary>
            protected override void ApplyChanges(IKnob knob)
            {
                knob.KnobStyle = KnobStyle.FlatWithThinNeedle;
                knob.PointerColor = Color.Black;
            }
        }

        private class RaisedDialAutoFormat : KnobAutoFormat
        {
            public override string Name
            {
                get
                {
                    return "Raised dial";
                }
            }

            public override string Description
            {
                get
                {
                    return "Configures the knob with a raised dial style.";
                }
            }

            protected override void ApplyChanges(IKnob knob)
            {
                knob.KnobStyle = KnobStyle.RaisedWithThinNeedle;
                knob.PointerColor = Color.Black;
            }
        }

        private class Raised3DDialAutoFormat : KnobAutoFormat
        {
            public override string Name
            {
                get
                {
                    return "Raised 3D dial";
                }
            }

            public override string Description
            {
                get
                {
                    return "Configures the knob with a 3D raised dial style.";
                }
            }

            protected override void ApplyChanges(IKnob knob)
            {
                knob.KnobStyle = KnobStyle.RaisedWithThinNeedle3D;
                knob.PointerColor = Color.Black;
            }
        }

        private class RaisedKnobAutoFormat : KnobAutoFormat
        {
            public override string Name
            {
                get
                {
                    return "Raised knob";
                }
            }

            public override string Description
            {
                get
                {
                    return "Configures the knob with a raised style.";
                }
            }

            protected override void ApplyChanges(IKnob knob)
            {
                // Only the style changes here; the existing pointer color is kept.
                knob.KnobStyle = KnobStyle.RaisedWithThumb;
            }
        }

        private class Raised3DKnobAutoFormat : KnobAutoFormat
        {
            public override string Name
            {
                get
                {
                    return "Raised 3D knob";
                }
            }

            public override string Description
            {
                get
                {
                    return "Configures the knob with a 3D raised knob style.";
                }
            }

            /// <summary>
            /// This is left empty on purpose: the "Raised 3D knob" preset changes no property
            /// itself, so it relies on the base apply path.
            /// </summary>
            protected override void ApplyChanges(IKnob knob)
            {
            }
        }

        #endregion

        #region ControlAutoFormat Overrides

        /// <summary>
        /// Applys the changes to the knob.
        /// </summary>
        /// <param name="knob">The knob.</param>
        protected abstract void ApplyChanges(IKnob knob);

        /// <summary>
        /// Applies the changes to the specified component.
        /// </summary>
        /// <param name="component">The knob.</param>
        protected sealed override void ApplyChanges(IComponent component)
        {
            // The "as" cast yields null when the component is not an IKnob, and that null is
            // passed on to the typed overload.
            IKnob c = component as IKnob;
            ApplyChanges(c);
        }

        #endregion
    }
}
