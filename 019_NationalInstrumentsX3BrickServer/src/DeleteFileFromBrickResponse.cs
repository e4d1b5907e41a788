/// <summary>
/// This response class returns the status after deleting the file from the brick.
/// </summary>
namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// This response class returns the status after deleting the file from the brick.
    /// </summary>
    public class DeleteFileFromBrickResponse : BrickServerResponse
    {
        /// <summary>
        /// Is true if there was an error deleting the file.
        /// </summary>
        public bool Error { get; set; }
    }
}
