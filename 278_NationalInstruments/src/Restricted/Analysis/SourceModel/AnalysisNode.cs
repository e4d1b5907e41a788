using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace NationalInstruments.Restricted.Analysis.SourceModel
{
    public abstract class BaseAnalysisNode : MocCommonMethodCall
    {
        /// <summary>The length of a wire stub: the first terminal of a side stands this far from the corner, the others
        /// at its odd multiples.</summary>
        protected const float NormalWireStubLength = 5;

        /// <summary>The distance between two terminals of a side.</summary>
        protected const float TerminalSpacing = 10;

        /// <summary>Where the top terminal of the left and right sides stands.</summary>
        protected const float RegularTerminalTopVerticalPosition = 5;

        /// <summary>The icon size that the nodes giving their terminals as fractions of the icon scale them to: the
        /// right side at x 50 and the left and right terminals at y 5 ... 45, bottom ones at y 50, as the nodes with fixed
        /// terminal positions place them.</summary>
        protected const float IconWidth = 50;

        /// <summary>See <see cref="IconWidth"/>.</summary>
        protected const float IconHeight = 60;

        /// <summary>The terminal identifiers: the side (left, right, top, bottom) and the place on it.</summary>
        protected const string TerminalIdL0 = "L0";
        protected const string TerminalIdL1 = "L1";
        protected const string TerminalIdL2 = "L2";
        protected const string TerminalIdL3 = "L3";
        protected const string TerminalIdL4 = "L4";
        protected const string TerminalIdR0 = "R0";
        protected const string TerminalIdR1 = "R1";
        protected const string TerminalIdR2 = "R2";
        protected const string TerminalIdR3 = "R3";
        protected const string TerminalIdR4 = "R4";
        protected const string TerminalIdT0 = "T0";
        protected const string TerminalIdT1 = "T1";
        protected const string TerminalIdT2 = "T2";
        protected const string TerminalIdB0 = "B0";
        protected const string TerminalIdB1 = "B1";

        /// <summary>
        /// Looks up the help resource key "&lt;element name&gt;_&lt;terminal id&gt;". When no
        /// resource exists the base description is used.
        /// </summary>
        public override string GetTerminalDescription(Terminal terminal)
        {
            return AnalysisNodeDocumentation.ResourceManager.GetString(XmlElementName.LocalName + "_" + terminal.TerminalIdentifier, CultureInfo.InvariantCulture) 
                   ?? base.GetTerminalDescription(terminal);
        }
        
        protected override IDocumentation CreateDocumentation()
        {
            return AnalysisNodeDocumentation.Retrieve(this);
        }

        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            return AnalysisNodeDocumentation.Retrieve(this, terminal);
        }

        /// <summary>
        /// Analysis nodes are not overload targets, so either overload member throws if called.
        /// </summary>
        public override ITargetScopeService TargetScopeForOverload
        {
            get { throw new System.InvalidOperationException("this isn't supported on BaseAnalysisNode"); }
        }

        public override bool IsValidOverloadTarget(Envoy overloadTarget)
        {
            throw new System.InvalidOperationException("this isn't supported on BaseAnalysisNode");
        }

        public override bool IsBuiltInFunction
        {
            get
            {
                return true;
            }
        }
        
        protected BaseAnalysisNode()
        {
        }

        /// <summary>
        /// Lays the node out after its Init added its terminals (the nodes call this form).
        /// </summary>
        protected void LayoutMethodCall()
        {
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
    }
    
    public sealed class AnalysisNodeDocumentation : IDocumentation
    {
        private static System.Resources.ResourceManager _resourceMan;

        public string Name { get; private set; }
        public string Description { get; private set; }
        public string InstanceName { get; private set; }

        /// <summary>
        /// Created once on first use from the ContextHelp resources embedded in the assembly that
        /// holds BaseAnalysisNode.
        /// </summary>
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(_resourceMan, null))
                {
                    _resourceMan = new ResourceManager("NationalInstruments.Analysis.Design.Designer.Resources.ContextHelp.resources",
                                                        typeof(BaseAnalysisNode).Assembly);
                }
                
                return _resourceMan;
            }
        }

        public static AnalysisNodeDocumentation Retrieve(BaseAnalysisNode owner)
        {
            // The title resource key is the bare element name, and the last segment of Target is
            // used when it is missing.
            string title = ResourceManager.GetString(owner.XmlElementName.LocalName, CultureInfo.InvariantCulture);
            var name = title ?? owner.Target.Last;
            return new AnalysisNodeDocumentation { Name = name, InstanceName = owner.Label?.Text };
        }

        public static IDocumentation Retrieve(BaseAnalysisNode owner, Terminal terminal)
        {
            // first try for exact match
            string name = ResourceManager.GetString(owner.XmlElementName.LocalName + "_" + terminal.TerminalIdentifier, CultureInfo.InvariantCulture);
            // if that didn't work use the default
            name = name ?? terminal.Description;
            // Returns the generic Documentation type, not AnalysisNodeDocumentation, and uses the
            // name as the instance name too.
            return new Documentation { Name = name, InstanceName = name };
        }

        public static AnalysisNodeDocumentation Retrieve(BaseAnalysisNode owner, PropertySymbol property)
        {
            // The key is the element name plus the property's local name, and the local name
            // itself is the fallback.
            string title = ResourceManager.GetString(owner.XmlElementName.LocalName + "_" + property.FullyQualifiedName.LocalName, CultureInfo.InvariantCulture);
            var name = title ?? property.FullyQualifiedName.LocalName;
            return new AnalysisNodeDocumentation { Name = name, InstanceName = name };
        }
    }
}
