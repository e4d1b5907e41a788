using System;

namespace NationalInstruments.NativeTarget.Runtime.Marshaling
{
    /// <summary>
    /// Procedure that is used for converting native LabVIEW data to managed .NET data.
    /// </summary>
    /// <param name="buffer"> Native LabVIEW data.</param>
    /// <param name="currentData">The current value of the .NET data, which is used to identify if the data
    /// that is being copied is different since the time it was last invoked.</param>
    /// <param name="dataUpdateState"> Indicates whether the current .NET data is consistent with the native LabVIEW data.  A value of 
    /// consistent means that no changes have been made to either data set since the .NET value was updated
    /// A value of 'NeedsUpdate' means that the native LabVIEW data has been updated while the .NET data has not been
    /// A value of 'UpdateIsPending' means that the native LabVIEW data has been updated while the .NET data is being written to</param>
    /// <returns>Native LabVIEW data converted to managed .NET data.</returns>
    public unsafe delegate object BufferToDataCopier(void* buffer, object currentData, NativeDataUpdateState dataUpdateState);

    /// <summary>
    /// Procedure that is used for converting a native LabVIEW cluster of reference data, string data, or 
    /// Variant data to a managed .NET cluster object.
    /// </summary>
    /// <param name="buffer">Native LabVIEW cluster.</param>
    /// <returns>Native LabVIEW cluster converted to managed .NET cluster object</returns>
    public unsafe delegate object BufferToRawDataCopier(IntPtr buffer);
}
