using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Vision.Analysis
{
	/// <summary>
	/// Specifies the summary grades derived from a bar code grading.
	/// </summary>
	[Serializable]
	public sealed class AimGradeReport
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public AimGradeReport()
		{}

		/// <summary>
		/// Gets or sets the unused error correction in the 2D symbol.
		/// </summary>
		public double UnusedErrorCorrection
		{
			get
			{
				return _unusedErrorCorrection;
			}
			set
			{
				_unusedErrorCorrection = value;
			}
		}
		/// <summary>
		/// Gets or sets the grade for unused error correction.
		/// </summary>
		public AimGrade UnusedErrorCorrectionGrade
		{
			get
			{
				return _unusedErrorCorrectionGrade;
			}
			set
			{
				_unusedErrorCorrectionGrade = value;
			}
		}
		/// <summary>
		/// Gets or sets the axial nonuniformity in the 2D symbol.
		/// </summary>
		public double AxialNonuniformity
		{
			get
			{
				return _axialNonuniformity;
			}
			set
			{
				_axialNonuniformity = value;
			}
		}
		/// <summary>
		/// Gets or sets the grade for axial nonuniformity.
		/// </summary>
		public AimGrade AxialNonuniformityGrade
		{
			get
			{
				return _axialNonuniformityGrade;
			}
			set
			{
				_axialNonuniformityGrade = value;
			}
		}
		/// <summary>
		/// Gets or sets the print growth in the 2D symbol.
		/// </summary>
		public double PrintGrowth
		{
			get
			{
				return _printGrowth;
			}
			set
			{
				_printGrowth = value;
			}
		}
		/// <summary>
		/// Gets or sets the grade for print growth.
		/// </summary>
		public AimGrade PrintGrowthGrade
		{
			get
			{
				return _printGrowthGrade;
			}
			set
			{
				_printGrowthGrade = value;
			}
		}
		/// <summary>
		/// Gets or sets the symbol contrast in the 2D symbol.
		/// </summary>
		public double SymbolContrast
		{
			get
			{
				return _symbolContrast;
			}
			set
			{
				_symbolContrast = value;
			}
		}
		/// <summary>
		/// Gets or sets the grade for symbol contrast.
		/// </summary>
		public AimGrade SymbolContrastGrade
		{
			get
			{
				return _symbolContrastGrade;
			}
			set
			{
				_symbolContrastGrade = value;
			}
		}
		/// <summary>
		/// Gets or sets the decoding grade of the 2D symbol.
		/// </summary>
		public AimGrade DecodingGrade
		{
			get
			{
				return _decodingGrade;
			}
			set
			{
				_decodingGrade = value;
			}
		}
		/// <summary>
		/// Gets or sets the overall grade of the 2D symbol.
		/// </summary>
		public AimGrade OverallGrade
		{
			get
			{
				return _overallGrade;
			}
			set
			{
				_overallGrade = value;
			}
		}
		/// <summary>
		/// Determines whether the specified <see cref="AimGradeReport"/> instance will always return the same result as this instance when passed the same parameters.
		/// </summary>
		/// <param name="other">
		/// The <c>AimGradeReport</c> to compare with this instance.</param>
		/// <returns>
		/// <b>true</b> if the <paramref name="other"/> is equal to this instance; otherwise <b>false</b>.
		/// </returns>
		public bool Equals(AimGradeReport other)
		{
			if (other == null)
				return false;

			// Grades and raw measurements are compared as separate fields, since equal grades can
			// come from different measured values.
			if (_overallGrade != other._overallGrade)
				return false;
			if (_decodingGrade != other._decodingGrade)
				return false;
			if (_symbolContrastGrade != other._symbolContrastGrade)
				return false;
			if (_symbolContrast != other._symbolContrast)
				return false;
			if (_printGrowthGrade != other._printGrowthGrade)
				return false;
			if (_printGrowth != other._printGrowth)
				return false;
			if (_axialNonuniformityGrade != other._axialNonuniformityGrade)
				return false;
			if (_axialNonuniformity != other._axialNonuniformity)
				return false;
			if (_unusedErrorCorrectionGrade != other._unusedErrorCorrectionGrade)
				return false;
			if (_unusedErrorCorrection != other._unusedErrorCorrection)
				return false;
			return true;
		}
		/// <summary>
		/// Indicates whether the current instance is equal to another object of the same type.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns>
		/// <b>true</b> if the current instance is equal to the other; otherwise <b>false</b>.
		/// </returns>
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;
			if (obj.GetType() != GetType())
				return false;
			AimGradeReport result = (AimGradeReport)obj;
			return Equals(result);
		}
		/// <summary>
		/// Calculates the hash code for this instance.
		/// </summary>
		/// <returns>
		/// An XOR combination of this report's hash codes.
		/// </returns>
		public override int GetHashCode()
		{
			// Doubles are hashed through their own GetHashCode, so 0.0 and -0.0, which compare
			// equal, might hash differently.
			return _overallGrade.GetHashCode() ^
				_decodingGrade.GetHashCode() ^
				_symbolContrastGrade.GetHashCode() ^
				_symbolContrast.GetHashCode() ^
				_printGrowthGrade.GetHashCode() ^
				_printGrowth.GetHashCode() ^
				_axialNonuniformityGrade.GetHashCode() ^
				_axialNonuniformity.GetHashCode() ^
				_unusedErrorCorrectionGrade.GetHashCode() ^
				_unusedErrorCorrection.GetHashCode();
		}
		/// <summary>
		/// Returns a string describing this symbol grading report.
		/// </summary>
		/// <returns>
		/// A <c>String</c> identifying the grade of this symbol.
		/// </returns>
		public override string ToString()
		{
			// Only the overall grade is printed, so different reports can produce the same string.
			return "AimGradeReport: OverallGrade=" + OverallGrade.ToString();
		}

		#region Private Fields

		private AimGrade _overallGrade;
		private AimGrade _decodingGrade;
		private AimGrade _symbolContrastGrade;
		private double _symbolContrast;
		private AimGrade _printGrowthGrade;
		private double _printGrowth;
		private AimGrade _axialNonuniformityGrade;
		private double _axialNonuniformity;
		private AimGrade _unusedErrorCorrectionGrade;
		private double _unusedErrorCorrection;

		#endregion

	}

	/// <summary>
	/// No Equals override is declared for this class, so instances compare by reference.
	/// </summary>
	[Serializable]
	public sealed class CalibReflectanceStruct
	{
		private double _rcal;
		private double _srcal;
		private double _mlcal;
		private double _srtarget;

		public CalibReflectanceStruct()
		{
			// All four calibration values start at zero, the same as the double default; the
			// assignment only makes that start value explicit.
			_rcal = _srcal = _mlcal = _srtarget = 0;
		}
		public double Srtarget
		{
			get { return _srtarget; }
			set { _srtarget = value; }
		}

		public double Mlcal
		{
			get { return _mlcal; }
			set { _mlcal = value; }
		}

		public double Srcal
		{
			get { return _srcal; }
			set { _srcal = value; }
		}

		public double Rcal
		{
			get { return _rcal; }
			set { _rcal = value; }
		}

	}
}
