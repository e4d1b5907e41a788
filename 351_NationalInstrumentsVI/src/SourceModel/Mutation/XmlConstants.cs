// Written new (no part declares it): the XML namespaces and the element and attribute names that the VI's file upgrades
// (SourceModel/Mutation) match, each the name its element is saved under (the elements' own ElementName constants and
// the namespaces the files are written in). FrontPanelAddWindowComponentMutation names it in this namespace.
namespace NationalInstruments.SourceModel.Mutation
{
    /// <summary>
    /// XML names the VI's file upgrades match.
    /// </summary>
    public static class XmlConstants
    {
        /// <summary>The namespace of the VI's elements.</summary>
        public const string LabViewNamespaceV2009 = "http://www.ni.com/LabVIEW.VI";

        /// <summary>The namespace of the platform's elements (terminals, wires, data type tables).</summary>
        public const string PlatformNamespaceV2009 = "http://www.ni.com/PlatformFramework";

        /// <summary>The namespace of the model's common layer (method calls).</summary>
        public const string MocCommonNamespaceV2008 = "http://www.ni.com/MocCommon";

        /// <summary>The namespace of the multirate diagram's elements.</summary>
        public const string LabViewDspDiagramNamespaceV2011 = "http://www.ni.com/LabVIEW.DspDiagram";

        /// <summary>The VI's block diagram.</summary>
        public const string BlockDiagramElementName = "BlockDiagram";

        /// <summary>A native front panel.</summary>
        public const string NativeFrontPanelElementName = "NativeFrontPanel";

        /// <summary>The multirate diagram model.</summary>
        public const string DspDiagramModelElementName = "DspDiagramModel";

        /// <summary>A method call.</summary>
        public const string MethodCallElementName = "MethodCall";

        /// <summary>A terminal.</summary>
        public const string TerminalElementName = "Terminal";

        /// <summary>A method call's target.</summary>
        public const string TargetAttributeName = "Target";

        /// <summary>A method call's template.</summary>
        public const string MethodCallTemplateAttributeName = "Template";

        /// <summary>A terminal's hotspot.</summary>
        public const string HotspotAttributeName = "Hotspot";

        /// <summary>The Abort VI node.</summary>
        public const string AbortVINodeElementName = "AbortVI";

        /// <summary>The Run VI node.</summary>
        public const string RunVINodeElementName = "RunVI";

        /// <summary>The Get Control Value node.</summary>
        public const string GetControlValueNodeElementName = "GetControlValue";

        /// <summary>The Set Control Value node.</summary>
        public const string SetControlValueNodeElementName = "SetControlValue";

        /// <summary>The Close File node.</summary>
        public const string CloseFileNodeElementName = "CloseFile";

        /// <summary>The feedback node.</summary>
        public const string FeedbackNodeElementName = "FeedbackNode";

        /// <summary>The Flatten To Byte Array node.</summary>
        public const string FlattenToByteArrayNodeElementName = "FlattenToByteArray";

        /// <summary>The Unflatten From Byte Array node.</summary>
        public const string UnflattenFromByteArrayNodeElementName = "UnflattenFromByteArray";

        /// <summary>The Match Regular Expression node.</summary>
        public const string MatchRegularExpressionNodeElementName = "MatchRegularExpression";

        /// <summary>The Array To Spreadsheet String node.</summary>
        public const string ArrayToSpreadsheetStringNodeElementName = "ArrayToSpreadsheetString";

        /// <summary>The Spreadsheet String To Array node.</summary>
        public const string SpreadsheetStringToArrayNodeElementName = "SpreadsheetStringToArray";
    }
}
