namespace NationalInstruments.Skyline.Salt.Core
{
    /// <summary>
    /// Resource type name of a job.
    /// </summary>
    public static class SaltJobResourceType
    {
        /// <summary>
        /// Fixed resource type name used for job resources.
        /// </summary>
        public const string Type = "Job";
    }
}
