using System;

namespace NationalInstruments.DataInfrastructure.Descriptors
{
	/// <summary>
	/// Specifies the data type descriptor used by the <see cref="DataTypeConverter"/>
	/// to convert objects to strings and strings to objects.
	/// </summary>
	[Serializable]
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = false, Inherited = false)]
	public sealed class DataTypeDescriptorAttribute : Attribute
	{
		/// <summary>
		/// The type is stored as given. The constructor does not check it for null.
		/// </summary>
		private readonly Type _descriptorType;

		/// <summary>
		/// Initializes an instance of <see cref="DataTypeDescriptorAttribute" />.
		/// </summary>
		/// <param name="descriptorType">
		/// The descriptor type to use with <see cref="DataTypeConverter" />.
		/// </param>
		public DataTypeDescriptorAttribute(Type descriptorType)
		{
			// No check is made that the type suits DataTypeConverter; it is only recorded.
			_descriptorType = descriptorType;
		}

		/// <summary>
		/// Gets the descriptor type.
		/// </summary>
		public Type DescriptorType => _descriptorType;
	}
}
