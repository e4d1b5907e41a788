using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Vision.Analysis
{
	/// <summary>
	/// Specifies the summary grades derived from a bar code grading.
	/// </summary>
	[Serializable]
	public sealed class GradeReportISO16022
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public GradeReportISO16022()
		{}

		/// <summary>
		/// Gets or sets the unused error correction in the 2D symbol.
		/// </summary>
		public float UnusedErrorCorrection
		{
			// Measurements are float here, while AimGradeReport stores the same names as double.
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
		/// Gets or sets the axial nonuniformity in the 2D symbol.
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
		/// Gets or sets the print growth in the 2D symbol.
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
		/// Gets or sets the symbol contrast in the 2D symbol.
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

		#region Private Fields

		/// <summary>
		/// Equals and GetHashCode are not overridden, so two reports holding identical grades are
		/// still unequal and do not group together in hash collections.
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
		
		#endregion

	}
}
