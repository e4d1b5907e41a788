namespace NationalInstruments.X3.LauncherShared
{
    /// <summary>
    /// Represents a response to a ShareProjectRequest.
    /// </summary>
    public class ShareProjectResponse : LauncherResponse
    {
    }
}
