namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Specifies the behavior of the scales when plots are added or modified and also
    /// when data arrives if a graph's DataChangeScaleUpdateMode is set to OnNewData.
    /// </summary>
    public enum AxisAutoScaleSetting
    {
        /// <summary>
        /// Fit the Axis Range tightly to the data.
        /// </summary>
        FitExactly, 

        /// <summary>
        /// Fit the Axis Range to a value slightly bigger than the data.
        /// </summary>
        FitLoosely, 

        /// <summary>
        /// Scale the Axis Range only if more space is required to show the data.
        /// </summary>
        GrowOnly, 

        /// <summary>
        /// Do not modify the Axis Range.
        /// </summary>
        None, 
    }
}
