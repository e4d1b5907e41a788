using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Restricted;
namespace NationalInstruments.DataInfrastructure.Descriptors
{
	///================================================================
	///
	/// Custom assembly attribute implementation that the 
	/// descriptor container will use to determine exactly which custom 
	/// attributes the assembly has.
	/// 
	///================================================================
	[System.AttributeUsage(System.AttributeTargets.Assembly, AllowMultiple = false, Inherited = false)]
	[System.Serializable]
	public sealed class AssemblyDataTypeDescriptorsAttribute : System.Attribute
	{
		/// <summary>
		/// Set once in the constructor and exposed read-only, so the descriptor list cannot change
		/// after the attribute is built.
		/// </summary>
		private readonly ReadOnlyCollection<System.Type> _descriptorTypes;

		/// <summary>
		/// Constructor that takes a list of descriptor type implementations
		/// in this assembly.
		/// </summary>
		/// <remarks>
		/// Note: this constructor accepts a variable number of descriptors thanks to params.
		/// This means that AssemblyDataTypeDescriptorsAttribute(typeof(Foo), typeof(Bar))
		/// is the same as AssemblyDataTypeDescriptorsAttribute(new[] { typeof(Foo), typeof(Bar) }).
		/// </remarks>
		public AssemblyDataTypeDescriptorsAttribute(params System.Type[] implementedDescriptorTypes)
		{
			// A null array (for example passing (System.Type[])null) becomes an empty list, so
			// DescriptorTypes is never null; null entries inside the array are kept as given.
			IEnumerable<System.Type> implementedDescriptorTypesNotNull =
				implementedDescriptorTypes ?? Enumerable.Empty<System.Type>();
			// The array copy detaches the stored list from the caller's array, so later changes to
			// that array cannot alter DescriptorTypes.
			_descriptorTypes = implementedDescriptorTypesNotNull.ToArray().ToReadOnlyCollection();
		}

		/// <summary>
		/// Overload added to prevent C# from being confused with params attribute.  Please do not use.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public AssemblyDataTypeDescriptorsAttribute(System.Type implementedDescriptorType)
			: this(new[] { implementedDescriptorType })
		{ }

		/// <summary>
		/// List of all the implemented descriptor types in this assembly.
		/// </summary>
		public ReadOnlyCollection<System.Type> DescriptorTypes
		{
			get
			{
				return _descriptorTypes;
			}
		}
	}
}
