/*
 * View model behind the buffer-depth adorner. It holds one component item showing BufferDepth and
 * declares two dependent properties: buffer depth, and analysis-complete, which is forwarded to
 * Visibility. It hides the adorner for wires that touch constant-compiled nodes or parameter
 * terminals, and for broken wire view models.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Design;
using NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core;
using NationalInstruments.MultirateDiagram.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using static NationalInstruments.Restricted.MultirateDiagram.Resources.LocalizedStrings;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Adorners
{
    public class WireBufferDepthAdornerViewModel : InformationAdornerViewModel
    {
        private readonly WireViewModel _associatedViewModel;
        private WireBufferDepthAdornerComponentViewModel _adornerItem;
        private readonly List<AdornerDependentProperty> _dependentProperties = new List<AdornerDependentProperty>();

        /// <summary>
        /// The wire must already have an Owner. Its Definition is used as the model only if it is a
        /// DspDiagramModel, and the Owner is used as the disable diagram only if it is one;
        /// otherwise null is passed.
        /// </summary>
        public WireBufferDepthAdornerViewModel(WireViewModel wireViewModel) : base(((Element) wireViewModel.Wire).Owner.Definition as DspDiagramModel, ((Element) wireViewModel.Wire).Owner as DisableDiagram)
        {
            _associatedViewModel = wireViewModel;
            _dependentProperties.Add(new AdornerDependentProperty(SharedPropertyNames.BufferDepthPropertyName));
            _adornerItem = new WireBufferDepthAdornerComponentViewModel(() => BufferDepth, this,
                SharedPropertyNames.BufferDepthPropertyName, WireBufferDepthAdornerViewModel_BufferDepth_ToolTip, false);
            AdornerItems.Add(_adornerItem);
            // When analysis completes, the base class raises Visibility instead of this name, so
            // visibility is re-read after each analysis.
            _dependentProperties.Add(new ForwardedAdornerDependentProperty(SharedPropertyNames.AnalysisCompletePropertyName, new List<string> {SharedPropertyNames.VisibilityPropertyName}));
        }

        public Wire Wire => _associatedViewModel.Wire;

        public string BufferDepth
        {
            get
            {
                var diagramModel = Wire.GetModel();
                // A forced depth is always shown. A calculated depth reads as unknown until a
                // buffer-depth change validates it, and again after compile results are cleared.
                return diagramModel == null ? 
                    SharedConstants.UnknownValue : 
                    FormatPropertyValue(SharedPropertyNames.BufferDepthPropertyName, diagramModel.GetBufferDepth(Wire), diagramModel.HasForcedBufferDepth(Wire));
            }
        }

        public override Brush BackgroundColor => Brushes.Lavender;

        public override Visibility Visibility
        {
            get
            {
                if (Wire != null)
                {
                    // Touching any constant-compiled node or parameter terminal collapses the
                    // adorner regardless of the base visibility.
                    if (Wire.ConnectedWireables.Any(wireable => wireable is Node node && node.IsCompiledAsConstant())
                        || Wire.ConnectedWireableTerminals.Any(terminal => terminal.IsParameterTerminal()))
                    {
                        return Visibility.Collapsed;
                    }
                }
                // A broken wire view model collapses the adorner. Otherwise the base rule applies,
                // which follows the disable diagram's IsActive.
                return !_associatedViewModel.IsBroken ? base.Visibility : Visibility.Collapsed;
            }
        }

        protected override IEnumerable<AdornerDependentProperty> DependentProperties => _dependentProperties;

        //Calling methods in this class after associated viewmodel is destroyed is not supported.
        internal void DissociateAdornerItem()
        {
            // A second call does nothing because the field is already null.
            if (_adornerItem != null)
            {
                AdornerItems.Remove(_adornerItem);
                _adornerItem = null;
            }
        }
    }
}
