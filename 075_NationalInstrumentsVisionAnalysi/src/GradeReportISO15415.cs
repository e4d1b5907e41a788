using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Vision.Analysis
{
	/// <summary>
	/// Specifies the summary grades derived from a bar code grading.
	/// </summary>
	[Serializable]
	public sealed class GradeReportISO15415
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public GradeReportISO15415()
		{}

		/// <summary>
		/// Gets or sets the low frequency reflectance of the bar code.
		/// </summary>
		public float FixedPatternDamage
		{
			// The summary says low frequency reflectance, but the field is named for fixed pattern
			// damage; the two names refer to one stored value.
			get
			{
				return _fixedPatternDamage;
			}
			set
			{
				_fixedPatternDamage = value;
			}
		}
		/// <summary>
		/// Gets or sets the grade for low frequency reflectance.
		/// </summary>
		public AimGrade FixedPatternDamageGrade
		{
			get
			{
				return _fixedPatternDamageGrade;
			}
			set
			{
				_fixedPatternDamageGrade = value;
			}
		}
		/// <summary>
		/// Gets or sets the nonuniformity in the 1D symbol between the middle and left bar codes within a string.
		/// </summary>
		public float GridNonUniformity
		{
			// Despite the 1D wording in these summaries, the fields match the 2D grade set held in
			// AimDpmGradeReport.
			get
			{
				return _gridNonUniformity;
			}
			set
			{
				_gridNonUniformity = value;
			}
		}
		/// <summary>
		/// Gets or sets the grade for nonuniformity.
		/// </summary>
		public AimGrade GridNonUniformityGrade
		{
			get
			{
				return _gridNonUniformityGrade;
			}
			set
			{
				_gridNonUniformityGrade = value;
			}
		}
		/// <summary>
		/// Gets or sets the unused error correction in the 1D symbol.
		/// </summary>
		public float UnusedErrorCorrection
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
		/// Gets or sets the axial nonuniformity in the 1D symbol.
		/// </summary>
		public float AxialNonUniformity
		{
			get
			{
				return _axialNonUniformity;
			}
			set
			{
				_axialNonUniformity = value;
			}
		}
		/// <summary>
		/// Gets or sets the grade for axial nonuniformity.
		/// </summary>
		public AimGrade AxialNonUniformityGrade
		{
			get
			{
				return _axialNonUniformityGrade;
			}
			set
			{
				_axialNonUniformityGrade = value;
			}
		}
		/// <summary>
		/// Gets or sets the print growth in the 1D symbol.
		/// </summary>
		public float PrintGrowth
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
		/// Gets or sets the symbol contrast in the 1D symbol.
		/// </summary>
		public float SymbolContrast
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
		/// Gets or sets the decoding grade of the 1D symbol.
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
		/// Gets or sets the overall grade of the 1D symbol.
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
		/// Gets or sets the modulation grade.
		/// </summary>
		public AimGrade ModulationGrade
		{
			get
			{
				return _modulationGrade;
			}
			set
			{
				_modulationGrade= value;
			}
		}

		#region Private Fields

		/// <summary>
		/// Equals and GetHashCode are not overridden, so this report compares by reference, unlike
		/// AimGradeReport.
		/// </summary>
		private AimGrade _overallGrade;
		private AimGrade _decodingGrade;
		private AimGrade _symbolContrastGrade;
		private float _symbolContrast;
		private AimGrade _printGrowthGrade;
		private float _printGrowth;
		private AimGrade _axialNonUniformityGrade;
		private float _axialNonUniformity;
		private AimGrade _unusedErrorCorrectionGrade;
		private float _unusedErrorCorrection;
		private AimGrade _gridNonUniformityGrade;
		private float _gridNonUniformity;
		/// <summary>
		/// The modulation grade is stored without a measured value, unlike the other graded
		/// quantities here.
		/// </summary>
		private AimGrade _modulationGrade;
		private AimGrade _fixedPatternDamageGrade;
		private float _fixedPatternDamage;
				
		#endregion

	}

}
