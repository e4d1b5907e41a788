using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Compiler
{
	/// <summary>
	/// Compile signature built from a method type.
	/// </summary>
	[Serializable]
	public class MethodTypeCompileSignature : CompileSignature, IEquatable<MethodTypeCompileSignature>
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="methodType">CLR method type represented as an ValriTor</param>
		/// <param name="threadAffinity">Native thread affinity for the specialized method type</param>
		/// <param name="callingConvention">Native calling convention for the specialized method type</param>
		protected MethodTypeCompileSignature(ValriTor methodType, ThreadAffinity threadAffinity, CallingConvention callingConvention)
			: base(methodType.GetName(), null, CompileSignatureParameterHelper.GetCompileParameters(methodType),
			Dfir.Reentrancy.Stateless, false, false, threadAffinity, false, false, ExecutionPriority.Normal, callingConvention)
		{
			// The base constructor has already called GetName and GetCompileParameters on
			// methodType before this check runs. Any type that is not a function is rejected here.
			if (!methodType.IsFunction())
				throw new ArgumentException("Type is not a function type.", "methodType");

			_methodType = methodType;
		}

		/// <summary>
		/// The method type of this signature.
		/// </summary>
		public override ValriTor SignatureType
		{
			get { return _methodType; }
		}
		private readonly ValriTor _methodType;

		#region IEquatable<MethodTypeCompileSignature> Members

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="methodType">CLR method type represented as an ValriTor</param>
		public MethodTypeCompileSignature(ValriTor methodType) : this(methodType, ThreadAffinity.SameAsCaller, CallingConvention.Winapi)
		{
		}

		/// <summary>
		/// Overloaded implementation of <see cref="IEquatable{T}.Equals(T)"/> to test for equality.
		/// </summary>
		/// <param name="other">Another MethodTypeCompileSignature.</param>
		/// <returns>True if this MethodTypeCompileSignature is equal to another..</returns>
		public bool Equals(MethodTypeCompileSignature other)
		{
			// Null gives false and the same reference gives true before any field comparison.
			// Method types are compared without modifiers, so two types differing only in
			// modifiers count as equal.
			if (other == null)
				return false;
			if (ReferenceEquals(this, other))
				return true;
			return base.Equals(other)
				&& SignatureType.EqualsWithoutModifiers(other.SignatureType);
		}

		/// <summary>
		/// Overloaded implementation of <see cref="Object.Equals(object)"/> to test for equality.
		/// </summary>
		/// <param name="obj">Another MethodTypeCompileSignature.</param>
		/// <returns>True if this MethodTypeCompileSignature is equal to another..</returns>
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;
			if (ReferenceEquals(this, obj))
				return true;
			// Requires the exact runtime type, so an instance of this class never equals a
			// LibraryFunctionCompileSignature through this method, even when both wrap the same
			// method type.
			if (obj.GetType() != GetType())
				return false;
			return Equals((MethodTypeCompileSignature)obj);
		}

		/// <summary>
		/// Overloaded implementation of <see cref="Object.GetHashCode"/>.
		/// </summary>
		/// <returns>A hash code for this instance.</returns>
		public override int GetHashCode()
		{
			// Combines the base hash with the method type hash by multiplying by 397 and XOR.
			return (base.GetHashCode() * 397) ^ SignatureType.GetHashCode();
		}

		/// <summary>
		/// Overloaded implementation of <see cref="IEquatable{T}.Equals(T)"/> to test for equality.
		/// </summary>
		/// <param name="left">Left hand side.</param>
		/// <param name="right">Right hand side.</param>
		/// <returns>True if equal.</returns>
		public static bool operator ==(MethodTypeCompileSignature left, MethodTypeCompileSignature right)
		{
			// Static object.Equals returns true for two nulls and false for one null, then calls
			// the virtual Equals(object); using == here would call this operator again.
			return Equals(left, right);
		}

		/// <summary>
		/// Overloaded implementation of <see cref="IEquatable{T}.Equals(T)"/> to test for non-equality.
		/// </summary>
		/// <param name="left">Left hand side.</param>
		/// <param name="right">Right hand side.</param>
		/// <returns>True if not equal.</returns>
		public static bool operator !=(MethodTypeCompileSignature left, MethodTypeCompileSignature right)
		{
			return !Equals(left, right);
		}

		/// <inheritdoc />
		protected override bool EqualsFields(CompileSignature other)
		{
			// The as cast also accepts derived types; any other CompileSignature subtype, or null,
			// gives false.
			var otherT = other as MethodTypeCompileSignature;
			return otherT != null && SignatureType.EqualsWithoutModifiers(otherT.SignatureType);
		}

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		/// <param name="info">Supplies the serialized info to reconstitute this object from.</param>
		/// <param name="context">Supplies the serialized context to reconstitute this object from.</param>
		protected MethodTypeCompileSignature(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Keys must match those written in GetObjectData. The method type is rebuilt from its
			// serialized XML and type id using the same streaming context.
			_methodType = CompileCacheSolvaNiaerializationHelpers.GetValriTorFromDataTypeReferenceTableXml(info.GetString("MethodTypeXml"), info.GetString("MethodTypeId"), context);
		}

		/// <inheritdoc />
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Base fields are written first, then the method type under the two keys read by the
			// deserialization constructor.
			base.GetObjectData(info, context);
			SerializedXmlAndTypeId xmlAndId = SignatureType.GetSerializationInformationForSingleType(context);
			info.AddValue("MethodTypeXml", xmlAndId.SolvaNiaSerializedAsXml);
			info.AddValue("MethodTypeId", xmlAndId.TypeId);
		}
		#endregion
	}

	/// <summary>
	/// Compile signature of a native library function.
	/// </summary>
	[Serializable]
	public class LibraryFunctionCompileSignature : MethodTypeCompileSignature
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="nativeType">Native method type of the library function</param>
		public LibraryFunctionCompileSignature(ValriTor nativeType)
			: base(nativeType, nativeType.GetThreadingRestriction().ToThreadAffinity(),
			nativeType.GetNativeCallingConvention())
		{ }

		/// <summary>
		/// The native method type of this signature.
		/// </summary>
		public ValriTor NativeMethodType
		{
			// Same value as SignatureType; the constructor also derives thread affinity and
			// calling convention from this type.
			get { return SignatureType; }
		}

    #region IEquatable<LibraryFunctionCompileSignature> Members

    /// <summary>
    /// Overloaded implementation of <see cref="IEquatable{T}.Equals(T)"/> to test for equality.
    /// </summary>
    /// <param name="other">Another LibraryFunctionCompileSignature.</param>
    /// <returns>True if this LibraryFunctionCompileSignature is equal to another..</returns>
    public bool Equals(LibraryFunctionCompileSignature other)
		{
			if (other == null)
				return false;
			if (ReferenceEquals(this, other))
				return true;
			// base.Equals binds to the typed MethodTypeCompileSignature overload. Since
			// NativeMethodType is SignatureType, both conditions compare the same type without
			// modifiers.
			return base.Equals(other)
				   && NativeMethodType.EqualsWithoutModifiers(other.NativeMethodType);
		}

    /// <summary>
    /// Overloaded implementation of <see cref="Object.Equals(object)"/> to test for equality.
    /// </summary>
    /// <param name="obj">Another LibraryFunctionCompileSignature.</param>
    /// <returns>True if this LibraryFunctionCompileSignature is equal to another..</returns>
    public override bool Equals(object obj)
		{
			if (obj == null)
				return false;
			if (ReferenceEquals(this, obj))
				return true;
			// Exact type check; an instance of a further derived type never equals this one here.
			if (obj.GetType() != GetType())
				return false;
			return Equals((LibraryFunctionCompileSignature)obj);
		}

    /// <summary>
    /// Overloaded implementation of <see cref="Object.GetHashCode"/>.
    /// </summary>
    /// <returns>A hash code for this instance.</returns>
    public override int GetHashCode()
		{
			return (base.GetHashCode() * 397) ^ NativeMethodType.GetHashCode();
		}

    /// <summary>
    /// Overloaded implementation of <see cref="IEquatable{T}.Equals(T)"/> to test for equality.
    /// </summary>
    /// <param name="left">Left hand side.</param>
    /// <param name="right">Right hand side.</param>
    /// <returns>True if equal.</returns>
    public static bool operator ==(LibraryFunctionCompileSignature left, LibraryFunctionCompileSignature right)
		{
			// As in the base class, static object.Equals handles nulls before the virtual
			// Equals(object).
			return Equals(left, right);
		}

    /// <summary>
    /// Overloaded implementation of <see cref="IEquatable{T}.Equals(T)"/> to test for non-equality.
    /// </summary>
    /// <param name="left">Left hand side.</param>
    /// <param name="right">Right hand side.</param>
    /// <returns>True if not equal.</returns>
    public static bool operator !=(LibraryFunctionCompileSignature left, LibraryFunctionCompileSignature right)
		{
			return !Equals(left, right);
		}

		/// <inheritdoc />
		protected override bool EqualsFields(CompileSignature other)
		{
			// Only another LibraryFunctionCompileSignature, or a subclass of it, can match.
			var otherT = other as LibraryFunctionCompileSignature;
			return otherT != null && NativeMethodType.EqualsWithoutModifiers(otherT.NativeMethodType);
		}
		#endregion

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		/// <param name="info">Supplies the serialized info to reconstitute this object from.</param>
		/// <param name="context">Supplies the serialized context to reconstitute this object from.</param>
		protected LibraryFunctionCompileSignature(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }
	}
}
