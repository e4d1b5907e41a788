using System.ComponentModel.Composition;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Types;

#pragma warning disable 1591

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types
{
    /// <summary>
    /// Instances of TypeParserFactory create composed instances of the TypeParser class.
    /// 
    /// Using this factory is all that is needed to compose instances -- calls to SatisfyImportsOnce
    /// is performed on the object returned (see CreateInstance). This process results in the object
    /// being pushed through MEF and having its imports attached.
    /// 
    /// Classes that instantiate an instance of TypeParser (e.g. via new or some mechanism that uses
    /// reflection calling the constructor) should NOT call SatisfyImportsOnce. Instantiation that
    /// does not result in SatisfyImportsOnce being called will produce an object that's unusable
    /// because its properties are null or empty instead of being grafted by MEF.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class TypeParserFactory : ComposingFactory
    {
        /// <summary>
        /// Constructs a new instance of the TypeParser class.
        /// </summary>
        /// <param name="endianBinaryReader">Reader with underlying data to process</param>
        /// <param name="version">Version of LabVIEW VI or data involved</param>
        /// <returns>An instance of the TypeParser class that has been MEF composed.</returns>
        public virtual TypeParser CreateInstance(EndianBinaryReader endianBinaryReader, VersionFeatures version)
        {
            TypeParser parser = TypeParser.CreateInstance(endianBinaryReader, version);
            this.SatisfyImportsOnce(parser);
            return parser;
        }
    }
}
