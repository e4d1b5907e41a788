/*
 * Points method calls and icon models that still target the legacy Append True Or False String VI
 * at the current VI. MutateForward checks every descendant of the root and rewrites only a
 * matching Target attribute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.MocCommon.SourceModel.Mutation
{
  internal sealed class AppendTrueOrFalseStringMethodCallTargetChangedMutation : ForwardMutation
  {
    private static readonly XName _iconModel = XName.Get("p.IconModel", "http://www.ni.com/PlatformFramework");
    private static readonly string _currentTarget = "NI::G Core::Strings::Append True Or False String.gvi";
    private static readonly string _obsoleteTarget = "NI::G Core::Strings::Legacy::Append True Or False String.gvi";

    private readonly XName _methodCall = XName.Get("MethodCall", "http://www.ni.com/MocCommon");

    public AppendTrueOrFalseStringMethodCallTargetChangedMutation(string version, DateTime dateAdded) :
      base(version, dateAdded)
    {
    }

    public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
    {
      addedNamespaces = null;
      bool mutated = false;

      foreach (var element in rootElement.Descendants().Where(t => t.Name.Equals(_methodCall) || t.Name.Equals(_iconModel)))
      {
        var targetAttribute = element.Attribute("Target");
        // The comparison is exact and case-sensitive, so a target that merely contains the
        // obsolete path is left alone, as is an element without a Target.
        if (targetAttribute is object && targetAttribute.Value.Equals(_obsoleteTarget))
        {
          targetAttribute.Value = _currentTarget;
          mutated = true;
        }
      }

      // True if at least one attribute changed; no namespaces are ever reported as added.
      return mutated;
    }
  }
}
