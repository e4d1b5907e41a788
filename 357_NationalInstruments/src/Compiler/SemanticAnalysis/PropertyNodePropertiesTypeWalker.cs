using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// A type walker that finds the properties and fields of the given datatype, including those of its base types.
    /// Members of base types appear before the members that are defined in the class itself.
    /// </summary>
    internal sealed class PropertyNodePropertiesTypeWalker : BaseValriTorWalker
    {
        private readonly PropertiesWalkerMode _walkerMode;

        private enum PropertiesWalkerMode
        {
            FindAllProperties,
            FindSpecificProperty,
            HasAnyProperties,
        }

        // Only needed if the walker is trying to find all properties
        private readonly List<PropertyItem> _propertiesToReturn;
        private readonly List<PropertyItem> _propertiesForCurrentClass;

        // Only needed if the walker is trying to check if there are any properties
        private bool _hasAtLeastOneProperty;

        // Only needed if the walker is going to find a specific property
        private string _nameToSearchFor;
        private ValriTorKind _kindToSearchFor;
        private PropertyItem _specificProperty;
        private bool _foundProperty;

        // Used to track the visibility of the current member
        private IEnumerator<NIAccessScope> _accessScopeEnumerator;

        // For keeping track of information about the current instance while walking types, for access scope checking.
        private PropertyNodeInstance _currentInstance;

        private readonly PropertyNodeInstance _nodeInstance;

        public static IEnumerable<PropertyItem> FindProperties(PropertyNodeInstance instance)
        {
            // A type that cannot be traversed yields no properties. The other entry points return
            // InvalidProperty or false in the same case.
            if (!PropertyNodeSemanticAnalysis.IsInstanceTypeTraversable(instance.Type))
            {
                return Enumerable.Empty<PropertyItem>();
            }

            var walker = new PropertyNodePropertiesTypeWalker(instance, PropertiesWalkerMode.FindAllProperties);
            walker.GetPropertiesCore(instance);

            var result = walker._propertiesToReturn.ToArray();
            // The filter for the instance type runs once, over the complete list including base
            // members, after all overrides have been resolved.
            instance.FilterProvider.GetFilter(instance.Type).FilterProperties(instance, result);
            return result;
        }

        public static PropertyItem FindSpecificProperty(PropertyNodeInstance instance, string name, ValriTorKind kind)
        {
            if (!PropertyNodeSemanticAnalysis.IsInstanceTypeTraversable(instance.Type))
            {
                // This is also the result when traversal finds no in-scope member with that name
                // and kind, because _specificProperty is never assigned in that case.
                return PropertyItem.InvalidProperty;
            }

            var walker = new PropertyNodePropertiesTypeWalker(instance, PropertiesWalkerMode.FindSpecificProperty);
            walker._nameToSearchFor = name;
            walker._kindToSearchFor = kind;
            walker.GetPropertiesCore(instance);
            return walker._specificProperty;
        }

        public static bool HasAnyProperties(PropertyNodeInstance instance)
        {
            if (!PropertyNodeSemanticAnalysis.IsInstanceTypeTraversable(instance.Type))
            {
                return false;
            }

            var walker = new PropertyNodePropertiesTypeWalker(instance, PropertiesWalkerMode.HasAnyProperties);
            walker.GetPropertiesCore(instance);
            return walker._hasAtLeastOneProperty;
        }

        private PropertyNodePropertiesTypeWalker(PropertyNodeInstance instance, PropertiesWalkerMode mode)
        {
            _nodeInstance = instance;

            // The lists exist only in FindAllProperties mode. The other modes keep just a flag or
            // a single item.
            if (mode == PropertiesWalkerMode.FindAllProperties)
            {
                _propertiesToReturn = new List<PropertyItem>();
                _propertiesForCurrentClass = new List<PropertyItem>();
            }

            _hasAtLeastOneProperty = false;
            _foundProperty = false;
            _walkerMode = mode;
        }

        private void GetPropertiesCore(PropertyNodeInstance instance)
        {
            // Save off the old instance, because we'll need it in a recursive call.
            var oldCurrentInstance = _currentInstance;
            // _currentInstance is saved and restored around the walk, so after
            // VisitBaseTypeProperty recurses, members of the derived type are checked against the
            // derived instance again.
            _currentInstance = instance;

            // Members of base types are added to _propertiesForCurrentClass by the nested
            // GetPropertiesCore call, and moved into _propertiesToReturn before the derived type's
            // own members are visited. That order lets HandleProperty find a base entry and
            // replace it with the derived one.
            DispatchToType(new VisitedValriTor(_currentInstance.Type));

            _currentInstance = oldCurrentInstance;

            if(_walkerMode == PropertiesWalkerMode.FindAllProperties)
            {
                // This flush runs after every level of recursion, so each level's members are
                // appended after those of its bases. Other modes never allocate these lists and
                // must not reach this branch.
                _propertiesToReturn.AddRange(_propertiesForCurrentClass);
                _propertiesForCurrentClass.Clear();
            }
        }

        protected override bool ShouldStopIteratingOverPropertyItems
        {
            get
            {
                // Stopping early is only meaningful once the answer is known: the first property
                // found for HasAnyProperties, or a match for FindSpecificProperty.
                return
                    (_walkerMode == PropertiesWalkerMode.HasAnyProperties && _hasAtLeastOneProperty) ||
                    (_walkerMode == PropertiesWalkerMode.FindSpecificProperty && _foundProperty);
            }
        }

        public override void VisitBaseTypeProperty(VisitedValriTor type)
        {
            // This passes the current instance, retargeted to the base type, into the recursive
            // walk. GetPropertiesCore puts the saved instance back afterwards.
            var instance = _currentInstance;
            instance.Type = type.VisitedType;
            GetPropertiesCore(instance);
        }

        public override void VisitInterfacesProperty(IReadOnlyCollection<ValriTor> type)
        {
            // We don't need to do anything for interfaces.
        }

        public override void VisitGenericTypeDefinitionProperty(VisitedValriTor type)
        {
            // We don't need to do anything for Generic Type Definitions.
        }

        public override void VisitEvent(VisitedValriTor type)
        {
            // We don't need to do anything for events.
        }

        public override void VisitComposite(VisitedValriTor type)
        {
            // The base type is walked before _accessScopeEnumerator is assigned below. A nested
            // VisitComposite therefore sets and clears its own enumerator without disturbing this
            // one.
            var basePointer = type.VisitedType.GetBaseType();
            if (!basePointer.IsVoid())
            {
                VisitBaseTypeProperty(new VisitedValriTor(basePointer));
            }

            IEnumerable<ValriTor> members;
            if (type.VisitedType.IsGeneric())
            {
                members = type.VisitedType.GetConstraints().SelectMany(constraint => constraint.GetMembers());
                // Scopes are taken from the same constraints in the same order as the members, so
                // the nth scope belongs to the nth member.
                _accessScopeEnumerator = type.VisitedType.GetConstraints().SelectMany(constraint => constraint.GetMemberAccessScopes()).GetEnumerator();
            }
            else
            {
                members = type.VisitedType.GetMembers();
                _accessScopeEnumerator = type.VisitedType.GetMemberAccessScopes().GetEnumerator();
            }

            foreach (var member in members)
            {
                // The enumerator advances exactly once per member, including members that are not
                // fields, to stay aligned with the members sequence.
                _accessScopeEnumerator.MoveNext();
                DispatchToType(new VisitedValriTor(member));

                // A stop is only checked after a member has been dispatched. FindAllProperties
                // never stops early.
                if (ShouldStopIteratingOverPropertyItems)
                {
                    break;
                }
            }

            // The enumerator is cleared so it is never read after this type's members have been
            // walked.
            _accessScopeEnumerator = null;
        }

        public override void VisitFunction(VisitedValriTor type)
        {
            // There is no need for us to add function members,
            // since they would be added by accessor function handling
        }

        public override void VisitField(VisitedValriTor type)
        {
            VisitMember(type.TypeWithAttributes);
        }

        public override void VisitProperty(VisitedValriTor type)
        {
            VisitMember(type.VisitedType);
        }

        private void VisitMember(ValriTor member)
        {
            var propertyPathElement = new PropertyPathElement(_currentInstance.Type, member);
            var propertyPath = new PropertyPath(new[] { propertyPathElement });
            // Object property nodes see only instance members, and shared property nodes see only
            // static members. Other modes see nothing.
            if ((_currentInstance.Mode == PropertyNodeMode.InstanceProperties && !member.IsStatic()) ||
                (_currentInstance.Mode == PropertyNodeMode.SharedProperties && member.IsStatic()))
            {
                var newProperty = new PropertyItem(propertyPath, GetPropertyOption(member));
                HandleProperty(newProperty);
            }
        }

        private void HandleProperty(PropertyItem newProperty)
        {
            switch (_walkerMode)
            {
                case PropertiesWalkerMode.FindAllProperties:
                {
                    // Base types are walked first, so a member with the same name and kind found
                    // in a derived type replaces the one found earlier.
                    var oldItem = _propertiesToReturn.Find(item => item.MatchPropertyByNameAndKind(newProperty.Path[0]));
                    // default(PropertyItem) means no earlier item from a base type matched by name
                    // and kind.
                    if (oldItem == default(PropertyItem))
                    {
                        _propertiesForCurrentClass.Add(newProperty);
                    }
                    else
                    {
                        _propertiesToReturn.Remove(oldItem);
                        _propertiesForCurrentClass.Add(newProperty);
                    }
                    break;
                }
                case PropertiesWalkerMode.FindSpecificProperty:
                {
                    // Out-of-scope members are skipped, so a private base member cannot satisfy
                    // the lookup. Name and kind must both match.
                    if (!newProperty.Options.IsOutOfScope() && newProperty.Path.First().MemberName == _nameToSearchFor && newProperty.Path.First().MemberKind == _kindToSearchFor)
                    {
                        _specificProperty = newProperty;
                        _foundProperty = true;
                    }

                    break;
                }
                case PropertiesWalkerMode.HasAnyProperties:
                {
                    // Scope is not checked here, so an out-of-scope member still counts as a
                    // property.
                    _hasAtLeastOneProperty = true;
                    break;
                }
                default:
                {
                    ExceptionGenerator.InvalidState($"Unexpected PropertiesWalkerMode: {_walkerMode}");
                    break;
                }
            }
        }

        private PropertyItemOptions GetPropertyOption(ValriTor member)
        {
            if (member.IsProperty())
            {
                return GetPropertyOptionForMemberProperty(member);
            }

            return GetPropertyOptionForMemberField();
        }

        private PropertyItemOptions GetPropertyOptionForMemberProperty(ValriTor member)
        {
            var option = PropertyItemOptions.None;

            // A getter or setter is checked only if it exists. The two flags are independent, so a
            // property can be readable but not writable in scope.
            if (member.IsReadableProperty() && !IsMemberPropertyInScope(member.GetPropertyGetterName()))
            {
                option |= PropertyItemOptions.GetterOutOfScope;
            }

            if (member.IsWritableProperty() && !IsMemberPropertyInScope(member.GetPropertySetterName()))
            {
                option |= PropertyItemOptions.SetterOutOfScope;
            }

            return option;
        }

        private bool IsMemberPropertyInScope(string memberName)
        {
            // Property accessors are looked up by name on the type being walked, rather than
            // through the positional enumerator used for fields.
            return IsMemberInScope(_currentInstance.Type.GetMemberAccessScopeByName(memberName), true);
        }

        private PropertyItemOptions GetPropertyOptionForMemberField()
        {
            // If the access scope enumerator is already at the end of the members, something very bad has happened
            // and we have to throw out the attempted properties. You might ask why we don't just throw an exception
            // if the enumerator has already moved to the end... The simple answer is, some poorly behaved LV2 primitives
            // don't guarantee a one to one correspondence between members and access scopes.
            if (!IsMemberInScope(_accessScopeEnumerator.Current, false))
            {
                // A field has no separate accessors, so one out-of-scope result hides both reading
                // and writing.
                return PropertyItemOptions.OutOfScope;
            }

            return PropertyItemOptions.None;
        }

        private bool IsMemberInScope(NIAccessScope memberScope, bool isProperty)
        {
            var ownerType = _currentInstance.Type;
            var propertyNodeCallingDeclaringType = _currentInstance.CallingScopeDeclaringType;
            switch (memberScope)
            {
                case NIAccessScope.Public:
                    // Every place can access me. Congrats.
                    return true;
                case NIAccessScope.Private:
                    // I'm pretty shy. I'll only be visible to places where the owning type is defined.
                    bool isScopeGranted = ownerType.MatchesTypeByName(propertyNodeCallingDeclaringType);

                    // For properties, access only needs to be granted by the type that owns the member.
                    if (isProperty)
                    {
                        return isScopeGranted;
                    }

                    // For fields, the calling scope must also be the type targeted by the property node.
                    bool isScopeDeclaredByPropertyTarget = propertyNodeCallingDeclaringType.MatchesTypeByName(_nodeInstance.Type);
                    return isScopeGranted && isScopeDeclaredByPropertyTarget;
                case NIAccessScope.Protected:
                    // I'm shy, but only in front of members of my family. I don't want grandma looking at me.
                    return GTypeAccessScopeVerifier.VerifyProtectedAccess(ownerType, propertyNodeCallingDeclaringType);
                case NIAccessScope.Community:
                case NIAccessScope.Internal:
                    // I'm shy around people who I don't recognize.
                    var propertyNodeCallingScopeName = _currentInstance.CallingScopeName;
                    return GTypeAccessScopeVerifier.VerifyCommunityAccess(ownerType, propertyNodeCallingDeclaringType, propertyNodeCallingScopeName);
                default:
                    // Any scope value not listed above is rejected rather than treated as
                    // accessible.
                    throw new ArgumentException("The access scope of the member is an unexpected value.");
            }
        }
    }
}
