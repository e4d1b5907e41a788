/*
 * Exports, through MEF, a string resource provider registered under "RemoteNativeTargetErrors".
 * Only Descriptions returns a resource manager, built on CompilerErrorDescription; attribute
 * titles and the value translator are null.
 */
using NationalInstruments.CommonModel;
using System.ComponentModel.Composition;
using System.Resources;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    [Export(typeof(IStringResourceProvider))]
    [ExportMetadata("ResourceDictionary", "RemoteNativeTargetErrors")]
    public class CompilerErrorMessageProvider : IStringResourceProvider
    {
        public ResourceManager AttributeTitles { get { return null; } }
        public ResourceManager Descriptions { get; } = new ResourceManager(typeof(Resources.CompilerErrorDescription));
        public System.Func<string, object, string> AttributeValuesTranslator { get { return null; } }
    }
}
