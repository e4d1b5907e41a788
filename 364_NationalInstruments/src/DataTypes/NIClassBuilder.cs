/*
 * Builds a class or interface type from builders for its fields, functions, events, properties,
 * base class, interfaces, friends, function names and generic parameters. Fields live in the
 * inherited field list (FieldBuilders). Functions, events and properties are kept apart, each with
 * the number of fields defined before it, so MemberBuilders can merge them back into definition
 * order. CreateTypeInternal makes one composite entry on the first build and caches it in
 * _typeTableEntry until ClearTypeTableEntry. Closed generic parameters are then put into the built
 * type with ReplaceGenericParametersWalker. UpdateClassesToPointToEachOther rewires two mutually
 * referring class builders so each member points at the other's builder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.DataTypes;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Builds a class or an interface: its members (fields, functions, events, properties) in the order they are
    /// defined, its base class, interfaces, friends and generic parameters.
    /// </summary>
    public class NIClassBuilder : NIFieldContainerBuilder
    {
        /// <summary>
        /// The kinds of class; Reference combines with Class or Interface.
        /// </summary>
        [Flags]
        public enum TypeOfClass
        {
            /// <summary>
            /// Each flag is its own bit, so kinds combine: Class | Reference is 3 and Interface |
            /// Reference is 6, and HasFlag in CreateTypeInternal tests each bit on its own.
            /// </summary>
            Class = 1,
            Reference = 2,
            Interface = 4,
        }

        /// <summary>
        /// Read only when the entry is first made in CreateTypeInternal, so MakeInterface after a
        /// build has no effect until ClearTypeTableEntry. The same holds for IsSealed, friends,
        /// function names, generic parameters, the base class and the interfaces.
        /// </summary>
        private TypeOfClass _typeOfClass;
        private readonly NIGenericParameterListBuilder _genericParameterListBuilder;
        // The functions, events and properties, each with the number of fields defined before it.
        private readonly List<ValriTorBuilder> _otherMemberBuilders = new List<ValriTorBuilder>();
        /// <summary>
        /// Runs parallel to _otherMemberBuilders: index i holds the field count recorded for member
        /// i. Members are added in order, so the counts never decrease.
        /// </summary>
        private readonly List<int> _fieldCountsBefore = new List<int>();
        private readonly List<NIAttributedBaseBuilder> _interfaceBuilders = new List<NIAttributedBaseBuilder>();
        private readonly List<QualifiedName> _friends = new List<QualifiedName>();
        /// <summary>
        /// Function names are stored without member builders; their scopes in _functionNameScopes
        /// stay index-aligned with them because AddFunctionName appends to both lists.
        /// </summary>
        private readonly List<string> _functionNames = new List<string>();
        private readonly List<NIAccessScope> _functionNameScopes = new List<NIAccessScope>();
        // The entry being built: members that refer back to the class get this same entry.
        private TypeTableEntry _typeTableEntry;

        /// <summary>
        /// Builds a class from nothing: no members, no base class (the factory's initial base value
        /// is used at build time) and an empty generic parameter list.
        /// </summary>
        internal NIClassBuilder(ValriTorFactory factory, string name, TypeOfClass typeOfClass)
            : base(name)
        {
            Factory = factory;
            _typeOfClass = typeOfClass;
            _genericParameterListBuilder = new NIGenericParameterListBuilder(factory);
        }

        /// <summary>
        /// Rebuilds an existing class. Each function, event or property builder records how many
        /// fields came before it in the source, so MemberBuilders restores the source's member
        /// order.
        /// </summary>
        internal NIClassBuilder(ValriTor sourceClass)
            : base(sourceClass)
        {
            // An interface flag gives Interface instead of Class, and Reference is or-ed on; a
            // source that is both an interface and a reference class gives 6.
            _typeOfClass = (sourceClass.GetInterfaceFlag() ? TypeOfClass.Interface : TypeOfClass.Class)
                | (sourceClass.GetReferenceClassFlag() ? TypeOfClass.Reference : 0);
            IsSealed = sourceClass.GetIsSealed();
            _genericParameterListBuilder = new NIGenericParameterListBuilder(Factory, sourceClass);
            // A closed generic class gets a builder for its open definition; CreateTypeInternal
            // builds that definition and puts the closed parameters into it.
            if (!sourceClass.TypeTableEntry.IsOpenGenericType && sourceClass.GetGenericParameters().Any())
            {
                GenericTypeDefinitionBuilder = new NIClassBuilder(sourceClass.GetGenericTypeDefinition());
            }

            var fieldCount = 0;
            var propertyCount = 0;
            // fieldCount counts the fields seen so far, so each non-field member records its
            // position among them.
            foreach (var member in sourceClass.GetMembers())
            {
                if (member.IsField())
                {
                    fieldCount++;
                }
                else if (member.IsFunction())
                {
                    AddMember(new NIFunctionBuilder(member, this, sourceClass.GetMemberAccessScope(member)), fieldCount);
                }
                else if (member.IsEvent())
                {
                    AddMember(new NIEventBuilder(member) { AccessScope = sourceClass.GetMemberAccessScope(member) }, fieldCount);
                }
                else if (member.IsProperty())
                {
                    // Properties are counted because they carry no access scope of their own,
                    // which shifts where the function name scopes start in the source's scope
                    // list.
                    propertyCount++;
                    AddMember(new NIPropertyBuilder(member, sourceClass), fieldCount);
                }
            }

            var baseType = sourceClass.GetBaseType();
            // An unset or void base leaves BaseClassBuilder null, and the build then uses
            // Factory.InitialBaseTypeDefinitionValue.
            if (!baseType.IsUnset() && !baseType.IsVoid())
            {
                BaseClassBuilder = new NIAttributedBuilder(baseType);
            }
            _interfaceBuilders.AddRange(sourceClass.GetInterfaces().Select(type => new NIAttributedBuilder(type)));
            _friends.AddRange(sourceClass.GetFriends());
            // With 3 fields, 2 functions and 1 property the source has 6 members but only 5 member
            // scopes, so skipping 6 − 1 leaves exactly the function name scopes that follow them.
            _functionNames.AddRange(sourceClass.GetFunctionNames());
            // The scopes of the function names follow those of the members that have a scope.
            _functionNameScopes.AddRange(sourceClass.GetMemberAccessScopes().Skip(sourceClass.GetMembers().Count - propertyCount));
        }

        public bool IsSealed { get; set; }

        /// <summary>
        /// The builder of the open generic class a closed generic class is made from.
        /// </summary>
        public NIClassBuilder GenericTypeDefinitionBuilder { get; set; }

        internal NIGenericParameterListBuilder GenericParameterListBuilder => _genericParameterListBuilder;

        public NIAttributedBaseBuilder BaseClassBuilder { get; private set; }

        public IEnumerable<NIAttributedBaseBuilder> InterfaceBuilders => _interfaceBuilders;

        /// <summary>
        /// Makes the class being built an interface (a reference class stays a reference).
        /// </summary>
        public void MakeInterface()
        {
            // Clears the Class bit and sets Interface while keeping Reference: Class | Reference
            // (3) becomes Interface | Reference (6).
            _typeOfClass = (_typeOfClass & ~TypeOfClass.Class) | TypeOfClass.Interface;
        }

        /// <summary>
        /// The members, in the order they were defined.
        /// </summary>
        public IReadOnlyCollection<ValriTorBuilder> MemberBuilders
        {
            get
            {
                // Example: fields f0, f1, f2; function A defined after one field (count 1) and
                // property B after three (count 3). For i = 0 the loop adds f0 then A; for i = 1
                // it adds f1, f2 then B; the result is f0, A, f1, f2, B.
                var fields = FieldBuilders.ToList();
                var members = new List<ValriTorBuilder>();
                var fieldIndex = 0;
                for (var i = 0; i < _otherMemberBuilders.Count; i++)
                {
                    // The bound on fields.Count stops the loop when a recorded count exceeds the
                    // fields that exist now.
                    while (fieldIndex < _fieldCountsBefore[i] && fieldIndex < fields.Count)
                    {
                        members.Add(fields[fieldIndex++]);
                    }
                    members.Add(_otherMemberBuilders[i]);
                }
                // Fields defined after the last non-field member go at the end.
                members.AddRange(fields.Skip(fieldIndex));
                return members;
            }
        }

        #region Members
        public NIFieldBuilder DefineField(ValriTor type, string name, NIFieldAccessPolicies fieldAccessPolicy)
        {
            // The type is wrapped in an NIAttributedBuilder with no attributes, which builds the
            // type unchanged; the field is public and not static.
            return DefineFieldInternal(new NIAttributedBuilder(type), name, fieldAccessPolicy, NIAccessScope.Public, false);
        }

        public NIFieldBuilder DefineField(ValriTorBuilder typeBuilder, string name, NIFieldAccessPolicies fieldAccessPolicy)
        {
            return DefineFieldInternal(typeBuilder, name, fieldAccessPolicy, NIAccessScope.Public, false);
        }

        /// <summary>
        /// Defines a field with its access scope and whether it is static (351's user-defined refnum classes).
        /// </summary>
        public NIFieldBuilder DefineField(ValriTorBuilder typeBuilder, string name, NIFieldAccessPolicies fieldAccessPolicy, NIAccessScope accessScope, bool isStatic)
        {
            return DefineFieldInternal(typeBuilder, name, fieldAccessPolicy, accessScope, isStatic);
        }

        public NIFunctionBuilder DefineFunctionFromExisting(NIFunctionBuilder sourceFunction)
        {
            // A source builder that already has a declaring type keeps it. The same builder
            // instance is added, so later changes to it show up in this class.
            if (sourceFunction.DeclaringTypeBuilder == null)
            {
                sourceFunction.SetDeclaringTypeBuilder(this);
            }
            return AddMember(sourceFunction);
        }

        public NIFunctionBuilder DefineFunctionFromExisting(ValriTor sourceFunction)
        {
            // The new function builder is declared by this class and gets public scope, whatever
            // scope the source had.
            return AddMember(new NIFunctionBuilder(sourceFunction, this, NIAccessScope.Public));
        }

        public NIEventBuilder DefineEventFromExisting(NIEventBuilder sourceEvent)
        {
            return AddMember(sourceEvent);
        }

        public NIEventBuilder DefineEventFromExisting(ValriTor sourceEvent)
        {
            return AddMember(new NIEventBuilder(sourceEvent));
        }

        public NIEventBuilder DefineEvent(string name, NIAccessScope accessScope = NIAccessScope.Public)
        {
            return AddMember(new NIEventBuilder(Factory, name, accessScope));
        }

        /// <summary>
        /// Defines a property of the given type, with its getter and setter names (null for none), both of one scope.
        /// </summary>
        public NIPropertyBuilder DefineProperty(ValriTor type, string name, string getterName, string setterName, NIAccessScope accessScope)
        {
            return DefineProperty(type, name, getterName, setterName, accessScope, accessScope);
        }

        public NIPropertyBuilder DefineProperty(ValriTor type, string name, string getterName, string setterName, NIAccessScope getterScope, NIAccessScope setterScope)
        {
            return AddMember(new NIPropertyBuilder(type, name, getterName, setterName, getterScope, setterScope));
        }

        public NIPropertyBuilder DefineProperty(ValriTorBuilder typeBuilder, string name, string getterName, string setterName, NIAccessScope accessScope)
        {
            return DefineProperty(typeBuilder, name, getterName, setterName, accessScope, accessScope);
        }

        public NIPropertyBuilder DefineProperty(ValriTorBuilder typeBuilder, string name, string getterName, string setterName, NIAccessScope getterScope, NIAccessScope setterScope)
        {
            return AddMember(new NIPropertyBuilder(typeBuilder, name, getterName, setterName, getterScope, setterScope));
        }

        public NIPropertyBuilder DefinePropertyFromExisting(NIPropertyBuilder sourceProperty)
        {
            return AddMember(sourceProperty);
        }

        public NIPropertyBuilder DefinePropertyFromExisting(ValriTor sourceProperty)
        {
            return AddMember(new NIPropertyBuilder(sourceProperty, ValriTor.Unset));
        }

        /// <summary>
        /// Records a function by name only, with its scope.
        /// </summary>
        public void AddFunctionName(string name, NIAccessScope accessScope)
        {
            // Appending to both lists together keeps each name at the same index as its scope.
            _functionNames.Add(name);
            _functionNameScopes.Add(accessScope);
        }

        public void AddFriend(QualifiedName friend)
        {
            _friends.Add(friend);
        }

        private T AddMember<T>(T memberBuilder) where T : ValriTorBuilder
        {
            // Using the current field count places the new member after every field defined so
            // far.
            return AddMember(memberBuilder, FieldBuilders.Count());
        }

        private T AddMember<T>(T memberBuilder, int fieldCountBefore) where T : ValriTorBuilder
        {
            _otherMemberBuilders.Add(memberBuilder);
            _fieldCountsBefore.Add(fieldCountBefore);
            return memberBuilder;
        }
        #endregion

        #region Base class and interfaces
        public void DefineBaseClassFromExisting(NIClassBuilder baseClass)
        {
            // Each base class overload replaces the previous base builder, so the last call wins.
            BaseClassBuilder = baseClass;
        }

        public void DefineBaseClassFromExisting(NITypedefBuilder baseClass)
        {
            BaseClassBuilder = baseClass;
        }

        public void DefineBaseClassFromExisting(NIAttributedBuilder baseClass)
        {
            BaseClassBuilder = baseClass;
        }

        public void DefineBaseClassFromExisting(ValriTor baseClass)
        {
            BaseClassBuilder = new NIAttributedBuilder(baseClass);
        }

        public void DefineImplementedInterfaceFromExisting(NIClassBuilder interfaceBuilder)
        {
            _interfaceBuilders.Add(interfaceBuilder);
        }

        public void DefineImplementedInterfaceFromExisting(NITypedefBuilder interfaceBuilder)
        {
            _interfaceBuilders.Add(interfaceBuilder);
        }

        public void DefineImplementedInterfaceFromExisting(ValriTor interfaceType)
        {
            _interfaceBuilders.Add(new NIAttributedBuilder(interfaceType));
        }

        /// <summary>
        /// Implements an interface given by a typedef, rebuilt from the typedef.
        /// </summary>
        public void DefineImplementedInterfaceFromExistingTypedef(ValriTor interfaceTypedef)
        {
            // The interface is rebuilt from its typedef, so a typedef builder rather than an
            // attributed wrapper is stored.
            _interfaceBuilders.Add(interfaceTypedef.DefineTypedefFromExisting());
        }
        #endregion

        #region Generics
        public IReadOnlyCollection<ValriTorBuilder> MakeGenericParameters(IEnumerable<ValriTorBuilder> genericParameters)
        {
            return _genericParameterListBuilder.MakeGenericParameters(genericParameters);
        }

        /// <summary>
        /// Adds unconstrained generic parameters of the given names and returns their builders.
        /// </summary>
        public IReadOnlyCollection<ValriTorBuilder> MakeGenericParameters(params string[] genericParameterNames)
        {
            // Gives each named parameter an empty constraint list.
            return _genericParameterListBuilder.MakeGenericParameters(genericParameterNames, Enumerable.Empty<IEnumerable<ValriTor>>());
        }

        public void ReplaceGenericParameters(params ValriTorBuilder[] replacementTypes)
        {
            _genericParameterListBuilder.ReplaceGenericParameters(replacementTypes);
        }
        #endregion

        /// <summary>
        /// Forgets the entry of the last build, so that the next build makes a new one.
        /// </summary>
        internal void ClearTypeTableEntry()
        {
            // The next CreateTypeInternal then reads the current kind, name, members, base class,
            // interfaces and generic parameters into a fresh entry.
            _typeTableEntry = null;
        }

        protected internal override IEnumerable<ValriTor> CreateMemberTypes(out IList<NIAccessScope> memberAccessScopes)
        {
            // Member types come out in MemberBuilders order. Scopes are added only for fields,
            // functions and events, so with properties present the scope list is shorter than the
            // member list.
            var scopes = new List<NIAccessScope>();
            var memberTypes = new List<ValriTor>();
            foreach (var memberBuilder in MemberBuilders)
            {
                memberTypes.Add(memberBuilder.CreateTypeInternal());
                // Properties have no scope of their own: their getter and setter functions do.
                if (memberBuilder is NIFieldBuilder fieldBuilder)
                {
                    scopes.Add(fieldBuilder.AccessScope);
                }
                else if (memberBuilder is NIFunctionOrEventBuilderBase functionOrEventBuilder)
                {
                    scopes.Add(functionOrEventBuilder.AccessScope);
                }
            }
            // Function name scopes follow all member scopes; GetMemberAccessScopes in the
            // rebuilding constructor relies on this layout when it skips past them.
            scopes.AddRange(_functionNameScopes);
            memberAccessScopes = scopes;
            return memberTypes;
        }

        protected internal override ValriTor CreateTypeInternal()
        {
            // Only the first build, or the first after ClearTypeTableEntry, fills the entry; later
            // builds reuse it as it is.
            if (_typeTableEntry == null)
            {
                var entry = Factory.NewComposite();
                // The entry is stored before the base class, interfaces and generic parameters are
                // built. Any of those builders that reaches this builder again then skips this
                // block and uses the same entry instead of recursing without end.
                _typeTableEntry = entry;
                if (_typeOfClass.HasFlag(TypeOfClass.Reference))
                {
                    entry.SetReferenceClass();
                }
                if (_typeOfClass.HasFlag(TypeOfClass.Interface))
                {
                    entry.SetInterface();
                }
                ValriTor.SetUserDefinedName(entry, Name);
                entry.IsSealed = IsSealed;
                ValriTor.SetFriends(entry, _friends.ToList().AsReadOnly());
                ValriTor.SetFunctionNames(entry, _functionNames.ToList().AsReadOnly());

                var genericParameters = _genericParameterListBuilder.CreateTypeListInternal();
                ValriTor.SetGenericParameters(entry, genericParameters.AsReadOnly());
                // The class counts as open generic when the parameter list builder says so or any
                // generic parameters were built.
                ValriTor.SetIsOpenGenericType(entry, _genericParameterListBuilder.IsOpenGenericType || genericParameters.Any());
                // A class with generic parameters is its own generic definition; otherwise the
                // factory's initial value is stored.
                ValriTor.SetGenericTypeDefinition(entry, genericParameters.Any() ? new ValriTor(entry) : Factory.InitialGenericTypeDefinitionValue);
                ValriTor.SetBaseType(entry, BaseClassBuilder == null ? Factory.InitialBaseTypeDefinitionValue : BaseClassBuilder.CreateTypeInternal());
                ValriTor.SetInterfaces(entry, _interfaceBuilders.Select(builder => builder.CreateTypeInternal()).ToList().AsReadOnly());
            }

            // Uses the overload that takes an entry; in NIAttributedBaseBuilder that overload
            // wraps the result in an attributed layer when attributes were added.
            var type = CreateTypeInternal(_typeTableEntry);
            var closedGenericParameters = _genericParameterListBuilder.ClosedGenericParameters;
            if (closedGenericParameters.Any())
            {
                // A rebuilt closed class substitutes into its rebuilt open definition; without a
                // definition builder, the type just built is used as the definition.
                var definition = GenericTypeDefinitionBuilder != null ? GenericTypeDefinitionBuilder.CreateTypeInternal() : type;
                type = new ValriTor(ReplaceGenericParametersWalker.Replace(definition, closedGenericParameters.ToArray(), true));
            }
            return type;
        }

        public override void AcceptVisitor(INITypeBuilderVisitor visitor)
        {
            visitor.VisitClassBuilder(this);
        }

        /// <summary>
        /// Points the members of this class (fields, properties, parameters, also of nested types) whose type stands for
        /// <paramref name="otherClass"/> (a class of the same qualified name) at <paramref name="otherClass"/> itself, and
        /// the members of <paramref name="otherClass"/> that stand for this class at this builder, so that classes that
        /// refer to each other are built against each other's builders.
        /// </summary>
        /// <param name="otherClass">The builder of a class this class refers to.</param>
        public void UpdateClassesToPointToEachOther(NIClassBuilder otherClass)
        {
            // Null or the same builder leaves nothing to rewire.
            if (otherClass == null || otherClass == this)
            {
                return;
            }
            // Both directions are needed: this class's references to the other class, then the
            // other class's references to this one, each pointed at the live builder.
            ClassReferenceWalker.PointAt(this, otherClass);
            ClassReferenceWalker.PointAt(otherClass, this);
        }

        /// <summary>
        /// Walks a class's builders and points the members whose type stands for a class at that class's builder.
        /// </summary>
        private sealed class ClassReferenceWalker : RecursiveTypeBuilderWalker
        {
            private readonly NIClassBuilder _target;
            private readonly QualifiedName _targetName;

            private ClassReferenceWalker(NIClassBuilder target)
            {
                _target = target;
                // The target's qualified name is read once here and compared with every member
                // type builder met during the walk.
                _targetName = target.GetTypeDefinitionQualifiedName();
            }

            public static void PointAt(NIClassBuilder root, NIClassBuilder target)
            {
                new ClassReferenceWalker(target).DispatchToTypeBuilder(root);
            }

            public override void VisitFieldBuilder(NIFieldBuilder fieldBuilder)
            {
                // A member that now points at the target is not walked further, so the walk does
                // not descend into the target class through it.
                if (!PointAtTarget(fieldBuilder))
                {
                    base.VisitFieldBuilder(fieldBuilder);
                }
            }

            public override void VisitPropertyBuilder(NIPropertyBuilder propertyBuilder)
            {
                if (!PointAtTarget(propertyBuilder))
                {
                    base.VisitPropertyBuilder(propertyBuilder);
                }
            }

            public override void VisitParameterBuilder(NIParameterBuilder parameterBuilder)
            {
                if (!PointAtTarget(parameterBuilder))
                {
                    base.VisitParameterBuilder(parameterBuilder);
                }
            }

            // True when the member's type is the target (now or after this call): its type is then not walked.
            private bool PointAtTarget(ValriTorNamePairBuilder member)
            {
                var typeBuilder = member.DataTypeBuilder;
                // A member already pointing at this very builder counts as a match and is left
                // unchanged.
                if (typeBuilder == _target)
                {
                    return true;
                }
                // A member matches by qualified name only: either another class builder for the
                // same class, or an attributed builder wrapping an existing class of that name.
                // Other builder kinds never match.
                bool standsForTarget = typeBuilder is NIClassBuilder classBuilder
                    ? classBuilder.GetTypeDefinitionQualifiedName() == _targetName
                    : typeBuilder is NIAttributedBuilder attributedBuilder
                        && attributedBuilder.AttributedType.IsClass()
                        && attributedBuilder.AttributedType.GetTypeDefinitionQualifiedName() == _targetName;
                if (standsForTarget)
                {
                    member.DataTypeBuilder = _target;
                }
                return standsForTarget;
            }
        }
    }
}
