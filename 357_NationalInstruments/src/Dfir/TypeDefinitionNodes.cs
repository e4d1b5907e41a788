using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Base visitor for type definitions, which are populated from Types.lvlib.
    /// </summary>
    public abstract class TypeDefinitionVisitorBase : ITypeDefinitionVisitor
    {
        /// <inheritdoc />
        public virtual void VisitTypeDefinitionElement(TypeDefinitionElement typeDefinitionElement)
        {
        }

        /// <inheritdoc />
        public virtual void VisitTypeDefinitionRoot(TypeDefinitionRoot typeDefinitionRoot)
        {
            // A root is visited as a plain element, so a traversal visitor recurses into its
            // children unless this is overridden.
            VisitTypeDefinitionElement(typeDefinitionRoot);
        }

        /// <inheritdoc />
        public virtual void VisitTypeDefinitionMemberFunction(TypeDefinitionMemberFunction typeDefinitionMemberFunction)
        {
            VisitTypeDefinitionElement(typeDefinitionMemberFunction);
        }

        /// <inheritdoc />
        public virtual void VisitTypeDefinitionMemberProperty(TypeDefinitionMemberProperty typeDefinitionMemberProperty)
        {
            VisitTypeDefinitionElement(typeDefinitionMemberProperty);
        }
    }

    /// <summary>
    /// Base visitor for type definitions. Given an element, will recurse.
    /// </summary>
    public abstract class TypeDefinitionTraversalVisitorBase : TypeDefinitionVisitorBase
    {
        /// <inheritdoc />
        public override void VisitTypeDefinitionElement(TypeDefinitionElement typeDefinitionElement)
        {
            // EnumerateChildren of a property owner lists member functions before member
            // properties, so traversal visits them in that order.
            foreach (var child in typeDefinitionElement.TypeDefinitionChildren)
            {
                // Double dispatch: each child calls back the Visit method for its own concrete
                // type.
                child.AcceptVisitor(this);
            }
        }
    }

    /// <summary>
    /// Represents a member function in a child of <see cref="Node" />, which is populated from Types.lvlib.
    /// </summary>
    public sealed class TypeDefinitionMemberFunction : TypeDefinitionElement
    {
        /// <summary>
        /// Creates and instance of <see cref="TypeDefinitionMemberFunction"/> under the provided <paramref name="owner"/>.
        /// </summary>
        /// <param name="owner">The <see cref="TypeDefinitionMemberFunctionOwner"/> of this <see cref="TypeDefinitionMemberFunction"/>.</param>
        /// <param name="name">The name of this <see cref="TypeDefinitionMemberFunction"/>.</param>
        /// <param name="propertyAccessorValidity">The <see cref="MemberFunctionPropertyAccessorValidity"/> of this <see cref="TypeDefinitionMemberFunction"/>.</param>
        /// <param name="overridingModelDefinitionTypeString">The return type of this <see cref="TypeDefinitionMemberFunction"/>.</param>
        public static TypeDefinitionMemberFunction Create(
            TypeDefinitionMemberFunctionOwner owner,
            string name,
            MemberFunctionPropertyAccessorValidity propertyAccessorValidity,
            string overridingModelDefinitionTypeString,
            bool mustOverride,
            bool overrideMustCallParent)
        {
            // The private constructor registers the new function with the owner, so Create alone
            // both builds and attaches it.
            return new TypeDefinitionMemberFunction(owner, name, propertyAccessorValidity, overridingModelDefinitionTypeString, mustOverride, overrideMustCallParent);
        }

        private TypeDefinitionMemberFunction(
            TypeDefinitionMemberFunctionOwner owner,
            string name,
            MemberFunctionPropertyAccessorValidity propertyAccessorValidity,
            string overridingModelDefinitionTypeString,
            bool mustOverrideParent,
            bool overrideMustCallParent)
            : base(owner.DfirRoot, name, owner)
        {
            PropertyAccessorValidity = propertyAccessorValidity;
            OverridingModelDefinitionTypeString = overridingModelDefinitionTypeString;
            MustOverride = mustOverrideParent;
            OverridesMustCallParent = overrideMustCallParent;

            // Registration happens in the constructor, so a function is never left outside its
            // owner's list.
            owner.AddMemberFunction(this);
        }

        /// <summary>
        /// Creates a deep copy of this node.
        /// </summary>
        private TypeDefinitionMemberFunction(TypeDefinitionMemberFunction memberToCopy, NodeCopyInfo copyInfo)
            : base(memberToCopy, copyInfo)
        {
            PropertyAccessorValidity = memberToCopy.PropertyAccessorValidity;
            OverridingModelDefinitionTypeString = memberToCopy.OverridingModelDefinitionTypeString;
            MustOverride = memberToCopy.MustOverride;
            OverridesMustCallParent = memberToCopy.OverridesMustCallParent;
            // On copy the base constructor has already set Parent to the copied owner; it must be
            // a function owner to take this function.
            Verifier.VerifyArgumentIsOfType<TypeDefinitionMemberFunctionOwner>(Parent, nameof(Parent));
            ((TypeDefinitionMemberFunctionOwner)Parent).AddMemberFunction(this);
        }

        /// <summary>
        /// Returns the <see cref="MemberFunctionPropertyAccessorValidity"/> on this <see cref="TypeDefinitionMemberProperty"/>
        /// </summary>
        public MemberFunctionPropertyAccessorValidity PropertyAccessorValidity { get; }

        /// <summary>
        /// Returns the <see cref="ValriTor"/> that this <see cref="TypeDefinitionMemberProperty"/> expects to find on its method
        /// </summary>
        public string OverridingModelDefinitionTypeString { get; }

        /// <summary>
        /// Indicates if the class or typedef requires descendants to override this method
        /// </summary>
        public bool MustOverride { get; }

        /// <summary>
        /// Indicates if overridden instances of this member function must call the parent member function.
        /// </summary>
        public bool OverridesMustCallParent { get; }

        /// <inheritdoc />
        public override IEnumerable<NonDiagramNode> EnumerateChildren() => Enumerable.Empty<NonDiagramNode>();

        /// <inheritdoc />
        public override NonDiagramNode Copy(NodeCopyInfo copyInfo) => new TypeDefinitionMemberFunction(this, copyInfo);

        /// <inheritdoc />
        public override void AcceptVisitor(ITypeDefinitionVisitor visitor) => visitor.VisitTypeDefinitionMemberFunction(this);
    }

    /// <summary>
    /// Represents a <see cref="TypeDefinitionElement"/> that can contain <see cref="TypeDefinitionMemberFunction"/> and does, and is populated from Types.lvlib.
    /// </summary>
    public abstract class TypeDefinitionMemberFunctionOwner : TypeDefinitionElement
    {
        /// <summary>
        /// Keeps insertion order, which is also the order copies and enumeration follow.
        /// </summary>
        private readonly List<TypeDefinitionMemberFunction> _memberFunctions = new List<TypeDefinitionMemberFunction>();

        /// <summary>
        /// Constructor for <see cref="TypeDefinitionMemberFunctionOwner"/>
        /// </summary>
        /// <param name="dfirRoot">The <see cref="DfirRoot"/> that this <see cref="TypeDefinitionMemberFunctionOwner"/> resides in.</param>
        /// <param name="name">The name of this <see cref="TypeDefinitionMemberFunctionOwner"/>.</param>
        /// <exception cref="ArgumentException">When <paramref name="owner"/> is not null and does not have the same <paramref name="dfirRoot"/>, or if either <paramref name="dfirRoot"/> c or <paramref name="name"/> are undefined.</exception>
        protected TypeDefinitionMemberFunctionOwner(DfirRoot dfirRoot, string name, TypeDefinitionElement owner)
            : base(dfirRoot, name, owner)
        {
        }

        /// <summary>
        /// Creates a deep copy of this node.
        /// </summary>
        /// <param name="nonDiagramNodeToCopy"></param>
        /// <param name="copyInfo"></param>
        protected TypeDefinitionMemberFunctionOwner(TypeDefinitionMemberFunctionOwner nonDiagramNodeToCopy, NodeCopyInfo copyInfo)
            : base(nonDiagramNodeToCopy, copyInfo)
        {
            // Copying each child makes the child's copy constructor register itself with this new
            // owner, so no explicit add is needed here.
            foreach (var child in nonDiagramNodeToCopy.MemberFunctions)
            {
                child.Copy(copyInfo);
            }
        }

        /// <summary>
        /// Adds a <see cref="TypeDefinitionMemberFunction"/> as a child of this <see cref="TypeDefinitionMemberFunctionOwner"/>.
        /// </summary>
        /// <param name="member">The <see cref="TypeDefinitionMemberFunction"/> to add to this <see cref="TypeDefinitionMemberFunctionOwner"/>.</param>
        public void AddMemberFunction(TypeDefinitionMemberFunction member)
        {
            // No check for duplicates or null; the same function added twice is listed twice.
            _memberFunctions.Add(member);
        }

        /// <summary>
        /// Returns the member functions that have been added to this <see cref="TypeDefinitionMemberFunctionOwner"/>.
        /// </summary>
        public IEnumerable<TypeDefinitionMemberFunction> MemberFunctions => _memberFunctions;

        /// <inheritdoc />
        public override IEnumerable<NonDiagramNode> EnumerateChildren() => _memberFunctions;
    }

    /// <summary>
    /// Represents a <see cref="TypeDefinitionElement"/> that can contain <see cref="TypeDefinitionMemberFunction"/> and/or <see cref="TypeDefinitionMemberProperty"/> and does, and is populated from Types.lvlib.
    /// </summary>
    public abstract class TypeDefinitionMemberPropertyOwner : TypeDefinitionMemberFunctionOwner
    {
        /// <summary>
        /// Properties are kept apart from member functions and listed after them by
        /// EnumerateChildren.
        /// </summary>
        private readonly List<TypeDefinitionMemberProperty> _memberProperties = new List<TypeDefinitionMemberProperty>();

        /// <summary>
        /// Constructor for <see cref="TypeDefinitionMemberPropertyOwner"/>
        /// </summary>
        /// <param name="dfirRoot">The <see cref="DfirRoot"/> that this <see cref="TypeDefinitionMemberPropertyOwner"/> resides in.</param>
        /// <param name="name">The name of this <see cref="TypeDefinitionMemberPropertyOwner"/>.</param>
        /// <exception cref="ArgumentException">When <paramref name="owner"/> is not null and does not have the same <paramref name="dfirRoot"/>, or if either <paramref name="dfirRoot"/> c or <paramref name="name"/> are undefined.</exception>
        protected TypeDefinitionMemberPropertyOwner(DfirRoot dfirRoot, string name, TypeDefinitionElement owner)
            : base(dfirRoot, name, owner)
        {
        }

        /// <summary>
        /// Creates a deep copy of this node.
        /// </summary>
        /// <param name="nonDiagramNodeToCopy"></param>
        /// <param name="copyInfo"></param>
        protected TypeDefinitionMemberPropertyOwner(TypeDefinitionMemberPropertyOwner nonDiagramNodeToCopy, NodeCopyInfo copyInfo)
            : base(nonDiagramNodeToCopy, copyInfo)
        {
            // Runs after the base constructor has copied member functions, so functions come
            // before properties in the copy as well.
            foreach (var child in nonDiagramNodeToCopy.MemberProperties)
            {
                child.Copy(copyInfo);
            }
        }

        /// <inheritdoc />
        public override IEnumerable<NonDiagramNode> EnumerateChildren() => base.EnumerateChildren().Concat(MemberProperties);

        /// <summary>
        /// Adds a <see cref="TypeDefinitionMemberProperty"/> as a child of this <see cref="TypeDefinitionMemberPropertyOwner"/>.
        /// </summary>
        /// <param name="member">The <see cref="TypeDefinitionMemberProperty"/> to add to this <see cref="TypeDefinitionMemberPropertyOwner"/>.</param>
        public void AddMemberProperty(TypeDefinitionMemberProperty member)
        {
            _memberProperties.Add(member);
        }

        /// <summary>
        /// Returns the member properties that have been added to this <see cref="TypeDefinitionMemberPropertyOwner"/>.
        /// </summary>
        public IEnumerable<TypeDefinitionMemberProperty> MemberProperties => _memberProperties;
    }

    /// <summary>
    /// Class that represents a Property on a Class or Type.  This is a <see cref="TypeDefinitionMemberFunctionOwner"/> that can accept <see cref="TypeDefinitionMemberFunction"/>.
    /// </summary>
    public sealed class TypeDefinitionMemberProperty : TypeDefinitionMemberFunctionOwner
    {
        /// <summary>
        /// Creates and returns an instance of <see cref="TypeDefinitionMemberProperty"/>
        /// </summary>
        /// <param name="name">The unique name of this <see cref="TypeDefinitionMemberProperty"/>.</param>
        /// <param name="owner">The <see cref="TypeDefinitionMemberPropertyOwner"/> of this <see cref="TypeDefinitionMemberProperty"/>.</param>
        public static TypeDefinitionMemberProperty Create(string name, TypeDefinitionMemberPropertyOwner owner)
        {
            return new TypeDefinitionMemberProperty(name, owner);
        }

        private TypeDefinitionMemberProperty(string name, TypeDefinitionMemberPropertyOwner owner)
            : base(owner.DfirRoot, name, owner)
        {
            // Registers with the owner in the constructor so the property shows up in
            // MemberProperties immediately.
            owner.AddMemberProperty(this);
        }

        /// <summary>
        /// Creates a deep copy of this node.
        /// </summary>
        private TypeDefinitionMemberProperty(TypeDefinitionMemberProperty nonDiagramNodeToCopy, NodeCopyInfo copyInfo)
            : base(nonDiagramNodeToCopy, copyInfo)
        {
            // A property's parent must be a property owner; a plain function owner cannot hold
            // properties.
            Verifier.VerifyArgumentIsOfType<TypeDefinitionMemberPropertyOwner>(Parent, nameof(Parent));
            ((TypeDefinitionMemberPropertyOwner)Parent).AddMemberProperty(this);
        }

        /// <inheritdoc />
        public override NonDiagramNode Copy(NodeCopyInfo copyInfo) => new TypeDefinitionMemberProperty(this, copyInfo);

        /// <inheritdoc />
        public override void AcceptVisitor(ITypeDefinitionVisitor visitor) => visitor.VisitTypeDefinitionMemberProperty(this);
    }

    /// <summary>
    /// Class that represents the root of a Type.  This type can be a non-polymorphic typedef or polymorphic typedef or a class type.  This also can act as the parent to the <see cref="TypeDefinitionElement"/>s at IR Arm of hierarchy as it is a <see cref="TypeDefinitionMemberPropertyOwner"/>.
    /// </summary>
    public sealed class TypeDefinitionRoot : TypeDefinitionMemberPropertyOwner
    {
        /// <summary>
        /// Gets the <see cref="ValriTor"/> that can be used for resolution of this type definition.
        /// </summary>
        public ValriTor DataType { get; }

        /// <summary>
        /// Gets the list of overrides that MustOverride types that will be inherited by the class or typedef
        /// </summary>
        public IReadOnlyList<string> RequiredOverrides { get; }

        /// <summary>
        /// Gets whether nearest overrides should be transferred to new class type
        /// </summary>
        public bool TransferOverrides { get; }

        /// <summary>
        /// Creates and returns an instance of <see cref="TypeDefinitionRoot"/>
        /// </summary>
        /// <param name="dfirRoot">The <see cref="DfirRoot"/> that owns this <see cref="TypeDefinitionRoot"/>.</param>
        /// <param name="dataType">The <see cref="ValriTor"/> that describes this <see cref="TypeDefinitionRoot"/> as a data value.</param>
        /// <param name="requiredOverrides">List of overrides that MustOverride types that will be inherited by the class or typedef.</param>
        /// <param name="transferOverride">Whether nearest overrides should be transferred to new class type.</param>
        /// <exception cref="ArgumentException">If the <paramref name="dfirRoot"/> already has non diagram graph.</exception>
        public static TypeDefinitionRoot Create(DfirRoot dfirRoot, ValriTor dataType, IReadOnlyList<string> requiredOverrides, bool transferOverride)
        {
            return new TypeDefinitionRoot(dfirRoot, dataType, requiredOverrides, transferOverride);
        }

        private TypeDefinitionRoot(DfirRoot dfirRoot, ValriTor dataType, IReadOnlyList<string> requiredOverrides, bool transferOverride)
            : base(dfirRoot, dfirRoot.Name.SourceName.Last, null)
        {
            DataType = dataType;
            RequiredOverrides = requiredOverrides;
            TransferOverrides = transferOverride;
            // Installs this root as the DfirRoot's non-diagram graph; a DfirRoot can hold only
            // one.
            ValidateAndSetAsNonDiagramGraph(dfirRoot);
        }

        /// <summary>
        /// Creates a deep copy of this node.
        /// </summary>
        private TypeDefinitionRoot(TypeDefinitionRoot rootToCopy, NodeCopyInfo copyInfo)
            : base(rootToCopy, copyInfo)
        {
            DataType = rootToCopy.DataType;
            RequiredOverrides = rootToCopy.RequiredOverrides;
            TransferOverrides = rootToCopy.TransferOverrides;
            // A copy attaches to the DfirRoot given by the copy base, which must not yet have a
            // non-diagram graph.
            ValidateAndSetAsNonDiagramGraph(DfirRoot);
        }

        /// <exception cref="InvalidOperationException">When the graph already has a <see cref="TypeDefinitionRoot" />.</exception>
        private void ValidateAndSetAsNonDiagramGraph(DfirRoot dfirRoot)
        {
            // Throws rather than replacing an existing graph.
            if (dfirRoot.NonDiagramGraph != null)
            {
                throw new InvalidOperationException(
                    string.Format(
                        System.Globalization.CultureInfo.InvariantCulture,
                        "{0} cannot be added to a {1} that already has a {2}",
                        nameof(TypeDefinitionRoot),
                        nameof(DfirRoot),
                        nameof(DfirRoot.NonDiagramGraph)));
            }
            dfirRoot.NonDiagramGraph = this;
        }

        /// <inheritdoc />
        public override NonDiagramNode Copy(NodeCopyInfo copyInfo) => new TypeDefinitionRoot(this, copyInfo);

        /// <inheritdoc />
        public override void AcceptVisitor(ITypeDefinitionVisitor visitor) => visitor.VisitTypeDefinitionRoot(this);
    }
}
