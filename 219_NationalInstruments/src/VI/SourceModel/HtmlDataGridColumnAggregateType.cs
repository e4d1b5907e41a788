namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Specifies the type of calculation used to obtain the aggregate value
    /// for a column in a data grid.
    /// </summary>
    /// 
    /// <javadoc>
    /// <ref topic="ndproperty.grid.aggregatetype" class="HtmlDataGridColumn"/>
    /// <ref topic="ndmethod.clearaggregatetype" class="HtmlDataGridColumn"/>
    /// </javadoc>
    public enum HtmlDataGridColumnAggregateType
    {
        /// <summary>
        /// No aggregation calculation is performed.
        /// </summary>
        None = 0,

        /// <summary>
        /// Calculates the Average of the column's values, ignoring empty values.
        /// </summary>
        Average = 1,

        /// <summary>
        /// Calculates the number of column's values.
        /// </summary>
        Count = 2,

        /// <summary>
        /// Calculates the Minimum value in the column, ignoring empty values.
        /// </summary>
        Minimum = 3,

        /// <summary>
        /// Calculates the Maximum value in the column, ignoring empty values.
        /// </summary>
        Maximum = 4,

        /// <summary>
        /// Calculates the Sum of the column's values, ignoring empty values.
        /// </summary>
        Sum = 5,

        /// <summary>
        /// Calculates the Product of the column's values, ignoring empty values.
        /// </summary>
        Product = 6,

        /// <summary>
        /// Calculates the Standard Deviation of the column's values, ignoring empty values and interpreting the data as a sample.
        /// </summary>
        SampleStandardDeviation = 7,

        /// <summary>
        /// Calculates the Standard Deviation of the column's values, ignoring empty values and interpreting the data as a population.
        /// </summary>
        PopulationStandardDeviation = 8,

        /// <summary>
        /// Calculates the Variance of the column's values, ignoring empty values and interpreting the data as a sample.
        /// </summary>
        SampleVariance = 9,

        /// <summary>
        /// Calculates the Variance of the column's values, ignoring empty values and interpreting the data as a population.
        /// </summary>
        PopulationVariance = 10
    }
}
