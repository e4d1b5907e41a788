using System;

namespace NationalInstruments.SystemApi.Hardware
{
    /// <summary>
    /// Provides the expert install details on what installed and how it performed
    /// </summary>
    public sealed class ExpertDetails
    {
        /// <summary>
        /// Constructs the ExpertDetails object using flattened data
        /// </summary>
        /// <param name="displayName">Display name of the expert</param>
        /// <param name="productVersion">The version of the expert detected on the target</param>
        /// <param name="programmaticName">Programmatic name of the expert</param>
        /// <param name="fileName">The file name of the expert loaded</param>
        /// <param name="initializeSucceeded">True if initialize expert succeeded without a critical error, false otherwise</param>
        /// <param name="loadDuration">Number of milliseconds to load the expert</param>
        /// <param name="initializeDuration">Number of milliseconds to initialize the expert</param>
        public ExpertDetails(string displayName, string productVersion, string programmaticName,
            string fileName, bool initializeSucceeded, int loadDuration, int initializeDuration)
        {
            // Arguments are stored without validation, so any of the strings may be null.
            this.DisplayName = displayName;
            this.ProductVersion = productVersion;
            this.ProgrammaticName = programmaticName;
            this.FileName = fileName;
            this.InitializeSucceeded = initializeSucceeded;
            // The durations arrive as whole milliseconds. For example, 1500 becomes a TimeSpan of
            // 1.5 seconds.
            this.LoadDuration = TimeSpan.FromMilliseconds(loadDuration);
            this.InitializeDuration = TimeSpan.FromMilliseconds(initializeDuration);
        }

        /// <summary>
        /// Display name of the expert
        /// </summary>
        public string DisplayName { get; private set; }

        /// <summary>
        /// The version of the expert detected on the target
        /// </summary>
        public string ProductVersion { get; private set; }

        /// <summary>
        /// Programmatic name of the expert
        /// </summary>
        public string ProgrammaticName { get; private set; }

        /// <summary>
        /// The file name of the expert loaded
        /// </summary>
        public string FileName { get; private set; }

        /// <summary>
        /// True if initialize expert succeeded without a critical error, false otherwise
        /// </summary>
        public bool InitializeSucceeded { get; private set; }

        /// <summary>
        /// Time taken to load the expert
        /// </summary>
        public TimeSpan LoadDuration { get; private set; }

        /// <summary>
        /// Time taken to initialize the expert
        /// </summary>
        public TimeSpan InitializeDuration { get; private set; }
    }
}
