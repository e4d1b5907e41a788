using System;
using System.Collections.Generic;
using System.Json;
using NationalInstruments.Core;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// EventArgs used with <see cref="IEditorUpdateService.ProcessModelUpdate"/>
    /// </summary>
    public class EditorUpdateServiceProcessModelUpdateEventArgs : EventArgs
    {
        /// <summary>
        /// The VI name
        /// </summary>
        public string VIName { get; set; }

        /// <summary>
        /// The control ID
        /// </summary>
        public string ControlId { get; set; }

        /// <summary>
        /// The update value
        /// </summary>
        public JsonValue Value { get; set; }
    }

    /// <summary>
    /// EventArgs used with <see cref="IHtmlEditorUpdateService.ProcessInternalEvent"/>
    /// </summary>
    public class UpdateServiceProcessInternalEventEventArgs : EventArgs
    {
        /// <summary>
        /// The VI name
        /// </summary>
        public string VIName { get; set; }

        /// <summary>
        /// The control ID
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// The event data
        /// </summary>
        public JsonValue Data { get; set; }
    }

    /// <summary>
    /// EventArgs used with <see cref="IEditorUpdateService.BoundsUpdate"/>
    /// </summary>
    public class UpdateServiceBoundsUpdateEventArgs : EventArgs
    {
        /// <summary>
        /// The bounds data for controls. Top left point will be specified in VI coordinates 
        /// but size will be raw HTML size. (To convert raw HTML size to VI size, need to divide 
        /// by scale.)
        /// </summary>
        public System.Collections.Generic.IReadOnlyDictionary<string, SMRect> BoundsData { get; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="boundsData">The bounds data for controls. Top left point will be specified in VI coordinates 
        /// but size will be raw HTML size. (To convert raw HTML size to VI size, need to divide by scale.)</param>
        public UpdateServiceBoundsUpdateEventArgs(Dictionary<string, SMRect> boundsData)
        {
            // The dictionary is exposed as read-only but not copied, so later changes by the
            // caller would show through.
            BoundsData = boundsData;
        }
    }
}
