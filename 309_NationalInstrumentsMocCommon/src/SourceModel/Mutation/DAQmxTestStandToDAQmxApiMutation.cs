/*
 * Moves method calls from the DAQmx TestStand namespace into the internal DAQmx namespace by
 * rewriting the Target attribute of every MethodCall element below the root.
 */
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.SourceModel.Mutation
{
  internal sealed class DAQmxTestStandToDAQmxApiMutation : ForwardMutation
  {
    private static readonly string _currentMethodCallTargetNamespace = "NI::DAQmx::TestStand";
    private static readonly string _desiredMethodCallTargetNamespace = "NI::DAQmx::Internal";

    private readonly XName _methodCall = XName.Get("MethodCall", "http://www.ni.com/MocCommon");

    public DAQmxTestStandToDAQmxApiMutation(string version, DateTime dateAdded) : base(version, dateAdded)
    {
    }

    public override bool MutateForward( ref XElement rootElement, out IDictionary<string, Version> addedNamespaces )
    {
      addedNamespaces = null;
      bool mutated = false;

      foreach( var element in rootElement.Descendants( _methodCall ) )
      {
        var targetAttribute = element.Attribute( "Target" );
        // This is a substring match, and Replace rewrites every occurrence, so
        // "NI::DAQmx::TestStand::X" becomes "NI::DAQmx::Internal::X".
        if( targetAttribute != null && targetAttribute.Value.Contains( _currentMethodCallTargetNamespace ) )
        {
          targetAttribute.Value = targetAttribute.Value.Replace( _currentMethodCallTargetNamespace, _desiredMethodCallTargetNamespace );
          mutated = true;
        }

      }

      // True if any target changed; addedNamespaces stays null.
      return mutated;
    }
  }
}
