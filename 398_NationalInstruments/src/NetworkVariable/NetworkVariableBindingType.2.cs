/*
 * Defines two private binding types nested in NetworkVariableBindingType. One converts values
 * through DataConverter to a type fixed at construction. A subclass targets object and returns
 * values unchanged.
 */
namespace NationalInstruments.NetworkVariable {
	#region Using Directives

	using System;
	using System.ComponentModel;

	using NationalInstruments.NetworkVariable.Converters;

	#endregion

	#region NetworkVariableBindingType

	/// <summary>
	/// Describes a target type and how values are converted to it.
	/// </summary>
	[TypeConverter(typeof(NetworkVariableBindingTypeConverter))]
	[Serializable]
	[System.Diagnostics.DebuggerDisplay("{TargetType}")]
	public abstract partial class NetworkVariableBindingType : EnumObject {
		#region CsConverterBindingType

		private partial class CsConverterBindingType : NetworkVariableBindingType {
			/// <summary>
			/// The given type is both what TargetType reports and what Convert passes to
			/// DataConverter, so the two always agree.
			/// </summary>
			public CsConverterBindingType(Type type) {
				this.csType = type;
			}

			#region EnumObject Members

			public override object Convert(object value) {
				return DataConverter.Convert
					(value, this.csType);
			}

			#endregion

			#region NetworkVariableBindingType Members

			public override Type TargetType {
				get {
					return this.csType;
				}
			}

			#endregion
		}

		#endregion

		#region ObjectBindingType

		private class ObjectBindingType : NetworkVariableBindingType.CsConverterBindingType {
			public ObjectBindingType() : base(typeof(object)) {
			}

			#region CsConverterBindingType Members

			/// <summary>
			/// Returns the input as is, without calling DataConverter, since any value, null
			/// included, already fits the object target.
			/// </summary>
			public override object Convert(object value) {
				return value;
			}

			#endregion
		}

		#endregion
	}

	#endregion
}
