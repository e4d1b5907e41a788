using System.Linq;
using NationalInstruments.Restricted.DataTypes;
using System;
using System.Collections.Generic;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Builds an enumeration
    /// </summary>
    public class NIEnumerationBuilder : ValriTorBuilder
    {
        private readonly List<NIEnumerationMemberBuilder> _enumerationMemberBuilders;
        private ValriTor _dataType;
        private bool _creatingType;
        /// <summary>
        /// Enumerations are backed only by unsigned integers of 8, 16 or 32 bits; a signed or
        /// 64-bit type is rejected by the DataType setter.
        /// </summary>
        private readonly ValriTorKind[] _validDataTypeKinds = { ValriTorKind.UInt8, ValriTorKind.UInt16, ValriTorKind.UInt32 };

        /// <summary>
        /// Creates a new object for creating enumeration types.
        /// </summary>
        /// <param name="dataType">Type of the data.</param>
        internal NIEnumerationBuilder(ValriTor dataType)
        {
            // Factory is taken from the data type so that members and the enumeration are built by
            // the same factory.
            Factory = dataType.Factory;
            // Assigning through the property runs the kind check, so a bad data type throws from
            // the constructor.
            DataType = dataType;
            _enumerationMemberBuilders = new List<NIEnumerationMemberBuilder>();
        }

        /// <summary>
        /// Internal constructor used by deep copy to create an NIEnumerationBuilder from an existing enumeration.
        /// </summary>
        /// <param name="sourceEnumeration">The source enumeration.</param>
        internal NIEnumerationBuilder(TypeTableEntry sourceEnumeration)
        {
            Factory = sourceEnumeration.Factory;
            DataType = sourceEnumeration.DataType;
            // Existing members are wrapped in new member builders so that later edits do not touch
            // the source entry.
            _enumerationMemberBuilders = sourceEnumeration.Members.Select(enumerationMember => new NIEnumerationMemberBuilder(enumerationMember)).ToList();
        }

        /// <summary>
        /// The current enumeration member builders added to this builder
        /// </summary>
        public IEnumerable<NIEnumerationMemberBuilder> EnumerationMemberBuilders
        {
            get
            {
                return _enumerationMemberBuilders;
            }
        }

        /// <summary>
        /// Gets and sets the data type of the enumeration.
        /// </summary>
        /// <exception cref="System.ArgumentOutOfRangeException"></exception>
        public ValriTor DataType
        {
            get
            {
                return _dataType;
            }

            set
            {
                if (_validDataTypeKinds.Contains(value.GetKind()))
                {
                    _dataType = value;
                }
                else
                {
                    // The setter throws before assigning, so a rejected value leaves the previous
                    // data type in place.
                    throw new ArgumentOutOfRangeException("value", "The data type of an enumeration must be UInt8, UInt16, or UInt32.");
                }
            }
        }

        /// <summary>
        /// Defines an enumeration member for the enumeration.
        /// </summary>
        /// <param name="name">The name of the enumeration member.</param>
        /// <param name="value">The value of the enumeration member.</param>
        /// <returns>The NIEnumerationMemberBuilder.</returns>
        public NIEnumerationMemberBuilder DefineEnumerationMember(string name, uint value)
        {
            var enumerationMemberBuilder = new NIEnumerationMemberBuilder(Factory, name, value);
            return DefineEnumerationMemberInternal(enumerationMemberBuilder);
        }

        /// <summary>
        /// Defines a enumeration member from existing enumeration member. The source enumeration member can be of type ValriTor.
        /// </summary>
        /// <param name="sourceEnumerationMember">The source enumeration member.</param>
        /// <returns>The NIEnumerationMemberBuilder.</returns>
        public NIEnumerationMemberBuilder DefineEnumerationMemberFromExisting(ValriTor sourceEnumerationMember)
        {
            var enumerationMemberBuilder = new NIEnumerationMemberBuilder(sourceEnumerationMember.DeepCopyIfInTypeTable());
            return DefineEnumerationMemberInternal(enumerationMemberBuilder);
        }

        /// <summary>
        /// Defines a enumeration member from existing enumeration member. The source enumeration member can be of type NIEnumerationMemberBuilder.
        /// </summary>
        /// <param name="sourceEnumerationMember">The source enumeration member.</param>
        /// <returns>The NIEnumerationMemberBuilder.</returns>
        public NIEnumerationMemberBuilder DefineEnumerationMemberFromExisting(NIEnumerationMemberBuilder sourceEnumerationMember)
        {
            return DefineEnumerationMemberInternal(sourceEnumerationMember);
        }

        private NIEnumerationMemberBuilder DefineEnumerationMemberInternal(NIEnumerationMemberBuilder enumerationMember)
        {
            // Duplicate names or values are not checked; members keep the order they were added,
            // and that order is the member order of the built type.
            _enumerationMemberBuilders.Add(enumerationMember);
            return enumerationMember;
        }

        /// <summary>
        /// Creates the type.
        /// </summary>
        /// <returns>The ValriTor object.</returns>
        protected internal override ValriTor CreateTypeInternal()
        {
            var typeBuilder = Factory.NewEnumeration();

            // Guards against re-entry: if building members leads back here, a bare enumeration
            // without data type or members is returned, which stops endless recursion.
            if (_creatingType)
            {
                return CreateTypeInternal(typeBuilder);
            }

            _creatingType = true;
            ValriTor newType;
            try
            {
                ValriTor.SetDataType(typeBuilder, DataType);
                SetEnumerationMembers(typeBuilder);

                newType = CreateTypeInternal(typeBuilder);
            }
            finally
            {
                // The flag is cleared even if member creation throws.
                _creatingType = false;
            }

            return newType;
        }

        /// <summary>
        /// Sets the enumeration members.
        /// </summary>
        /// <param name="typeTableEntry">The type table entry.</param>
        private void SetEnumerationMembers(TypeTableEntry typeTableEntry)
        {
            // Each member builder creates its type here, so a builder shared between enumerations
            // yields a separate member type in each.
            var enumerationMembers = _enumerationMemberBuilders.Select(enumerationMemberBuilder => enumerationMemberBuilder.CreateTypeInternal());
            ValriTor.SetMembers(typeTableEntry, enumerationMembers.ToArray());
        }
    }
}
