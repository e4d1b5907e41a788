namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
    /// <summary>
    /// Defines the program graph zones.
    /// </summary>
    public enum DatalogGraphProgramZoneIndex
    {
        /// <summary>Defines the x-only zone and the density mini graph 1.</summary>
        Zone0,
        /// <summary>Defines the x+y zone and the density mini graph 2.</summary>
        Zone1,
        /// <summary>Defines the first y-only zone and the density mini graph 3.</summary>
        Zone2,
        /// <summary>Typically used when creating annotations and cursors because the vertical zone index is not important.</summary>
        None
    }
}
