/*
 * Wraps one UIModel, set by Initialize, and reports as its grouped controls the label of the panel
 * control that the model converts to.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Core;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Tracks a <see cref="IPanelControlModel"/> and exposes its label
    /// through its <see cref="Controls"/>.
    /// </summary>
    [ExportHasGroupedControls(typeof(UIModel))]
    public class PanelHasGroupedControls : IHasGroupedControls
    {
        UIModel _model;
        public IEnumerable<IViewElement> Controls
        {
            get
            {
                var control = _model.ToPanelControl();

                // Yields at most one item, recomputed on each enumeration, and nothing when there
                // is no panel control or its label is not a view element.
                if (control?.Label is IViewElement label)
                    yield return label;
            }
        }

        public void Initialize(IViewElement element)
        {
            _model = element as UIModel;
            if (_model == null)
                throw new ArgumentException("VIHasGroupedControls must be initialized with a UIModel.");
        }
    }
}
