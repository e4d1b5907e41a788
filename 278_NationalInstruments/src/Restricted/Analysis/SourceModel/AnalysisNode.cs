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
