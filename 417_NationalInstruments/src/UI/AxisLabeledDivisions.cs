/*
 * Exposes grid visibility, grid color and grid line style on top of the labeled-division settings,
 * for editing in a property grid. Each property's get and set passes straight through to the
 * Division member, which is not declared in this class, so this class keeps no state of its own.
 * The private ShouldSerializeX and ResetX pairs follow the component model naming pattern that
 * property descriptors find by reflection. Each pair either asks Division whether the value stored
 * under the matching DivisionBase property key should be serialized, or tells Division to restore
 * that value.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;

namespace NationalInstruments.UI
{
    /// <include file='XmlReferences\NationalInstruments.UI\AxisLabeledDivisions.xml' path='AxisLabeledDivisions/Class/Overview/*'/>
    [DebuggerDisplay("\\{Base={Base} Interval={Interval}}")]
    public class AxisLabeledDivisions : ScaleLabeledDivisions
    {
        /// <summary>
        /// The constructor is internal, so only code in this assembly can create one. It passes the
        /// scale element straight to the base constructor and does nothing else.
        /// </summary>
        internal AxisLabeledDivisions(NationalInstruments.UI.Internal.ScaleElement element)
            : base(element)
        {
        }

        /// <summary>
        /// Determines whether to display the grid.
        /// </summary>
        /// <include file='XmlReferences\NationalInstruments.UI\AxisLabeledDivisions.xml' path='AxisLabeledDivisions/GridVisible/*'/>
        [NotifyParentProperty(true)]
        [Category("Appearance")]
        [Description("Determines whether to display the grid.")]
        public bool GridVisible
        {
            // The value is read from Division on every call, so a change made elsewhere through
            // Division shows up here at once.
            get
            {
                return this.Division.GridVisible;
            }
            set
            {
                this.Division.GridVisible = value;
            }
        }

        /// <summary>
        /// The designer finds this method by its name. Division decides the result from the value
        /// it keeps under PropertyGridVisible, so this class never tracks whether the value was
        /// changed.
        /// </summary>
        private bool ShouldSerializeGridVisible()
        {
            return this.Division.ShouldSerializeValue(NationalInstruments.UI.Internal.ScaleElement.DivisionBase.PropertyGridVisible);
        }

        /// <summary>
        /// The designer calls this method for a property reset. It uses the same
        /// PropertyGridVisible key as the method above, so after a reset that method reports the
        /// default value.
        /// </summary>
        private void ResetGridVisible()
        {
            this.Division.ResetValue(NationalInstruments.UI.Internal.ScaleElement.DivisionBase.PropertyGridVisible);
        }

        /// <summary>
        /// Specifies the color of the grid.
        /// </summary>
        /// <include file='XmlReferences\NationalInstruments.UI\AxisLabeledDivisions.xml' path='AxisLabeledDivisions/GridColor/*'/>
        [Category("Appearance")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Description("The color of the grid.")]
        public Color GridColor
        {
            get
            {
                return this.Division.GridColor;
            }
            set
            {
                this.Division.GridColor = value;
            }
        }

        /// <summary>
        /// Division makes the serialize decision for the value it holds under PropertyGridColor.
        /// </summary>
        private bool ShouldSerializeGridColor()
        {
            return this.Division.ShouldSerializeValue(NationalInstruments.UI.Internal.ScaleElement.DivisionBase.PropertyGridColor);
        }

        /// <summary>
        /// Restores the grid color through Division, using the same PropertyGridColor key.
        /// </summary>
        private void ResetGridColor()
        {
            this.Division.ResetValue(NationalInstruments.UI.Internal.ScaleElement.DivisionBase.PropertyGridColor);
        }

        /// <include file='XmlReferences\NationalInstruments.UI\AxisLabeledDivisions.xml' path='AxisLabeledDivisions/GridLineStyle/*'/>
        [Category("Appearance")]
        [Editor("NationalInstruments.UI.Internal.Design.AxisLabeledDivisionsLineStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
        [NotifyParentProperty(true)]
        [Description("The line style of the grid.")]
        public LineStyle GridLineStyle
        {
            get
            {
                return this.Division.GridLineStyle;
            }
            set
            {
                // A null value is rejected before it reaches Division, so this setter can never
                // store a null line style. ArgumentNull receives the parameter name "value".
                if (value == null)
                    throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull(nameof(value));
                this.Division.GridLineStyle = value;
            }
        }

        /// <summary>
        /// Division makes the serialize decision for the value it holds under
        /// PropertyGridLineStyle.
        /// </summary>
        private bool ShouldSerializeGridLineStyle()
        {
            return this.Division.ShouldSerializeValue(NationalInstruments.UI.Internal.ScaleElement.DivisionBase.PropertyGridLineStyle);
        }

        /// <summary>
        /// Restores the line style through Division, using the PropertyGridLineStyle key.
        /// </summary>
        private void ResetGridLineStyle()
        {
            this.Division.ResetValue(NationalInstruments.UI.Internal.ScaleElement.DivisionBase.PropertyGridLineStyle);
        }
    }
}
