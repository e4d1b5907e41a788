using System.ComponentModel;
using System.Drawing;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Contains AutoFormat objects that apply predefined user input regarding appearance and behavior to an <see cref="IGauge"/>.
    /// </summary>
    internal abstract class GaugeAutoFormat : ControlAutoFormat
    {
        #region Public Static Fields

        /// <summary>
        /// Represents an AutoFormat option that makes the major division bold and the minor divisions small.
        /// </summary>
        public static readonly ComponentAutoFormat Bold = new BoldGaugeAutoFormat();
       
        /// <summary>
        /// Represents an AutoFormat option that makes the gauge a dark color.
        /// </summary>
        public static readonly ComponentAutoFormat Dark = new DarkGaugeAutoFormat();
        
        /// <summary>
        /// Represents an AutoFormat option that returns the gauge to its default state.
        /// </summary>
        public static readonly ComponentAutoFormat Default = new DefaultAutoFormat();
      
        private class DarkGaugeAutoFormat : GaugeAutoFormat
        {
            public override string Name
            {
                get
                {
                    return "Dark";
                }
            }        

            public override string Description
            {
                get
                {
                    return "Configures the gauge with a dark background and light ticks and labels.";
                }
            }            

            /// <summary>
            /// Sets the style first and then the colors, so the dark dial, spindle and white ticks
            /// are layered over the chosen 3D sunken style.
            /// </summary>
            protected override void ApplyChanges(IGauge gauge)
            {
                gauge.GaugeStyle = GaugeStyle.SunkenWithThickNeedle3D;
                gauge.DialColor = Color.Black;
                gauge.SpindleColor = Color.Black;
                gauge.PointerColor = Color.Red;                
                gauge.MajorDivisions.LabelForeColor = Color.White;
                gauge.MajorDivisions.TickColor = Color.White;
                gauge.MinorDivisions.TickColor = Color.White;
            }
        }
  
        private class BoldGaugeAutoFormat : GaugeAutoFormat
        {
            public override string Name
            {
                get
                {
                    return "Bold";
                }
            }            

            public override string Description
            {
                get
                {
                    return "Configures the gauge with bold major divisions and smaller minor divisions.";
                }
            }            

            protected override void ApplyChanges(IGauge gauge)
            {
                // Automatic spacing is switched off first; the fixed intervals set below are
                // applied in place of the computed spacing.
                gauge.AutoDivisionSpacing = false;
                // Major ticks fall on every whole unit and minor ticks every 0.2, so there are
                // five minor steps per major step, for example at 0, 0.2, 0.4, 0.6, 0.8 and 1.
                gauge.MajorDivisions.Interval = 1;
                gauge.MajorDivisions.LineWidth = 2;
                gauge.MajorDivisions.TickLength = 7;
                gauge.MinorDivisions.Interval = .2;
            }
        }

        private class DefaultAutoFormat : GaugeAutoFormat
        {
            public override string Name
            {
                get
                {
                    return "Default";
                }
            }

            public override string Description
            {
                get
                {
                    return "Resets the gauge to its default settings.";
                }
            }

            /// <summary>
            /// This is left empty on purpose: the "Default" preset changes no property itself, so
            /// any reset comes from the base class apply path.
            /// </summary>
            protected override void ApplyChanges(IGauge gauge)
            {
            }
        }

        #endregion

        #region ControlAutoFormat Overrides

        /// <summary>
        /// Applys the changes to the gauge.
        /// </summary>
        /// <param name="gauge">The gauge.</param>
        protected abstract void ApplyChanges(IGauge gauge);
        
        /// <summary>
        /// Applies the changes to the specified component.
        /// </summary>
        /// <param name="component">The gauge.</param>
        protected sealed override void ApplyChanges(IComponent component)
        {
            // The "as" cast yields null when the component is not an IGauge, and that null is
            // handed on unchanged to the typed overload.
            IGauge c = component as IGauge;
            // Every gauge preset funnels through this single call, so the presets only need to
            // override the IGauge overload.
            ApplyChanges(c);
        }

        #endregion
    }
}
