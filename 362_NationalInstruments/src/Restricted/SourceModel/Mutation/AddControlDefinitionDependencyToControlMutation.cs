using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.Restricted.SourceModel.Mutation
{
    /// <summary>
    /// Written new (the front panel schema lists it; declared nowhere): adds to each control of the given element
    /// name whose type attribute names a type definition the control's dependency on that type definition's control
    /// definition, in the form the panel's type definition targets are saved (p.TypeDefinitionTargets holding a
    /// TypeDefinitionTarget whose TargetName is the type definition's name with ":ControlDefinition" appended).
    /// The type attribute holds "@id", the id of an entry of the document's DataTypeReferenceTable; an entry
    /// with a Typedef names the type definition. A control that holds a target already is left as it is.
    /// </summary>
    public sealed class AddControlDefinitionDependencyToControlMutation : ForwardMutation
    {
        private const string PanelCommonNamespace = "http://www.ni.com/PanelCommon";
        private const string PlatformFrameworkNamespace = "http://www.ni.com/PlatformFramework";
        private const string TypePrefix = "@";
        private const string ControlDefinitionSuffix = ":ControlDefinition";
        private static readonly XName TypeDefinitionTargetXName = XName.Get("TypeDefinitionTarget", PanelCommonNamespace);
        private static readonly XName TypeDefinitionTargetsXName = XName.Get("p.TypeDefinitionTargets", PanelCommonNamespace);
        private static readonly XName DataTypeReferenceTableXName = XName.Get("DataTypeReferenceTable", PlatformFrameworkNamespace);
        private static readonly XName TypeReferenceXName = XName.Get("p.TypeReference", PlatformFrameworkNamespace);
        private static readonly XName TypedefXName = XName.Get("Typedef", PlatformFrameworkNamespace);
        private static readonly XName TypeIdXName = XName.Get("TypeId");
        private static readonly XName TypedefNameXName = XName.Get("TypedefName");
        private static readonly XName TargetNameXName = XName.Get("TargetName");

        private readonly XName _controlName;
        private readonly XName _typeAttributeName;

        /// <summary>
        /// Creates the mutation.
        /// </summary>
        /// <param name="controlName">The element name of the controls to mutate.</param>
        /// <param name="typeAttributeName">The attribute that holds the control's type.</param>
        /// <param name="version">The version.</param>
        /// <param name="dateAdded">The date added.</param>
        public AddControlDefinitionDependencyToControlMutation(XName controlName, XName typeAttributeName, string version, DateTime dateAdded)
            : base(version, dateAdded)
        {
            _controlName = controlName;
            _typeAttributeName = typeAttributeName;
        }

        /// <inheritdoc />
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            var dataTypeReferenceTable = rootElement.Descendants(DataTypeReferenceTableXName).FirstOrDefault();
            if (dataTypeReferenceTable == null)
            {
                return false;
            }
            var changed = false;
            foreach (var control in rootElement.Descendants(_controlName).ToList())
            {
                if (control.Descendants(TypeDefinitionTargetXName).Any())
                {
                    continue;
                }
                var typedefName = GetTypedefName(dataTypeReferenceTable, control.Attribute(_typeAttributeName));
                if (typedefName != null)
                {
                    var target = new XElement(TypeDefinitionTargetXName, new XAttribute(TargetNameXName, typedefName + ControlDefinitionSuffix));
                    control.Add(new XElement(TypeDefinitionTargetsXName, target));
                    changed = true;
                }
            }
            return changed;
        }

        private static string GetTypedefName(XElement dataTypeReferenceTable, XAttribute typeAttribute)
        {
            if (typeAttribute == null || !typeAttribute.Value.StartsWith(TypePrefix, StringComparison.Ordinal))
            {
                return null;
            }
            var typeId = typeAttribute.Value.Substring(TypePrefix.Length);
            var typeReference = dataTypeReferenceTable.Descendants(TypeReferenceXName)
                .FirstOrDefault(element => element.Attribute(TypeIdXName)?.Value == typeId);
            var typedefName = typeReference?.Element(TypedefXName)?.Attribute(TypedefNameXName)?.Value;
            return string.IsNullOrEmpty(typedefName) ? null : typedefName;
        }
    }
}
