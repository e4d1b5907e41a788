using System.Threading.Tasks;

namespace NationalInstruments.PanelRuntime;

using NationalInstruments.Controls;

/// <summary>
/// Defines the root of an instance of a LabVIEW NXG Web Panel.
/// </summary>
public interface IHtmlFrontPanelRoot : IFrontPanelRoot
{

    /// <summary>
    /// Binds the root of the LabVIEW NXG Web Panel to a given IHtmlContentHost's events.
    /// </summary>
    /// <param name="contentHost">Parent object that hosts the browser content.</param>
    void SetupContentHost(IHtmlContentHost contentHost);

    /// <summary>
    /// Instructs the Panel Root to establish its connection to the remote panel service.
    /// </summary>
    void InitializeRemoteConnection();

    /// <summary>
    /// Instructs the Panel Root to close its connection to the remote panel service.
    /// </summary>
    void CleanupRemoteConnection();

    /// <summary>
    /// Notifies the root that it is beginning a batch of property updates.
    /// </summary>
    /// <returns>A BatchedJSCall object that can be started and awaited.</returns>
    BatchedJSCall BeginBatchUpdates();

    /// <summary>
    /// Notifies the root that batched updates are complete.
    /// </summary>
    /// <param name="waitForFrameUpdates">
    /// True when waiting for a frame update to be sent to JavaScript, false when returning immediately.
    /// </param>
    /// <returns></returns>
    Task EndBatchUpdatesAsync(bool waitForFrameUpdates);
} // public interface IHtmlFrontPanelRoot
