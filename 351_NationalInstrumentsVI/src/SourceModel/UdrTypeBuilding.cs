using System.Collections.Generic;
using System.Linq;
using Antlr.Runtime;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// This class contains the code for building up an ValriTorBuilder to represent a UDR class.
    /// </summary>
    internal static class UdrTypeBuilding
    {
        /// <summary>
        /// This is the primary entry to build the main type for a UDR; this is the method that the
        /// ValriTor generator will call.
        /// </summary>
        /// <param name="udrClass">The client class of the code generator.</param>
        /// <returns>An ValriTor representing the UDR class.</returns>
        public static ValriTor BuildClassType(UdrClass udrClass)
        {
            // A new map per call, so builders are never shared between top-level builds and each
            // class in the file gets exactly one builder during this build.
            UdrTypeBuilderMap builderMap = new UdrTypeBuilderMap();
            builderMap.NamespaceName = udrClass.UdrDefinition.ClassScope.MakeRelativeDependencyName();
            UdrClass currentClass = udrClass;
            // GetLocalBuilder may add builders for other classes in the same file while this class
            // is built; the loop keeps going until every class that was reached has Done set.
            while (currentClass != null)
            {
                builderMap.BuildOneClass(currentClass);
                currentClass = builderMap.GetNextClassToBuild();
            }
            // The builder for udrClass always exists here, because BuildOneClass created it on the
            // first pass.
            return builderMap[udrClass].CreateType();
        }

        /// <summary>
        /// This method is used by the bruteforce serialization code to build all the types contained in
        /// a UDR definition.
        /// </summary>
        /// <param name="udrDefinition">The UDR file to build types for.</param>
        /// <param name="udrFileNamespaceName">The qualified namespace name of the UDR file.</param>
        /// <param name="typeMap">A dictionary to put the generated types into.</param>
        internal static void BuildAllTypesForBruteForceSerialization(UdrDefinition udrDefinition, QualifiedName udrFileNamespaceName, Dictionary<QualifiedName, ValriTor> typeMap)
        {
            // This map is filled with every associated class, plus any class that a member
            // reaches, so it may hold more builders than AssociatedClasses lists.
            UdrTypeBuilderMap builderMap = new UdrTypeBuilderMap();
            builderMap.NamespaceName = udrFileNamespaceName;
            foreach (UdrClass udrClass in udrDefinition.AssociatedClasses)
            {
                builderMap.BuildOneClass(udrClass);
            }
            // Types are created only after every class is built, so a typedef builder shared by
            // reference is complete before any CreateType call.
            foreach (var builder in builderMap.Values)
            {
                ValriTor type = builder.CreateType();
                // Dictionary.Add throws if two builders produce the same qualified name.
                typeMap.Add(type.GetTypeDefinitionQualifiedName(), type);
            }
        }

        /// <summary>
        /// This class is a mapping from envoys to TypeBuilders and keeps track of state as we
        /// walk over UDRs.
        /// </summary>
        private sealed class UdrTypeBuilderMap : Dictionary<UdrClass, UdrTypeBuilder>
        {
            /// <summary>
            /// Gets or sets the name of the namespace for the UDR to be built.
            /// </summary>
            internal QualifiedName NamespaceName { get; set; }

            /// <summary>
            /// Builds up the type for the specified UDR class.
            /// </summary>
            /// <param name="udrClass">The UDR class to build up a type for.</param>
            public void BuildOneClass(UdrClass udrClass)
            {
                // Reuses a builder that a sibling class's member reference may already have
                // created, so references and the definition share one typedef.
                var typeBuilder = GetOrCreateTypeBuilder(udrClass);

                // Add events
                foreach (UdrEvent udrEvent in udrClass.Events)
                {
                    var nie = typeBuilder.ClassBuilder.DefineEvent(udrEvent.UdrIdentifier, NIAccessScope.Public);
                    // The event code comes from the event's ArgumentId, not from its position in
                    // the Events list.
                    RefnumAttributes.AddRefnumEventCode(nie, udrEvent.ArgumentId);
                    foreach (var propertyParam in udrEvent.Parameters)
                    {
                        var propertyBuilder = GetBuilderForPropertyBase(propertyParam);
                        // Only parameters flagged IncludeInDataNode can be passed optionally; all
                        // others are never passed, in either direction.
                        nie.DefineParameter(
                                propertyBuilder,
                                propertyParam.UdrIdentifier,
                                propertyParam.IncludeInDataNode ? NIParameterPassingRule.Optional : NIParameterPassingRule.NotAllowed,
                                NIParameterPassingRule.NotAllowed)
                            .AddAttribute("NI_IncludeInEventRegisterNode", propertyParam.IncludeInRegisterNode, true);
                    }
                }

                foreach (UdrProperty udrProperty in udrClass.Properties)
                {
                    var propertyBuilder = GetBuilderForPropertyBase(udrProperty);
                    typeBuilder.ClassBuilder.DefineField(propertyBuilder, udrProperty.UdrIdentifier, udrProperty.FieldAccessPolicy,
                                                         NIAccessScope.Public, udrClass.IsStatic);
                }
                // A null or empty list leaves the class non-generic.
                if (udrClass.GenericParameterNames != null && udrClass.GenericParameterNames.Any())
                {
                    typeBuilder.ClassBuilder.MakeGenericParameters(udrClass.GenericParameterNames.ToArray());
                }
                UdrBaseClassReference baseClassReference = udrClass.BaseClassReference;
                if (baseClassReference != null)
                {
                    // A base class in the same file is linked through its local typedef builder,
                    // because its ValriTor may not exist yet.
                    NITypedefBuilder baseClassType = GetLocalBuilder(baseClassReference);
                    if (baseClassType != null)
                    {
                        typeBuilder.ClassBuilder.DefineBaseClassFromExisting(baseClassType);
                    }
                    else if (!baseClassReference.ElementDataType.IsVoid())
                    {
                        typeBuilder.ClassBuilder.DefineBaseClassFromExisting(baseClassReference.ElementDataType);
                    }
                }
                // Interfaces follow the same rule as the base class: a local builder first, then
                // the resolved type, and void references are skipped.
                foreach (var interfaceReference in udrClass.InterfaceReferences)
                {
                    NITypedefBuilder baseClassType = GetLocalBuilder(interfaceReference);
                    if (baseClassType != null)
                    {
                        typeBuilder.ClassBuilder.DefineImplementedInterfaceFromExisting(baseClassType);
                    }
                    else if (!interfaceReference.ElementDataType.IsVoid())
                    {
                        typeBuilder.ClassBuilder.DefineImplementedInterfaceFromExistingTypedef(interfaceReference.ElementDataType);
                    }
                }
                if (udrClass.IsInterface)
                {
                    typeBuilder.ClassBuilder.MakeInterface();
                }

                // Marks this builder so GetNextClassToBuild stops returning it; builders that were
                // only created by a reference stay not Done.
                typeBuilder.Done = true;
            }

            public UdrClass GetNextClassToBuild()
            {
                // Returns null once every builder is Done, which ends the loop in BuildClassType.
                return Keys.FirstOrDefault(key => !this[key].Done);
            }

            private ValriTorBuilder GetBuilderForPropertyBase(UdrPropertyBase propertyBase)
            {
                ValriTorBuilder builder = GetLocalBuilder(propertyBase);
                if (builder != null)
                {
                    // The array rank is applied only to local builders; external types use their
                    // own DataType as it is.
                    if (propertyBase.TypeArrayRank > 0)
                    {
                        builder = builder.DefineArray(propertyBase.TypeArrayRank);
                    }
                }
                else
                {
                    builder = propertyBase.DataType.DefineAttributed();
                }
                return builder;
            }

            private NITypedefBuilder GetLocalBuilder(UdrPropertyBase propertyBase)
            {
                var dependency = propertyBase.Dependency;
                // With no dependency the member type is not local, and the caller falls back to
                // DataType.
                if (dependency == null)
                    return null;
                var containedEnvoy = dependency.SelectedTargetEnvoy;
                if (containedEnvoy == null)
                {
                    Envoy classScope = propertyBase.OwningClass.UdrDefinition.ClassScope;
                    // If the dependency is a member of the UDR file, then isn't already
                    // loaded and selected above then it must be one of the classes in the UDR file.
                    if (dependency.TargetName.BeginningSegment == NamespaceName)
                    {
                        containedEnvoy = classScope.Envoys.FirstOrDefault(e => e.Name.Last == dependency.TargetName.Last);
                    }
                }
                // Check that the reference comes from the same udr file.
                if (containedEnvoy != null && containedEnvoy.ParentScope == dependency.Source.ParentScope)
                {
                    // Assumes every envoy in the class scope has a UdrClass as its definition; any
                    // other definition would throw an InvalidCastException.
                    UdrClass udrClass = (UdrClass)containedEnvoy.ReferenceDefinition;
                    return GetOrCreateTypeBuilder(udrClass).TypedefBuilder;
                }

                return null;
            }

            private UdrTypeBuilder GetOrCreateTypeBuilder(UdrClass udrClass)
            {
                UdrTypeBuilder ret;
                if (!TryGetValue(udrClass, out ret))
                {
                    ret = new UdrTypeBuilder(udrClass, NamespaceName);
                    this[udrClass] = ret;
                }
                return ret;
            }
        }

        /// <summary>
        /// This class represents a simple state machine for how to go from an UdrClass to an ValriTor.
        /// </summary>
        /// <remarks>
        /// It'll track 1) the class builder so state can be added to the class as we walk it
        /// and 2) a Done marker so it can see whether its passed this point yet.
        /// </remarks>
        private sealed class UdrTypeBuilder
        {
            internal bool Done;
            internal readonly NIClassBuilder ClassBuilder;
            internal readonly NITypedefBuilder TypedefBuilder;

            /// <summary>
            /// The class name is the last segment of the UDR name, and the namespace comes from the
            /// map, so every class in a map shares one namespace.
            /// </summary>
            public UdrTypeBuilder(UdrClass udrClass, QualifiedName namespaceName)
            {
                ClassBuilder = SolvaNia.Factory.DefineReferenceClass(udrClass.Name.Last);
                ClassBuilder.AddRefnumAttributes(udrClass.ObjectType);
                ClassBuilder.AddRefnumUdrNamespace(udrClass.UdrNamespace);
                ClassBuilder.AddRefnumUdrClass(udrClass.Name.Last);
                // The typedef wraps the class builder, and that typedef is what gets created and
                // used as the type identity.
                TypedefBuilder = ClassBuilder.DefineTypedef(udrClass.Name.Last);
                TypedefBuilder.DefineNamespaceName(namespaceName);
            }

            public ValriTor CreateType()
            {
                return TypedefBuilder.CreateType();
            }
        }
    }
}
