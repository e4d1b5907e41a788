/*
 * Builds a generic refnum type from a root constraint, a set of class or interface constraints, a
 * UDR class name and an optional generic parameter. The Add and Set methods only fill the
 * builder's state and return the builder, so calls can be chained in any order before CreateType.
 * CreateType reads that state: it sorts the added constraints, puts the root in front, maps every
 * constraint to its base or its specialized DataComms interface depending on whether a generic
 * parameter was set, removes duplicates and attaches the DataComms refnum attributes. The copying
 * constructor fills the same state from an existing refnum type, and subclasses can replace the
 * interface mapping through the two virtual methods.
 */
using NationalInstruments.DataComms.Compiler;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.DataComms.DataTypes
{
    internal class DataCommsTypeBuilder : IDataCommsTypeBuilder
    {
        /// <summary>
        /// Returns the live list that the Add methods append to, not a copy, so subclasses that
        /// change it change what CreateType builds.
        /// </summary>
        protected IList<ValriTor> Constraints { get { return _constraints; } }

        /// <summary>
        /// Prepended after sorting in CreateType, so it is always the first constraint of the built
        /// type whatever the names of the others.
        /// </summary>
        protected ValriTor RootConstraint { get; private set; }
        protected string UdrClass { get; private set; }
        /// <summary>
        /// Decides the mapping in CreateType: while unset, every constraint becomes its base
        /// interface; once set, each becomes its interface specialized on this type.
        /// </summary>
        protected ValriTor GenericParameter { get; private set; }

        private List<ValriTor> _constraints = new List<ValriTor>();

        /// <summary>
        /// Create an instance of the builder
        /// </summary>
        public DataCommsTypeBuilder()
        {
        }

        /// <summary>
        /// Create an instance of the builder which will replicate the given reference refnum type, including the UdrClass,
        /// root constraint and all constraints.
        /// </summary>
        /// <param name="type">Refnum type to copy</param>
        public DataCommsTypeBuilder(ValriTor type)
        {
            // A type passes if it is either a reference type or a generic type; anything else
            // throws before any state is copied.
            if (!type.IsReferenceType() && !type.IsGenericType())
            {
                throw new InvalidOperationException("Given type is not a valid refnum type.");
            }

            // Copying the element type makes CreateType specialize the interfaces again, so the
            // copy keeps the original's element type.
            if (type.HasReferenceElementType())
            {
                SetGenericParameter(type.GetReferenceElementType());
            }

            UdrClass = type.GetRefnumUdrClass();

            var constraints = type.GetConstraints();

            // The first constraint of the source type is taken as the root, matching the
            // root-first order CreateType produces.
            RootConstraint = constraints.First();

            // The rest go through AddConstraint, so any of them that is neither composite nor an
            // interface makes the constructor throw.
            constraints.Skip(1).SafeForEach(c => AddConstraint(c));
        }

        /// <inheritdoc />
        public IDataCommsTypeBuilder AddConstraint(ValriTor constraint)
        {
            // Only this method validates; the fixed-interface helpers below add to the list
            // directly without this check.
            if (!constraint.IsComposite() && !constraint.IsInterface())
            {
                throw new InvalidOperationException("Cannot add a constraint that is not a class or interface.");
            }

            // Duplicates are kept here; they are only removed by Distinct in CreateType, after the
            // base or specialized mapping.
            _constraints.Add(constraint);

            return this;
        }

        /// <inheritdoc/>
        public IDataCommsTypeBuilder AddDeterministicAccess()
        {
            _constraints.Add(DataCommsInterfaces.DeterministicAccessInterface);
            return this;
        }

        /// <inheritdoc/>
        public IDataCommsTypeBuilder AddTimestamps()
        {
            _constraints.Add(DataCommsInterfaces.TimestampsInterface);
            return this;
        }

        /// <inheritdoc/>
        public IDataCommsTypeBuilder AddScope(PluginScope scope)
        {
            // Only Local and Network add a constraint; any other value throws
            // NotSupportedException and leaves the list unchanged.
            switch (scope)
            {
                case PluginScope.Local:
                    _constraints.Add(DataCommsInterfaces.ScopeLocalInterface);
                    break;
                case PluginScope.Network:
                    _constraints.Add(DataCommsInterfaces.ScopeNetworkInterface);
                    break;
                default:
                    throw new NotSupportedException("Scope not supported.");
            }
            return this;
        }

        /// <inheritdoc/>
        public IDataCommsTypeBuilder AddReadAccess()
        {
            // The base read interface is stored; CreateType swaps it for the specialized read
            // interface when a generic parameter is set.
            _constraints.Add(DataCommsInterfaces.ReadBaseInterface);
            return this;
        }

        /// <inheritdoc/>
        public IDataCommsTypeBuilder AddWriteAccess()
        {
            _constraints.Add(DataCommsInterfaces.WriteBaseInterface);
            return this;
        }

        /// <inheritdoc/>
        public IDataCommsTypeBuilder AddConstraintsFromExistingType(ValriTor type)
        {
            // Only generic types are accepted as a source of constraints; a non-generic type
            // throws before anything is added.
            if (!type.IsGeneric())
            {
                throw new InvalidOperationException("Cannot get constraints from a type that is not generic.");
            }

            // Add all except the base `DataComms` interfaces
            _constraints.AddRange(type.GetConstraints().Where(i =>
                !i.IsConfigurationBaseInterface() &&
                !i.IsChannelBaseInterface() &&
                !i.IsEndpointBaseInterface()));

            return this;
        }

        /// <inheritdoc/>
        public IDataCommsTypeBuilder SetUdrClass(string value)
        {
            // The value is not checked; whatever is stored here, including null, is passed to
            // AddRefnumUdrClass in CreateType.
            UdrClass = value;
            return this;
        }

        /// <inheritdoc/>
        public IDataCommsTypeBuilder SetRootConstraint(ValriTor root)
        {
            RootConstraint = root;
            return this;
        }

        /// <inheritdoc/>
        public IDataCommsTypeBuilder SetGenericParameter(ValriTor genericParameter)
        {
            GenericParameter = genericParameter;
            return this;
        }

        /// <inheritdoc/>
        public ValriTor CreateType()
        {
            // Sorting by user-defined name makes the result independent of the order of the Add
            // calls: adding B then A yields Root, A, B, the same as adding A then B.
            var constraints = _constraints
                .OrderBy(type => type.GetUserDefinedName())
                .Prepend(RootConstraint);

            // Example: with no generic parameter, a specialized channel interface in the list is
            // turned back into the base channel interface.
            if (GenericParameter.IsUnset())
            {
                constraints = constraints.Select(c => GetBaseInterface(c));
            }
            else
            {
                constraints = constraints.Select(c =>
                    GetSpecializedInterface(c, GenericParameter));
            }
            // Runs after mapping, so a base and a specialized form of the same interface, or a
            // constraint equal to the root, collapse into one entry, keeping the first occurrence.
            constraints = constraints.Distinct();

            // The UDR class is applied only here, so SetUdrClass may be called at any point before
            // CreateType.
            return AddRefnumAttributes(PFTypes.Factory.MakeGeneric(constraints), UdrClass);
        }

        /// <summary>
        /// Return the given interface type specialized appropriately for the element type
        /// </summary>
        /// <param name="interfaceType">Interface type used in specialization</param>
        /// <param name="elementType">Reference element type to use in specialization</param>
        protected virtual ValriTor GetSpecializedInterface(ValriTor interfaceType, ValriTor elementType)
        {
            // Checks run in order and the first match wins; a type that is none of these five base
            // interfaces is returned unchanged.
            if (interfaceType.IsConfigurationBaseInterface())
            {
                return DataCommsInterfaces.ConfigurationInterface.ReplaceGenericParameters(elementType);
            }
            if (interfaceType.IsChannelBaseInterface())
            {
                return DataCommsInterfaces.ChannelInterface.ReplaceGenericParameters(elementType);
            }
            if (interfaceType.IsEndpointBaseInterface())
            {
                return DataCommsInterfaces.EndpointInterface.ReplaceGenericParameters(elementType);
            }
            if (interfaceType.IsReadBaseInterface())
            {
                return DataCommsInterfaces.ReadInterface.ReplaceGenericParameters(elementType);
            }
            if (interfaceType.IsWriteBaseInterface())
            {
                return DataCommsInterfaces.WriteInterface.ReplaceGenericParameters(elementType);
            }
            return interfaceType;
        }

        /// <summary>
        /// Return the nongeneric base interface from a given interface type
        /// </summary>
        /// <param name="interfaceType">Interface type to convert to base</param>
        protected virtual ValriTor GetBaseInterface(ValriTor interfaceType)
        {
            // Reverses GetSpecializedInterface for the five DataComms interfaces; any other
            // interface passes through unchanged.
            if (interfaceType.IsConfigurationInterface())
            {
                return DataCommsInterfaces.ConfigurationBaseInterface;
            }
            if (interfaceType.IsEndpointInterface())
            {
                return DataCommsInterfaces.EndpointBaseInterface;
            }
            if (interfaceType.IsChannelInterface())
            {
                return DataCommsInterfaces.ChannelBaseInterface;
            }
            if (interfaceType.IsReadInterface())
            {
                return DataCommsInterfaces.ReadBaseInterface;
            }
            if (interfaceType.IsWriteInterface())
            {
                return DataCommsInterfaces.WriteBaseInterface;
            }
            return interfaceType;
        }

        /// <summary>
        /// Add refnum attributes to the class, using the given UDR class
        /// </summary>
        protected ValriTor AddRefnumAttributes(ValriTor type, string udrClass)
        {
            // The namespace is always "DataComms"; only the class name varies between built types.
            var builder = type.AddRefnumAttributes();
            builder.AddRefnumUdrNamespace("DataComms");
            builder.AddRefnumUdrClass(udrClass);

            return builder.CreateType();
        }
    }
}
