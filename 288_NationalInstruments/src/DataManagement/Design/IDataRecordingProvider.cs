using System;
using System.Collections.Generic;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataManagement.Design
{
    // Written new (declared in no part): the recording contracts of the data management, from their callers (the
    // recording commands, the data pane provider) and implementers (the TDMS import provider, the VI documents of 351
    // and 381).

    /// <summary>
    /// Called when a recording has finished writing its file.
    /// </summary>
    /// <param name="logFilePath">The path of the file the recording wrote.</param>
    public delegate void RecordingCompleteCallback(string logFilePath);

    /// <summary>
    /// How the data of a document was last recorded.
    /// </summary>
    public enum RecordingMode
    {
        /// <summary>One capture of the current values.</summary>
        Capture,

        /// <summary>A recording that runs until it is stopped.</summary>
        ContinuousRecord,

        /// <summary>A recording that stops after its duration.</summary>
        TimedRecord,

        /// <summary>A recording into a file the user named (its group may keep the suggested name as it stands).</summary>
        File
    }

    /// <summary>
    /// The state of the recordings of a data recording provider.
    /// </summary>
    public interface IRecordingStatus
    {
        /// <summary>Gets whether a recording is running.</summary>
        bool IsRecording { get; }

        /// <summary>Gets or sets how the data was last recorded.</summary>
        RecordingMode LastMode { get; set; }

        /// <summary>Gets or sets the name suggested for the group of the next recording.</summary>
        string SuggestedName { get; set; }

        /// <summary>Gets or sets the duration of a timed recording, in milliseconds.</summary>
        double Duration { get; set; }
    }

    /// <summary>
    /// Something whose data can be recorded to a file of the data pane (a running document, a file imported).
    /// </summary>
    public interface IDataRecordingProvider
    {
        /// <summary>Gets whether recording is enabled for the provider.</summary>
        bool IsEnabled { get; }

        /// <summary>Gets the state of the provider's recordings.</summary>
        IRecordingStatus RecordingStatus { get; }

        /// <summary>Gets the rate the provider writes data at while it records.</summary>
        double Throughput { get; }

        /// <summary>Gets the names and types of the data items a recording holds (a type is null when unknown).</summary>
        IEnumerable<Tuple<string, ValriTor?>> DataNamesAndTypes { get; }

        /// <summary>
        /// Gets whether a recording can start now.
        /// </summary>
        /// <returns>Whether it can.</returns>
        bool CanRecord();

        /// <summary>
        /// Starts a recording of the provider's data into a file.
        /// </summary>
        /// <param name="logFilePath">The file to write.</param>
        /// <param name="groupName">The group of the file the data goes to.</param>
        /// <param name="timestamp">When the recording started.</param>
        /// <param name="onComplete">Called when the file is written.</param>
        void StartRecording(string logFilePath, string groupName, PrecisionDateTime timestamp, RecordingCompleteCallback onComplete);

        /// <summary>
        /// Stops a running recording.
        /// </summary>
        void StopRecording();
    }
}
