using System;
using NationalInstruments.Composition;
using NationalInstruments.DataManagement.Design;

namespace NationalInstruments.VI.Design
{
    // Written new (declared in no part): the recording state of a VI document, from VIDocument's use (Start when a
    // recording of the panel starts, Finish from the executable's completion callback, Dispose on close) and from the
    // recording commands, which read and set the status (IsRecording, LastMode, SuggestedName, Duration).

    /// <summary>
    /// Keeps the state of the recordings of a data recording provider and hands the finished file to the caller that
    /// started the recording.
    /// </summary>
    internal sealed class RecordingManager : IRecordingStatus, IDisposable
    {
        private readonly ICompositionHost _host;
        private RecordingCompleteCallback _onComplete;
        private bool _disposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="RecordingManager"/> class.
        /// </summary>
        /// <param name="isRecording">Whether a recording is running already.</param>
        /// <param name="provider">The provider whose data is recorded (it starts and stops the recordings itself).</param>
        /// <param name="host">The host the completion is handed on through (its UI thread).</param>
        public RecordingManager(bool isRecording, IDataRecordingProvider provider, ICompositionHost host)
        {
            IsRecording = isRecording;
            _host = host;
            LastMode = RecordingMode.Capture;
        }

        /// <inheritdoc />
        public bool IsRecording { get; private set; }

        /// <inheritdoc />
        public RecordingMode LastMode { get; set; }

        /// <inheritdoc />
        public string SuggestedName { get; set; }

        /// <inheritdoc />
        public double Duration { get; set; }

        /// <summary>
        /// Marks a recording as running; <paramref name="onComplete"/> gets the file when it is finished.
        /// </summary>
        /// <param name="onComplete">Called with the path of the file written.</param>
        public void Start(RecordingCompleteCallback onComplete)
        {
            _onComplete = onComplete;
            IsRecording = true;
        }

        /// <summary>
        /// Marks the running recording as finished and hands its file (null when none was written) to the callback
        /// given to <see cref="Start"/>, on the host's UI thread.
        /// </summary>
        /// <param name="logFilePath">The path of the file the recording wrote.</param>
        public void Finish(string logFilePath)
        {
            var onComplete = _onComplete;
            _onComplete = null;
            IsRecording = false;
            if (onComplete == null || _disposed)
            {
                return;
            }

            if (_host != null)
            {
                _host.BeginInvokeIfNecessary(() => onComplete(logFilePath));
            }
            else
            {
                onComplete(logFilePath);
            }
        }

        /// <summary>
        /// Drops the callback of a recording still pending, so a completion after the document closed is not handed on.
        /// </summary>
        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }

            _disposed = true;
            _onComplete = null;
            IsRecording = false;
        }
    }
}
