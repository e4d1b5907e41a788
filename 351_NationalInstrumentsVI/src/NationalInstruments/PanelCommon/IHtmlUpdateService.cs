using NationalInstruments.Core;
using System;
using System.Json;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.PanelCommon.Design;

namespace NationalInstruments.PanelCommon
{
    /// <summary>
    /// Update Service
    /// </summary>
    public interface IHtmlUpdateService
    {
        /// <summary>
        /// Event emitted when process internal event.
        /// </summary>
        event EventHandler<UpdateServiceProcessInternalEventEventArgs> ProcessInternalEvent;

        /// <summary>
        /// Event emitted when Bounds can be updated.
        /// </summary>
        event EventHandler<UpdateServiceBoundsUpdateEventArgs> BoundsUpdate;

        /// <summary>
        /// The engine waits until the engine is started so that we know
        /// that the js interface is ready to receive calls
        /// </summary>
        /// <returns>Wait until the engine has been initialized to receive calls</returns>
        Task WaitForStartedAsync();

        /// <summary>
        /// Resets the started state of the panel engine
        /// </summary>
        void ResetStartedState();

        /// <summary>
        /// Gets the value from the browser
        /// </summary>
        /// <param name="controlId">control identifier</param>
        /// <param name="querySelector">query selector</param>
        /// <param name="propertyName">property name</param>
        /// <returns>JSON value</returns>
        Task<JsonValue> GetPropertyValue(string controlId, string querySelector, string propertyName);

        /// <summary>
        /// Control exists
        /// </summary>
        /// <param name="controlId">Control Identifier</param>
        /// <returns>True if the control exists.</returns>
        Task<bool> ControlExists(string controlId);

        /// <summary>
        /// Gets the index of a control in the panel.
        /// </summary>
        /// <param name="controlId">Control Identifier</param>
        /// <returns>Index of the control.</returns>
        /// <remarks>
        /// The return value should be treated as unstable and can change on any subsequent query 
        /// - Used only by design-tools (so far)
        /// - Used to get urls of streams as stream urls have an index in the path
        /// </remarks>
        Task<int> IndexOfControl(string controlId);
    }
}
