using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.PanelCommon.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Reacts to data changes that will update control definitions AND updates control definition targets when new definitions are created or loaded.
    /// </summary>
    [StableApi]
    [ExposeAttachedProperties(typeof(TypeDefinitionSupport), "http://www.ni.com/PanelCommon")]
    public class TypeDefinitionSupport : Element
    {
        public static readonly PropertySymbol ControlDefinitionChecksumSymbol = Element
            .ExposeEnlistedAttachedProperty(XName.Get(ControlDefinitionChecksumName, PanelCommonNamespace.NamespaceName),
            ControlDefinitionChecksum.Serializer,
            default(ControlDefinitionChecksum),
            typeof(ControlDefinitionChecksum))
            .WithDifferenceNotSupportedMetadata("ControlDefinitionChecksum should not be displayed to the user");

        public static readonly PropertySymbol TypeDefinitionTargetsSymbol = Element
            .ExposeEnlistedAttachedProperty(XName.Get(TypeDefinitionTargetsName, PanelCommonNamespace.NamespaceName),
            TypeDefinitionTargetsSerializer.Instance,
            OnTypeDefinitionTargetsPropertyChanged,
            Enumerable.Empty<TypeDefinitionDependency>(),
            typeof(IEnumerable<TypeDefinitionDependency>),
            PropertySymbolAttributes.IsEnlisted)
            .WithDifferenceNotSupportedMetadata("This value is displayed as part of the DataItem.DataType property");

        private static readonly PropertySymbol LastResolvedNameSymbol = new PropertySymbol(XName.Get("LastResolvedName", PanelCommonNamespace.NamespaceName),
            QualifiedName.Empty,
            typeof(QualifiedName),
            typeof(TypeDefinitionSupport),
            PropertySymbolAttributes.HasNoSerializationOption);
        private static readonly PropertySymbol TypeDefinitionUpdateRejectionReasonsSymbol = new PropertySymbol(XName.Get("TypeDefinitionRejectionReasons", PanelCommonNamespace.NamespaceName),
            TypeDefinitionRejectionReasons.None,
            typeof(TypeDefinitionRejectionReasons),
            typeof(TypeDefinitionSupport),
            PropertySymbolAttributes.HasNoSerializationOption);

        public static readonly PropertySymbol ResolvedControlTypeSymbol = Element
            .ExposeNotificationOnlyEnlistedAttachedProperty(XName.Get(ResolvedControlTypeName, PanelCommonNamespace.NamespaceName),
            null,
            ValriTor.Unset,
            typeof(ValriTor),
            PropertySymbolAttributes.IsNotSerializable);

        private const string ElementName = "TypeDefinitionSupport";
        public const string IsTypeDefinitionTargetChangeName = "IsTypeDefinitionTargetChange";
        public const string ControlDefinitionChecksumName = "ControlDefinitionChecksum";

        /// <summary>
        /// The name of the ControlDefinition element in Controls.Type and Panel.ControlsAndModel.TypeValues
        /// </summary>
        public const string ControlDefinitionElementName = "ControlDefinition";
        public const string TypeDefinitionTargetsName = "TypeDefinitionTargets";
        public const string ResolvedControlTypeName = "ResolvedControlType";

        /// <summary>
        /// The data type serializer for the typedef targets from the control on the typedef
        /// </summary>
        private sealed class TypeDefinitionTargetsSerializer : BasePanelCommonPropertySerializer
        {
            public static TypeDefinitionTargetsSerializer Instance = new TypeDefinitionTargetsSerializer();

            private const string TypeDefinitionTargetName = "TypeDefinitionTarget";
            private const string TypeDefinitionTargetNameAttribute = "TargetName";
            private const string LastResolvedTargetNameAttribute = "LastResolvedName";

            /// <inheritdoc />
            public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
            {
                Log.Assert(751082190, !string.IsNullOrEmpty(symbol.FullyQualifiedName.NamespaceName), "Attached typedef targets symbol must have a namespace");
                // The namespace of the symbol is used as the XML namespace for both the wrapper
                // element and each target element.
                var localName = symbol.FullyQualifiedName.NamespaceName;

                // We only want to serialize this property if it has values - otherwise we might disrupt the FuseProxySourceModel
                if (!(value is IEnumerable<TypeDefinitionDependency> typeDefinitionDependencies) || !typeDefinitionDependencies.Any())
                {
                    return;
                }

                var writer = generator.Generator.XmlWriter;

                // Write typeDefinitionTargets with all of the attributes
                writer.WriteStartElement(PropertySymbol.NestedXmlElementPrefix + symbol.Name, localName);
                foreach (var typeDefinitionTargetName in typeDefinitionDependencies)
                {
                    writer.WriteStartElement(TypeDefinitionTargetName, localName);
                    writer.WriteAttributeString(TypeDefinitionTargetNameAttribute, typeDefinitionTargetName.Target.ToSerializedString());
                    var lastResolvedTargetName = GetLastResolvedTargetName(typeDefinitionTargetName);
                    // LastResolvedName is written only when it is set and differs from the target,
                    // which keeps the saved file minimal. On load, a missing attribute means
                    // Empty.
                    if (!lastResolvedTargetName.IsEmpty && lastResolvedTargetName != typeDefinitionTargetName.Target)
                    {
                        writer.WriteAttributeString(LastResolvedTargetNameAttribute, lastResolvedTargetName.ToSerializedString());
                    }
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
            }

            /// <inheritdoc />
            /// <exception cref="InvalidParseException">If the parser.Owner is not IQualifiedSource</exception>
            public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
            {
                // Dependencies can only be attached to an owner that is an IQualifiedSource, so
                // any other owner makes the parse fail.
                if (!(parser.Owner is IQualifiedSource namedOwner))
                {
                    throw new InvalidParseException(
                        $"Must be a IQualifiedSource in order to add TypeDefinitionDependencys. The class {parser.Owner.GetType()} doesn't implement IQualifiedSource");
                }

                // Pull the matched element(s) from the parser and use XDocument.LoadXDocumentAsReadOuterXml -
                // It makes the code a lot simpler.
                XElement root = parser.Parser.XmlReader.LoadXDocumentAsReadOuterXml().Root;

                // Create a list of new dependencies we'll be adding and get a list of existing dependencies.
                var newDependencies = new List<TypeDefinitionDependency>();
                var existingDependencies = namedOwner.Dependencies.OfType<TypeDefinitionDependency>(namedOwner).ToList();

                // For every name we are supposed to serialize
                foreach (var typeDefinitionTarget in root.Elements())
                {
                    // Create a typeDefinitionTargetName from the element values                   
                    QualifiedName targetName = QualifiedName.Parse(typeDefinitionTarget.Attribute(TypeDefinitionTargetNameAttribute).Value);

                    // Create the lastResolvedTargetName if it exists
                    QualifiedName lastResolvedName = QualifiedName.Empty;
                    var lastResolvedElement = typeDefinitionTarget.Attribute(LastResolvedTargetNameAttribute);
                    if (lastResolvedElement != null)
                    {
                        lastResolvedName = QualifiedName.Parse(lastResolvedElement.Value);
                    }

                    // Find this typeDefinitionTargetName in list of dependencies, if it's found remove it from the target dependencies
                    int foundIndex = existingDependencies.FindIndex(d => d.TargetName == targetName);
                    if (foundIndex >= 0)
                    {
                        existingDependencies.RemoveAt(foundIndex);
                    }
                    // If its not found create a new typedef dependency
                    else
                    {
                        var typeDefinitionDependency = new TypeDefinitionDependency(namedOwner, targetName);

                        // Set the last resolved symbol if the QualifiedName exists
                        if (!lastResolvedName.IsEmpty)
                        {
                            TypeDefinitionSupport.SetLastResolvedTargetName(typeDefinitionDependency,
                                lastResolvedName);
                        }
                        newDependencies.Add(typeDefinitionDependency);
                    }
                }

                // Later in the function we add new dependencies. It's important to remove stale dependencies first to avoid unnecessary invalidation.
                // For example, if a typedef reference is remove. We can have a situation where two dependencies for the same target exist. The property setter will try to remove
                // an arbitrary dependency. If it selects the wrong one, it will cause the environment to recompile things that it doesn't need to.
                foreach (var idx in existingDependencies)
                {
                    namedOwner.Dependencies.Remove(namedOwner, idx);
                }
                namedOwner.Dependencies.AddRange(namedOwner, newDependencies);

                // update the out parameter
                value = namedOwner.Dependencies.OfType<TypeDefinitionDependency>(namedOwner).ToList();

                // The recursion check runs only on load, only for controls, and only when new
                // dependencies were created. It is deferred to a parse-complete fixup because the
                // control must be rooted and have its definition attached before its scope can be
                // resolved.
                if ((newDependencies.Any()) && parser.ParseReason == ParseReason.Loading && parser.Owner is UIModel owningControl)
                {
                    parser.FixupRegistrar.RegisterParseCompleteFixup(
                        owningControl,
                        (element, services) =>
                        {
                            CheckForRecursiveControlDefinition(owningControl, newDependencies);
                        },
                        DataTypeSerializer.DataTypeSerializerPostParseFixupName);
                }

                return true;
            }

            private static void CheckForRecursiveControlDefinition(UIModel newControl, IEnumerable<TypeDefinitionDependency> dependencies)
            {
                // An unrooted control, or one that is not inside a typed control definition,
                // cannot reference its own definition, so there is nothing to check.
                if (!newControl.Rooted)
                {
                    return;
                }

                var controlDefinition = newControl.ElementServices.Definition as TypedControlDefinition;
                if (controlDefinition == null)
                {
                    return;
                }

                var scope = controlDefinition.GetDependencyResolutionScope();

                foreach (var dependency in dependencies)
                {
                    // If a dependency of the control resolves back to the envoy of the control
                    // definition that contains it, the definition references itself. Loading fails
                    // with an error the user can see.
                    if (scope.LocalResolve(dependency.TargetName).FirstOrDefault(envoy => envoy == controlDefinition.ReferencingEnvoy) != null)
                    {
                        throw new Core.UserVisibleException(string.Format(
                            CultureInfo.CurrentCulture,
                            LocalizedStrings.RecursiveTypeDefinitionError,
                            controlDefinition.CachedType.GetTypedefName()));
                    }
                }
            }

            /// <inheritdoc />
            public override bool TryDeepCopy(SerializablePropertySymbol symbol, Element owner, out object copiedValue)
            {
                // This falls back to a generic deep copy. If that copy returns the same reference,
                // the copy is reported as unsupported.
                if (base.TryDeepCopy(symbol, owner, out copiedValue))
                {
                    return true;
                }

                var originalValue = owner.GetPropertyValue(symbol);
                var valueCopy = DataValues.DataCopyHelper.DeepCopy(originalValue);
                if (originalValue == valueCopy)
                {
                    // We don't have any custom handling for IEnumerable<TypeDefinitionDependency>
                    return false;
                }

                copiedValue = valueCopy;
                return true;
            }

            /// <inheritdoc />
            public override bool AreEqual(object sourceValue, object targetValue)
            {
                // We don't make a copy of this value so we'll see the same reference assuming that value has not changed
                if (sourceValue == null && targetValue == null)
                {
                    return true;
                }

                // Casting to the collection type also covers the case where exactly one side is
                // null: that side becomes null here and the comparison returns false.
                var sourceTypeDefDependencies = sourceValue as IEnumerable<TypeDefinitionDependency>;
                var targetTypeDefDependencies = targetValue as IEnumerable<TypeDefinitionDependency>;

                Log.Assert(2423479773, sourceTypeDefDependencies != null, "Can only use TypeDefinitionTargetsSerializer to compare collections of TypeDefinitionDependency");
                Log.Assert(666636119, targetTypeDefDependencies != null, "Can only use TypeDefinitionTargetsSerializer to compare collections of TypeDefinitionDependency");

                if (sourceTypeDefDependencies != null && targetTypeDefDependencies != null
                    && sourceTypeDefDependencies.Count() == targetTypeDefDependencies.Count())
                {
                    // The comparison depends on order and looks only at targets, pairwise. The
                    // same targets listed in a different order compare as unequal, and
                    // LastResolvedName is ignored.
                    foreach (var values in sourceTypeDefDependencies.Zip(targetTypeDefDependencies))
                    {
                        if (values.Key.Target != values.Value.Target)
                        {
                            return false;
                        }
                    }
                    return true;
                }

                return false;
            }
        }
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, PanelCommonNamespace.NamespaceName); }
        }

        /// <summary>
        /// Creates a TypeDefinitionSupport object from a parser.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, PanelCommonNamespace.NamespaceName)]
        public static TypeDefinitionSupport Create(IElementCreateInfo elementCreateInfo)
        {
            var dependencyRelationships = new TypeDefinitionSupport();
            dependencyRelationships.Initialize(elementCreateInfo);
            return dependencyRelationships;
        }

        // region PropertySymbols region

        /// <summary>
        /// Clear the ControlDefinitionChecksum symbol value
        /// </summary>
        public static void ClearControlDefinitionChecksum(Element element)
        {
            if (element != null)
            {
                element.ClearPropertyValue(ControlDefinitionChecksumSymbol);
            }
        }
        /// <summary>
        /// Get the ControlDefinitionChecksum symbol value as a string
        /// </summary>
        public static string GetControlDefinitionChecksum(Element element)
        {
            return GetVersionedControlDefinitionChecksum(element).Checksum ?? string.Empty;
        }

        /// <summary>
        /// Gets the ControlDefinitionChecksum symbol value.
        /// </summary>
        public static ControlDefinitionChecksum GetVersionedControlDefinitionChecksum(Element element)
        {
            if (element == null)
            {
                return default(ControlDefinitionChecksum);
            }
            return (ControlDefinitionChecksum)element.GetPropertyValue(ControlDefinitionChecksumSymbol);
        }

        /// <summary>
        /// Determines if the type definition checksum matches
        /// </summary>
        public static bool HasMatchingControlDefinitionChecksum(Element element, TypedControlDefinition controlDefinition)
        {
            ControlDefinitionChecksum elementChecksum;
            return HasMatchingControlDefinitionChecksum(element, controlDefinition, out elementChecksum);
        }

        /// <summary>
        /// Determines if the type definition checksum matches
        /// </summary>
        public static bool HasMatchingControlDefinitionChecksum(Element element, TypedControlDefinition controlDefinition, out ControlDefinitionChecksum elementChecksum)
        {
            elementChecksum = GetVersionedControlDefinitionChecksum(element);
            // The definition checksum is computed with the version stored on the element, so the
            // two are compared under the same scheme. An element with no checksum yields the
            // default value, and that is compared too.
            ControlDefinitionChecksum controlDefinitionChecksum = controlDefinition.GetChecksum(elementChecksum.Version);
            return elementChecksum.Equals(controlDefinitionChecksum);
        }

        /// <summary>
        /// Sets the ControlDefinitionChecksum symbol value
        /// </summary>
        public static void SetControlDefinitionChecksum(Element element, string value)
        {
            // Checksums given as plain strings are stored with version 0.
            SetControlDefinitionChecksum(element, new ControlDefinitionChecksum(value, 0));
        }

        /// <summary>
        /// Sets the ControlDefinitionChecksum symbol value
        /// </summary>
        public static void SetControlDefinitionChecksum(Element element, ControlDefinitionChecksum value)
        {
            if (element != null)
            {
                // A null or empty checksum clears the property instead of storing an empty value.
                if (string.IsNullOrEmpty(value.Checksum))
                {
                    element.ClearPropertyValue(ControlDefinitionChecksumSymbol);
                }
                else
                {
                    element.SetPropertyValue(ControlDefinitionChecksumSymbol, value);
                }
            }
        }

        /// <summary>
        /// An attached, serialized property containing a user defined relationship to typedefs in the project.
        /// </summary>
        private static void OnTypeDefinitionTargetsPropertyChanged(object target, PropertySymbolChangedEventArgs e)
        {
            Element.EnlistAttachedPropertyChanged(target, e);
            var namedDependentOwner = target as IQualifiedSource;
            if (namedDependentOwner != null)
            {
                // The incoming dependencies are turned into a set. A null or empty value removes
                // every typedef dependency on the owner.
                HashSet<TypeDefinitionDependency> hashSet = e.NewValue as IEnumerable<TypeDefinitionDependency> == null ? null : new HashSet<TypeDefinitionDependency>(e.NewValue as IEnumerable<TypeDefinitionDependency>);

                if (hashSet == null || hashSet.Count == 0)
                {
                    namedDependentOwner.Dependencies.RemoveOfType<TypeDefinitionDependency>(namedDependentOwner);
                }
                else
                {
                    var existingTargetDependencies = namedDependentOwner.Dependencies
                        .OfType<TypeDefinitionDependency>(namedDependentOwner);
                    foreach (var existingTargetDependency in existingTargetDependencies)
                    {
                        // Existing dependencies that are also in the new value stay attached and
                        // are taken out of the set. Those missing from the new value are detached.
                        // Whatever is left in the set is new and gets added.
                        if (!hashSet.Remove(existingTargetDependency))
                        {
                            namedDependentOwner.Dependencies.Remove(namedDependentOwner, existingTargetDependency);
                        }
                    }

                    namedDependentOwner.Dependencies.AddRange(namedDependentOwner, hashSet);
                }
            }
        }

        /// <summary>
        /// Clears the TypeDefinitionDependencies symbol value
        /// </summary>
        public static void ClearTypeDefinitionTargets(Element element)
        {
            // Clearing is done by setting an empty collection, which clears the property.
            SetTypeDefinitionTargets(element, Enumerable.Empty<TypeDefinitionDependency>());
        }

        /// <summary>
        /// Gets the TypeDefinitionDependencies symbol value
        /// which represents the dependencies that are created from the typedefs to the content
        /// of the data item or output(s) of the control
        /// </summary>
        public static IEnumerable<TypeDefinitionDependency> GetTypeDefinitionTargets(Element element)
        {
            var result = element?.GetPropertyValue(TypeDefinitionTargetsSymbol) as IEnumerable<TypeDefinitionDependency>;
            return result ?? Enumerable.Empty<TypeDefinitionDependency>();
        }

        /// <summary>
        /// Sets the TypeDefinitionDependencies symbol value
        /// which represents the dependencies that are created from the typedefs to the content
        /// of the data item or output(s) of the control
        /// </summary>
        public static void SetTypeDefinitionTargets(Element element, IEnumerable<TypeDefinitionDependency> dependencies)
        {
            if (element != null)
            {
                // The element must be an IQualifiedSource because the change handler attaches the
                // dependencies to its dependency list.
                Verifier.VerifyArgumentIsOfType<IQualifiedSource>(element, "element");
                // An empty or null collection clears the property, so reading it later returns the
                // empty default and does not return a stored empty list.
                if (dependencies == null || !dependencies.Any())
                {
                    element.ClearPropertyValue(TypeDefinitionTargetsSymbol);
                }
                else
                {
                    element.SetPropertyValue(TypeDefinitionTargetsSymbol, dependencies);
                }
            }
        }

        /// <summary>
        /// Sets the TypedefTargetNames symbol value based on the qualified names of the provided <see cref="ValriTor"/>, 
        /// which represents the dependencies that are created from the typedefs to the content
        /// of the data item or output(s) of the control.
        /// </summary>
        [Obsolete("Use TypeDefinitionSupport.SetTypeDefinitionDependencies(ValriTor, Element, bool) instead.", false)]
        public static void SetTypeDefinitionTargets(Element element, ValriTor type)
        {
            SetTypeDefinitionTargets(element, type, null);
        }

        /// <summary>
        /// Sets the TypedefTargetNames symbol value based on the qualified names of the provided <see cref="ValriTor"/>, 
        /// which represents the dependencies that are created from the typedefs to the content
        /// of the data item or output(s) of the control.
        /// </summary>
        [Obsolete("Use TypeDefinitionSupport.SetTypeDefinitionDependencies(ValriTor, Element, bool) instead.", false)]
        public static void SetTypeDefinitionTargets(Element element, ValriTor type, string qualifiedNameSuffix)
        {
            if (type.IsTypedef())
            {
                var targetName = type.GetTypeDefinitionQualifiedName();

                if (!string.IsNullOrEmpty(qualifiedNameSuffix))
                {
                    // The suffix is appended as an extra identifier at the end of the typedef
                    // qualified name. Types that are not typedefs leave the targets unchanged.
                    targetName = targetName.Add(qualifiedNameSuffix);
                }

                var typeDefinitionDependencies = new List<TypeDefinitionDependency>();
                typeDefinitionDependencies.Add(new TypeDefinitionDependency(element as IQualifiedSource, targetName));
                SetTypeDefinitionTargets(element, typeDefinitionDependencies);
            }
        }

        /// <summary>
        /// Gets the LastResolvedName symbol for the dependency
        /// represents the dependencies that are created from the typedefs to the content
        /// of the data item or output(s) of the control
        /// </summary>
        public static QualifiedName GetLastResolvedTargetName(TypeDefinitionDependency dependency)
        {
            return (QualifiedName)dependency.GetPropertyValue(LastResolvedNameSymbol);
        }

        /// <summary>
        /// Sets the LastResolvedName symbol
        /// which represents the dependencies that are created from the typedefs to the content
        /// of the data item or output(s) of the control
        /// </summary>
        public static void SetLastResolvedTargetName(TypeDefinitionDependency dependency, QualifiedName name)
        {
            if (name.IsEmpty)
            {
                dependency.ClearPropertyValue(LastResolvedNameSymbol);
            }
            else
            {
                dependency.SetPropertyValue(LastResolvedNameSymbol, name);
            }
        }

        /// <summary>
        /// Gets a flag indicating whether we should reject type definition updates for this target.
        /// </summary>
        public static bool GetIsRejectingTypeDefinitionUpdates(Element element)
        {
            return GetTypeDefinitionUpdateRejectionReasons(element) != TypeDefinitionRejectionReasons.None;
        }

        /// <summary>
        /// Gets a flag indicating whether we should reject type definition updates for this target.
        /// </summary>
        public static TypeDefinitionRejectionReasons GetTypeDefinitionUpdateRejectionReasons(Element element)
        {
            // There is no null check here, unlike the setter.
            return (TypeDefinitionRejectionReasons)element.GetPropertyValue(TypeDefinitionUpdateRejectionReasonsSymbol);
        }

        /// <summary>
        /// Sets a flag indicating whether we should reject type definition updates for this target.
        /// </summary>
        public static void SetTypeDefinitionUpdateRejectionReasons(Element element, TypeDefinitionRejectionReasons reasons)
        {
            if (element != null)
            {
                // Enlist for semantic analysis since this isn't information that's needed to create the data item
                // and otherwise the Data Item wouldn't be getting the updated type data.
                element.TransactionRecruiter.EnlistToTriggerSemanticAnalysis(element, "TypeDefinitionRejectionReasons");

                // None clears the property, so a value that was never set and one that was cleared
                // read back the same.
                if (reasons == TypeDefinitionRejectionReasons.None)
                {
                    element.ClearPropertyValue(TypeDefinitionUpdateRejectionReasonsSymbol);
                }
                else
                {
                    element.SetPropertyValue(TypeDefinitionUpdateRejectionReasonsSymbol, reasons);
                }
            }
        }

        // region Core functionality region

        /// <summary>
        /// Force resolution of type definition dependencies. This will reset the last resolved name 
        /// to zero, as well as trigger resolution.
        /// </summary>
        public static void ForceResolve(Element element)
        {
            List<TypeDefinitionDependency> typeDefinitionDependencies = new List<TypeDefinitionDependency>();
            foreach (var dependency in TypeDefinitionSupport.GetTypeDefinitionTargets(element))
            {
                // New dependency objects with the same targets replace the current ones. Clearing
                // first and then setting forces the change handler to detach every old dependency
                // and attach fresh ones, which triggers resolution again.
                var clonedDep = new TypeDefinitionDependency((IQualifiedSource)element, dependency.Target, dependency.LastResolvedTargetName);
                typeDefinitionDependencies.Add(clonedDep);
            }

            TypeDefinitionSupport.ClearTypeDefinitionTargets(element);
            TypeDefinitionSupport.SetTypeDefinitionTargets(element, typeDefinitionDependencies);
        }

        /// <summary>
        /// Retrieves the last resolved control type from an individual control or data item
        /// This is the type resolved from typedef content on the target element and required because
        /// if the underlying type of the target element changes, that change must be undone
        /// </summary>
        public static ValriTor GetResolvedControlType(Element element)
        {
            return (ValriTor)element.GetPropertyValue(ResolvedControlTypeSymbol);
        }

        /// <summary>
        /// Sets the resolved control type
        /// This is the type resolved from typedef content on the target element and required because
        /// if the underlying type of the target element changes, that change must be undone
        /// </summary>
        public static void SetResolvedControlType(Element element, ValriTor value)
        {
            if (element != null)
            {
                // An Unset type clears the property, so it reads back as the default Unset.
                if (value.IsUnset())
                {
                    element.ClearPropertyValue(ResolvedControlTypeSymbol);
                }
                else
                {
                    element.SetPropertyValue(ResolvedControlTypeSymbol, value);
                }
            }
        }

        /// <summary>
        /// This function is no longer relevant and shouldn't be called. (9/1/2018)
        /// </summary>
        [Obsolete("This function is no longer relevant and shouldn't be called. (9/5/2018)")]
        public static void SetLinkedEnvoysChangedEventHandler(Element element,
            EventHandler<LinkedEnvoysChangedEventArgs> eventHandler)
        {
            // Do nothing
        }

        /// <summary>
        /// This function is no longer relevant and shouldn't be called. (9/1/2018)
        /// </summary>
        [Obsolete("This function is no longer relevant and shouldn't be called. (9/5/2018)")]
        public static EventHandler<LinkedEnvoysChangedEventArgs> GetAndClearLinkedEnvoysChangedEventHandler(Element element)
        {
            return null;
        }
        // endregion

        /// <summary>
        /// Check if the given Element has a dependency to a Control Definition
        /// </summary>
        /// <param name="element">The element to check</param>
        /// <returns>true if the element has a Control Definition dependency</returns>
        public static bool HasControlDefinitionDependency(Element element)
        {
            IQualifiedSource source = element as IQualifiedSource;
            if (source == null)
            {
                return false;
            }

            // Loop through all of the qualified dependencies.
            foreach (var dependency in source.Dependencies.OfType<TypeDefinitionDependency>(source))
            {
                if (dependency.IsControlDefinitionDependency)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Determine where the Control Definition Dependency is located, relative to the element
        /// </summary>
        /// <returns>Where the control definition dependency is located</returns>
        public static ControlDefinitionDependencyLocation GetControlDefinitionDependencyLocation(Element element)
        {
            // The search starts at the element itself and moves up through its ancestors, stopping
            // before the exclusive owner. The closest element that has a control definition
            // dependency decides whether the result is Self or Ancestor.
            var closestSelfOrAncestorThatHasDependency = element
                .GetSelfAndAncestors(StopAtAncestor.ExclusiveOwner)
                .FirstOrDefault(selfOrAncestor => HasControlDefinitionDependency(selfOrAncestor));

            if (closestSelfOrAncestorThatHasDependency == null)
            {
                return ControlDefinitionDependencyLocation.None;
            }
            if (closestSelfOrAncestorThatHasDependency == element)
            {
                return ControlDefinitionDependencyLocation.Self;
            }

            return ControlDefinitionDependencyLocation.Ancestor;
        }

        /// <summary>
        /// Check if the given Element has a dependency to a Type Definition
        /// </summary>
        /// <param name="element">The element to check</param>
        /// <returns>True if the element has a Type Definition dependency</returns>
        public static bool HasTypeDefinitionDependency(Element element)
        {
            IQualifiedSource source = element as IQualifiedSource;
            if (source == null)
            {
                return false;
            }

            // Loop through all of the qualified dependencies.
            foreach (var dependency in source.Dependencies)
            {
                if (dependency is TypeDefinitionDependency)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Validates that controls targeted by typedefs have the ControlDefinition type definition target name.
        /// BUG-813190
        /// </summary>
        /// <param name="controlModel">The control model.</param>
        /// <param name="context">The validation context.</param>
        /// <returns>true if the type definition target name checks out OK</returns>
        public static bool ValidateControlDependencies(UIModel controlModel, ValidationContext context)
        {
            if (context.State == ValidationState.Internal ||
                context.State == ValidationState.AllSemantics)
            {
                var typeDef = GetTypeDefinitionTargets(controlModel);
                var controlType = controlModel.GetControlTypeWithTypeDefinition();
                // A control on a panel whose palette identifier is Panel and whose type is a
                // typedef must carry a dependency, even if it has none yet. That case then fails
                // the exactly-one check.
                if (typeDef.Any() || controlType.IsTypedef() && (controlModel.GetFirstAncestorOfType<ControlPanelModel>()?.PaletteIdentifier == "Panel"))
                {
                    if (!typeDef.HasExactly(1))
                    {
                        context.Fail(
                            $"There should be exactly one type definition dependency on a {controlModel} with type {controlType.GetTypedefName()}");
                    }
                    else
                    {
                        // The dependency should always be <namespace>.ControlDefinition, since that's where we write the resolved type.
                        TypeDefinitionDependency dependency = typeDef.First();
                        // Every control dependency has to target the ControlDefinition identifier,
                        // because controls only take ControlDefinition targets.
                        context.Assert(dependency.TargetName.Last == ControlDefinitionElementName,
                            @"All type definition dependencies for controls should be to the ControlDefinition");
                    }
                }
            }
            return context.IsValid;
        }

        /// <summary>
        /// Adds type definition dependencies to an element.
        /// This should only be called when the data type of the element has changed. If the <see cref="ValriTor.TypeDefinitionReferenceInfo"/> has
        /// not been changed, then dependencies will not be correctly updated.
        /// </summary>
        /// <param name="value">The <see cref="ValriTor"/> to add <see cref="TypeDefinitionDependency">TypeDefinitionDependencies</see> to.</param>
        /// <param name="owningElement">The <see cref="Element"/> that owns the <see cref="ValriTor"/>.</param>
        /// <param name="topLevelOnly">
        /// If <see langword="true"/>, then only the top most typedef reference will be added as a dependency if the type is not already a typedef.
        /// If the type is already a typedef, then dependencies will still be added to any nested typedefs.
        /// </param>
        public static void AddTypeDefinitionDependencies(ValriTor value, Element owningElement, bool topLevelOnly)
        {
            var dependencyTargetNames = GetTypeDefinitionTargetNamesFromType(value, owningElement, topLevelOnly);
            UpdateTypeDefinitionDependencies(owningElement, dependencyTargetNames.ToHashSet(), UpdateMode.Add, null);
        }

        /// <summary>
        /// Sets type definition dependencies on an element. This will replace any existing dependencies on the element, if any exist.
        /// This should only be called when the data type of the element has changed. If the <see cref="ValriTor.TypeDefinitionReferenceInfo"/> has
        /// not been changed, then dependencies will not be correctly updated.
        /// </summary>
        /// <param name="value">The <see cref="ValriTor"/> to add <see cref="TypeDefinitionDependency">TypeDefinitionDependencies</see> to.</param>
        /// <param name="owningElement">The <see cref="Element"/> that owns the <see cref="ValriTor"/>.</param>
        public static void SetTypeDefinitionDependencies(ValriTor value, Element owningElement)
        {
            SetTypeDefinitionDependencies(value, owningElement, false);
        }

        /// <summary>
        /// Sets type definition dependencies on an element. This will replace any existing dependencies on the element, if any exist.
        /// This should only be called when the data type of the element has changed. If the <see cref="ValriTor.TypeDefinitionReferenceInfo"/> has
        /// not been changed, then dependencies will not be correctly updated.
        /// </summary>
        /// <param name="value">The <see cref="ValriTor"/> to add <see cref="TypeDefinitionDependency">TypeDefinitionDependencies</see> to.</param>
        /// <param name="owningElement">The <see cref="Element"/> that owns the <see cref="ValriTor"/>.</param>
        /// <param name="topLevelOnly">
        /// If <see langword="true"/>, then only the top most typedef reference will be added as a dependency if the type is not already a typedef.
        /// If the type is already a typedef, then dependencies will still be added to any nested typedefs.
        /// </param>
        public static void SetTypeDefinitionDependencies(ValriTor value, Element owningElement, bool topLevelOnly)
        {
            var dependencyTargetNames = GetTypeDefinitionTargetNamesFromType(value, owningElement, topLevelOnly);
            UpdateTypeDefinitionDependencies(owningElement, dependencyTargetNames.ToHashSet(), UpdateMode.Set, null);
        }

        /// <summary>
        /// Sets type definition dependencies on an element. This will replace any existing dependencies on the element, if any exist.
        /// This should only be called when the data type of the element has changed. If the <see cref="ValriTor.TypeDefinitionReferenceInfo"/> has
        /// not been changed, then dependencies will not be correctly updated.
        /// </summary>
        /// <param name="values">The <see cref="ValriTor"/> instances to add <see cref="TypeDefinitionDependency">TypeDefinitionDependencies</see> to.</param>
        /// <param name="owningElement">The <see cref="Element"/> that owns the <see cref="ValriTor"/>.</param>
        /// <param name="topLevelOnly">
        /// If <see langword="true"/>, then only the top most typedef reference will be added as a dependency if the type is not already a typedef.
        /// If the type is already a typedef, then dependencies will still be added to any nested typedefs.
        /// </param>
        public static void SetTypeDefinitionDependencies(IEnumerable<ValriTor> values, Element owningElement, bool topLevelOnly)
        {
            var dependencyTargetNames = new HashSet<QualifiedName>();
            foreach (var value in values)
            {
                dependencyTargetNames.AddRange(GetTypeDefinitionTargetNamesFromType(value, owningElement, topLevelOnly));
            }
            UpdateTypeDefinitionDependencies(owningElement, dependencyTargetNames, UpdateMode.Set, null);
        }

        /// <summary>
        /// Sets type definition dependencies on an element. This will replace any existing dependencies on the element, if any exist.
        /// This should only be called when the data type of the element has changed. If the <see cref="ValriTor.TypeDefinitionReferenceInfo"/> has
        /// not been changed, then dependencies will not be correctly updated.
        /// </summary>
        /// <param name="value">The <see cref="ValriTor"/> to add <see cref="TypeDefinitionDependency">TypeDefinitionDependencies</see> to.</param>
        /// <param name="owningElement">The <see cref="Element"/> that owns the <see cref="ValriTor"/>.</param>
        /// <param name="topLevelOnly">
        /// If <see langword="true"/>, then only the top most typedef reference will be added as a dependency if the type is not already a typedef.
        /// If the type is already a typedef, then dependencies will still be added to any nested typedefs.
        /// </param>
        public static void SetTypeDefinitionDependenciesIncludingControlDefinitionDependency(ValriTor value, Element owningElement, bool topLevelOnly)
        {
            var dependencyTargetNames = GetTypeDefinitionTargetNamesFromType(value, owningElement, topLevelOnly, true);
            UpdateTypeDefinitionDependencies(owningElement, dependencyTargetNames.ToHashSet(), UpdateMode.Set, null);
        }

        /// <summary>
        /// Sets type definition dependencies on an element. This will replace any existing dependencies on the element, if any exist.
        /// This should only be called when the data type of the element has changed. If the <see cref="ValriTor.TypeDefinitionReferenceInfo"/> has
        /// not been changed, then dependencies will not be correctly updated.
        /// </summary>
        /// <param name="owningElement">The <see cref="Element"/> that owns the <see cref="ValriTor"/>.</param>
        /// <param name="newDependencyTargets">A hashset of <see cref="QualifiedName"/>s to add as new <see cref="TypeDefinitionDependency">TypeDefinitionDependencies</see></param>
        public static void SetTypeDefinitionDependencies(Element owningElement, HashSet<QualifiedName> newDependencyTargets)
        {
            UpdateTypeDefinitionDependencies(owningElement, newDependencyTargets, UpdateMode.Set);
        }

        /// <summary>
        /// Updates type definition dependencies on an element. This will update any existing dependencies on the element, if any exist.
        /// This should only be called when the data type of the element (oldValue) has changed. If the <see cref="ValriTor.TypeDefinitionReferenceInfo"/> has
        /// not been changed, then dependencies will not be correctly updated.
        /// </summary>
        /// <param name="oldValue">The <see cref="ValriTor"/> that has been replaced with a new value. This is use to determine which dependencies to remove.</param>
        /// <param name="newValue">The <see cref="ValriTor"/> to add <see cref="TypeDefinitionDependency">TypeDefinitionDependencies</see> to.</param>
        /// <param name="owningElement">The <see cref="Element"/> that owns the <see cref="ValriTor"/>.</param>
        public static void UpdateTypeDefinitionDependencies(ValriTor oldValue, ValriTor newValue, Element owningElement)
        {
            UpdateTypeDefinitionDependencies(oldValue, newValue, owningElement, false);
        }

        /// <summary>
        /// Updates type definition dependencies on an element. This will update any existing dependencies on the element, if any exist.
        /// This should only be called when the data type of the element (oldValue) has changed. If the <see cref="ValriTor.TypeDefinitionReferenceInfo"/> has
        /// not been changed, then dependencies will not be correctly updated.
        /// </summary>
        /// <param name="oldValue">The <see cref="ValriTor"/> that has been replaced with a new value. This is use to determine which dependencies to remove.</param>
        /// <param name="newValue">The <see cref="ValriTor"/> to add <see cref="TypeDefinitionDependency">TypeDefinitionDependencies</see> to.</param>
        /// <param name="owningElement">The <see cref="Element"/> that owns the <see cref="ValriTor"/>.</param>
        /// <param name="topLevelOnly">
        /// If <see langword="true"/>, then only the top most typedef reference will be added as a dependency if the type is not already a typedef.
        /// If the type is already a typedef, then dependencies will still be added to any nested typedefs.
        /// </param>
        static void UpdateTypeDefinitionDependencies(ValriTor oldValue, ValriTor newValue, Element owningElement, bool topLevelOnly)
        {
            var oldDependencyTargetNames = GetTypeDefinitionTargetNamesFromType(oldValue, owningElement, topLevelOnly);
            var dependencyTargetNames = GetTypeDefinitionTargetNamesFromType(newValue, owningElement, topLevelOnly);
            UpdateTypeDefinitionDependencies(owningElement, dependencyTargetNames.ToHashSet(), UpdateMode.Update, oldDependencyTargetNames.ToHashSet());
        }

        /// <summary>
        /// Gets the QualifiedNames from all typedefs in an ValriTor.
        /// </summary>
        /// <param name="value">The value to gather QualifiedNames from.</param>
        /// <param name="owningElement">The <see cref="Element"/> that owns the <see cref="ValriTor"/>.</param>
        /// <param name="topLevelOnly">
        /// If <see langword="true"/>, then only the top most typedef reference will be added as a dependency if the type is not already a typedef.
        /// If the type is already a typedef, then dependencies will still be added to any nested typedefs.
        /// </param>
        /// <param name="includeControlDefinitionDependency">Whether or not the control definition dependency should be included.</param>
        private static IEnumerable<QualifiedName> GetTypeDefinitionTargetNamesFromType(ValriTor value, Element owningElement, bool topLevelOnly, bool includeControlDefinitionDependency = false)
        {
            IEnumerable<QualifiedName> dependencyTargetNames;
            bool isTypeDefinition = value.IsTypedef() || value.IsUserDefinedClass();

            // Determine which types to get QualifiedNames for
            if (owningElement is UIModel)
            {
                // For controls, we only want to find any top level typedefs
                dependencyTargetNames = isTypeDefinition
                    ? value.GetTypeDefinitionQualifiedName().Add(ControlDefinitionElementName).ToEnumerable()
                    : Enumerable.Empty<QualifiedName>();
            }
            else
            {
                var immediateTypes = new List<ValriTor>();

                // If we want all of the typedefs or the type is a Typedef or UDC, we get all of the types
                // With a recursive walk. Otherwise, we'll want to just find the immediate generic parameteres
                // and their constraints.
                if (isTypeDefinition || topLevelOnly == false)
                {
                    immediateTypes.Add(value);
                }
                else
                {
                    if (value.IsGenericType())
                    {
                        immediateTypes.AddRange(value.GetGenericParameters());
                    }

                    if (value.IsGeneric())
                    {
                        immediateTypes.AddRange(value.GetConstraints());
                    }
                }

                // For all of the different types, get their strings
                dependencyTargetNames = immediateTypes
                    .SelectMany(type => type.FindAllTopLevelTypeDefinitions())
                    .Select(type => type.GetTypeDefinitionQualifiedName());

                // If we're a UDC or TypeDef, there may be the potential for a type dependency.
                if (isTypeDefinition && includeControlDefinitionDependency)
                {
                    // ControlDefinition is added only for typedef or class types, and only when
                    // the caller asks for it.
                    dependencyTargetNames = dependencyTargetNames.Concat(
                        value.GetTypeDefinitionQualifiedName().Add(ControlDefinitionElementName).ToEnumerable());
                }

            }

            return dependencyTargetNames;
        }

        /// <summary>
        /// The mode that we're updating the dependencies for this control.
        /// This will determine which dependencies to apply changes to.
        /// </summary>
        enum UpdateMode
        {
            Add,
            Set,
            Update
        }

        /// <summary>
        /// The core function for updating type definition dependencies.
        /// </summary>
        /// <param name="owningElement">The <see cref="Element"/> that owns the <see cref="ValriTor"/>.</param>
        /// <param name="newDependencyTargets">The new targets for the element's TypeDefinitionDependencies</param>
        /// <param name="updateMode">The specified mode to determine where the new dependencies will be placed</param>
        /// <param name="targetsFromOldValriTor">Used only in <see cref="UpdateMode.Update"/> and if not null, used to find which dependencies should be removed after the new dependency targets are added.</param>
        static void UpdateTypeDefinitionDependencies(Element owningElement,
            HashSet<QualifiedName> newDependencyTargets,
            UpdateMode updateMode,
            HashSet<QualifiedName> targetsFromOldValriTor = null)
        {
            Log.Assert(822830173, owningElement is IQualifiedSource, "We can't add type definition dependencies to an Element that doesn't implement IQualifiedSource");
            // We don't want to blow away existing typedef dependencies if not needed because we might already be resolved
            var oldDependencies = new HashSet<TypeDefinitionDependency>(GetTypeDefinitionTargets(owningElement));
            var existingTargets = new HashSet<QualifiedName>(oldDependencies.Select(oldDependency => oldDependency.Target));

            // If the dependencies and the new dependencies are the same, just return instead of bothering with all of this.
            if (newDependencyTargets.SetEquals(existingTargets))
            {
                return;
            }

            IEnumerable<TypeDefinitionDependency> newDependencies;

            // If we're updating, we need to pave over the old dependencies that came from the old type
            if (updateMode == UpdateMode.Update)
            {
                Verifier.VerifyArgumentIsNotNull(targetsFromOldValriTor, nameof(targetsFromOldValriTor));

                // Create a copy of the current dependency targets in a HashSet (to provide for faster lookups when removing generics)
                HashSet<QualifiedName> targetsFromCurrentDependencies = new HashSet<QualifiedName>(
                    oldDependencies.Select(existingDependency => existingDependency.Target),
                    QualifiedNameIgnoreResolveUpComparer.Instance);

                // Update mode keeps any typedef that was a target of the old type and is still a
                // current dependency, even when the new type no longer names it, and drops
                // old-type targets that had no current dependency. Example: old type targets {A,
                // B}, current dependencies {A, C}, new type targets {B, D}. A is removed from the
                // current set, and B is removed from the new set because it was not current,
                // leaving {D} united with {C}, which gives {C, D}. The comparer used for the
                // current set ignores resolve-up differences, so names that differ only in that
                // respect count as the same target.
                newDependencyTargets = GetNewDependencyTargetsForChangeInValriTor(targetsFromOldValriTor, newDependencyTargets, targetsFromCurrentDependencies);
            }

            // Now that we've resolved which dependencies we need, we should see if we can re-use any of the dependnecies to
            // avoid unnecessary invalidation (if its the same target)
            newDependencies = TryReuseExistingDependencies(owningElement as IQualifiedSource, oldDependencies, newDependencyTargets);

            // Add keeps every unreused old dependency and adds the new ones, so nothing is
            // removed.
            if (updateMode == UpdateMode.Add)
            {
                oldDependencies.AddRange(newDependencies);
                SetTypeDefinitionTargets(owningElement, oldDependencies);
            }
            else
            {
                SetTypeDefinitionTargets(owningElement, newDependencies);

                // Blow away the old dependencies (this is still needed in the UpdateMode.Set case)
                foreach (TypeDefinitionDependency dependency in oldDependencies)
                {
                    dependency.OnDelete();
                }
            }
        }

        /// <summary>
        /// Gets the new set of dependency targets for a given type update.
        /// This function accounts for generics and tries to preserve any constraints if the user still uses the same typedef.
        /// </summary>
        /// <param name="targetsFromOldValriTor">All of the targets from the previous type.</param>
        /// <param name="targetsFromNewValriTor">All of the targets from the new type.</param>
        /// <param name="targetsFromCurrentDependencies">All of the targets from the dependencies we hooked up before.</param>
        /// <returns>a list of new <see cref="QualifiedName">QualifiedNames</see> for the dependencies</returns>
        private static HashSet<QualifiedName> GetNewDependencyTargetsForChangeInValriTor(HashSet<QualifiedName> targetsFromOldValriTor,
            HashSet<QualifiedName> targetsFromNewValriTor,
            HashSet<QualifiedName> targetsFromCurrentDependencies)
        {
            // For each of the targets from the old ValriTor, we determine what targets should
            // stay hooked up to the element. Any targets from the old ValriTor that are still used
            // in the new ValriTor should be preserved (so that any constraints are preserved). We express
            // this by removing those targets from the current dependencies and the new dependencies, leaving
            // the only things that will be put in the dependencies to be new dependencies that aren't used in 
            // on the type.
            foreach (var target in targetsFromOldValriTor)
            {
                // If we remove the target from our current dependencies,
                // then we know that we're using that typedef on the type that
                // we're working on now.
                if (!targetsFromCurrentDependencies.Remove(target))
                {
                    // Otherwise we need to remove 
                    targetsFromNewValriTor.Remove(target);
                }
            }
            // Any remaining dependencies should be added, since they will have targets where they weren't targets before

            targetsFromNewValriTor.UnionWith(targetsFromCurrentDependencies);
            return targetsFromNewValriTor;
        }

        public static void UpdateTypeDefinitionDependencies(Element replaced, Element replacement)
        {
            Log.Assert(528454443, replacement is IQualifiedSource, "We can't add type definition dependencies to an Element that doesn't implement IQualifiedSource");

            var replacementDependencies = new List<TypeDefinitionDependency>();
            foreach (var typeDefinitionDependency in TypeDefinitionSupport.GetTypeDefinitionTargets(replaced))
            {
                // New dependencies owned by the replacement are created with the same targets.
                // LastResolvedName is not carried over.
                replacementDependencies.Add(new TypeDefinitionDependency(replacement as IQualifiedSource, typeDefinitionDependency.Target));
            }

            TypeDefinitionSupport.SetTypeDefinitionTargets(replacement, replacementDependencies);
        }

        /// <summary>
        /// Remove the type definition dependencies from element.
        /// </summary>
        public static bool RemoveTypeDefinitionDependencies(Element owningElement)
        {
            // The control definition checksum is cleared only when there were typedef targets to
            // remove. Returns whether anything was removed.
            if (TypeDefinitionSupport.GetTypeDefinitionTargets(owningElement).Any())
            {
                TypeDefinitionSupport.ClearTypeDefinitionTargets(owningElement);
                TypeDefinitionSupport.ClearControlDefinitionChecksum(owningElement);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Data items have a ValriTor that shows up in the editor's data items list, so when a type definition dependency is destroyed (typically when a typedef that
        /// was being used has the revert function called on it because it is destroyed), a re-added annotation to the data item has the ValriTor updated to remove the
        /// typedef and revert to the underlying type, but the control definition's ValriTor doesn't get updated in the same way.  When the data item is updated, the mismatch
        /// type yields a re-added error down the line.
        /// </summary>
        /// <param name="element">The element whose type and any children's types to check.</param>
        public static void RemoveTypeDefinitionFromElementRecursively(Element element)
        {
            // Update this element's type definition dependencies
            RemoveTypeDefinitionDependencies(element);

            // Recursively update all of the element's children 
            foreach (var child in element.GetChildElements())
            {
                RemoveTypeDefinitionFromElementRecursively(child);
            }

            // Update the type on the element itself if it has a type.
            var adapter = element as IAdaptToType;
            // A data reference to a control may contain a deltaName snippet whose type was typedef'ed up above the snippet.
            if(adapter != null)
            {
                // Children are handled first, and then typedefs in this element's own
                // representation type are replaced with their underlying types.
                adapter.RepresentationType = adapter.RepresentationType.ReplaceTypeDefinitionType(t => t.GetUnderlyingTypeIfTypeDefinition());
            }
        }

        /// <summary>
        /// ValriTor.Equals will compare whatever the type definition data is used by the type. In certain scenarios we don't want that to happen when
        /// comparing the front panel control type with the full control definition's data type (such as without the applied customizations) when
        /// resolving the type from the typedef(s). This method checks if types are equal without respect to the type definitions.
        /// </summary>
        public static bool AreTypesEqualWithoutTypeDefinitions(ValriTor firstType, ValriTor secondType)
        {
            // Non-encapsulated typedef information is stripped from both types before they are
            // compared.
            return firstType.RemoveAllNonEncapsulatedTypeDefinitions() == secondType.RemoveAllNonEncapsulatedTypeDefinitions();
        }

        public static bool ShouldRejectTypeDefinitionUpdateToPreserveCustomData(ValriTor firstType, ValriTor secondType)
        {
            // If types can be converted between without loss of data, that means there is no custom data, so we're fine with resolving.
            return !DefaultDataCompatibilityTypeWalker.AreTypesCompatible(firstType, secondType);
        }

        // We are using an extention method rather than creating a new event: we didn't want down-level Semantics to know about
        // a new transaction event.
        public static void UnresolveFromTypeDefinition(Element element)
        {
            // This will blow away the TypeDefinitionRejectionReasons, including any reason like
            // UserIndicatedChangeOnRejectionNotification.  This is fine, because the only user input
            // in Semantics Analysis is BreakFromType, so we won't accidentally get BreakFromType twice.
            SetTypeDefinitionUpdateRejectionReasons(element, TypeDefinitionRejectionReasons.None);
            // Clearing the resolved type means the next resolution sees no earlier result.
            SetResolvedControlType(element, ValriTor.Unset);
        }

        /// <summary>
        /// Update the <see cref="IDocumentation"/> to show the name of the type definition instead of the underlying type.
        /// </summary>
        /// <param name="documentation">The <see cref="IDocumentation"/> to update.</param>
        /// <param name="type">The <see cref="ValriTor"/> to base the type definition name off of.</param>
        /// <returns>A new instance of <see cref="IDocumentation"/> if needed, otherwise the original.</returns>
        public static IDocumentation UpdateDocumentationWithTypeDefinitionShortName(IDocumentation documentation, ValriTor type)
        {
            if (ShouldDisplayTypeDefinitionNameAsType(type))
            {
                // A copy is made with only the name replaced. The original documentation object is
                // never modified.
                documentation = new Documentation(documentation) { Name = GetShortDisplayName(type) };
            }
            return documentation;
        }

        /// <summary>
        /// Determine if a type definition should be a representation of a type.
        /// </summary>
        /// <param name="type">The <see cref="ValriTor"/> to check</param>
        /// <returns>Whether or not the type definition's name should be used as its <see cref="ValriTor.TypeName"/>.</returns>
        public static bool ShouldDisplayTypeDefinitionNameAsType(ValriTor type)
        {
            // See CLDEV-18219: A refnum is allowed to be connected to a typedef control of matching type. But 
            // because of how RefnumAttributes.UpdateWithControlReference works, we end up typedef'ing the refnum itself in the UDR. In that case, we 
            // don't want to rename the regnum terminal to the UDR's name since it would no longer match the par reference accessor name. But it is 
            // still a User Defined Reference.
            return type.IsUserDefinedClass() || (type.IsTypedef() && !type.HasRefnumUdrClassAttribute());
        }

        /// <summary>
        /// Get the long representation name of the type definition target.
        /// </summary>
        /// <param name="type">The <see cref="ValriTor"/> target to get the name of.</param>
        /// <returns>The long representation name of the typedef target.</returns>
        public static string GetLongDisplayName(ValriTor type)
        {
            return GetQualifiedNameForDisplay(type).ToUserVisibleString();
        }

        /// <summary>
        /// Get the short representation name of the type definition target.
        /// </summary>
        /// <param name="type">The <see cref="ValriTor"/> target to get the name of.</param>
        /// <returns>The short representation name of the typedef target.</returns>
        public static string GetShortDisplayName(ValriTor type)
        {
            return GetQualifiedNameForDisplay(type).Last;
        }

        private static QualifiedName GetQualifiedNameForDisplay(ValriTor type)
        {
            var qualifiedName = type.GetTypeDefinitionQualifiedName();
            // The last identifier may be a file name, so its extension is dropped for display. For
            // example, a last identifier of "Point.ctl" becomes "Point".
            var fileNameWithoutExtension = LongPath.GetFileNameWithoutExtension(qualifiedName.Last);
            qualifiedName = qualifiedName.ReplaceIdentifier(fileNameWithoutExtension, qualifiedName.NumberOfIdentifiers - 1);
            return qualifiedName;
        }

        private static void AddTypeDefinitionTargetNames(ValriTor typeDefinitionType, HashSet<QualifiedName> qualifiedNames)
        {
            qualifiedNames.Add(typeDefinitionType.GetTypeDefinitionQualifiedName());
        }

        /// <summary>
        /// Attempts to reuse existing TypeDefinitionDependencies and changes any outdated references within the element's dependency array.
        /// </summary>
        /// <param name="qualifiedSource">The element that we are changing type definitions on.</param>
        /// <param name="oldDependencies">A collection of existing type definition dependencies hooked up on the element</param>
        /// <param name="newDependencyQualifiedNames">A collection of names that need to have a type definition dependency</param>
        /// <returns>A collection of new type definition dependencies. This collection will contain any of the dependencies in oldDependencies whose target matches a target found in <paramref name="newDependencyQualifiedNames"/></returns>
        private static IEnumerable<TypeDefinitionDependency> TryReuseExistingDependencies(IQualifiedSource qualifiedSource, ICollection<TypeDefinitionDependency> oldDependencies,
            IEnumerable<QualifiedName> newDependencyQualifiedNames)
        {
            List<TypeDefinitionDependency> newTypeDefinitionDependencies = new List<TypeDefinitionDependency>();

            foreach (QualifiedName qualifiedName in newDependencyQualifiedNames)
            {
                // Find an old dependency that matches the old target (if any exist).
                var replacedRelationship =
                    oldDependencies.FirstOrDefault(dep => dep.Target == qualifiedName);

                // if found, remove it from the old dependencies collection (since its going to be reused or discarded).
                if (replacedRelationship != null)
                {
                    oldDependencies.Remove(replacedRelationship);
                }

                // Make sure we've not already got another dependency for this target.
                if (newTypeDefinitionDependencies.All(existingDependency => existingDependency.Target != qualifiedName))
                {
                    // We didn't find an information dependency from the old ValriTor that points to the same target, so create a new one
                    if (replacedRelationship == null)
                    {
                        replacedRelationship = new TypeDefinitionDependency(qualifiedSource, qualifiedName);
                    }
                    newTypeDefinitionDependencies.Add(replacedRelationship);
                }
            }

            return newTypeDefinitionDependencies;
        }
    }
}
