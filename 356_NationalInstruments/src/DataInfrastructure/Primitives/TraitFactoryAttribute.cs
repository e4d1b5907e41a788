using System;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Primitives
{
	/// <summary>
	/// Specifies the factory that should be used to create this type.
	/// </summary>
	[Serializable]
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class TraitFactoryAttribute : Attribute
	{
		/// <summary>
		/// The factory type is stored as given; nothing here checks that it is non-null or is a
		/// TraitFactory.
		/// </summary>
		private readonly Type _traitFactoryType;

		/// <summary>
		/// Initializes a new instance of the TraitFactoryAttribute class.
		/// </summary>
		/// <param name="traitFactoryType">The type of the trait factory.</param>
		public TraitFactoryAttribute(Type traitFactoryType)
		{
			_traitFactoryType = traitFactoryType;
		}

		/// <summary>
		/// The type of the <see cref="TraitFactory"/> that will create this trait type.
		/// </summary>
		public Type TraitFactoryType
		{
			get { return _traitFactoryType; }
		}

		/// <summary>
		/// Returns the <see cref="String"/> that represents the current object.
		/// </summary>
		/// <returns>The <see cref="String"/> that represents the current object.</returns>
		public override string ToString()
		{
			// Throws if the factory type is null, since GetDisplayName is called on it.
			return "{0}: TraitFactoryType={1}".FormatWithCurrentCulture(this.GetType().GetDisplayName(), TraitFactoryType.GetDisplayName());
		}
	}
}
