using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.RemoteNativeTarget.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Design
{
    /// <summary>
    /// The project's property that marks a project made to attach to a running application (the attach command reuses
    /// such a project for later attaches instead of making another). It lives as long as the project is open: it is not
    /// saved or copied. (Written new: the part's composition cache exports this class's attached properties; no file
    /// declared it.)
    /// </summary>
    [ExposeAttachedProperties(typeof(BuiltApplicationDebugProjectProperties), RemoteNativeTargetNamespaceSchema.XmlNamespaceName)]
    public static class BuiltApplicationDebugProjectProperties
    {
        /// <summary>
        /// Whether the project was made to attach to a running application (false by default).
        /// </summary>
        public static readonly PropertySymbol IsDebugProjectAttachedPropertySymbol = Element.ExposeAttachedProperty(
            XName.Get("IsDebugProjectAttached", RemoteNativeTargetNamespaceSchema.XmlNamespaceName),
            PropertySerializers.BooleanSerializer,
            false,
            typeof(bool),
            PropertySymbolAttributes.DoNotPersist | PropertySymbolAttributes.DoNotCopy);
    }
}
