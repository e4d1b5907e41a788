namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Specifies the format in which graph labels are displayed.
    /// </summary>
    public enum GraphDisplayFormat
    {
        /// <summary>
        /// Automatically choose a format from the data types based on LabVIEW defaults.
        /// </summary>
        Automatic = 0, 

        /// <summary>
        /// The time is displayed in decimal format.
        /// </summary>
        Decimal = 1, 
        
        /// <summary>
        /// The time is displayed in SI format.
        /// </summary>
        SystemInternational = 2, 
        
        /// <summary>
        /// The time is displayed in absolute time format.
        /// </summary>
        AbsoluteTime = 3, 
        
        /// <summary>
        /// The time is displayed in relative time format.
        /// </summary>
        RelativeTime = 4, 
        
        /// <summary>
        /// Display different axis differently based on the LabVIEW type of the data.
        /// </summary>
        Mixed = 5, 
    }
}
