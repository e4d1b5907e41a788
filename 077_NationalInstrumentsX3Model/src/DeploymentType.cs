namespace NationalInstruments.X3.Model
{
    /// <summary>
    /// Defines the location(s) to which deployed files will be downloaded.
    /// </summary>
    public enum DeploymentType
    {
        /// <summary>
        /// Files will be downloaded and launched or loaded (eg, a virtualVI).
        /// </summary>
        DownloadAndRun,

        /// <summary>
        /// Files will be downloaded to device.
        /// </summary>
        Download,

        /// <summary>
        /// Files will be downloaded and ready to be executed from start up
        /// </summary>
        Application,

        /// <summary>
        /// Add this build specification to the lists of "what to run" and run it.
        /// </summary>
        RunSelected
    };

}
