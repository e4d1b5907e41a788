using System;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.LabVIEW.DFIRVIModelTranslation
{
    /// <summary>
    /// Written new: the visitor members that no file of the builder held. A node with no DFIR form goes to
    /// <see cref="VisitNode"/> (a plug-in node is translated, any other is refused); terminals, wire parts and tunnels
    /// are translated by the node, wire or structure that owns them; the front panel, the icon and the elements
    /// outside a diagram hold no dataflow.
    /// </summary>
    public partial class DFIRBuilder
    {
        public void VisitVINode(VINode viNode) { VisitNode(viNode); }
        public void VisitBundle(Bundle bundle) { VisitNode(bundle); }
        public void VisitUnbundle(Unbundle unbundle) { VisitNode(unbundle); }
        public void VisitComparisonNode(ComparisonNode comparisonNode) { VisitNode(comparisonNode); }
        public void VisitLoop(Loop loop) { VisitStructure(loop); }
        public void VisitStructure(Structure structure) { throw new NotSupportedException(); }
        public void VisitSimpleStructure(SimpleStructure simpleStructure) { VisitStructure(simpleStructure); }
        public void VisitConnectable(Connectable connectable) { throw new NotSupportedException(); }
        public void VisitBorderNode(BorderNode borderNode) { }
        public void VisitTunnel(Tunnel tunnel) { }
        public void VisitSimpleTunnel(SimpleTunnel simpleTunnel) { }
        public void VisitTerminal(Terminal terminal) { }
        public void VisitNodeTerminal(NodeTerminal nodeTerminal) { }
        public void VisitBorderNodeTerminal(BorderNodeTerminal borderNodeTerminal) { }
        public void VisitWireableTerminal(WireableTerminal wireableTerminal) { }
        public void VisitWireTerminal(WireTerminal wireTerminal) { }
        public void VisitWireable(Wireable wireable) { }
        public void VisitWireJoint(WireJoint wireJoint) { }
        public void VisitWireSegment(WireSegment wireSegment) { }
        public void VisitFrontPanel(FrontPanel frontPanel) { }
        public void VisitIcon(Icon icon) { }
        public void VisitElement(Element element) { }
        public void VisitXamlElement(XamlElement xamlElement) { }
        public void VisitSourceFile(SourceFile sourceFile) { }
        public void VisitNamespace(Namespace n) { }
        public void VisitRootScope(RootScope rootScope) { }
        public void VisitContent(Content content) { }
        public void VisitDefinition(Definition definition) { }
        public void VisitMergeScript(MergeScript mergeScript) { }
    }
}
