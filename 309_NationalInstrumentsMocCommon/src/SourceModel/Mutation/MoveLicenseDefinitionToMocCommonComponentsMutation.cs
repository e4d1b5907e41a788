/*
 * Moves the LicenseDefinition element from the MocCommon namespace to the GComponent namespace by
 * combining two inner mutations. One renames the XML element; the other renames the model
 * definition type. Both are built from the same old and new names, versions and date.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.MocCommon.SourceModel.Mutation
{
  internal sealed class MoveLicenseDefinitionToMocCommonComponentsMutation : ForwardMutation
  {
    public static readonly XName OldName = XName.Get(ElementName, OldNamespace);
    public static readonly XName NewName = XName.Get(ElementName, NewNamespace);

    /// <summary>
    /// This must stay equal to OriginalVersionString, which is what the base constructor receives.
    /// </summary>
    public static readonly Version OriginalVersion = "7.0.0f0".Parse();
    public static readonly Version NewVersion = "7.1.0d0".Parse();
    public static readonly DateTime DateMutationAdded = new DateTime(2019, 6, 26);
    public const string ElementName = "LicenseDefinition";
    public const string OldNamespace = "http://www.ni.com/MocCommon";
    public const string NewNamespace = "http://www.ni.com/GComponent.xsd";
    public const string OriginalVersionString = "7.0.0f0";

    private readonly ElementRenameMutation _elementRenameMutation;
    private readonly ModelDefinitionTypeRenameMutation _modelDefinitionTypeRenameMutation;
    
    public MoveLicenseDefinitionToMocCommonComponentsMutation(ICompositionHost host) : base(OriginalVersionString, DateMutationAdded)
    {
      // The element rename is tagged MovedToNewNamespace, because only the namespace changes and
      // the local name stays "LicenseDefinition".
      _elementRenameMutation = new ElementRenameMutation(OldName, NewName, OriginalVersion, DateMutationAdded, MutationAttributes.MovedToNewNamespace, NewVersion);
      _modelDefinitionTypeRenameMutation = new ModelDefinitionTypeRenameMutation(host, OldName, NewName, OriginalVersion, DateMutationAdded, NewVersion);
    }

    public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
    {
      // The non-short-circuit | makes both mutations always run, and the result is true if either
      // changed the document. The caller sees the addedNamespaces written by the second mutation.
      return _elementRenameMutation.MutateForward(ref rootElement, out addedNamespaces) | _modelDefinitionTypeRenameMutation.MutateForward(ref rootElement, out addedNamespaces);
    }
  }
}
