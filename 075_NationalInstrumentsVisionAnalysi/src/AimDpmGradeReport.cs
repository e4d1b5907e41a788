/*
 * Holds the grading results for one symbol as a serializable bag of values. It stores seven
 * measured float quantities, each paired with an AimGrade, plus grades for overall, decoding and
 * cell modulation that have no measured value. Every property reads or writes its backing field
 * directly, with no validation, range check or derived calculation. Equals and GetHashCode are not
 * overridden, so two reports compare by reference.
 */
using System;

namespace NationalInstruments.Vision.Analysis
{
	/// <summary>
	/// Represents the grades for the reported symbol.
	/// </summary>
	[Serializable]
	public sealed class AimDpmGradeReport
	{
		/// <summary>
		/// Because the class is marked Serializable, formatter-based serialization stores these
		/// private fields by name, so renaming or retyping one breaks reading previously serialized
		/// reports.
		/// </summary>
		private AimGrade _overallGrade;
		private AimGrade _decodingGrade;
		private AimGrade _cellContrastGrade;
		private float _cellContrast;
		private AimGrade _printGrowthGrade;
		private float _printGrowth;
		private AimGrade _axialNonUniformityGrade;
		private float _axialNonUniformity;
		private AimGrade _unusedErrorCorrectionGrade;
		private float _unusedErrorCorrection;
		private AimGrade _gridNonUniformityGrade;
		private float _gridNonUniformity;
		private AimGrade _cellModulationGrade;
		private AimGrade _fixedPatternDamageGrade;
		private float _fixedPatternDamage;
		private AimGrade _minimumReflectanceGrade;
		private float _minimumReflectance;

		/// <summary>
		/// Measured values are float, while AimGradeReport keeps comparable values as double, so
		/// copying from that class into this one needs an explicit narrowing cast.
		/// </summary>
		public float MinimumReflectance
		{
			get { return _minimumReflectance; }
			set { _minimumReflectance = value; }
		}

		public float FixedPatternDamage
		{
			get { return _fixedPatternDamage; }
			set { _fixedPatternDamage = value; }
		}

		public float GridNonUniformity
		{
			get { return _gridNonUniformity; }
			set { _gridNonUniformity = value; }
		}

		public float UnusedErrorCorrection
		{
			get { return _unusedErrorCorrection; }
			set { _unusedErrorCorrection = value; }
		}

		public float AxialNonUniformity
		{
			get { return _axialNonUniformity; }
			set { _axialNonUniformity = value; }
		}

		public float PrintGrowth
		{
			get { return _printGrowth; }
			set { _printGrowth = value; }
		}

		public float CellContrast
		{
			get { return _cellContrast; }
			set { _cellContrast = value; }
		}

		public AimGrade MinimumReflectanceGrade
		{
			get { return _minimumReflectanceGrade; }
			set { _minimumReflectanceGrade = value; }
		}

		public AimGrade FixedPatternDamageGrade
		{
			get { return _fixedPatternDamageGrade; }
			set { _fixedPatternDamageGrade = value; }
		}

		public AimGrade CellModulationGrade
		{
			get { return _cellModulationGrade; }
			set { _cellModulationGrade = value; }
		}

		public AimGrade GridNonUniformityGrade
		{
			get { return _gridNonUniformityGrade; }
			set { _gridNonUniformityGrade = value; }
		}

		public AimGrade UnusedErrorCorrectionGrade
		{
			get { return _unusedErrorCorrectionGrade; }
			set { _unusedErrorCorrectionGrade = value; }
		}

		public AimGrade AxialNonUniformityGrade
		{
			get { return _axialNonUniformityGrade; }
			set { _axialNonUniformityGrade = value; }
		}

		public AimGrade PrintGrowthGrade
		{
			get { return _printGrowthGrade; }
			set { _printGrowthGrade = value; }
		}

		public AimGrade CellContrastGrade
		{
			get { return _cellContrastGrade; }
			set { _cellContrastGrade = value; }
		}

		public AimGrade DecodingGrade
		{
			get { return _decodingGrade; }
			set { _decodingGrade = value; }
		}

		/// <summary>
		/// Stored independently of the per-parameter grades; nothing here derives it from them, so
		/// lowering a component grade leaves this value unchanged.
		/// </summary>
		public AimGrade OverallGrade
		{
			get { return _overallGrade; }
			set { _overallGrade = value; }
		}
	}
}
