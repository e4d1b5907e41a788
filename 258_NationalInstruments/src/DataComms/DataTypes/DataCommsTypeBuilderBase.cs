using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using NationalInstruments.DataComms.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataComms.DataTypes
{
    /// <summary>
    /// base class for TypeBuilders used in the Data Comms API
    /// </summary>
    public class DataCommsTypeBuilderBase
    {
        /// <summary>
        /// List of constraints for the Data Comms Refnum Type
        /// </summary>
        public IList<ValriTor> Constraints { get; private set; }

        /// <summary>
        /// Base interface that all other constraints should be added onto
        /// </summary>
        public ValriTor RootConstraint { get; private set; }

        /// <summary>
        /// The data type that the refnum is parameterized with, unset for non-generic refnums
        /// </summary>
        public ValriTor GenericParameter { get; private set; }

        /// <summary>
        /// default constructor for DataCommsTypeBuilderBase
        /// </summary>
        public DataCommsTypeBuilderBase()
        {
            Constraints = new List<ValriTor>();
        }

        /// <summary>
        /// constructor that starts with an existing refnum type
        /// </summary>
        /// <param name="type">existing refnum type used to initialize the builder</param>
        protected DataCommsTypeBuilderBase(ValriTor type)
        {
            // Either check passing is enough; anything else fails before any builder state is set.
            if (!type.IsReferenceType() && !type.IsGenericType())
            {
                throw new InvalidOperationException(@"Given type is not a valid refnum type.");
            }

            Constraints = new List<ValriTor>();

            if (type.HasReferenceElementType())
            {
                // A reference element type makes this a generic refnum, so it becomes the generic
                // parameter that CreateType later substitutes into the root.
                SetGenericParameter(type.GetReferenceElementType());
            }
            var constraints = type.GetConstraints();
            // The first constraint becomes the root, so a type without constraints cannot seed the
            // builder.
            if (constraints.IsEmpty())
            {
                throw new InvalidOperationException(@"Given type is not a valid refnum type.");
            }

            // Constraint order matters: the first is always the root and the rest are refinements.
            RootConstraint = constraints.First();

            foreach (var constraint in constraints.Skip(1))
            {
                // Each remaining constraint goes through AddConstraint, so a non-class,
                // non-interface constraint makes the constructor throw.
                AddConstraint(constraint);
            }
        }

        /// <summary>
        /// adds an additional constraint on the refnum type
        /// </summary>
        /// <param name="constraint">
        /// A class or an interface ValriTor used to refine the Refnum Type constraints.
        /// It is recommended that this is a class or interface referenced by a plugin.
        /// Cannot add a constraint class or interface belonging to the Data Comms API
        /// To set the base constraint refer to <see cref="SetRootConstraint"/>
        /// </param>
        /// <returns>The same TypeBuilder with the constraint added</returns>
        public DataCommsTypeBuilderBase AddConstraint(ValriTor constraint)
        {
            // Only classes and interfaces are accepted. Duplicates are not rejected here;
            // CreateType removes them with Distinct.
            if (!constraint.IsComposite() && !constraint.IsInterface())
            {
                throw new InvalidOperationException(@"Cannot add a constraint that is not a class or interface.");
            }

            Constraints.Add(constraint);
            return this;
        }

        /// <summary>
        /// removes a constraint on the refnum type
        /// </summary>
        /// <param name="constraint">a class or an interface ValriTor used to refine the Refnum Type constraints</param>
        /// <returns>the same DataCommsTypeBuilderBase after the conststraint was removed</returns>
        public DataCommsTypeBuilderBase RemoveConstraint(ValriTor constraint)
        {
            // Asking to remove an absent constraint throws, so callers cannot assume the removal
            // succeeded.
            if (!Constraints.Contains(constraint))
            {
                throw new InvalidOperationException(@"Cannot remove a constraint that is not present.");
            }

            // List.Remove drops only the first match, so a constraint added twice stays once.
            Constraints.Remove(constraint);
            return this;
        }

        /// <summary>
        /// Adds all constraints from an existing refnum type
        /// </summary>
        /// <param name="type">existing refnum type to copy all constraints from</param>
        /// <returns>the same DataCommsTypeBuilderBase with all the constraints added</returns>
        public virtual DataCommsTypeBuilderBase AddConstraintsFromExistingType(ValriTor type)
        {
            // The base builder has no behaviour here; derived builders must override this.
            throw new InvalidOperationException();
        }

        /// <summary>
        /// asserts that the root constraint is a valid constraint
        /// </summary>
        /// <param name="type">the root constraint type</param>
        [Conditional("DEBUG")]
        private static void DebugIsValidRootConstraint(ValriTor type)
        {
            if (type.IsUnset() || !(type.IsInterface() || type.IsClass()))
            {
                throw new ArgumentException("RootConstraint should be an Interface or a Class");
            }
            if (!type.HasRefnumAttribute() || !type.HasRefnumUdrNamespaceAndClassAttributes())
            {
                throw new ArgumentException("RootConstraint should have Refnum/UDRClass/UDRNamespace attributes");
            }
            if ((type.IsTypedef() == false) && (!type.IsGenericTypeDefinition() 
                || !type.GetAllAncestorInterfacesAndClasses().Any(c => c.IsTypedef())))
            {
                throw new ArgumentException("RootConstraint should be a Typedef or a Type that has a GenericParameter having " +
                    "a baseclass/interface as a Typedef");
            }
        }

        /// <summary>
        /// base constraint that all other constraints must build upon, the type cannot
        /// be generic with placeholder types and the generic parameter should be set
        /// separately with <see cref="SetGenericParameter"/>
        /// </summary>
        /// <param name="root">An ValriTor defining a valid Refnum Base Constraint</param>
        public DataCommsTypeBuilderBase SetRootConstraint(ValriTor root)
        {
            // No validation happens here. A bad root only surfaces when CreateType runs.
            RootConstraint = root;
            return this;
        }

        /// <summary>
        /// sets the generic parameter constraint on the refnum, used when the refnum base constraint is a generic class
        /// </summary>
        /// <param name="genericParameter">The DataType that will be used to parameterize the Root Constraint</param>
        /// <returns>the same DataCommsTypeBuilderBase with the generic parameter added</returns>
        public DataCommsTypeBuilderBase SetGenericParameter(ValriTor genericParameter)
        {
            GenericParameter = genericParameter;
            return this;
        }

        /// <summary>
        /// Creates an ValriTor based on the DataCommsTypeBuilderBase's root constraint and constraints by taking the union of all inheritance members
        /// </summary>
        /// <returns>the new refnum ValriTor created containing all the constraints on the original RootConstraint</returns>
        public virtual ValriTor CreateType()
        {
            // validate input
            if (RootConstraint.IsUnset())
            {
                throw new InvalidOperationException();
            }

            // refnum is generic than a generic param must be defined, otherwise a generic param
            // cannot be supplied
            if (RootConstraint.HasReferenceElementType() && GenericParameter.IsUnset()
                ||
                !RootConstraint.HasReferenceElementType() && !GenericParameter.IsUnset())
            {
                // A generic root without a parameter throws, as does a parameter on a non-generic
                // root.
                throw new InvalidOperationException();
            }

            if (!GenericParameter.IsUnset())
            {
                // This overwrites the builder's RootConstraint, so after CreateType the property
                // holds the parameterized type, not the one originally set.
                RootConstraint = DataTypesUtilities.GetOpenGenericTypeDefinition(RootConstraint)
                    .ReplaceGenericParameters(GenericParameter);
            }

            // constraints are sorted by name, with the root constraint first
            var constraints = EnumerableHelper.Prepend(Constraints.OrderBy(type => type.GetUserDefinedName()), RootConstraint);
            // Duplicates are dropped, keeping the first occurrence. With root R and constraints
            // [B, A, B], the result is R, A, B. If R also appears in Constraints, it still shows
            // up only once, at the front.
            constraints = constraints.Distinct();
            return PFTypes.Factory.MakeGeneric(constraints);
        }

        /// <summary>
        /// adds an access token to the refnum
        /// </summary>
        /// <returns>the same DataCommsTypeBuilderBase with the AccessToken added</returns>
        public virtual DataCommsTypeBuilderBase AddDeterministicAccess()
        {
            // Like the other token methods below, this throws in the base builder and needs a
            // derived override.
            throw new InvalidOperationException();
        }

        /// <summary>
        /// adds timestamps to the refnum
        /// </summary>
        /// <returns>the same DataCommsTypeBuilderBase with the timestamps added</returns>
        public virtual DataCommsTypeBuilderBase AddTimestamps()
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// adds a scope token to the refnum
        /// </summary>
        /// <param name="scope">either Read or Write</param>
        ///<returns>the same DataCommsTypeBuilderBase with the Scope added</returns>
        public virtual DataCommsTypeBuilderBase AddScope(PluginScope scope)
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// adds a read scope token to the refnum
        /// </summary>
        /// <returns>the same DataCommsTypeBuilderBase with the Read Scope added</returns>
        public virtual DataCommsTypeBuilderBase AddReadAccess()
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// adds a write scope token to the refnum
        /// </summary>
        /// <returns>the same DataCommsTypeBuilderBase with the Write Scope added</returns>
        public virtual DataCommsTypeBuilderBase AddWriteAccess()
        {
            throw new InvalidOperationException();
        }
    }
}
