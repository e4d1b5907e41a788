/*
 * Wraps a DspDiagramModel to answer questions about parameter configurations. The full set of
 * configurations is enumerated once at construction and cached, while each index lookup is passed
 * on to the model.
 */
using System.Collections.Generic;
using NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core;
using NationalInstruments.Restricted.MultirateDiagram.Analysis.Core;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.MultirateDiagram.CodeGeneration.Core
{
    public class ParameterConfigurations : IParameterConfigurations
    {
        private readonly IDictionary<int, IDictionary<ContentId, int>> _allConfigurations;
        private readonly DspDiagramModel _model;

        public ParameterConfigurations(DspDiagramModel model)
        {
            _model = model;
            // Computed here only once, so AllConfigurations hands back this same dictionary on
            // every read, whereas GetConfigurationIndex asks the model anew on each call.
            _allConfigurations = model.EnumerateAllParameterConfigurations();
        }

        public int GetConfigurationIndex(IDictionary<ContentId, int> parameterValues)
        {
            return _model.ComputeConfigurationIndex(parameterValues);
        }

        public IDictionary<int, IDictionary<ContentId, int>> AllConfigurations
        {
            get { return _allConfigurations; }
        }
    }
}
