using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Security.Permissions;
using System.Web.UI;
using System.Web.UI.WebControls;
using NationalInstruments.Restricted;
using NationalInstruments.UI.WebForms.Internal;

namespace NationalInstruments.UI.WebForms
{
    /// <summary>
    /// Represents the gauge control for Measurement Studio Web Forms.
    /// </summary>
    /// <version>Measurement Studio 7.0</version>
    [ToolboxItem("NationalInstruments.UI.Internal.Design.WebForms.WebFormsToolboxItem, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298")]
    [Description("A Measurement Studio Web Forms gauge control to display numeric values.")]
    [LicenseProvider(typeof(WebFormsLicenseProvider))]
    [Designer("NationalInstruments.UI.Internal.Design.WebForms.GaugeDesigner, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298")]
    public class Gauge : RadialNumericPointer, IGauge
    {
        /// <summary>
        /// The default style is compared by reference in ShouldSerializeGaugeStyle, so this must
        /// stay a single shared instance; a value-equal but different instance would be written out
        /// as a non-default setting.
        /// </summary>
        private static readonly GaugeStyle DefaultGaugeStyle = NationalInstruments.UI.GaugeStyle.SunkenWithThickNeedle;
        private static readonly Color DefaultSpindleColor = Color.Gainsboro;

        /// <include file='doc\Gauge.uex' path='docs/doc[@for="Gauge.Ctor"]/*' />
        public Gauge()
        {
            // License validation runs before any property is set, so an unlicensed construction
            // throws before the manager is touched. The returned license is disposed at once
            // because only the check is needed.
            LicenseManager.Validate(typeof(Gauge), this).Dispose();
            // Style and spindle colour are set in the constructor rather than left to the manager,
            // so the values reported by ShouldSerialize and Reset match what a new Gauge actually
            // shows.
            GaugeStyle = DefaultGaugeStyle;
            SpindleColor = DefaultSpindleColor;

        }

        #region Public Properties

        /// <summary>
        /// Gets or sets the color of the spindle.
        /// </summary>
        /// <value>
        /// A <see cref="System.Drawing.Color"/> value.
        /// <para>
        /// This sets the color of the spindle that connects the pointer to the gauge.
        /// </para>
        /// </value>
        /// <exception cref="T:System.ObjectDisposedException">
        /// The value of <see cref="P:NationalInstruments.UI.WebForms.ControlBase.Disposed"/> is <see langword="true"/>.
        /// </exception>
        /// <version>Measurement Studio 7.0</version>
        [Category("Appearance")]
        [Description("The color of the base that connects the pointer to the gauge.")]
        public Color SpindleColor
        {
            get
            {
                ThrowExceptionIfDisposed();
                return GaugeManager.SpindleColor;
            }
            set
            {
                ThrowExceptionIfDisposed();
                GaugeManager.SpindleColor = value;
            }
        }

        
        private bool ShouldSerializeSpindleColor()
        {
            // Serialized only when the colour differs from the default, so designer markup stays
            // free of the default value. Color.Equals also compares the name, so a same-ARGB
            // colour given by a different name counts as different.
            return !SpindleColor.Equals(DefaultSpindleColor);
        }

        
        private void ResetSpindleColor()
        {
            SpindleColor = DefaultSpindleColor;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the spindle is visible.
        /// </summary>
        /// <value><para><b>True</b> if the spindle is visible, otherwise, <b>False</b>. </para>
        /// <para>This property indicates whether the base that connects the pointer to the gauge is visible. </para></value>
        /// <exception cref="T:System.ObjectDisposedException">
        /// The value of <see cref="P:NationalInstruments.UI.WebForms.ControlBase.Disposed"/> is <see langword="true"/>.
        /// </exception>
        /// <version>Measurement Studio 7.0</version>
        [Description("A value indicating if the base that connects the pointer to the gauge is visible.")]
        [Category("Appearance")]
        public bool SpindleVisible
        {
            get
            {
                ThrowExceptionIfDisposed();
                return GaugeManager.SpindleVisible;
            }
            set
            {
                ThrowExceptionIfDisposed();
                GaugeManager.SpindleVisible = value;
            }
        }

        
        private bool ShouldSerializeSpindleVisible()
        {
            // Unlike SpindleColor, this default is kept by the manager, so the serialize decision
            // is delegated to it by property key.
            return GaugeManager.ShouldSerializeValue(RadialNumericPointerManager.PropertySpindleVisible);
        }

        
        private void ResetSpindleVisible()
        {
            GaugeManager.ResetValue(RadialNumericPointerManager.PropertySpindleVisible);
        }

        /// <summary>
        /// Gets or sets the style of the gauge.
        /// </summary>
        /// <value>
        /// A <see cref="NationalInstruments.UI.GaugeStyle"/> value.
        /// <para>
        /// This determines the appearance of the gauge.
        /// </para>
        /// </value>
        /// <exception cref="T:System.ObjectDisposedException">
        /// The value of <see cref="P:NationalInstruments.UI.WebForms.ControlBase.Disposed"/> is <see langword="true"/>.
        /// </exception>
        /// <exception cref="T:System.ArgumentNullException">
        /// The <paramref name="value"/> is null.
        /// </exception>
        /// <version>Measurement Studio 7.0</version>
        [Category("Appearance")]
        [Description("The style that determines the appearance of the gauge.")]
        public GaugeStyle GaugeStyle
        {
            get
            {
                ThrowExceptionIfDisposed();
                return GaugeManager.GaugeStyle;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // A null style is rejected here, before the manager is reached.
                if (value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("value");
                }

                GaugeManager.GaugeStyle = value;
            }
        }

        
        private bool ShouldSerializeGaugeStyle()
        {
            // Reference comparison: a style equal to the default but held as another instance is
            // still serialized.
            return !object.ReferenceEquals(GaugeStyle, DefaultGaugeStyle);
        }

        
        private void ResetGaugeStyle()
        {
            GaugeStyle = DefaultGaugeStyle;
        }
        #endregion
        /// <summary>
        /// Gets or sets a value indicating how or what is used to set the length of the pointer.
        /// </summary>
        /// <value>
        /// One of the PointerLengthMode enumeration values.
        /// </value>
        /// <exception cref="T:System.ArgumentException">
        /// The <paramref name="value"/> is not a valid <see cref="PointerLengthMode"/> value.
        /// </exception>
        /// <version>Measurement Studio 7.0</version>
        [Category("Appearance")]
        [Description("The mode that is used to decide the length of the pointer.")]
        public PointerLengthMode PointerLengthMode
        {
            get
            {
                ThrowExceptionIfDisposed();
                return GaugeManager.PointerLengthMode;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Enum.IsDefined rejects integer values cast to PointerLengthMode that have no
                // named member.
                if (!System.Enum.IsDefined(typeof(PointerLengthMode), value))
                {
                    // The offending value is reported as its underlying integer.
                    throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(PointerLengthMode));
                }

                GaugeManager.PointerLengthMode = value;
            }
        }

        
        private bool ShouldSerializePointerLengthMode()
        {
            return GaugeManager.ShouldSerializeValue(RadialNumericPointerManager.PropertyPointerLengthMode);
        }

        
        private void ResetPointerLengthMode()
        {
            GaugeManager.ResetValue(RadialNumericPointerManager.PropertyPointerLengthMode);
        }
        
        /// <summary>
        /// Gets the default width.
        /// </summary>
        internal override Unit DefaultWidth
        {
            get
            {
                // Width and height both come from the manager's one default size, so the two stay
                // consistent.
                Size size = NationalInstruments.Restricted.GaugeManager.DefaultGaugeSize;
                return Unit.Pixel(size.Width);
            }
        }

        /// <summary>
        /// Gets the default height.
        /// </summary>
        internal override Unit DefaultHeight
        {
            get
            {
                Size size = NationalInstruments.Restricted.GaugeManager.DefaultGaugeSize;
                return Unit.Pixel(size.Height);
            }
        }

        /// <summary>
        /// Creates the control manager.
        /// </summary>
        internal override ControlBaseManager CreateManager()
        {
            // Overrides the base manager so that the GaugeManager property below can cast Manager
            // to GaugeManager. If another manager type were created, that cast would yield null
            // and every property access would throw.
            return new NationalInstruments.Restricted.GaugeManager(Broker);
        }

        private GaugeManager GaugeManager 
        {
            get { return Manager as GaugeManager; }
        }
    }

}
