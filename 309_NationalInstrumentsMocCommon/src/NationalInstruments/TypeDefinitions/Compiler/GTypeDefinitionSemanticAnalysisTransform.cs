using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.TypeDefinitions.Compiler
{
    /// <summary>
    /// Compile-time checks for a type definition root: data type, top-level data items, default
    /// data and property accessors. Problems become Semantic messages on the root or its items,
    /// except inconsistent class default data, which throws.
    /// </summary>
    internal sealed class GTypeDefinitionSemanticAnalysisTransform : IAsyncDfirTransform
    {
        private readonly ISemanticAnalysisTargetInfo _targetInfo;

        /// <param name="targetInfo">Target specific information needed by analysis.</param>
        public GTypeDefinitionSemanticAnalysisTransform(ISemanticAnalysisTargetInfo targetInfo)
        {
            _targetInfo = targetInfo;
        }

        public async Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCanceled();

            // Old Semantic messages are cleared first so each run reports only what it finds now;
            // the analyzers below only add messages.
            DfirMessageHelper.ClearDfirMessages(dfirRoot, BuiltInMessageCategory.Semantic);

            //<DependencyLink>
            //<Name>GTD_SemanticAnalysis_TargetCheck</Name>
            //<Description>GTD transform depends on the correctness of the target semantic analysis transform.</Description>
            //</DependencyLink>
            await _targetInfo.TargetCheckNodeAsync(dfirRoot);

            // Only a type definition root gets these checks; any other graph stops after the
            // target check.
            if (dfirRoot.NonDiagramGraph is TypeDefinitionRoot typeDefinitionRoot)
            {
                //<DependencyLink>
                //<Name>SemanticAnalysisTypeDefinitions_DataTypeAnalyzer</Name>
                //<Description>GTD semantic analysis is not dependent upon the analysis of the TypeDefinition's data type.</Description>
                //</DependencyLink>
                bool isDataTypeValid = TypeDefinitionDataTypeAnalyzer.Run(typeDefinitionRoot);

                //<DependencyLink>
                //<Name>SemanticAnalysisTypeDefinitions_BackingDataItemAnalyzer_InMemberAnalyzer</Name>
                //<Description>GTD semantic analysis is not dependent upon the analysis of the top-level DataItems in the TypeDefinition result.</Description>
                //</DependencyLink>
                bool isDataItemResultValid = TypeDefinitionBackingDataItemAnalyzer.Run(typeDefinitionRoot);

                // The default data check needs both the type and the data items to be free of
                // errors, since it builds a cluster from the class fields and would otherwise
                // compare against a type already known to be bad.
                if (isDataTypeValid && isDataItemResultValid)
                {
                    CheckForInsaneDefaultData(typeDefinitionRoot);
                }

                //<DependencyLink>
                //<Name>SemanticAnalysisTypeDefinitions_PropertySemanticAnalyzer</Name>
                //<Description>GTD semantic analysis is not currently dependent upon the analysis of TypeDefinitions properties.</Description>
                //</DependencyLink>
                TypeDefinitionPropertySemanticAnalyzer.Run(typeDefinitionRoot);
            }
        }

        // Catching the insanace default values being stored in the G Type Definition root.
        // The values being stored in here are not valid magnitudes of numbers defined by
        // their underlying type. For example, a U32 that has a value of 2^32 or in hex
        // 0x100000000. This should never get created from view, and because the tests
        // manipulate the generated dfir the values can be stored in the root node. So
        // what this method is doing is making sure the default data being stored is correct
        // for the underlying type of the GType Definition (as a cluster).
        private void CheckForInsaneDefaultData(TypeDefinitionRoot typeDefinitionRoot)
        {
            ValriTor dataType = typeDefinitionRoot.DataType;

            // Only user-defined classes and GObject have class fields to build a cluster from;
            // other types carry no class default data here.
            if (!dataType.IsUserDefinedClassOrGObject())
            {
                return;
            }

            object defaultValue = typeDefinitionRoot.DfirRoot.GetTypeDefinitionDefaultValue();
            ValriTor underlyingClusterDataType = TargetCommonTypes.CreateClusterFromClassFields(dataType);

            // A null default value counts as valid (see IsValueForType), so a class with no stored
            // default passes.
            if (!IsValueForType(defaultValue, underlyingClusterDataType))
            {
                // This is a SanityException and not a user message, because this state means the
                // stored data is inconsistent rather than a user error.
                throw new SanityException("Class default data must be convertible to underlying type.");
            }
        }

        private static bool IsValueForType(object data, ValriTor type)
        {
            return data == null || DataServices.IsValueForValriTorForEditTime(data, type);
        }

        /// <summary>
        /// Each error both records a message and clears _isValid, so Run returns false as soon as
        /// any error was set, even after a later check passes.
        /// </summary>
        private sealed class TypeDefinitionDataTypeAnalyzer
        {
            private readonly TypeDefinitionRoot _root;
            private bool _isValid = true;

            private TypeDefinitionDataTypeAnalyzer(TypeDefinitionRoot root)
            {
                _root = root;
            }

            /// <returns>Returns true when the TypeDefinition has data that does not contain errors</returns>
            public static bool Run(TypeDefinitionRoot root)
            {
                var analyzer = new TypeDefinitionDataTypeAnalyzer(root);
                analyzer.Validate();
                return analyzer._isValid;
            }

            private void Validate()
            {
                ValriTor dataType = _root.DataType;
                // A typedef of a class is handled as a non-class type, so it goes through the
                // root-control count checks and not the inheritance checks.
                if (dataType.IsUserDefinedClass() && !dataType.IsTypedef())
                {
                    ValidateInheritance(dataType);
                }
                else
                {
                    ValidateNonClassType(dataType, _root.DfirRoot.DataItems);
                }
                // The recursion check runs for every kind of type, after the class or non-class
                // checks.
                if (dataType.IsInvalidRecursiveType())
                {
                    SetError(TypeDefinitionUserMessages.CreateTypeDefinitionCannotBeRecursiveMessage(BuiltInMessageCategory.Semantic));
                }

                if (dataType.IsUserDefinedClass() && !dataType.IsTypedef())
                {
                    // With more than one data item, each item is checked on its own type and gets
                    // its own message. With zero or one item, the class fields are checked instead
                    // and messages go to the single item, or to the root when there is none.
                    if (_root.DfirRoot.DataItems.Count > 1)
                    {
                        foreach (DataItem dataItem in _root.DfirRoot.DataItems)
                        {
                            CheckForTypeMalformations(dataItem.DataType, dataItem);
                        }
                    }
                    else
                    {
                        foreach (ValriTor field in dataType.GetFields())
                        {
                            // FirstOrDefault gives null when there are no data items, and
                            // CheckForTypeMalformations then reports on the root.
                            CheckForTypeMalformations(field.GetDataType(), _root.DfirRoot.DataItems.FirstOrDefault());
                        }
                    }
                }
                else
                {
                    CheckForTypeMalformations(dataType);
                }
            }

            private void ValidateInheritance(ValriTor dataType)
            {
                if (GTypeDefinitionInvalidBaseTypeUtilities.IsInvalidBaseTypeWhereBaseIsNonClassGType(dataType.GetBaseType()))
                {
                    SetError(TypeDefinitionUserMessages.CreateBaseTypeMustBeClassMessage(BuiltInMessageCategory.Semantic));
                }
                // Inheriting from a cycle does not count here, and the qualified name of this type is
                // passed so that a chain of base types leading back to it is reported as a cycle.
                if (GTypeDefinitionInvalidBaseTypeUtilities.ParticipatesInInheritanceCycle(dataType.GetBaseType(), dataType.GetTypeDefinitionQualifiedName(), treatInheritingFromCycleAsParticipatingInCycle: false))
                {
                    SetError(TypeDefinitionUserMessages.CreateBaseTypeFormsCyclicHierarchyMessage(BuiltInMessageCategory.Semantic));
                }
            }

            private void ValidateNonClassType(ValriTor dataType, EnumerableView<DataItem> dataItems)
            {
                int controlCount = dataItems.Count;
                // Exactly one root control is required: zero and more than one each give their own
                // error, and both checks still run on the same pass.
                if (controlCount == 0)
                {
                    SetError(TypeDefinitionUserMessages.ZeroRootControls);
                }
                if (controlCount > 1)
                {
                    SetError(TypeDefinitionUserMessages.InvalidRootControlCount);
                }

                IEnumerable<DataItem> typedefDataItems = dataItems.Where(d => d.DataType.IsTypedef());
                foreach (DataItem typedefDataItem in typedefDataItems)
                {
                    SetError(typedefDataItem, TypeDefinitionUserMessages.ControlDefinitionHasTopLevelTypeDefinitionDependency);
                }

                IEnumerable<DataItem> gobjectDataItems = dataItems.Where(d => (d.DataType.IsGObject()));
                foreach (DataItem gobjectDataItem in gobjectDataItems)
                {
                    SetError(gobjectDataItem, TypeDefinitionUserMessages.UnsupportedTopLevelType);
                }

                // This catches a root type whose underlying type is a typedef, a case the per-item
                // checks above do not cover.
                if (dataType.GetUnderlyingType().IsTypedef())
                {
                    SetError(TypeDefinitionUserMessages.UnsupportedTopLevelType);
                }
            }

            private void CheckForTypeMalformations(ValriTor dataType, DataItem errorSource = null)
            {
                // The void-type factory returns null once an earlier error has been set, so a void
                // type is reported only when nothing else went wrong first.
                var malformationException = new TypeMalformationDfirMessageFactory(
                    () => !_isValid ? null : TypeDefinitionUserMessages.VoidType,
                    () => ClusterNodeSpecificUserMessages.EmptyClusterControl,
                    () => (DataValueReferenceNodeSpecificMessages.UnsupportedExternalDataValueReferenceType),
                    () => TypeDefinitionUserMessages.CreateFixedPointTypeExceededMaximumWordLengthMessage(dataType),
                    () => ArrayNodeSpecificUserMessages.UnconfiguredArray);

                foreach (var error in TypeMalformationDfirMessageFactory.GetTypeMalformationsAsDfirMessages(dataType, malformationException))
                {
                    if (errorSource == null)
                    {
                        SetError(error);
                    }
                    else
                    {
                        SetError(errorSource, error);
                    }
                }
            }

            private void SetError(DfirMessage errorMessage)
            {
                _isValid = false;
                DfirMessageHelper.SetDfirMessage(_root, errorMessage);
            }

            private void SetError(DataItem dataItem, DfirMessage errorMessage)
            {
                _isValid = false;
                DfirMessageHelper.SetDfirMessage(dataItem, errorMessage);
            }
        }

        /// <summary>
        /// Encapsulates the data type (class) hierarchy for a given member function (property) and provides
        /// cached name-based lookups of the most-base implementation.
        /// </summary>
        private sealed class ParentPropertyImplementationMap : BaseValriTorWalker
        {
            private readonly System.Collections.Generic.Dictionary<string, string> _getterImplementationMap =
                new System.Collections.Generic.Dictionary<string, string>();
            private readonly System.Collections.Generic.Dictionary<string, string> _setterImplementationMap =
                new System.Collections.Generic.Dictionary<string, string>();

            private ParentPropertyImplementationMap()
            { }

            /// <summary>
            /// Walking starts at the base type and never at the type itself, so the map holds only
            /// accessors from ancestors.
            /// </summary>
            public static ParentPropertyImplementationMap Populate(ValriTor type)
            {
                var map = new ParentPropertyImplementationMap();
                if (type.IsUserDefinedClass())
                {
                    map.DispatchToType(new VisitedValriTor(type.GetBaseType()));
                }
                return map;
            }

            /// <summary>
            /// When a type defines a property, it can have multiple members backing
            /// that single property. A getter and setter are two examples of member
            /// functions backing a property. A single type description is not required
            /// to define a getter / setter for every property defined by parent
            /// classes. Here, we will go up the data type hierarchy, starting at the
            /// class where the property was introduced until our most-base parent, and
            /// we will maintain a lookup of figuring out that parent's implementation
            /// of a getter / setter.
            /// </summary>
            public bool TryGetMostBaseParentGetterName(string propertyName, out string getterName)
            {
                return _getterImplementationMap.TryGetValue(propertyName, out getterName);
            }

            /// <summary>
            /// When a type defines a property, it can have multiple members backing
            /// that single property. A getter and setter are two examples of member
            /// functions backing a property. A single type description is not required
            /// to define a getter / setter for every property defined by parent
            /// classes. Here, we will go up the data type hierarchy, starting at the
            /// class where the property was introduced until our most-base parent, and
            /// we will maintain a lookup of figuring out that parent's implementation
            /// of a getter / setter.
            /// </summary>
            public bool TryGetMostBaseParentSetterName(string propertyName, out string setterName)
            {
                return _setterImplementationMap.TryGetValue(propertyName, out setterName);
            }

            /// <summary>
            /// Recursing into the base type before reading this type's properties means the
            /// most-base ancestor fills the map first. Since entries are never overwritten, the
            /// most-base accessor name wins. For example, if A declares getter GetX and B : A
            /// declares GetX2, then X maps to GetX.
            /// </summary>
            public override void VisitComposite(VisitedValriTor type)
            {
                ValriTor visitedType = type.VisitedType;
                if (visitedType.IsGObject())
                {
                    // Do not walk into the "god class"
                    return;
                }

                var baseType = visitedType.GetBaseType();
                DispatchToType(new VisitedValriTor(baseType)); // Up the hierarchy
                foreach (ValriTor propertyType in visitedType.GetProperties())
                {
                    DispatchToType(new VisitedValriTor(propertyType));
                }
            }

            public override void VisitProperty(VisitedValriTor type)
            {
                ValriTor property = type.VisitedType;
                string propertyName = property.GetUserDefinedName();
                UpdateImplementationMapIfNeeded(_getterImplementationMap, propertyName, property.GetPropertyGetterName());
                UpdateImplementationMapIfNeeded(_setterImplementationMap, propertyName, property.GetPropertySetterName());
            }

            private static void UpdateImplementationMapIfNeeded(System.Collections.Generic.IDictionary<string, string> implementationMap,
                string property, string potentialAccessorName)
            {
                // A null or empty accessor name leaves the entry open for a more derived class.
                // The first name stored is kept, and later classes never replace it.
                if (!string.IsNullOrEmpty(potentialAccessorName) && !implementationMap.ContainsKey(property))
                {
                    implementationMap[property] = potentialAccessorName;
                }
            }
        }

        /// <summary>
        /// Performs semantic analysis on type description properties.
        /// </summary>
        private sealed class TypeDefinitionPropertySemanticAnalyzer : TypeDefinitionTraversalVisitorBase
        {
            private readonly ParentPropertyImplementationMap _parentPropertyImplementationMap;

            /// <summary>
            /// Running this will set dfir messages on the typedef's properties that are malformed
            /// </summary>
            public static void Run(TypeDefinitionRoot typedefRoot)
            {
                typedefRoot.AcceptVisitor(new TypeDefinitionPropertySemanticAnalyzer(typedefRoot.DataType));
            }

            private TypeDefinitionPropertySemanticAnalyzer(ValriTor declaringType)
            {
                _parentPropertyImplementationMap = ParentPropertyImplementationMap.Populate(declaringType);
            }

            public override void VisitTypeDefinitionMemberProperty(TypeDefinitionMemberProperty typeDefinitionMemberProperty)
            {
                // inspect all backing functions for this property
                int getterCount = 0;
                int setterCount = 0;
                // Only the first non-null overriding type string becomes the reference, so
                // accessors with a null string are never counted as mixed.
                string overridingTypeString = null;
                bool hasDifferentOverridingTypeString = false;
                bool hadErrorAccessor = false;
                foreach (TypeDefinitionMemberFunction accessor in typeDefinitionMemberProperty.MemberFunctions)
                {
                    if (overridingTypeString == null)
                    {
                        overridingTypeString = accessor.OverridingModelDefinitionTypeString;
                    }
                    if (overridingTypeString != null && accessor.OverridingModelDefinitionTypeString != null
                        && accessor.OverridingModelDefinitionTypeString != overridingTypeString)
                    {
                        hasDifferentOverridingTypeString = true;
                    }

                    switch (accessor.PropertyAccessorValidity)
                    {
                        case MemberFunctionPropertyAccessorValidity.NotOnDisk:
                            DfirMessageHelper.SetDfirMessage(accessor, TypeDefinitionUserMessages.InvalidPropertyAccessorMissingFromDisk);
                            hadErrorAccessor = true;
                            break;

                        case MemberFunctionPropertyAccessorValidity.NotInClassHierarchy:
                            DfirMessageHelper.SetDfirMessage(accessor, TypeDefinitionUserMessages.InvalidPropertyAccessorClassPlacement);
                            hadErrorAccessor = true;
                            break;

                        case MemberFunctionPropertyAccessorValidity.AccessorInErrorHierarchy:
                            DfirMessageHelper.SetDfirMessage(accessor, TypeDefinitionUserMessages.InvalidPropertyAccessorErrorPlacement);
                            hadErrorAccessor = true;
                            break;

                        case MemberFunctionPropertyAccessorValidity.AccessorInBothHierarchies:
                            DfirMessageHelper.SetDfirMessage(accessor, TypeDefinitionUserMessages.InvalidPropertyAccessorReadWriteCardinality);
                            hadErrorAccessor = true;
                            break;

                        case MemberFunctionPropertyAccessorValidity.AccessorHierarchyNotInstanceOutputDispatch:
                            DfirMessageHelper.SetDfirMessage(accessor, TypeDefinitionUserMessages.InvalidPropertyAccessorInstanceOutputDispatchSetting);
                            hadErrorAccessor = true;
                            break;

                        case MemberFunctionPropertyAccessorValidity.AccessorInASuppressedDispatchHierarchy:
                            DfirMessageHelper.SetDfirMessage(accessor, TypeDefinitionUserMessages.InvalidPropertyAccessorThralling);
                            hadErrorAccessor = true;
                            break;

                        case MemberFunctionPropertyAccessorValidity.IsGetterAccessor:
                            ValidateGetterNameAgainstAnySameNamedParentProperties(accessor, typeDefinitionMemberProperty);
                            getterCount++;
                            break;

                        case MemberFunctionPropertyAccessorValidity.IsSetterAccessor:
                            ValidateSetterNameAgainstAnySameNamedParentProperties(accessor, typeDefinitionMemberProperty);
                            setterCount++;
                            break;

                        default:
                            // Any new validity value must be added here; one that is not handled
                            // throws instead of being skipped without notice.
                            throw new InvalidOperationException("PropertyAccessorValidity");
                    }
                }

                if (hasDifferentOverridingTypeString)
                {
                    DfirMessageHelper.SetDfirMessage(typeDefinitionMemberProperty, TypeDefinitionUserMessages.InvalidPropertyWithMixedAccessorMocs);
                }

                // A "no accessors" error is given only when no accessor already had its own error,
                // so one problem is not reported twice.
                if (!hadErrorAccessor && setterCount == 0 && getterCount == 0)
                {
                    DfirMessageHelper.SetDfirMessage(typeDefinitionMemberProperty, TypeDefinitionUserMessages.InvalidPropertyWithNoAccessors);
                }

                if (getterCount > 1)
                {
                    DfirMessageHelper.SetDfirMessage(
                        typeDefinitionMemberProperty,
                        TypeDefinitionUserMessages.InvalidPropertyWithMultipleGetters);
                }
                if (setterCount > 1)
                {
                    DfirMessageHelper.SetDfirMessage(
                        typeDefinitionMemberProperty,
                        TypeDefinitionUserMessages.InvalidPropertyWithMultipleSetters);
                }
            }

            /// <summary>
            /// If a same-named parent property (most base first) has a getter whose name differs
            /// from this accessor (getter), then we error.
            /// </summary>
            private void ValidateGetterNameAgainstAnySameNamedParentProperties(
                TypeDefinitionMemberFunction accessor,
                TypeDefinitionMemberProperty typeDefinitionMemberProperty)
            {
                string mostBaseNamedGetter;
                // If no ancestor defines an accessor of this kind for the property, there is
                // nothing to compare against, and any accessor name is accepted.
                if (_parentPropertyImplementationMap.TryGetMostBaseParentGetterName(typeDefinitionMemberProperty.Name, out mostBaseNamedGetter)
                    && mostBaseNamedGetter != accessor.Name)
                {
                    DfirMessageHelper.SetDfirMessage(accessor, TypeDefinitionUserMessages.InvalidPropertyAccessorDoesNotMatchAncestorName);
                }
            }

            /// <summary>
            /// If a same-named parent property (most base first) has a setter whose name differs
            /// from this accessor (setter), then we error.
            /// </summary>
            private void ValidateSetterNameAgainstAnySameNamedParentProperties(
                TypeDefinitionMemberFunction accessor,
                TypeDefinitionMemberProperty typeDefinitionMemberProperty)
            {
                string mostBaseNamedSetter;
                if (_parentPropertyImplementationMap.TryGetMostBaseParentSetterName(typeDefinitionMemberProperty.Name, out mostBaseNamedSetter)
                    && mostBaseNamedSetter != accessor.Name)
                {
                    DfirMessageHelper.SetDfirMessage(accessor, TypeDefinitionUserMessages.InvalidPropertyAccessorDoesNotMatchAncestorName);
                }
            }
        }

        private sealed class TypeDefinitionBackingDataItemAnalyzer
        {
            private TypeDefinitionBackingDataItemAnalyzer(){ }

            /// <returns>true when the TypeDefinition's top-level DataItems is valid</returns>
            public static bool Run(TypeDefinitionRoot root)
            {
                DfirRoot dfirRoot = root.DfirRoot;
                if (root.DataType.IsUserDefinedClassOrGObject())
                {
                    return VerifyTopLevelDataItemsAreValidTypeDefinitionMembers(dfirRoot);
                }
                return true; // nothing to analyze
            }

            private static bool VerifyTopLevelDataItemsAreValidTypeDefinitionMembers(DfirRoot dfirRoot)
            {
                bool isValidBufferedDataItems = true;
                foreach (DataItem dataItem in dfirRoot.DataItems)
                {
                    if (IsBuffered(dataItem))
                    {
                        DfirMessageHelper.SetDfirMessage(dataItem, TypeDefinitionUserMessages.InvalidBufferedDataItem);
                        isValidBufferedDataItems = false;
                    }
                }
                return isValidBufferedDataItems;
            }

            private static bool IsBuffered(DataItem dataItem)
            {
                // A BufferSize of 0 or 1 counts as unbuffered; only values above 1 are rejected.
                return dataItem.BufferSize > 1;
            }
        }
    }
}
