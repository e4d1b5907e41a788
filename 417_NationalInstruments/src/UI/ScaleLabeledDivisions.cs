/*
 * Adds the major division label settings to the division settings of ScaleDivisions, for editing
 * in a property grid: format, fore color, back color, font and visibility. Every getter and setter
 * forwards to Division. Each private ShouldSerializeX and ResetX pair asks Division about, or
 * resets, the value stored under one DivisionBase property key, so the stored values and their
 * defaults live in Division and not in this class. CreateDivisions overrides a base method and
 * returns the element's MajorDivisions, cast to Divisions.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;

namespace NationalInstruments.UI
{
    /// <include file='XmlReferences\NationalInstruments.UI\ScaleLabeledDivisions.xml' path='ScaleLabeledDivisions/Class/Overview/*'/>
    [DebuggerDisplay("\\{Base={Base} Interval={Interval}}")]
    public class ScaleLabeledDivisions : ScaleDivisions
    {
        /// <summary>
        /// The constructor is internal, so only this assembly creates instances. It passes the
        /// scale element to the base constructor unchanged.
        /// </summary>
        internal ScaleLabeledDivisions(NationalInstruments.UI.Internal.ScaleElement element)
            : base(element)
        {
        }

        /// <summary>
        /// The format string used to format the major division label text.
        /// </summary>
        /// <include file='XmlReferences\NationalInstruments.UI\ScaleLabeledDivisions.xml' path='ScaleLabeledDivisions/LabelFormat/*'/>
        [Category("Appearance")]
        [NotifyParentProperty(true)]
        [Description("The format string used to format the major division label text.")]
        public FormatString LabelFormat
        {
            // The format object comes from Division on every read; this class holds no copy of it.
            get
            {
                return this.Division.LabelFormat;
            }
            set
            {
                // A null format throws before Division is touched, so this setter never stores
                // null. The error names the parameter "value".
                if (value == null)
                    throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull(nameof(value));
                this.Division.LabelFormat = value;
            }
        }

        /// <summary>
        /// The designer finds this method by its name. Division answers from the value it keeps
        /// under PropertyLabelFormat.
        /// </summary>
        private bool ShouldSerializeLabelFormat()
        {
            return this.Division.ShouldSerializeValue(NationalInstruments.UI.Internal.ScaleElement.DivisionBase.PropertyLabelFormat);
        }

        /// <summary>
        /// Restores the label format through Division, using the same PropertyLabelFormat key.
        /// </summary>
        private void ResetLabelFormat()
        {
            this.Division.ResetValue(NationalInstruments.UI.Internal.ScaleElement.DivisionBase.PropertyLabelFormat);
        }

        /// <include file='XmlReferences\NationalInstruments.UI\ScaleLabeledDivisions.xml' path='ScaleLabeledDivisions/LabelForeColor/*'/>
        [AmbientValue(typeof(Color), "")]
        [Category("Appearance")]
        [NotifyParentProperty(true)]
        [Description("The foreground color of the major division labels.")]
        public Color LabelForeColor
        {
            // The property carries an AmbientValue attribute, which the designer reads. What the
            // getter returns when nothing has been set is decided by Division.
            get
            {
                return this.Division.LabelForeColor;
            }
            set
            {
                this.Division.LabelForeColor = value;
            }
        }

        /// <summary>
        /// Division makes the serialize decision for the value it holds under
        /// PropertyLabelForeColor.
        /// </summary>
        private bool ShouldSerializeLabelForeColor()
        {
            return this.Division.ShouldSerializeValue(NationalInstruments.UI.Internal.ScaleElement.DivisionBase.PropertyLabelForeColor);
        }

        /// <summary>
        /// Restores the fore color through Division, using the PropertyLabelForeColor key.
        /// </summary>
        private void ResetLabelForeColor()
        {
            this.Division.ResetValue(NationalInstruments.UI.Internal.ScaleElement.DivisionBase.PropertyLabelForeColor);
        }

        /// <summary>
        /// The background color of the major division labels. Use <see cref="F:System.Drawing.Color.Transparent" /> to make background drawing transparent.
        /// </summary>
        /// <include file='XmlReferences\NationalInstruments.UI\ScaleLabeledDivisions.xml' path='ScaleLabeledDivisions/LabelBackColor/*'/>
        [NotifyParentProperty(true)]
        [Category("Appearance")]
        [AmbientValue(typeof(Color), "")]
        [Description("The background color of the major division labels.")]
        public Color LabelBackColor
        {
            // The getter returns whatever color Division holds, with no handling of its own for a
            // transparent color.
            get
            {
                return this.Division.LabelBackColor;
            }
            set
            {
                this.Division.LabelBackColor = value;
            }
        }

        /// <summary>
        /// Division makes the serialize decision for the value it holds under
        /// PropertyLabelBackColor.
        /// </summary>
        private bool ShouldSerializeLabelBackColor()
        {
            return this.Division.ShouldSerializeValue(NationalInstruments.UI.Internal.ScaleElement.DivisionBase.PropertyLabelBackColor);
        }

        /// <summary>
        /// Restores the back color through Division, using the PropertyLabelBackColor key.
        /// </summary>
        private void ResetLabelBackColor()
        {
            this.Division.ResetValue(NationalInstruments.UI.Internal.ScaleElement.DivisionBase.PropertyLabelBackColor);
        }

        /// <include file='XmlReferences\NationalInstruments.UI\ScaleLabeledDivisions.xml' path='ScaleLabeledDivisions/LabelFont/*'/>
        [NotifyParentProperty(true)]
        [AmbientValue((string)null)]
        [Category("Appearance")]
        [Description("The font of the major division labels.")]
        public Font LabelFont
        {
            get
            {
                return this.Division.LabelFont;
            }
            // Unlike the LabelFormat setter, this one passes null on to Division without a check.
            // The AmbientValue of null marks null as the ambient font for the designer.
            set
            {
                this.Division.LabelFont = value;
            }
        }

        /// <summary>
        /// Division makes the serialize decision for the value it holds under PropertyLabelFont.
        /// </summary>
        private bool ShouldSerializeLabelFont()
        {
            return this.Division.ShouldSerializeValue(NationalInstruments.UI.Internal.ScaleElement.DivisionBase.PropertyLabelFont);
        }

        /// <summary>
        /// Restores the label font through Division, using the PropertyLabelFont key.
        /// </summary>
        private void ResetLabelFont()
        {
            this.Division.ResetValue(NationalInstruments.UI.Internal.ScaleElement.DivisionBase.PropertyLabelFont);
        }

        /// <summary>
        /// Determines whether the the major division label is displayed.
        /// </summary>
        /// <include file='XmlReferences\NationalInstruments.UI\ScaleLabeledDivisions.xml' path='ScaleLabeledDivisions/LabelVisible/*'/>
        [Category("Appearance")]
        [NotifyParentProperty(true)]
        [Description("Determines whether the the major division label is displayed.")]
        public bool LabelVisible
        {
            get
            {
                return this.Division.LabelVisible;
            }
            // Visibility is stored only in Division, so a change here is seen by anything else
            // that reads Division.LabelVisible.
            set
            {
                this.Division.LabelVisible = value;
            }
        }

        /// <summary>
        /// Division makes the serialize decision for the value it holds under PropertyLabelVisible.
        /// </summary>
        private bool ShouldSerializeLabelVisible()
        {
            return this.Division.ShouldSerializeValue(NationalInstruments.UI.Internal.ScaleElement.DivisionBase.PropertyLabelVisible);
        }

        /// <summary>
        /// Restores label visibility through Division, using the PropertyLabelVisible key.
        /// </summary>
        private void ResetLabelVisible()
        {
            this.Division.ResetValue(NationalInstruments.UI.Internal.ScaleElement.DivisionBase.PropertyLabelVisible);
        }

        /// <summary>
        /// This internal override hands the base class the element's major divisions rather than
        /// any other division set of the element.
        /// </summary>
        internal override NationalInstruments.UI.Internal.ScaleElement.Divisions CreateDivisions(
          NationalInstruments.UI.Internal.ScaleElement element)
        {
            // The as cast gives null instead of throwing when MajorDivisions is not a Divisions.
            return element.MajorDivisions as NationalInstruments.UI.Internal.ScaleElement.Divisions;
        }
    }
}
