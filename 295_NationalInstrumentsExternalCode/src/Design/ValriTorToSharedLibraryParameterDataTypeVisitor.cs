/*
 * Converts a native-method parameter type into a SharedLibraryParameterDataType by visiting its
 * type tree. VisitParameter is the entry point: it resets all state and visits the parameter's
 * data type. From there, attributed wrappers record constness and minimum size, pointers change
 * the passing mode or array format and recurse, and leaf numeric, string, composite and waveform
 * visits build the result. Outer and inner visits share the private fields in both directions.
 * Flags set on the way down shape what the leaf creates, and values the leaf sets, such as the
 * numeric type and the waveform flag, steer what the outer visit builds afterwards.
 */
using System;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using System.IO;

namespace NationalInstruments.ExternalCode.Design
{
	/// <summary>
	/// Visitor that turns a native function parameter's ValriTor into a
	/// SharedLibraryParameterDataType; read ParameterDataType and the other properties only after
	/// IsConversionSuccess is true.
	/// </summary>
	internal class ValriTorToSharedLibraryParameterDataTypeVisitor : INITypeVisitor
	{
		/// <summary>
		/// Holds Value unless VisitPointer switches it to PointerToValue just before visiting the
		/// dereferenced type, so a numeric leaf reached through a plain pointer is created as
		/// passed by pointer.
		/// </summary>
		private ParameterNumericPassingMode _passingMode = ParameterNumericPassingMode.Value;
		private ParameterNumericType _parameterNumericType = ParameterNumericType.UInt8;
		private ParameterAdaptToTypeFormat _adaptToToTypeFormat = ParameterAdaptToTypeFormat.HandlesByValue;
		private bool _conversionSuccess = false;
		private bool _isConstant = false;
		/// <summary>
		/// Set by VisitWaveform so that enclosing array and pointer visits keep the waveform type
		/// instead of replacing it with an array type.
		/// </summary>
		private bool _isWaveform = false;
		/// <summary>
		/// True only while VisitComposite handles an array data pointer, so the nested
		/// VisitVariableArray returns early and the ArrayDataPtr format is applied afterwards.
		/// </summary>
		private bool _isArrayDataPointer = false;
		/// <summary>
		/// Null means no minimum-size attribute was seen; VisitAttributed turns the "&lt;None&gt;"
		/// marker into an empty string instead.
		/// </summary>
		private string _minimumSize = null;
		/// <summary>
		/// Filled from the rank in VisitVariableArray before the element type is visited, so array
		/// and waveform creation further down see the right count; 0 for a scalar.
		/// </summary>
		private uint _arrayDimensions = 0;

		public SharedLibraryParameterDataType ParameterDataType { get; private set; }
		/// <summary>
		/// Set by the caller before visiting; only used when an adapt-to type is built, and
		/// defaults to QualifiedName.Empty.
		/// </summary>
		public QualifiedName MatchingTypeDefinitionDocument { get; set; }

		public ValriTorToSharedLibraryParameterDataTypeVisitor()
		{
			this.MatchingTypeDefinitionDocument = QualifiedName.Empty;
			Initialize();
		}

		/// <summary>
		/// Restores the starting state: a Void-category result and IsConversionSuccess false, so a
		/// type that reaches only an empty visit leaves exactly this result.
		/// </summary>
		private void Initialize()
		{
			ParameterDataType = SharedLibraryParameterDataTypeHelper.CreateDefault(ParameterDataTypeCategory.Void);
			_adaptToToTypeFormat = ParameterAdaptToTypeFormat.HandlesByValue;
			_passingMode = ParameterNumericPassingMode.Value;
			_parameterNumericType = ParameterNumericType.UInt8;
			_conversionSuccess = false;
			_isConstant = false;
			_isWaveform = false;
			_isArrayDataPointer = false;
			_minimumSize = null;
			_arrayDimensions = 0;
		}

		public bool IsConstant
		{
			get { return _isConstant; }
		}

		public string MinimumSize
		{
			get { return _minimumSize; }
		}

		public uint ArrayDimensions
		{
			get { return _arrayDimensions; }
		}

		public ParameterNumericPassingMode PassingMode
		{
			get { return _passingMode; }
		}

		public ParameterNumericType ParameterNumericType
		{
			get { return _parameterNumericType; }
		}

		public ParameterAdaptToTypeFormat AdaptToTypeFormat
		{
			get { return _adaptToToTypeFormat; }
		}

		public bool IsConversionSuccess
		{
			get { return _conversionSuccess; }
		}

		#region INITypeVisitor Members

		public void VisitUnknown(VisitedValriTor type)
		{
		}

		public void VisitIncorrect(VisitedValriTor type)
		{
		}

		public void VisitBoolean(VisitedValriTor type)
		{
		}

		public void VisitUnicodeChar(VisitedValriTor type)
		{
		}

		public void VisitBit(VisitedValriTor type)
		{
		}

		/// <summary>
		/// Numeric leaf: records the numeric type so an enclosing array visit can reuse it, and
		/// builds the type with the passing mode and constness gathered so far.
		/// </summary>
		public void VisitInt8(VisitedValriTor type)
		{
			_parameterNumericType = ParameterNumericType.Int8;
			this.ParameterDataType = SourceModel.NumericType.Create(_parameterNumericType, _passingMode, _isConstant);
			_conversionSuccess = true;
		}

		public void VisitInt16(VisitedValriTor type)
		{
			_parameterNumericType = ParameterNumericType.Int16;
			this.ParameterDataType = SourceModel.NumericType.Create(_parameterNumericType, _passingMode, _isConstant);
			_conversionSuccess = true;
		}

		public void VisitInt32(VisitedValriTor type)
		{
			_parameterNumericType = ParameterNumericType.Int32;
			this.ParameterDataType = SourceModel.NumericType.Create(_parameterNumericType, _passingMode, _isConstant);
			_conversionSuccess = true;
		}

		public void VisitInt64(VisitedValriTor type)
		{
			_parameterNumericType = ParameterNumericType.Int64;
			this.ParameterDataType = SourceModel.NumericType.Create(_parameterNumericType, _passingMode, _isConstant);
			_conversionSuccess = true;
		}

		public void VisitUInt8(VisitedValriTor type)
		{
			_parameterNumericType = ParameterNumericType.UInt8;
			this.ParameterDataType = SourceModel.NumericType.Create(_parameterNumericType, _passingMode, _isConstant);
			_conversionSuccess = true;
		}

		public void VisitUInt16(VisitedValriTor type)
		{
			_parameterNumericType = ParameterNumericType.UInt16;
			this.ParameterDataType = SourceModel.NumericType.Create(_parameterNumericType, _passingMode, _isConstant);
			_conversionSuccess = true;
		}

		public void VisitUInt32(VisitedValriTor type)
		{
			_parameterNumericType = ParameterNumericType.UInt32;
			this.ParameterDataType = SourceModel.NumericType.Create(_parameterNumericType, _passingMode, _isConstant);
			_conversionSuccess = true;
		}

		public void VisitUInt64(VisitedValriTor type)
		{
			_parameterNumericType = ParameterNumericType.UInt64;
			this.ParameterDataType = SourceModel.NumericType.Create(_parameterNumericType, _passingMode, _isConstant);
			_conversionSuccess = true;
		}

		public void VisitSingle(VisitedValriTor type)
		{
			_parameterNumericType = ParameterNumericType.Single;
			this.ParameterDataType = SourceModel.NumericType.Create(_parameterNumericType, _passingMode, _isConstant);
			_conversionSuccess = true;
		}

		public void VisitDouble(VisitedValriTor type)
		{
			_parameterNumericType = ParameterNumericType.Double;
			this.ParameterDataType = SourceModel.NumericType.Create(_parameterNumericType, _passingMode, _isConstant);
			_conversionSuccess = true;
		}

		public void VisitComplexSingle(VisitedValriTor type)
		{
			_parameterNumericType = ParameterNumericType.ComplexSingle;
			this.ParameterDataType = SourceModel.NumericType.Create(_parameterNumericType, _passingMode, _isConstant);
		}

		public void VisitComplexDouble(VisitedValriTor type)
		{
			_parameterNumericType = ParameterNumericType.ComplexDouble;
			this.ParameterDataType = SourceModel.NumericType.Create(_parameterNumericType, _passingMode, _isConstant);
		}

		public void VisitExtended(VisitedValriTor type)
		{
		}

		public void VisitComplexExtended(VisitedValriTor type)
		{
			_parameterNumericType = ParameterNumericType.ComplexExtended;
			this.ParameterDataType = SourceModel.NumericType.Create(_parameterNumericType, _passingMode, _isConstant);
		}

		/// <summary>
		/// Replaces any earlier result with the Void default and counts as a successful conversion.
		/// </summary>
		public void VisitVoid(VisitedValriTor type)
		{
			this.ParameterDataType = SharedLibraryParameterDataTypeHelper.CreateDefault(ParameterDataTypeCategory.Void);
			_conversionSuccess = true;
		}

		public void VisitString(VisitedValriTor type)
		{
		}

		/// <summary>
		/// Four cases are checked in order: a string handle pointer, a pointer to an array, a
		/// pointer to an adapt-to type, and any other pointer.
		/// </summary>
		public void VisitPointer(VisitedValriTor type)
		{
			// Exact equality is tested first, so a string handle pointer never reaches the
			// dereference checks below.
			if (type.VisitedType.Equals(NativeMethodParameterType.StringHandlePointer))
			{
				this.ParameterDataType = StringType.Create(ParameterStringType.StringHandlePtr, _minimumSize, _isConstant);
				_conversionSuccess = true;
			}
			else if (type.VisitedType.GetDereferenceType().IsArray()) //if it's an array type, we are passing in an array (not a pointer to an array)
			{
				//visit the underlying array contents type to obtain parameter numeric type (else we just threw out the contents type, and we didn't have this info)
				type.VisitedType.GetDereferenceType().AcceptVisitor(this);

				// Visiting the array above runs VisitVariableArray, which builds an ArrayHandle
				// type; here that is replaced by ArrayHandlePtr with the same numeric type and
				// dimensions, unless a waveform result must be kept.
				if (!_isWaveform)
					this.ParameterDataType = SourceModel.ArrayType.Create(_parameterNumericType, _arrayDimensions, ParameterArrayFormat.ArrayHandlePtr, _minimumSize, _isConstant);
				_conversionSuccess = true;
			}
			else if (NativeMethodParameterType.IsAdaptToType(type.VisitedType.GetDereferenceType()))
			{
				// The format is stored in the field as well, so AdaptToTypeFormat reports
				// PointersToHandles after the visit.
				_adaptToToTypeFormat = ParameterAdaptToTypeFormat.PointersToHandles;
				this.ParameterDataType = SourceModel.CustomType.Create(this.MatchingTypeDefinitionDocument, _adaptToToTypeFormat, false, _isConstant);
				_conversionSuccess = true;
			}
			else
			{
				// The mode must be set before recursing, because the leaf reads it when it creates
				// the type; for example, a pointer to Int32 yields an Int32 NumericType passed as
				// PointerToValue.
				_passingMode = ParameterNumericPassingMode.PointerToValue;
				type.VisitedType.GetDereferenceType().AcceptVisitor(this);
			}

		}

		/// <summary>
		/// For example, a rank-2 array of Double sets dimensions to 2, and the element visit sets
		/// Double, giving ArrayType(Double, 2, ArrayHandle).
		/// </summary>
		public void VisitVariableArray(VisitedValriTor type)
		{

			var simplifiedValriTor = type.VisitedType;
			// The dimensions are set before visiting the element, so a waveform element is built
			// with this array's rank.
			_arrayDimensions = (uint)simplifiedValriTor.GetRank();

			// Besides setting the numeric type, the element visit sets a numeric
			// ParameterDataType, which the line below overwrites.
			simplifiedValriTor.GetElementType().AcceptVisitor(this);

			//waveforms are taken care of in the pointer code path for SLN
			if (_isWaveform || _isArrayDataPointer)
			{
				// Leaves in place the waveform type, or defers to VisitComposite, which creates
				// the ArrayDataPtr type after this returns.
				return;
			}
			else
			{
				this.ParameterDataType = SourceModel.ArrayType.Create(_parameterNumericType, _arrayDimensions, ParameterArrayFormat.ArrayHandle, _minimumSize, _isConstant);
				_conversionSuccess = true;
			}

		}

		public void VisitSizedArray(VisitedValriTor type)
		{
		}

		public void VisitField(VisitedValriTor type)
		{
		}

		public void VisitProperty(VisitedValriTor type)
		{
		}

		/// <summary>
		/// Entry point for each parameter: resetting here is what allows one visitor instance to be
		/// reused across parameters.
		/// </summary>
		public void VisitParameter(VisitedValriTor type)
		{
			Initialize();
			type.VisitedType.GetDataType().AcceptVisitor(this);
		}

		public void VisitFunction(VisitedValriTor type)
		{
		}

		public void VisitEvent(VisitedValriTor type)
		{
		}

		public void VisitEnumeration(VisitedValriTor type)
		{
		}

		public void VisitEnumerationMember(VisitedValriTor type)
		{
		}

		/// <summary>
		/// Digital and double analog waveforms are tested explicitly, and anything else falls to
		/// single analog; the current array dimensions make it a waveform array or, with 0, a
		/// single waveform.
		/// </summary>
		private void VisitWaveform(ValriTor type)
		{
			if (type.IsDigitalWaveform())
			{
				this.ParameterDataType = SourceModel.DigitalWaveformType.Create(_arrayDimensions, _isConstant);
			}
			else if (type.IsDoubleAnalogWaveform())
			{
				this.ParameterDataType = SourceModel.WaveformType.Create(ParameterWaveformType.Double, _arrayDimensions, _isConstant);
			}
			else //single analog waveform
			{
				this.ParameterDataType = SourceModel.WaveformType.Create(ParameterWaveformType.Single, _arrayDimensions, _isConstant);
			}
			_isWaveform = true;
			_conversionSuccess = true;
		}

		/// <summary>
		/// The checks run in order: exact matches for the string and instance-data types first,
		/// then predicate checks for array data pointers, pointer-sized integers, waveforms and
		/// adapt-to types.
		/// </summary>
		public void VisitComposite(VisitedValriTor type)
		{
			if (type.VisitedType.Equals(NativeMethodParameterType.CString))
			{
				this.ParameterDataType = StringType.Create(ParameterStringType.CStringPtr, _minimumSize, _isConstant);
				_conversionSuccess = true;
			}
			else if (type.VisitedType.Equals(NativeMethodParameterType.PascalString))
			{
				this.ParameterDataType = StringType.Create(ParameterStringType.PStringPtr, _minimumSize, _isConstant);
				_conversionSuccess = true;
			}
			else if (type.VisitedType.Equals(NativeMethodParameterType.StringHandle))
			{
				this.ParameterDataType = StringType.Create(ParameterStringType.StringHandle, _minimumSize, _isConstant);
				_conversionSuccess = true;
			}
			else if (type.VisitedType.Equals(NativeMethodParameterType.InstanceDataPointer))
			{
				this.ParameterDataType = InstanceDataPointType.CreateDefault(NationalInstruments.SourceModel.ElementCreateInfo.ForNew);
				_conversionSuccess = true;
			}
            else if (NativeMethodParameterType.IsArrayDataPointer(type.VisitedType))
			{
				// Set before the nested visit so that VisitVariableArray records the dimensions
				// and numeric type but does not build an ArrayHandle result.
				_isArrayDataPointer = true;
				var corrTypeMapping = NativeMethodParameterType.GetArrayTypeFromArrayDataPointer(type.VisitedType);
				if (!NativeMethodParameterType.IsAdaptToType(corrTypeMapping))	//if it's not an adapt-to type, we're handling it over here
				{
					// This visit fills both the numeric type and the array dimensions that the
					// ArrayDataPtr type on the next line uses.
					corrTypeMapping.AcceptVisitor(this);	//set ParameterNumericType
					this.ParameterDataType = SourceModel.ArrayType.Create(_parameterNumericType, _arrayDimensions, ParameterArrayFormat.ArrayDataPtr, _minimumSize, _isConstant);
				}
				else	//if we have an adapt-to type, we should strip away the "*" from datatype and use it to create an adapt-to type as in the pointer case
				{
					_adaptToToTypeFormat = ParameterAdaptToTypeFormat.ArrayDataPtr;
					this.ParameterDataType = SourceModel.CustomType.Create(this.MatchingTypeDefinitionDocument, _adaptToToTypeFormat, false, _isConstant);
				}

				// Cleared after use so that later visits with the same state are not cut short.
				_isArrayDataPointer = false;
				_conversionSuccess = true;
			}
			else if (type.VisitedType.IsIntPointer())
			{
				_parameterNumericType = ParameterNumericType.PointerSizedInt;
				this.ParameterDataType = SourceModel.NumericType.Create(_parameterNumericType, _passingMode, _isConstant);
				_conversionSuccess = true;
			}
			else if (type.VisitedType.IsUIntPointer())
			{
				_parameterNumericType = ParameterNumericType.UnsignedPointerSizedInt;
				this.ParameterDataType = SourceModel.NumericType.Create(_parameterNumericType, _passingMode, _isConstant);
				_conversionSuccess = true;
			}
			else if (type.VisitedType.IsWaveform())
			{
				VisitWaveform(type.VisitedType);
			}
			else if (NativeMethodParameterType.IsAdaptToType(type.VisitedType))
			{
				_adaptToToTypeFormat = ParameterAdaptToTypeFormat.HandlesByValue;
				this.ParameterDataType = SourceModel.CustomType.Create(this.MatchingTypeDefinitionDocument, _adaptToToTypeFormat, false, _isConstant);
				_conversionSuccess = true;
			}
			else
			{
				// An unrecognized composite ends the conversion with an InvalidDataException
				// instead of leaving a Void result, so callers of VisitParameter must handle it.
				throw new InvalidDataException("The call library node parameter type is not recognized.");
			}

		}

		public void VisitUnion(VisitedValriTor type)
		{
		}

		public void VisitSignedFixedPoint(VisitedValriTor type)
		{
		}

		public void VisitSignedComplexFixedPoint(VisitedValriTor type)
		{
		}

		public void VisitBigFixedPoint(VisitedValriTor type)
		{
		}

		public void VisitBigComplexFixedPoint(VisitedValriTor type)
		{
		}

		public void VisitUnsignedFixedPoint(VisitedValriTor type)
		{
		}

		public void VisitUnsignedComplexFixedPoint(VisitedValriTor type)
		{
		}

		public void VisitSizedInt(VisitedValriTor type)
		{
		}

		public void VisitBigInt(VisitedValriTor type)
		{
		}

		public void VisitSizedUInt(VisitedValriTor type)
		{
		}

		public void VisitGeneric(VisitedValriTor type)
		{
		}

		public void VisitTypedef(VisitedValriTor type)
		{
		}

		public void VisitAttributed(VisitedValriTor type)
		{
			// The out argument writes straight into the field and stays null when no minimum-size
			// attribute is present.
			NativeMethodParameterType.IsMinimumSizeType(type.VisitedType, out _minimumSize);
			if (_minimumSize != null && _minimumSize == "<None>")
				_minimumSize = String.Empty;
			// Constness is captured before the inner type is visited, so the type created at the
			// leaf carries the const flag.
			_isConstant = NativeMethodParameterType.IsConstant(type.VisitedType);

			type.VisitedType.GetAttributedType().AcceptVisitor(this);
		}

		#endregion
	}
}
