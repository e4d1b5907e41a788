using System.ComponentModel;

#pragma warning disable 1591

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents an Int32 version of 
    /// <see cref="GlassTank{TData}"/>.
    /// </summary>
    public class Int32GlassTank : GlassTank<int>
    {
        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="Int32GlassTank"/> class.
        /// </summary>
        public Int32GlassTank()
        {
            // Selects the default style defined for Int32GlassTank.
            DefaultStyleKey = typeof(Int32GlassTank);
        }
        #endregion

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        [Category("Value")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<int>))]
        public new int Value
        {
            get { return base.Value; }
            set { base.Value = value; }
        }

        /// <summary>
        /// Gets or sets the interval.
        /// </summary>
        /// <value>The interval.</value>
        [Category("Behavior")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<int>))]
        public new int Interval
        {
            get { return base.Interval; }
            set { base.Interval = value; }
        }

        /// <summary>
        /// Gets or sets the minimum.
        /// </summary>
        /// <value>The minimum.</value>
        [Category("Behavior")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<int>))]
        public int Minimum
        {
            get { return Range.Minimum; }
            set { Range = new Range<int>(value, Range.Maximum); }
        }

        /// <summary>
        /// Gets or sets the maximum.
        /// </summary>
        /// <value>The maximum.</value>
        [Category("Behavior")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<int>))]
        public int Maximum
        {
            get { return Range.Maximum; }
            set { Range = new Range<int>(Range.Minimum, value); }
        }
    }
}

#pragma warning restore 1591
