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
        public sealed override int Value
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
        public sealed override int Interval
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
        public sealed override int Minimum
        {
            get { return base.Minimum; }
            set { base.Minimum = value; }
        }

        /// <summary>
        /// Gets or sets the maximum.
        /// </summary>
        /// <value>The maximum.</value>
        [Category("Behavior")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<int>))]
        public sealed override int Maximum
        {
            get { return base.Maximum; }
            set { base.Maximum = value; }
        }
    }
}

#pragma warning restore 1591
