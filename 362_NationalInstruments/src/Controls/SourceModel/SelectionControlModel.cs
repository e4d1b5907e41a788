/*
 * Builds the diagram events for selection controls by taking the inherited event list and adding a
 * value-changed event tied to this model, so each derived selector offers it next to the base
 * events.
 */
using System.Collections.Generic;
using Foundation;

using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Contain selector control's model behavior
    /// </summary>
    public abstract class SelectionControlModel : PanelControlModel
    {
        /// <summary>
        /// Create core diagram events for the model
        /// </summary>
        /// <returns></returns>
        protected override IList<IDiagramEvent> SetupDiagramEvents()
        {
            // The new event is added to the list the base returns, so events the base defines stay
            // in the result.
            var events = base.SetupDiagramEvents();
            events.Add(new ValueChangedDiagramEvent(this));
            return events;
        }
    }
}
