using System;
using System.Threading.Tasks;
using NationalInstruments.Web.RemotePanel;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.PanelRuntime;

#pragma warning disable CA1200

/// <summary>
/// Defines basic per-instance communications with a remote panel.
/// </summary>
public interface IRemotePanelConnection
{
    /// <summary>
    /// Sends the content of the span (will be copied) to the remote panel.
    /// This call returns immediately.
    /// </summary>
    /// <param name="data">A span with the content to send. The content will be copied.</param>
    void SendRemoteMessage(Span<byte> data);

    /// <summary>
    ///  Sends the provided string to the remote panel.
    /// This call returns immediately.
    /// </summary>
    /// <param name="data">A string that is base64 encoded to be sent.</param>
    void SendRemoteMessage(string data);

    /// <summary>
    /// Send an flat binary encoded message to the remote panel. This blocks the Remote Panel ControlChanged thread until
    ///  the response has been received.
    /// </summary>
    /// <param name="responseId"></param>
    /// <param name="data"></param>
    /// <returns>The remote panel response</returns>
    Task<RemotePanelUpdateResponse> SendRemoteMessageAsync(Guid responseId, Memory<byte> data);

    /// <summary>
    /// Return the executable instance.
    /// </summary>
    IExecutable Executable { get; }
}
