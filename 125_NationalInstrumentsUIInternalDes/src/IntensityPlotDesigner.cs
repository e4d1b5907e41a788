/*
 * Lets the property grid treat an intensity plot's initial history capacities and scaling flags as
 * their defaults. Initialize records HistoryCapacityX, HistoryCapacityY, CanScaleXAxis,
 * CanScaleYAxis and CanScaleColorScale both in private fields and in the designer's shadow table.
 * PostFilterProperties then replaces each of those five descriptors with one declared on this
 * designer, carrying a DefaultValueAttribute set to the recorded value. The grid therefore edits
 * the shadow values, and a property reads as changed only when it differs from what the plot held
 * when the designer was attached.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;

using NationalInstruments.Design;
using NationalInstruments.UI;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    internal  class IntensityPlotDesigner : ControlEntityDesigner
     {
        /// <summary>
        /// Each name is used as the key in both the descriptor dictionary and the shadow table. It
        /// must therefore match both the plot's property and the designer property of the same
        /// name.
        /// </summary>
        private const string PropertyNameHistoryCapacityX = "HistoryCapacityX";
        private const string PropertyNameHistoryCapacityY = "HistoryCapacityY";
        private const string PropertyNameCanScaleXAxis = "CanScaleXAxis";
        private const string PropertyNameCanScaleYAxis = "CanScaleYAxis";
        private const string PropertyNameCanScaleColorScale = "CanScaleColorScale";

        /// <summary>
        /// Initialize fills these defaults. Until it runs they stay 0 and false, and
        /// PostFilterProperties would declare those values as the defaults.
        /// </summary>
        private int _defaultHistoryCapacityX = 0;
        private int _defaultHistoryCapacityY = 0;
        private bool _defaultCanScaleXAxis = false;
        private bool _defaultCanScaleYAxis = false;
        private bool _defaultCanScaleColorScale = false;

        /// <summary>
        /// Method used to initialize designer assuming
        /// that the component is a <see cref="IntensityPlot"/>.
        /// </summary>
        /// <param name="component">The component to initialize the designer with. </param>
        public override void Initialize(IComponent component)
        {
            base.Initialize(component);

            IntensityPlot plot = component as IntensityPlot;
            // Each value is stored twice: the field fixes the declared default, and the shadow
            // entry holds the editable value. Both start equal, so right after attaching no
            // property shows as changed.
            _defaultHistoryCapacityX = plot.HistoryCapacityX;
            HistoryCapacityX = _defaultHistoryCapacityX;
            _defaultHistoryCapacityY = plot.HistoryCapacityY;
            HistoryCapacityY = _defaultHistoryCapacityY;
            _defaultCanScaleXAxis = plot.CanScaleXAxis;
            CanScaleXAxis = _defaultCanScaleXAxis;            
            _defaultCanScaleYAxis = plot.CanScaleYAxis;
            CanScaleYAxis = _defaultCanScaleYAxis;            
            _defaultCanScaleColorScale = plot.CanScaleColorScale;
            CanScaleColorScale = _defaultCanScaleColorScale;

        }

        /// <summary>
        /// Gets or sets the capacity of the history buffer in the X direction. 
        /// </summary>
        public int HistoryCapacityX
        {
            get
            {
                // This unboxes the shadow entry, so it relies on an int having been stored under
                // this key, which Initialize does.
                return (int)ShadowProperties[PropertyNameHistoryCapacityX];
            }
            set
            {
                ShadowProperties[PropertyNameHistoryCapacityX] = value;
            }
        }

        /// <summary>
        /// Gets or sets the capacity of the history buffer in the Y direction. 
        /// </summary>
        public int HistoryCapacityY
        {
            get
            {
                return (int)ShadowProperties[PropertyNameHistoryCapacityY];
            }
            set
            {
                ShadowProperties[PropertyNameHistoryCapacityY] = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the plot can request for its <see cref="IntensityXAxis"/> to be scaled.
        /// </summary>
        public bool CanScaleXAxis
        {
            get
            {
                // Same pattern as the capacities, but the shadow entry here is a bool.
                return (bool)ShadowProperties[PropertyNameCanScaleXAxis];
            }
            set
            {
                ShadowProperties[PropertyNameCanScaleXAxis] = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the plot can request for its <see cref="IntensityYAxis"/> to be scaled.
        /// </summary>
        public bool CanScaleYAxis
        {
            get
            {
                return (bool)ShadowProperties[PropertyNameCanScaleYAxis];
            }
            set
            {
                ShadowProperties[PropertyNameCanScaleYAxis] = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the plot can request for its <see cref="ColorScale"/> to be scaled.
        /// </summary>
        public bool CanScaleColorScale
        {
            get
            {
                return (bool)ShadowProperties[PropertyNameCanScaleColorScale];
            }
            set
            {
                ShadowProperties[PropertyNameCanScaleColorScale] = value;
            }
        }

        /// <summary>
        /// Method to modify the behavior of attributes the plot exposes to the designer.
        /// </summary>
        /// <param name="properties"></param>
        protected override void PostFilterProperties(IDictionary properties)
        {
            PropertyDescriptor historyCapacityXDescriptor = properties[PropertyNameHistoryCapacityX] as PropertyDescriptor;
            PropertyDescriptor historyCapacityYDescriptor = properties[PropertyNameHistoryCapacityY] as PropertyDescriptor;
            PropertyDescriptor canScaleXAxisDescriptor = properties[PropertyNameCanScaleXAxis] as PropertyDescriptor;
            PropertyDescriptor canScaleYAxisDescriptor = properties[PropertyNameCanScaleYAxis] as PropertyDescriptor;
            PropertyDescriptor canScaleColorScaleDescriptor = properties[PropertyNameCanScaleColorScale] as PropertyDescriptor;

            // This variable is reused for all five properties. Each block builds a fresh array, so
            // no attributes carry over from one property to the next.
            Attribute[] attributes;

            // Each property is handled on its own, so a missing descriptor skips only that one
            // replacement.
            if (historyCapacityXDescriptor != null)
            {
                // The array is one slot larger than the existing attribute set, so the old
                // attributes keep their order and the new default goes last. For example, with
                // three existing attributes the array has length four: CopyTo fills indices 0 to
                // 2, and index 3 receives the DefaultValueAttribute.
                attributes = new Attribute[historyCapacityXDescriptor.Attributes.Count + 1];
                historyCapacityXDescriptor.Attributes.CopyTo(attributes, 0);
                attributes[attributes.Length - 1] = new DefaultValueAttribute(_defaultHistoryCapacityX);
                // Declaring the replacement on IntensityPlotDesigner makes the grid get and set
                // HistoryCapacityX through this designer's property, and so through the shadow
                // table, rather than on the plot.
                properties[PropertyNameHistoryCapacityX] = TypeDescriptor.CreateProperty(typeof(IntensityPlotDesigner), historyCapacityXDescriptor, attributes);
            }

            if (historyCapacityYDescriptor != null)
            {
                attributes = new Attribute[historyCapacityYDescriptor.Attributes.Count + 1];
                historyCapacityYDescriptor.Attributes.CopyTo(attributes, 0);
                attributes[attributes.Length - 1] = new DefaultValueAttribute(_defaultHistoryCapacityY);
                properties[PropertyNameHistoryCapacityY] = TypeDescriptor.CreateProperty(typeof(IntensityPlotDesigner), historyCapacityYDescriptor, attributes);
            }

            // The boolean flags follow the same copy-and-append steps, using the recorded flag as
            // the default.
            if (canScaleXAxisDescriptor != null)
            {
                attributes = new Attribute[canScaleXAxisDescriptor.Attributes.Count + 1];
                canScaleXAxisDescriptor.Attributes.CopyTo(attributes, 0);
                attributes[attributes.Length - 1] = new DefaultValueAttribute(_defaultCanScaleXAxis);
                properties[PropertyNameCanScaleXAxis] = TypeDescriptor.CreateProperty(typeof(IntensityPlotDesigner), canScaleXAxisDescriptor, attributes);
            }

            if (canScaleYAxisDescriptor != null)
            {
                attributes = new Attribute[canScaleYAxisDescriptor.Attributes.Count + 1];
                canScaleYAxisDescriptor.Attributes.CopyTo(attributes, 0);
                attributes[attributes.Length - 1] = new DefaultValueAttribute(_defaultCanScaleYAxis);
                properties[PropertyNameCanScaleYAxis] = TypeDescriptor.CreateProperty(typeof(IntensityPlotDesigner), canScaleYAxisDescriptor, attributes);
            }

            if (canScaleColorScaleDescriptor != null)
            {
                attributes = new Attribute[canScaleColorScaleDescriptor.Attributes.Count + 1];
                canScaleColorScaleDescriptor.Attributes.CopyTo(attributes, 0);
                attributes[attributes.Length - 1] = new DefaultValueAttribute(_defaultCanScaleColorScale);
                properties[PropertyNameCanScaleColorScale] = TypeDescriptor.CreateProperty(typeof(IntensityPlotDesigner), canScaleColorScaleDescriptor, attributes);
            }

            // The base filtering runs after the replacements, so it sees the descriptors declared
            // on the designer.
            base.PostFilterProperties(properties);
        }

    }
}
