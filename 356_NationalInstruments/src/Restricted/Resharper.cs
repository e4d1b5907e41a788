using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;

namespace NationalInstruments.Restricted // Sort order mirrors JetBrains.Annotations project.
{
	/// <summary>
	/// Indicates that the function is pure, which means it has no effect other than to produce a return value.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	[Conditional("DEBUG")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class PureAttribute : Attribute
	{
	}

	/// <summary>
	/// Indicates that the value returned from the method, operator, constructor or inline anonymous method should not be ignored by callers.
	/// </summary>
	/// <remarks>
	/// If the method returns a new value, the return value is expected to be used.
	/// </remarks>
	[AttributeUsage(AttributeTargets.Method)]
	[Conditional("DEBUG")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class MustUseReturnValueAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MustUseReturnValueAttribute"/> class.
		/// </summary>
		public MustUseReturnValueAttribute()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MustUseReturnValueAttribute"/> class.
		/// </summary>
		/// <param name="justification">A justification of why the return value cannot be ignored. Typically a return value is considered required if it returns a new instance of an immutable object.</param>
		public MustUseReturnValueAttribute(string justification)
		{
			// Only this constructor sets Justification; the parameterless one leaves it null,
			// which means the method also has side effects.
			this.Justification = justification;
		}

		/// <summary>
		/// The reason why the return value cannot be ignored.
		/// </summary>
		/// <value>Typically a return value is considered required if it returns a new instance of an immutable object.</value>
		/// <remarks>
		/// If the return value justification is not specified, it is assumed that the method provides side effects in addition to
		/// a return value that may be used. Since ReSharper ignores methods returning values, this justification exists to catch
		/// truly accidental ignoring of return values.
		/// </remarks>
		public string Justification { get; private set; }
	}

	/// <summary>
	/// Indicates that marked symbol is used implicitly (e.g. via reflection, in external library),
	/// so this symbol will not be marked as unused (as well as by other usage inspections).
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	[Conditional("DEBUG")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class UsedImplicitlyAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UsedImplicitlyAttribute"/> class.
		/// </summary>
		public UsedImplicitlyAttribute()
			: this(ImplicitUseKindFlags.Default, ImplicitUseTargetFlags.Default)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UsedImplicitlyAttribute"/> class.
		/// </summary>
		/// <param name="useKindFlags">Specify what is considered to be used implicitly.</param>
		public UsedImplicitlyAttribute(ImplicitUseKindFlags useKindFlags)
			: this(useKindFlags, ImplicitUseTargetFlags.Default)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UsedImplicitlyAttribute"/> class.
		/// </summary>
		/// <param name="targetFlags">Specify the target for the attribute.</param>
		public UsedImplicitlyAttribute(ImplicitUseTargetFlags targetFlags)
			: this(ImplicitUseKindFlags.Default, targetFlags)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UsedImplicitlyAttribute"/> class.
		/// </summary>
		/// <param name="useKindFlags">Specify what is considered to be used implicitly.</param>
		/// <param name="targetFlags">Specify the target for the attribute.</param>
		public UsedImplicitlyAttribute(ImplicitUseKindFlags useKindFlags, ImplicitUseTargetFlags targetFlags)
		{
			// The shorter constructors forward here, so both flag properties are always set.
			this.UseKindFlags = useKindFlags;
			// Because of Conditional("DEBUG"), these attributes are only emitted into builds where
			// DEBUG is defined.
			this.TargetFlags = targetFlags;
		}

		/// <summary>
		/// Gets the flags determining what is considered to be used implicitly.
		/// </summary>
		public ImplicitUseKindFlags UseKindFlags { get; private set; }

		/// <summary>
		/// Gets the flags determining the target of this attribute.
		/// </summary>
		public ImplicitUseTargetFlags TargetFlags { get; private set; }
	}

	/// <summary>
	/// Should be used on attributes whose members are used implicitly.
	/// This is the same as <see cref="UsedImplicitlyAttribute"/>, but for attribute classes.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.GenericParameter)]
	[Conditional("DEBUG")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class MeansImplicitUseAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MeansImplicitUseAttribute"/> class.
		/// </summary>
		public MeansImplicitUseAttribute()
			: this(ImplicitUseKindFlags.Default, ImplicitUseTargetFlags.Default)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MeansImplicitUseAttribute"/> class.
		/// </summary>
		/// <param name="useKindFlags">Specify what is considered to be used implicitly when marked with the <see cref="UsedImplicitlyAttribute"/>.</param>
		public MeansImplicitUseAttribute(ImplicitUseKindFlags useKindFlags)
			: this(useKindFlags, ImplicitUseTargetFlags.Default)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MeansImplicitUseAttribute"/> class.
		/// </summary>
		/// <param name="targetFlags">Specify the members which are used implicitly when this attribute is specified.</param>
		public MeansImplicitUseAttribute(ImplicitUseTargetFlags targetFlags)
			: this(ImplicitUseKindFlags.Default, targetFlags)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MeansImplicitUseAttribute"/> class.
		/// </summary>
		/// <param name="useKindFlags">Specify what is considered to be used implicitly when marked with the <see cref="UsedImplicitlyAttribute"/>.</param>
		/// <param name="targetFlags">Specify the members which are used implicitly when this attribute is specified.</param>
		public MeansImplicitUseAttribute(ImplicitUseKindFlags useKindFlags, ImplicitUseTargetFlags targetFlags)
		{
			// The shorter constructors forward here, so both flag properties are always set.
			this.UseKindFlags = useKindFlags;
			// Like the other markers here, this attribute is compiled out when DEBUG is not
			// defined.
			this.TargetFlags = targetFlags;
		}

		/// <summary>
		/// Gets the flags determining what is considered to be used implicitly when marked with the <see cref="UsedImplicitlyAttribute"/>.
		/// </summary>
		public ImplicitUseKindFlags UseKindFlags { get; private set; }

		/// <summary>
		/// Gets the flags determining the members which are used implicitly when this attribute is specified.
		/// </summary>
		public ImplicitUseTargetFlags TargetFlags { get; private set; }
	}

	/// <summary>
	/// Indicates that the marked symbol will be used in an API documentation generated for an end user.
	/// </summary>
	[Conditional("DEBUG")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class PublicAPIAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PublicAPIAttribute"/> class.
		/// </summary>
		public PublicAPIAttribute()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PublicAPIAttribute"/> class.
		/// </summary>
		/// <param name="comment">Additional information to describe what the public user could do with the API.</param>
		public PublicAPIAttribute(string comment)
		{
			// Comment stays null when the parameterless constructor is used.
			this.Comment = comment;
		}

		/// <summary>
		/// Gets the additional information to describe what the public user could do with the API.
		/// </summary>
		public string Comment { get; private set; }
	}

	/// <summary>
	/// Specifies format of string, formatter method is used with
	/// (for example: Indicates that specified method is a logging method).
	/// </summary>
	[AttributeUsage(
		AttributeTargets.Constructor |
		AttributeTargets.Method |
		AttributeTargets.Property |
		AttributeTargets.Delegate)]
	[Conditional("DEBUG")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class StringFormatMethodAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="StringFormatMethodAttribute"/> class.
		/// </summary>
		/// <param name="formatParameterName">
		/// Specifies the parameter name used as format or formatted
		/// </param>
		public StringFormatMethodAttribute(string formatParameterName)
		{
			// The value must match the name of the method's format parameter exactly.
			this.FormatParameterName = formatParameterName;
		}

		/// <summary>
		/// Gets the parameter name used as format or formatted.
		/// </summary>
		public string FormatParameterName { get; private set; }
	}

	/// <summary>
	/// Describes how the output of a method depends on its inputs, for example
	/// "value:null => void" for a method that does not return when value is null.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	[Conditional("DEBUG")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class ContractAnnotationAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ContractAnnotationAttribute"/> class.
		/// </summary>
		/// <param name="contract">The contract.</param>
		public ContractAnnotationAttribute(string contract)
		{
			Contract = contract;
		}

		/// <summary>
		/// Gets the contract.
		/// </summary>
		public string Contract { get; private set; }
	}

	/// <summary>
	/// Indicates that an enumerable parameter is not enumerated by the method.
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter)]
	[Conditional("DEBUG")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class NoEnumerationAttribute : Attribute
	{
	}
}
