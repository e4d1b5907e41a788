// Stand-in for Ivi.Visa (IVI Foundation VISA.NET shared components): the result of parsing a VISA
// resource name, as the native viParseRsrcEx reports it.
namespace Ivi.Visa
{
    public sealed class ParseResult
    {
        public ParseResult(string originalResourceName, HardwareInterfaceType interfaceType, short interfaceNumber,
            string resourceClass, string expandedUnaliasedName, string aliasIfExists)
        {
            OriginalResourceName = originalResourceName;
            InterfaceType = interfaceType;
            InterfaceNumber = interfaceNumber;
            ResourceClass = resourceClass;
            ExpandedUnaliasedName = expandedUnaliasedName;
            AliasIfExists = aliasIfExists;
        }

        public string OriginalResourceName { get; private set; }

        public HardwareInterfaceType InterfaceType { get; private set; }

        public short InterfaceNumber { get; private set; }

        public string ResourceClass { get; private set; }

        public string ExpandedUnaliasedName { get; private set; }

        public string AliasIfExists { get; private set; }
    }
}
