/*
 * A shared composition export that creates VirtualInstrumentParser instances and satisfies their
 * imports once before returning them.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.ResourceFile;

namespace NationalInstruments.Restricted.Conversion.Classic.VI.Parsers
{
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class VirtualInstrumentParserFactory : ComposingFactory
    {
        public VirtualInstrumentParserFactory()
        {
        }

        internal virtual VirtualInstrumentParser CreateInstance(
            ResourceStore store, NationalInstruments.Conversion.Classic.VI.VirtualInstrument vi)
        {
            var instance = VirtualInstrumentParser.CreateInstance(store, vi);
            // Parse and the instance-VI loading use the imported Host property, so imports must be
            // satisfied before the parser is handed out.
            SatisfyImportsOnce(instance);
            return instance;
        }
    }
}
