/*
 * Rewrites persisted qualified names of .NET custom types that refer to UDR types. A document
 * counts as already correct when its PlatformFramework parser version is newer than
 * LastPersistenceVersionWithSingleColonDelimiters. Candidates are scalar attributes written by the
 * data type serializer and expression attributes written by the property expression serializer.
 * Each qualified name found has its middle segment re-encoded and re-delimited.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel.Mutation
{
  internal sealed class DotNetCustomTypeSerializerUdrQualifiedNameMutation : QualifiedNameMutationBase
  {
    private const string PlatformFrameworkNamespace = "http://www.ni.com/PlatformFramework";

    public DotNetCustomTypeSerializerUdrQualifiedNameMutation(ICompositionHost host, string version, DateTime dateAdded,
      string mutationNamespace) : base(host, version, dateAdded, mutationNamespace)
    {
    }

    protected override bool CheckIfAlreadyPersistedCorrectly(XElement rootElement)
    {
      // Requires a ParsableNamespace entry naming the PlatformFramework namespace that carries a
      // Version attribute; First throws if no entry matches.
      var parserInfoString = rootElement.Descendants(XName.Get("ParsableNamespace", PlatformFrameworkNamespace))
        .First(x => x.Attribute("Name").Value == PlatformFrameworkNamespace)
        .Attribute("Version").Value;

      return VersionExtensions.Parse(parserInfoString) > LastPersistenceVersionWithSingleColonDelimiters;
    }

    protected override IEnumerable<XAttribute> GetSerializedScalarAttributes(XElement rootElement, ParsedElementFactory factory)
    {
      var dataTypeSerializerType = PropertySerializers.DataTypeSerializer.GetType();
      // The ordinal prefix checks differ only by the "[Type]" prefix that expression values carry;
      // values without ":UDR:" are left untouched.
      var scalarCustomTypeAttributes = MutationHelpers
        .AttributesPersistedWithSerializerOfType(rootElement, dataTypeSerializerType, factory)
        .Where(a => a.Value.StartsWith(":DotNet:", StringComparison.Ordinal) &&
                    a.Value.Contains(":UDR:"));

      var propertyExpressionSerializerType = PropertyExpressionSerializer.StaticInstance.GetType();
      var expressionCustomTypeAttributes = MutationHelpers
        .AttributesPersistedWithSerializerOfType(rootElement, propertyExpressionSerializerType, factory)
        .Where(a => a.Value.StartsWith("[Type]:DotNet:", StringComparison.Ordinal) &&
                    a.Value.Contains(":UDR:"));

      return scalarCustomTypeAttributes.Concat(expressionCustomTypeAttributes);
    }

    protected override IEnumerable<XAttribute> GetSerializedEnumerableAttributes(XElement rootElement, ParsedElementFactory factory)
    {
      // No enumerable attributes are rewritten by this mutation.
      return Enumerable.Empty<XAttribute>();
    }

    protected override string MutateOldQualifiedNameToNewQualifiedName(string oldQualifiedName)
    {
      // The expected shape is prefix`a|b|c. A different number of backtick or pipe segments
      // returns the name unchanged.
      var qnMainSegments = oldQualifiedName.Split('`');
      if (qnMainSegments.Length != 2)
      {
        return oldQualifiedName;
      }

      var qnTypeNameSegments = qnMainSegments[1].Split('|');
      if (qnTypeNameSegments.Length != 3)
      {
        return oldQualifiedName;
      }

      // Only the middle segment changes, with encoding applied before the delimiter change:
      // "P`a|b|c" becomes "P`a|b'|c", where b' is the mutated b.
      qnTypeNameSegments[1] = MutateDelimiter(MutateEncoding(qnTypeNameSegments[1]));
      var qnTypeName = string.Join("|", qnTypeNameSegments);

      return qnMainSegments[0] + "`" + qnTypeName;
    }
  }
}
