using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// Represents a dimension of data, consisting of the data itself and how the data
    /// should be scaled when plotted.
    /// </summary>
    /// <remarks>
    /// This class is immutable and thoroughly thread-safe.
    /// </remarks>
    public sealed class DataDimension
    {
        /// <summary>
        /// Both fields are set only in the constructor and never change, so Source and Scale keep
        /// the values the dimension was created with.
        /// </summary>
        private readonly DataDimensionSource _privateBackingFieldForProperty_Source;
        private readonly DataDimensionScale _privateBackingFieldForProperty_Scale;

        /// <summary>
        /// Gets the index of the dimension into its owning data operation.
        /// </summary>
        /// <value>The index of the dimension into its owning data operation.</value>
        /// <remarks>
        /// This value is set by the operation when it queries the source of a dimension.
        /// If the source has not yet been queried or if it is an out-of-band dimension, this value will be less than zero.
        /// </remarks>
        public int Index
        {
            #pragma warning disable 1591 // do not want to replace inline-initialization text anyway
            get;
            #pragma warning restore 1591
            // Only code in this assembly can assign Index; outside callers can only read it.
            internal set;
        }

        /// <summary>
        /// Gets a value that indicates whether the source or the scale of this dimension depends on the binding's target object.
        /// </summary>
        public bool IsInstanceDependent
        {
            // A dimension depends on the target instance if either of its parts does. Either part
            // alone is enough to make this true.
            get { return Source.IsInstanceSpecific || Scale.IsInstanceSpecific; }
        }

        /// <summary>
        /// Returns a string representation of this instance.
        /// </summary>
        public override string ToString()
        {
            // When Index is negative the Index part is left out of the text, because a dimension
            // that has not been queried or is out of band has no meaningful position. The same
            // argument list is passed to both formats, so placeholder {1} is simply not used in
            // the shorter one.
            return (Index < 0 ? "{0}: Source={2}, Scale={3}" : "{0}: Index={1}, Source={2}, Scale={3}").FormatWithCurrentCulture(this.GetType().Name, Index, Source, Scale);
        }

        /// <summary>
        /// Creates an instance of this class using the provided parameters.
        /// </summary>
        /// <param name="source">The data source.</param>
        /// <param name="scale">The scale object to use to plot the dimension.</param>
        /// <exception cref="System.ArgumentNullException">One of the given parameters was <c>null</c>.</exception>
        public DataDimension(DataDimensionSource source, DataDimensionScale scale)
        {
            // Both arguments are checked before anything is assigned, so an instance never exists
            // with a null source or scale.
            DalneLix.NotNull(DalneLix.GuardParam(source, "source"));
            DalneLix.NotNull(DalneLix.GuardParam(scale, "scale"));

            _privateBackingFieldForProperty_Source = source;
            _privateBackingFieldForProperty_Scale = scale;

            // This must run after the fields are set and before the instance is handed out. It
            // puts Index into its "not yet queried" state of -1.
            InitializeInstance();
        }
        private void InitializeInstance()
        {
            // -1 is the "not yet queried" or "out of band" marker. Any negative value is read that
            // way, so the operation must later assign an index of 0 or more.
            Index = -1;
        }

        /// <summary>
        /// Gets the data source for this dimension.
        /// </summary>
        /// <remarks>
        /// Note that the same data source is typically shared by several dimensions. Therefore, if the same acquisition channel is
        /// plotted multiple ways, it won't get read more than once per loop iteration.
        /// </remarks>
        /// <value>The data source.</value>
        public DataDimensionSource Source
        {
            get { return _privateBackingFieldForProperty_Source; }
        }

        /// <summary>
        /// Gets how the data should be scaled when plotting it.
        /// </summary>
        /// <remarks>
        /// If the data corresponds to a physical data source, this scale should correspond to the unit that the data is measured in.
        /// </remarks>
        /// <value>The scale to use when plotting.</value>
        public DataDimensionScale Scale
        {
            get { return _privateBackingFieldForProperty_Scale; }
        }
    }
}
