/*
 * Supplies documentation text for a native method call node. Name shows the selected target's
 * signature name alone when its path is specified on the diagram, and otherwise prefixes the
 * library path with a colon. For example, library "lib.so" and method "f" give "lib.so:f". With no
 * selected target, Name falls back to a localized string. Description is always empty, and
 * InstanceName repeats Name.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.SourceModel
{
    public class NativeMethodCallDocumentation : IDocumentation
    {
        readonly NativeMethodCall _node;

        public NativeMethodCallDocumentation(NativeMethodCall node)
        {
            _node = node;
        }

        public string Name
        {
            get
            {
                if (_node.SelectedMethodCallTarget != null)
                {
                    if (NativeMethodType.GetSpecifyPathOnDiagram(_node.SelectedMethodCallTarget.Signature))
                    {
                        return _node.SelectedMethodCallTarget.Signature.GetName();
                    }
                    else
                    {
                        return NativeMethodType.GetLibraryPath(_node.SelectedMethodCallTarget.Signature) + ":" +
                            _node.SelectedMethodCallTarget.Signature.GetName();
                    }
                }
                
                return LocalizedStrings.VITriggerFeedbackMessages_NativeMethodCallDocumentation_Name;
                
            }
        }

        public string Description
        {
            get 
            {
                return string.Empty;
            }
        }

        public string InstanceName
        {
            get
            {
                return this.Name;
            }
        }
    }
}
