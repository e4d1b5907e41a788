/*
 * Exposes the appearance settings of a digital signal plot as public properties, all of which are
 * stored in a DigitalSignalPlotElement that CreateElement supplies and that DigitalLineElement
 * reads back from Element. Every getter and setter first calls ThrowExceptionIfDisposed, some
 * setters check their value, and then the value is read from or written to the element. The
 * private ShouldSerializeX and ResetX pairs are found by name through the System.ComponentModel
 * convention. Each pair passes a property key to the element's ShouldSerializeValue or ResetValue,
 * so serialization and reset state live in the element rather than in this class. GetService
 * answers legend-descriptor requests itself, and Clone copies element state into a freshly built
 * plot.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using NationalInstruments.Restricted;
using NationalInstruments.UI.Converters;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI
{
    /// <summary>Specifies a base class that represents a type of digital plot representation. </summary>
    [TypeConverter(typeof(NationalInstruments.UI.Converters.DigitalSignalPlotConverter))]
    public class DigitalSignalPlot : NationalInstruments.UI.DigitalPlot, ICloneable
    {
        /// <overloads>
        /// Create and initialize a new instance of digital plot representation.
        /// </overloads>
        /// <summary>
        /// Create and initialize a new instance of a digital plot representation.
        /// </summary>
        public DigitalSignalPlot() : this(false)
        {}

        /// <summary>
        /// The public parameterless constructor always passes false here; this overload lets code
        /// inside the assembly choose the flag that goes to the base DigitalPlot constructor.
        /// </summary>
        internal DigitalSignalPlot(bool isItemTemplate) : base(isItemTemplate)
        {
        }

        /// <summary>
        /// Obtains a service object.
        /// </summary>
        /// <param name="service">The type of the service object.</param>
        /// <returns>A service object.</returns>
        protected override object GetService(Type service)
        {
            // Starting from null means a null service type returns null without ever calling
            // base.GetService.
            object obj = null;

            if (service != null)
            {
                // Each request for LegendItemSourceDescriptor gets a new instance built with true;
                // nothing is cached, so two calls return two different objects.
                if (service == typeof(LegendItemSourceDescriptor))
                {
                    obj = new LegendItemSourceDescriptor(true);
                }
                else
                {
                    // Every other service type goes to the base plot's lookup, whose answer is
                    // returned unchanged.
                    obj = base.GetService(service);
                }
            }

            return obj;
        }

        /// <summary>Internal only. Do not use. </summary>
        private DigitalSignalPlotElement DigitalLineElement
        {
            get
            {
                // Every property below relies on Element being the DigitalSignalPlotElement made
                // by CreateElement; the as cast gives null for any other element type.
                return this.Element as DigitalSignalPlotElement;
            }
        }

        #region StateLabelForeColor
        /// <summary>
        /// Gets or sets the color used to render the foreground of the digital state label.
        /// </summary>
        [AmbientValue(typeof(Color), "")]
        [Description("The foreground color of the label that is displayed by the digital state.")]
        [Category("Appearance")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Color StateLabelForeColor
        {
            get
            {
                // The disposed check comes before any element access, so a disposed plot throws
                // instead of reading element state.
                ThrowExceptionIfDisposed();
                return DigitalLineElement.StateLabelForeColor;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // No check is made on the color, so any Color value, including Color.Empty, is
                // handed straight to the element.
                DigitalLineElement.StateLabelForeColor = value;
            }
        }

        private bool ShouldSerializeStateLabelForeColor()
        {
            // The key comes from DigitalPlotElement, while StateLabelVisible, EmphasisLocation,
            // EmphasisWidth and StateStyle use keys defined on DigitalSignalPlotElement; the
            // ShouldSerialize and Reset methods of one pair use the same key.
            return this.DigitalLineElement.ShouldSerializeValue(Internal.DigitalPlotElement.PropertyStateLabelForeColor);
        }

        private void ResetStateLabelForeColor()
        {
            // A designer calls this through the ResetStateLabelForeColor naming convention; the
            // element decides what value the property takes after reset.
            this.DigitalLineElement.ResetValue(Internal.DigitalPlotElement.PropertyStateLabelForeColor);
        }
        #endregion

        #region StateLabelBackColor
        /// <summary>
        /// Gets or sets the color used to render the background of the digital state label.
        /// </summary>
        [Description("The background color of the label that is displayed by the digital state.")]
        [Category("Appearance")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [AmbientValue(typeof(Color), "")]
        public Color StateLabelBackColor
        {
            get
            {
                ThrowExceptionIfDisposed();
                return DigitalLineElement.StateLabelBackColor;
            }
            set
            {
                ThrowExceptionIfDisposed();
                DigitalLineElement.StateLabelBackColor = value;
            }
        }

        private bool ShouldSerializeStateLabelBackColor()
        {
            return this.DigitalLineElement.ShouldSerializeValue(Internal.DigitalPlotElement.PropertyStateLabelBackColor);
        }

        private void ResetStateLabelBackColor()
        {
            this.DigitalLineElement.ResetValue(Internal.DigitalPlotElement.PropertyStateLabelBackColor);
        }
        #endregion

        #region StateLabelVisible
        /// <summary>
        /// Gets or sets whether the state label is displayed.
        /// </summary>
        [Category("Appearance")]
        [Description("Determines whether a label is displayed by the digital state.")]
        public bool StateLabelVisible
        {
            get
            {
                ThrowExceptionIfDisposed();
                return DigitalLineElement.StateLabelVisible;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // The flag is stored without validation.
                DigitalLineElement.StateLabelVisible = value;
            }
        }

        private bool ShouldSerializeStateLabelVisible()
        {
            return this.DigitalLineElement.ShouldSerializeValue(Internal.DigitalSignalPlotElement.PropertyStateLabelVisible);
        }

        private void ResetStateLabelVisible()
        {
            this.DigitalLineElement.ResetValue(Internal.DigitalSignalPlotElement.PropertyStateLabelVisible);
        }
        #endregion

        #region StateLabelFont
        /// <summary>
        /// Gets or sets the font that is used to render any label text.
        /// </summary>
        [AmbientValue((string)null)]
        [Description("The font of the label that is displayed by the digital state.")]
        [Category("Appearance")]
        public Font StateLabelFont
        {
            get
            {
                ThrowExceptionIfDisposed();
                return DigitalLineElement.StateLabelFont;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // The font is passed on as given; this property makes no null check.
                DigitalLineElement.StateLabelFont = value;
            }
        }

        private bool ShouldSerializeStateLabelFont()
        {
            return this.DigitalLineElement.ShouldSerializeValue(Internal.DigitalPlotElement.PropertyStateLabelFont);
        }

        private void ResetStateLabelFont()
        {
            this.DigitalLineElement.ResetValue(Internal.DigitalPlotElement.PropertyStateLabelFont);
        }
        #endregion

        #region StateLabelDisplayMode
        /// <summary>
        /// Gets or sets if the digital state labels are displayed for every state or if only one label is displayed per transition.
        /// </summary>
        [Category("Appearance")]
        [Editor("NationalInstruments.UI.Internal.Design.DigitalSignalPlotDigitalLabelDisplayModeEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(System.Drawing.Design.UITypeEditor))]
        [Description("Determines whether the digital state labels are displayed for every state or if only one label is displayed per transition.")]
        public DigitalLabelDisplayMode StateLabelDisplayMode
        {
            get
            {
                ThrowExceptionIfDisposed();
                return DigitalLineElement.StateLabelDisplayMode;
            }
            set
            {
                ThrowExceptionIfDisposed();

                // Check argument.
                if (!Enum.IsDefined(typeof(DigitalLabelDisplayMode), value))
                    throw ExceptionBuilderBase.InvalidEnumArgument(
                        "value",
                        (int)value,
                        typeof(DigitalLabelDisplayMode));

                // Reached only for named members of DigitalLabelDisplayMode. Enum.IsDefined
                // rejects any other integer cast to the enum type, for example
                // (DigitalLabelDisplayMode)99, with an invalid enum argument exception, so the
                // element is never handed an unnamed value.
                DigitalLineElement.StateLabelDisplayMode = value;
            }
        }

        private bool ShouldSerializeStateLabelDisplayMode()
        {
            return this.DigitalLineElement.ShouldSerializeValue(Internal.DigitalPlotElement.PropertyStateLabelDisplayMode);
        }

        private void ResetStateLabelDisplayMode()
        {
            this.DigitalLineElement.ResetValue(Internal.DigitalPlotElement.PropertyStateLabelDisplayMode);
        }
        #endregion

        /// <summary>
        /// Gets the associated parent digital waveform plot.
        /// </summary>
        [Browsable(false)]
        public DigitalWaveformPlot WaveformPlot
        {
            get
            {
                ThrowExceptionIfDisposed();
                // Checking for null first avoids dereferencing Object when the element has no
                // parent waveform plot. The result is also null when the parent's Object is not a
                // DigitalWaveformPlot, because of the as cast below.
                if (DigitalLineElement.WaveformPlot == null)
                    return null;
                return DigitalLineElement.WaveformPlot.Object as DigitalWaveformPlot;
            }
        }

        #region EmphasisLocation
        /// <summary>Specifies where the emphasized digital state line is drawn. </summary>
        [Description("Where the emphasized digital state line is drawn.")]
        [Category("Appearance")]
        public DigitalEmphasisLocations EmphasisLocation
        {
            get
            {
                ThrowExceptionIfDisposed();
                return DigitalLineElement.EmphasisLocation;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Unlike StateLabelDisplayMode, no Enum.IsDefined check is made here; the value
                // goes straight to the element.
                DigitalLineElement.EmphasisLocation = value;
            }
        }

        private bool ShouldSerializeEmphasisLocation()
        {
            return this.DigitalLineElement.ShouldSerializeValue(Internal.DigitalSignalPlotElement.PropertyEmphasisLocation);
        }

        private void ResetEmphasisLocation()
        {
            this.DigitalLineElement.ResetValue(Internal.DigitalSignalPlotElement.PropertyEmphasisLocation);
        }
        #endregion

        #region Width
        /// <summary>
        /// Specifies the width of the emphasized digital state line.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">
        ///	<para>
        /// The width value specified is less than or equal to zero.
        /// </para>
        ///	<para>
        /// -or-
        /// </para>
        ///	<para>
        /// The width value is not a number or has a positive or negative infinity.
        /// </para>
        /// </exception>
        [Description("The width of the emphasized digital state line.")]
        [Category("Appearance")]
        public float EmphasisWidth
        {
            get
            {
                ThrowExceptionIfDisposed();
                return DigitalLineElement.EmphasisWidth;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Zero and negative widths are rejected first with the line width exception.
                // Because every comparison with NaN is false, NaN passes this test and is caught
                // by the next one. For example, -1 or 0 throws here, NaN or positive infinity
                // throws below, and 2.5 is stored.
                if (value <= 0)
                    throw ExceptionBuilder.LineWidthOutOfRange("value");

                // NaN and positive infinity reach this test and are rejected with the
                // NaN-or-infinity exception, so only finite widths greater than zero are stored.
                if (
                    float.IsNaN(value)
                    || float.IsNegativeInfinity(value)
                    || float.IsPositiveInfinity(value))
                    throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");

                DigitalLineElement.EmphasisWidth = value;
            }
        }

        private bool ShouldSerializeEmphasisWidth()
        {
            return this.DigitalLineElement.ShouldSerializeValue(Internal.DigitalSignalPlotElement.PropertyEmphasisWidth);
        }

        private void ResetEmphasisWidth()
        {
            this.DigitalLineElement.ResetValue(Internal.DigitalSignalPlotElement.PropertyEmphasisWidth);
        }
        #endregion

        #region TransitionStyle
        /// <summary>Specifies a style that controls the transition of digital states. </summary>
        [Browsable(false)]
        [Category("Appearance")]
        [Description("A style that specifies how the transition of digital states is drawn.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DigitalStateTransitionStyle TransitionStyle
        {
            get
            {
                ThrowExceptionIfDisposed();
                return DigitalLineElement.TransitionStyle;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Null is rejected, so the element always holds a non-null transition style set
                // through this property.
                if (value == null)
                    throw ExceptionBuilderBase.ArgumentNull("value");

                DigitalLineElement.TransitionStyle = value;
            }
        }

        private bool ShouldSerializeTransitionStyle()
        {
            return this.DigitalLineElement.ShouldSerializeValue(Internal.DigitalPlotElement.PropertyTransitionStyle);
        }

        private void ResetTransitionStyle()
        {
            this.DigitalLineElement.ResetValue(Internal.DigitalPlotElement.PropertyTransitionStyle);
        }
        #endregion

        #region StateStyle
        /// <summary>
        /// Specifies the style of the digital states.
        /// </summary>
        [Description("A style that specifies how the digital states are drawn on a digital signal plot.")]
        [Category("Appearance")]
        [Editor("NationalInstruments.UI.Internal.Design.DigitalSignalStateStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(System.Drawing.Design.UITypeEditor))]
        public DigitalStateStyle StateStyle
        {
            get
            {
                ThrowExceptionIfDisposed();
                return DigitalLineElement.StateStyle;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // As with TransitionStyle, a null style is rejected before the element is touched.
                if (value == null)
                    throw ExceptionBuilderBase.ArgumentNull("value");

                DigitalLineElement.StateStyle = value;
            }
        }

        private bool ShouldSerializeStateStyle()
        {
            // Although StateStyle takes a null check in its setter, its serialization and reset
            // are still decided entirely by the element under the DigitalSignalPlotElement key.
            return this.DigitalLineElement.ShouldSerializeValue(Internal.DigitalSignalPlotElement.PropertyStateStyle);
        }

        private void ResetStateStyle()
        {
            this.DigitalLineElement.ResetValue(Internal.DigitalSignalPlotElement.PropertyStateStyle);
        }
        #endregion

        internal override ControlElement CreateElement()
        {
            // The element type created here is the one the DigitalLineElement cast expects; the
            // plot passes itself to the element's constructor.
            return new DigitalSignalPlotElement(this);
        }

        /// <summary>Creates a new object that is a copy of the current instance. </summary>
        /// <returns>An new <see cref="System.Object"/> object that is a copy of this instance.</returns>
        public virtual object Clone()
        {
            // Cloning a disposed plot throws before any new plot is built.
            ThrowExceptionIfDisposed();
            // The public constructor is used, so the clone always gets false for the base
            // constructor's flag, whatever the source plot was built with.
            DigitalSignalPlot plot = new DigitalSignalPlot();
            // Copying runs from this plot's element into the element of the new plot; only element
            // state is copied, so anything held outside the element is not carried over.
            this.DigitalLineElement.Clone(plot.DigitalLineElement);
            // The copy is returned as object to satisfy ICloneable, so callers must cast it back
            // to DigitalSignalPlot.
            return plot;
        }
    }
}
