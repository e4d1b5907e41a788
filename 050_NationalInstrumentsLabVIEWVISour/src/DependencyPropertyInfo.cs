using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
	/// <summary>
	/// Default struct equality compares the property name and type field by field, which is what
	/// callers rely on.
	/// </summary>
	[SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "Equality operator behavior is not different for this type.")]
	/// <summary>
	/// This struct, exposed as a readonly structure, is used to model an incoming
	/// constraint violation agains a dependency property.
	/// </summary>
	public struct DependencyPropertyInfo
	{
		/// <summary>
		/// Gets our sets the value of the property name for this constraint violation.
		/// </summary>
		public PropertyIdentifier PropertyName { get; set; }

		/// <summary>
		/// Gets our sets the value of the property type for this constraint violation.
		/// </summary>
		public Type PropertyType { get; set; }
	}
}
