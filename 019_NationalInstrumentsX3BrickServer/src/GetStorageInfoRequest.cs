namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// This is a GetStorageInfo request class.  This request is used
    /// to retrieve general storage information from the device and 
    /// host/storage combination once the device has been connected.   
    /// </summary>
    public class GetStorageInfoRequest : BrickServerRequest
    {        
    }
}
