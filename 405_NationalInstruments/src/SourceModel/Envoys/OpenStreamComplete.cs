using System;
using System.IO;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Called when a stream was opened: the stream, or the error that kept it from opening.
    /// </summary>
    /// <param name="stream">The stream, or null.</param>
    /// <param name="error">The error, or null.</param>
    public delegate void OpenStreamComplete(Stream stream, Exception error);
}
