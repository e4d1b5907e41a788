/*
 * Defines the public option and result enumerations for the vision analysis namespace as enum
 * types with explicit integer values and no logic. Because every member has a fixed number, those
 * numbers form the contract: reordering or renumbering a member changes what any cast or stored
 * integer means. Three enums carry [Flags] and combine with bitwise OR, while the rest each name a
 * single choice. Several families share numbering, such as the DataMatrix and QR setting enums
 * that use -2 for AutoDetect, while others that look alike number their members differently.
 */
using System;

namespace NationalInstruments.Vision.Analysis
{	
	/// <summary>
	/// Grades run from F = 0 up to A = 4, so comparing values orders them: AimGrade.B &gt;
	/// AimGrade.C because 3 &gt; 2.
	/// </summary>
	public enum AimGrade
	{
		F = 0,
		D = 1,
		C = 2,
		B = 3,
		A = 4,
	}
	
	public enum AttenuateMode
	{
		Low = 0,
		High = 1,
	}
	
	/// <summary>
	/// Each named type is a distinct power of two so types combine by OR, for example Code39 |
	/// Ean13 is 2 + 32 = 34. Unknown = -1 has every bit set, so ORing it with any member still
	/// gives -1 and HasFlag on Unknown is true for every member.
	/// </summary>
	[Flags]
	public enum BarcodeTypes
	{
		Codabar = 1,
		Code39 = 2,
		Code93 = 4,
		Code128 = 8,
		Ean8 = 16,
		Ean13 = 32,
		I2Of5 = 64,
		Msi = 128,
		UpcA = 256,
		Pharmacode = 512,
		RssLimited = 1024,
		Unknown = -1,
	}
	
	public enum CalibrationThumbnailType
	{
		CameraModelType = 0,
		PerspectiveType = 1,
		MicroPlaneType = 2,
	}
	
	public enum ClassifierEngineType
	{
		None = 0,
		NearestNeighbor = 1,
		SupportVectorMachine = 2,
	}
	
	public enum ClassifierType
	{
		Custom = 0,
		Particle = 1,
		Color = 2,
		TextureDefect = 3,
	}
	
	/// <summary>
	/// High is 0 here while ColorSensitivity below puts Low at 0, so the two scales run in opposite
	/// numeric directions and their integers don't line up.
	/// </summary>
	public enum ColorClassifierResolution
	{
		High = 0,
		Medium = 1,
		Low = 2,
	}
	
	public enum ColorIgnoreMode
	{
		None = 0,
		Black = 1,
		White = 2,
		BlackAndWhite = 3,
	}
	
	public enum ColorSensitivity
	{
		Low = 0,
		Medium = 1,
		High = 2,
	}
	
	public enum ColumnProcessingMode
	{
		Average = 0,
		Median = 1,
	}
	
	public enum ComparisonFunction
	{
		ClearLess = 0,
		ClearLessOrEqual = 1,
		ClearEqual = 2,
		ClearGreaterOrEqual = 3,
		ClearGreater = 4,
	}
	
	public enum ConcentricRakeDirection
	{
		CounterClockwise = 0,
		Clockwise = 1,
	}
	
	public enum ConnectionConstraintType
	{
		Distance = 0,
		Angle = 1,
		Connectivity = 2,
		Gradient = 3,
	}
	
	/// <summary>
	/// Connectivity4 is 0 and Connectivity8 is 1, so the integer value is not the neighbour count
	/// in the name.
	/// </summary>
	public enum Connectivity
	{
		Connectivity4 = 0,
		Connectivity8 = 1,
	}
	
	public enum ContrastMode
	{
		Original = 0,
		Reversed = 1,
		Both = 2,
	}
	
	public enum CooccurrenceFeature
	{
		FeatureDissimilarity = 0,
		FeatureContrast = 1,
		FeatureEntropy = 2,
		FeatureHomogeneity = 3,
		FeatureCorrelation = 4,
		FeatureEnergy = 5,
		FeaturePeak = 6,
	}
	
	public enum DataMatrixAdvancedProcessing
	{
		/// <summary>
		/// The options LineDetection through RefineBoundingBox take 0 to 4 and sit strictly between
		/// StartOfProcessing (-1) and EndOfProcessing (5), so a loop from Start + 1 up to End - 1
		/// visits each option once.
		/// </summary>
		StartOfProcessing = -1,
		LineDetection = 0,
		HighlightFilter = 1,
		AggressiveProcessing = 2,
		EnableFNC1 = 3,
		RefineBoundingBox = 4,
		EndOfProcessing = 5,
		/// <summary>
		/// 0x7FFFFFFF is int.MaxValue, the largest value an int-backed enum can hold.
		/// </summary>
		MAKE_SURE_AdvancedProcessing_IS_AN_INT = 0x7FFFFFFF,
	}
	
	public enum DataMatrixCellFillMode
	{
		/// <summary>
		/// AutoDetect = -2 lies outside the non-negative range of the fixed modes; the same -2
		/// marks AutoDetect in the other DataMatrix setting enums and in most QR ones.
		/// </summary>
		AutoDetect = -2,
		Low = 0,
		Normal = 1,
	}
	
	public enum DataMatrixCellFilterMode
	{
		AutoDetect = -2,
		Average = 0,
		Median = 1,
		CentralAverage = 2,
		HighAverage = 3,
		LowAverage = 4,
		VeryHighAverage = 5,
		VeryLowAverage = 6,
		/// <summary>
		/// All = 8 follows VeryLowAverage = 6, and the value 7 has no member.
		/// </summary>
		All = 8,
	}
	
	public enum DataMatrixCellSampleSize
	{
		AutoDetect = -2,
		Size1x1 = 1,
		Size2x2 = 2,
		Size3x3 = 3,
		Size4x4 = 4,
		Size5x5 = 5,
		Size6x6 = 6,
		Size7x7 = 7,
	}
	
	public enum DataMatrixDemodulationMode
	{
		AutoDetect = -2,
		Histogram = 0,
		LocalContrast = 1,
		Combined = 2,
		All = 3,
	}
	
	/// <summary>
	/// Each fixed level carries the number in its name (Ecc050 is 50); Ecc000To140 = 190 is a value
	/// of its own between Ecc140 and Ecc200, not a sum or mask of the levels it names.
	/// </summary>
	public enum DataMatrixEcc
	{
		AutoDetect = -2,
		Ecc000 = 0,
		Ecc050 = 50,
		Ecc080 = 80,
		Ecc100 = 100,
		Ecc140 = 140,
		Ecc000To140 = 190,
		Ecc200 = 200,
	}
	
	public enum DataMatrixGradingMode
	{
		None = 0,
		PrepareForAim = 1,
	}
	
	public enum DataMatrixMirrorMode
	{
		AutoDetect = -2,
		Normal = 0,
		Mirrored = 1,
	}
	
	public enum DataMatrixPolarity
	{
		AutoDetect = -2,
		BlackDataOnWhiteBackground = 0,
		WhiteDataOnBlackBackground = 1,
	}
	
	/// <summary>
	/// Unlimited is 0 and the four fixed angles follow as 1 to 4, so the value is not the angle
	/// divided by 90.
	/// </summary>
	public enum DataMatrixRotationMode
	{
		Unlimited = 0,
		Degrees0 = 1,
		Degrees90 = 2,
		Degrees180 = 3,
		Degrees270 = 4,
	}
	
	public enum Direction3D
	{
		NorthWest = 0,
		SouthWest = 1,
		SouthEast = 2,
		NorthEast = 3,
	}
	
	public enum DistortionModel
	{
		PolynomialModel = 0,
		DivisionModel = 1,
		/// <summary>
		/// NoDistortionModel is -1, outside the 0 and 1 used by the two models.
		/// </summary>
		NoDistortionModel = -1,
	}
	
	public enum EdgeFilterSize
	{
		Fine = 0,
		Normal = 1,
		ContourTracing = 2,
	}
	
	public enum EdgePolarity
	{
		Falling = 0,
		Rising = 1,
	}
	
	/// <summary>
	/// EdgePolarity above numbers Falling 0 and Rising 1, while this enum puts All at 0 and Falling
	/// at 2, so a cast from EdgePolarity.Falling gives All, not Falling.
	/// </summary>
	public enum EdgePolaritySearchMode
	{
		All = 0,
		Rising = 1,
		Falling = 2,
	}
	
	public enum EdgeProcess
	{
		First = 0,
		FirstAndLast = 1,
		All = 2,
		Best = 3,
	}
	
	public enum ExtractContourDirection
	{
		RectLeftRight = 0,
		RectRightLeft = 1,
		RectTopBottom = 2,
		RectBottomTop = 3,
		AnnulusInnerOuter = 4,
		AnnulusOuterInner = 5,
		AnnulusStartStop = 6,
		AnnulusStopStart = 7,
	}
	
	public enum ExtractContourSelection
	{
		Closest = 0,
		Longest = 1,
		Strongest = 2,
	}
	
	public enum ExtractionMode
	{
		NormalImage = 0,
		UniformRegions = 1,
	}
	
	public enum FindReferenceDirection
	{
		LeftToRightDirect = 0,
		LeftToRightIndirect = 1,
		TopToBottomDirect = 2,
		TopToBottomIndirect = 3,
		RightToLeftDirect = 4,
		RightToLeftIndirect = 5,
		BottomToTopDirect = 6,
		BottomToTopIndirect = 7,
	}
	
	public enum FindTransformMode
	{
		FindReference = 0,
		UpdateTransform = 1,
	}
	
	public enum FontColor
	{
		White = 0,
		Black = 1,
		Invert = 2,
		BlackOnWhite = 3,
		WhiteOnBlack = 4,
	}
	
	public enum GeometricFeatureType
	{
		None = 0,
		Circle = 1,
		Ellipse = 2,
		ConstCurve = 3,
		Rectangle = 4,
		Leg = 5,
		Corner = 6,
		ParallelLinePair = 7,
		PairOfParallelLinePairs = 8,
		Line = 9,
		ClosedCurve = 10,
	}
	
	/// <summary>
	/// ShiftInvariant = 0 is the empty combination, so HasFlag(ShiftInvariant) is true for every
	/// value; the other three are the bits 1, 2 and 4, and RotationInvariant | ScaleInvariant is 3.
	/// </summary>
	[Flags]
	public enum GeometricMatchModes
	{
		ShiftInvariant = 0,
		RotationInvariant = 1,
		ScaleInvariant = 2,
		OcclusionInvariant = 4,
	}
	
	/// <summary>
	/// Conservative is 0 here, while SearchStrategy below starts Conservative at 1, so the two
	/// strategy enums can't be cast into each other.
	/// </summary>
	public enum GeometricMatchingSearchStrategy
	{
		Conservative = 0,
		Balanced = 1,
		Aggressive = 2,
	}
	
	/// <summary>
	/// Members are consecutive keys 0 through 25 with no gaps.
	/// </summary>
	public enum GeometricSetupData
	{
		CurveExtractionMode = 0,
		CurveEdgeThreshold = 1,
		CurveEdgeFilter = 2,
		MinimumCurveLength = 3,
		CurveRowSearchStepSize = 4,
		CurveColSearchStepSize = 5,
		CurveMaxEndPointGap = 6,
		ExtractClosedCurves = 7,
		EnableSubpixelCurveExtraction = 8,
		EnableCorrelationScore = 9,
		EnableSubpixelAccuracy = 10,
		SubpixelIterations = 11,
		SubpixelTolerance = 12,
		InitialMatchListLength = 13,
		EnableTargetTemplateCurveScore = 14,
		MinimumMatchSeparationDistance = 15,
		MinimumMatchSeparationAngle = 16,
		MinimumMatchSeparationScale = 17,
		MaximumMatchOverlap = 18,
		EnableCoarseResult = 19,
		EnableCalibrationSupport = 20,
		EnableContrastReversal = 21,
		SearchStrategy = 22,
		RefinementMatchFactor = 23,
		SubpixelMatchFactor = 24,
		MaxRefinementIterations = 25,
	}
	
	public enum ImageFeatureMode
	{
		ColorAndShape = 0,
		Color = 1,
		Shape = 2,
	}
	
	public enum InterpolationMethod
	{
		ZeroOrder = 0,
		Bilinear = 1,
		Quadratic = 2,
		CubicSpline = 3,
		BilinearFixed = 4,
	}
	
	public enum KernelFamily
	{
		Gradient = 0,
		Laplacian = 1,
		Smoothing = 2,
		Gaussian = 3,
	}
	
	public enum LearnMode
	{
		All = 0,
		ShiftInformation = 1,
		RotationInformation = 2,
	}
	
	/// <summary>
	/// Keys fall in two ranges, the LoadDiscrepancy options at 0 to 12 and the Pyramid options from
	/// 100, so value / 100 tells the two groups apart.
	/// </summary>
	public enum LearnSetupOption
	{
		LoadDiscrepancySearchStrategy = 0,
		LoadDiscrepancyInitialStepSize = 1,
		LoadDiscrepancyInitialSampleSize = 2,
		LoadDiscrepancyInitialSampleSizeFactor = 3,
		LoadDiscrepancyInitialAngularAccuracy = 4,
		LoadDiscrepancyFinalSampleSize = 5,
		LoadDiscrepancyFinalSampleSizeFactor = 6,
		LoadDiscrepancyFinalAngularAccuracy = 7,
		LoadDiscrepancySubpixelSampleSize = 8,
		LoadDiscrepancySubpixelSampleSizeFactor = 9,
		LoadDiscrepancyMatchOffsetXPosition = 10,
		LoadDiscrepancyMatchOffsetYPosition = 11,
		LoadDiscrepancyMatchOffsetAngle = 12,
		PyramidSubpixelSampleSize = 100,
		PyramidSubpixelSampleSizeFactor = 101,
		PyramidMatchOffsetXPosition = 102,
		PyramidMatchOffsetYPosition = 103,
		PyramidMatchOffsetAngle = 104,
		PyramidMaxPyramidLevelToStoreData = 105,
	}
	
	public enum LevelType
	{
		Absolute = 0,
		Relative = 1,
	}
	
	public enum LineSeparatorType
	{
		EndOfLineConstant = 0,
		LineFeed = 1,
		CarriageReturn = 2,
	}
	
	/// <summary>
	/// AllLinearAverages = 0xF is 1 | 2 | 4 | 8, the OR of the four direction flags, so it equals
	/// their union.
	/// </summary>
	[Flags]
	public enum LinearAveragesModes
	{
		None = 0,
		ColumnAverages = 1,
		RowAverages = 2,
		RisingDiagonalAverages = 4,
		FallingDiagonalAverages = 8,
		AllLinearAverages = 0xF,
	}
	
	public enum LocalThresholdMethod
	{
		NiBlack = 0,
		BackgroundCorrection = 1,
	}
	
	/// <summary>
	/// Starts at 1, so default(MatchMode), which is 0, names no member.
	/// </summary>
	public enum MatchMode
	{
		ShiftInvariant = 1,
		RotationInvariant = 2,
	}
	
	/// <summary>
	/// Same two-range layout as LearnSetupOption: LoadDiscrepancy options at 0 to 8 and Pyramid
	/// options at 100 to 115.
	/// </summary>
	public enum MatchSetupOption
	{
		LoadDiscrepancyMinimumContrast = 0,
		LoadDiscrepancyEnableSubpixelAccuracy = 1,
		LoadDiscrepancySearchStrategy = 2,
		LoadDiscrepancySubpixelIterations = 3,
		LoadDiscrepancySubpixelTolerance = 4,
		LoadDiscrepancyInitialMatchListLength = 5,
		LoadDiscrepancyMatchListReductionFactor = 6,
		LoadDiscrepancyInitialStepSize = 7,
		LoadDiscrepancyIntermediateAngularAccuracy = 8,
		PyramidMaxPyramidLevel = 100,
		PyramidEnableSpiralSearch = 101,
		PyramidMinimumContrast = 102,
		PyramidEnableSubpixelAccuracy = 103,
		PyramidSubpixelIterations = 104,
		PyramidSubpixelTolerance = 105,
		PyramidInitialMatchListLength = 106,
		PyramidMatchListReductionFactor = 107,
		PyramidIntermediateAngularAccuracy = 108,
		PyramidProcessBorderMatches = 109,
		PyramidFastMatchMode = 110,
		PyramidMinMatchSeparationDistance = 111,
		PyramidMinMatchSeparationAngle = 112,
		PyramidMaxMatchOverlap = 113,
		PyramidMaxCacheSizeInMegabytes = 114,
		PyramidClearCacheOnEveryMatch = 115,
	}
	
	public enum MatchingAlgorithm
	{
		MatchAllAlgorithms = 0,
		MatchLowDiscrepancy = 1,
		MatchGrayValuePyramid = 2,
		MatchGradientPyramid = 3,
	}
	
	public enum MathLookupOperator
	{
		Linear = 0,
		Log = 1,
		Exp = 2,
		Square = 3,
		SquareRoot = 4,
		PowX = 5,
		Pow1X = 6,
	}
	
	/// <summary>
	/// Values are not contiguous: 15, 34, 40, 44, 47, 52, 57 and 67 have no member, so the integer
	/// can't serve as an index into a dense array of measurements.
	/// </summary>
	public enum MeasurementType
	{
		CenterOfMassX = 0,
		CenterOfMassY = 1,
		FirstPixelX = 2,
		FirstPixelY = 3,
		BoundingRectLeft = 4,
		BoundingRectTop = 5,
		BoundingRectRight = 6,
		BoundingRectBottom = 7,
		MaxFeretDiameterStartX = 8,
		MaxFeretDiameterStartY = 9,
		MaxFeretDiameterEndX = 10,
		MaxFeretDiameterEndY = 11,
		MaxHorizontalSegmentLengthLeft = 12,
		MaxHorizontalSegmentLengthRight = 13,
		MaxHorizontalSegmentLengthRow = 14,
		BoundingRectWidth = 16,
		BoundingRectHeight = 17,
		BoundingRectDiagonal = 18,
		Perimeter = 19,
		ConvexHullPerimeter = 20,
		HolesPerimeter = 21,
		MaxFeretDiameter = 22,
		EquivalentEllipseMajorAxis = 23,
		EquivalentEllipseMinorAxis = 24,
		EquivalentEllipseMinorAxisFeret = 25,
		EquivalentRectLongSide = 26,
		EquivalentRectShortSide = 27,
		EquivalentRectDiagonal = 28,
		EquivalentRectShortSideFeret = 29,
		AverageHorizontalSegmentLength = 30,
		AverageVerticalSegmentLength = 31,
		HydraulicRadius = 32,
		WaddelDiskDiameter = 33,
		Area = 35,
		HolesArea = 36,
		ParticleAndHolesArea = 37,
		ConvexHullArea = 38,
		ImageArea = 39,
		NumberOfHoles = 41,
		NumberOfHorizontalSegments = 42,
		NumberOfVerticalSegments = 43,
		Orientation = 45,
		MaxFeretDiameterOrientation = 46,
		AreaByImageArea = 48,
		AreaByParticleAndHolesArea = 49,
		RatioOfEquivalentEllipseAxes = 50,
		RatioOfEquivalentRectSides = 51,
		ElongationFactor = 53,
		CompactnessFactor = 54,
		HeywoodCircularityFactor = 55,
		TypeFactor = 56,
		SumX = 58,
		SumY = 59,
		SumXX = 60,
		SumXY = 61,
		SumYY = 62,
		SumXXX = 63,
		SumXXY = 64,
		SumXYY = 65,
		SumYYY = 66,
		MomentOfInertiaXX = 68,
		MomentOfInertiaXY = 69,
		MomentOfInertiaYY = 70,
		MomentOfInertiaXXX = 71,
		MomentOfInertiaXXY = 72,
		MomentOfInertiaXYY = 73,
		MomentOfInertiaYYY = 74,
		NormalizedMomentOfInertiaXX = 75,
		NormalizedMomentOfInertiaXY = 76,
		NormalizedMomentOfInertiaYY = 77,
		NormalizedMomentOfInertiaXXX = 78,
		NormalizedMomentOfInertiaXXY = 79,
		NormalizedMomentOfInertiaXYY = 80,
		NormalizedMomentOfInertiaYYY = 81,
		HuMoment1 = 82,
		HuMoment2 = 83,
		HuMoment3 = 84,
		HuMoment4 = 85,
		HuMoment5 = 86,
		HuMoment6 = 87,
		HuMoment7 = 88,
	}
	
	public enum MeterNeedleColor
	{
		DarkOnLight = 0,
		LightOnDark = 1,
	}
	
	public enum MorphologyMethod
	{
		AutoMedian = 0,
		Close = 1,
		Dilate = 2,
		Erode = 3,
		Gradient = 4,
		GradientOut = 5,
		GradientIn = 6,
		HitMiss = 7,
		Open = 8,
		PClose = 9,
		POpen = 10,
		Thick = 11,
		Thin = 12,
	}
	
	public enum MorphologyReconstructOperation
	{
		DilateReconstruct = 0,
		ErodeReconstruct = 1,
	}
	
	public enum NearestNeighborMethod
	{
		MinimumMeanDistance = 0,
		KNearestNeighbor = 1,
		NearestPrototype = 2,
	}
	
	public enum NearestNeighborMetric
	{
		Maximum = 0,
		Sum = 1,
		Euclidean = 2,
	}
	
	public enum NormalizationMethod
	{
		None = 0,
		HistogramMatching = 1,
		AverageMatching = 2,
	}
	
	public enum OCRThresholdType
	{
		GlobalThreshold = 0,
		LocalThreshold = 1,
		ColorThreshold = 2,
	}
	
	public enum OcrPredefinedCharacters
	{
		AnyCharacter = 0,
		UserDefinedCharacters = 1,
		Alphabetic = 2,
		AlphaNumeric = 3,
		UppercaseLetters = 4,
		LowercaseLetters = 5,
		DecimalDigits = 6,
		HexadecimalDigits = 7,
		Pattern = 8,
		ForceSpace = 9,
	}
	
	public enum OcrReadMode
	{
		All = 0,
		CharacterSetOnly = 1,
		PropertiesOnly = 2,
	}
	
	public enum OcrReadResolution
	{
		LowResolution = 0,
		MediumResolution = 1,
		HighResolution = 2,
	}
	
	public enum OcrReadStrategy
	{
		Aggressive = 0,
		Conservative = 1,
	}
	
	public enum OcrThresholdMode
	{
		FixedRange = 0,
		ComputedUniform = 1,
		ComputedLinear = 2,
		ComputedNonlinear = 3,
	}
	
	public enum OutlineMethod
	{
		Difference = 0,
		Gradient = 1,
		Prewitt = 2,
		Roberts = 3,
		Sigma = 4,
		Sobel = 5,
	}
	
	public enum ParticleMeasurementsCalibrationMode
	{
		Pixel = 0,
		Calibrated = 1,
		Both = 2,
	}
	
	public enum ParticleType
	{
		Bright = 0,
		Dark = 1,
	}
	
	public enum Pdf417SearchMode
	{
		Multiple = 0,
		Single = 1,
	}
	
	public enum PeakOrValley
	{
		Peaks = 0,
		Valleys = 1,
	}
	
	public enum Plane3D
	{
		Real = 0,
		Imaginary = 1,
		Magnitude = 2,
		Phase = 3,
	}
	
	/// <summary>
	/// Same numbers as DataMatrixCellFilterMode, including AutoDetect = -2 and the unused 7 before
	/// All = 8.
	/// </summary>
	public enum QRCellFilterMode
	{
		AutoDetect = -2,
		Average = 0,
		Median = 1,
		CentralAverage = 2,
		HighAverage = 3,
		LowAverage = 4,
		VeryHighAverage = 5,
		VeryLowAverage = 6,
		All = 8,
	}
	
	public enum QRCellSampleSize
	{
		AutoDetect = -2,
		Size1x1 = 1,
		Size2x2 = 2,
		Size3x3 = 3,
		Size4x4 = 4,
		Size5x5 = 5,
		Size6x6 = 6,
		Size7x7 = 7,
	}
	
	public enum QRDemodulationMode
	{
		AutoDetect = -2,
		Histogram = 0,
		LocalContrast = 1,
		Combined = 2,
		All = 3,
	}
	
	/// <summary>
	/// Each value equals the side length in its name, so (int)Size25x25 is 25, and AutoDetect is 0
	/// here rather than -2. Sizes step by 2 from 11 to 17 and by 4 from 21 to 177, as 21 + 4 × 39 =
	/// 177.
	/// </summary>
	public enum QRDimension
	{
		AutoDetect = 0,
		Size11x11 = 11,
		Size13x13 = 13,
		Size15x15 = 15,
		Size17x17 = 17,
		Size21x21 = 21,
		Size25x25 = 25,
		Size29x29 = 29,
		Size33x33 = 33,
		Size37x37 = 37,
		Size41x41 = 41,
		Size45x45 = 45,
		Size49x49 = 49,
		Size53x53 = 53,
		Size57x57 = 57,
		Size61x61 = 61,
		Size65x65 = 65,
		Size69x69 = 69,
		Size73x73 = 73,
		Size77x77 = 77,
		Size81x81 = 81,
		Size85x85 = 85,
		Size89x89 = 89,
		Size93x93 = 93,
		Size97x97 = 97,
		Size101x101 = 101,
		Size105x105 = 105,
		Size109x109 = 109,
		Size113x113 = 113,
		Size117x117 = 117,
		Size121x121 = 121,
		Size125x125 = 125,
		Size129x129 = 129,
		Size133x133 = 133,
		Size137x137 = 137,
		Size141x141 = 141,
		Size145x145 = 145,
		Size149x149 = 149,
		Size153x153 = 153,
		Size157x157 = 157,
		Size161x161 = 161,
		Size165x165 = 165,
		Size169x169 = 169,
		Size173x173 = 173,
		Size177x177 = 177,
	}
	
	public enum QRMirrorMode
	{
		AutoDetect = -2,
		Normal = 0,
		Mirrored = 1,
	}
	
	/// <summary>
	/// AutoDetect is 0 here, so the three models are numbered 1 to 3.
	/// </summary>
	public enum QRModelType
	{
		AutoDetect = 0,
		Micro = 1,
		Model1 = 2,
		Model2 = 3,
	}
	
	/// <summary>
	/// Same numbers as DataMatrixPolarity: -2 auto, 0 dark on light, 1 light on dark.
	/// </summary>
	public enum QRPolarity
	{
		AutoDetect = -2,
		BlackOnWhite = 0,
		WhiteOnBlack = 1,
	}
	
	/// <summary>
	/// Numbered like DataMatrixRotationMode, with Unlimited at 0 and the fixed angles at 1 to 4.
	/// </summary>
	public enum QRRotationMode
	{
		Unlimited = 0,
		Degrees0 = 1,
		Degrees90 = 2,
		Degrees180 = 3,
		Degrees270 = 4,
	}
	
	public enum QRStreamMode
	{
		Numeric = 0,
		Alphanumeric = 1,
		RawByte = 2,
		Ean128Token = 3,
		Ean128Data = 4,
		Eci = 5,
		Kanji = 6,
	}
	
	public enum RadialCoefficients
	{
		CoeffK1 = 0,
		CoeffK1K2K3 = 1,
		CoeffK1K2K3K4K5 = 2,
	}
	
	public enum RakeDirection
	{
		LeftToRight = 0,
		RightToLeft = 1,
		TopToBottom = 2,
		BottomToTop = 3,
	}
	
	/// <summary>
	/// Numbered in the same order as EdgeProcess: 0 first, 1 first and last, 2 all, 3 best.
	/// </summary>
	public enum RakeProcessType
	{
		GetFirstEdges = 0,
		GetFirstAndLastEdges = 1,
		GetAllEdges = 2,
		GetBestEdges = 3,
	}
	
	public enum RangeType
	{
		InsideRange = 0,
		OutsideRange = 1,
	}
	
	public enum ReadClassifierFileMode
	{
		All = 0,
		Samples = 1,
		Properties = 2,
	}
	
	public enum RectangleOrientation
	{
		BaseInside = 0,
		BaseOutside = 1,
	}
	
	public enum RegistrationMethod
	{
		None = 0,
		Perspective = 1,
	}
	
	/// <summary>
	/// Same numbers and order as RakeDirection.
	/// </summary>
	public enum SearchDirection
	{
		LeftToRight = 0,
		RightToLeft = 1,
		TopToBottom = 2,
		BottomToTop = 3,
	}
	
	/// <summary>
	/// Starts at 1, so default(SearchStrategy), which is 0, names no member.
	/// </summary>
	public enum SearchStrategy
	{
		Conservative = 1,
		Balanced = 2,
		Aggressive = 3,
		VeryAggressive = 4,
	}
	
	public enum SegmentationDistanceLevel
	{
		Conservative = 0,
		Aggressive = 1,
	}
	
	public enum SettingType
	{
		RotationAngle = 0,
		Scale = 1,
		Occlusion = 2,
	}
	
	public enum SizeToKeep
	{
		KeepLarge = 0,
		KeepSmall = 1,
	}
	
	public enum SkeletonMethod
	{
		L = 0,
		M = 1,
		Inverse = 2,
	}
	
	public enum SpokeDirection
	{
		OutsideToInside = 0,
		InsideToOutside = 1,
	}
	
	public enum StraightEdgeSearchMode
	{
		FirstRakeEdges = 0,
		BestRakeEdges = 1,
		BestHoughLine = 2,
		FirstProjectionEdge = 3,
		BestProjectionEdge = 4,
	}
	
	public enum StructuringElementShape
	{
		Square = 0,
		Hexagon = 1,
	}
	
	/// <summary>
	/// A value n names a step of 1/(n + 1), so OneFourth = 3 gives 1/4 and OneTwelfth = 11 gives
	/// 1/12, while None = 0 stands apart.
	/// </summary>
	public enum SubPixelAccuracy
	{
		None = 0,
		OneHalf = 1,
		OneThird = 2,
		OneFourth = 3,
		OneFifth = 4,
		OneSixth = 5,
		OneSeventh = 6,
		OneEighth = 7,
		OneNinth = 8,
		OneTenth = 9,
		OneEleventh = 10,
		OneTwelfth = 11,
	}
	
	public enum SymmetryOperation
	{
		Horizontal = 0,
		Vertical = 1,
		Central = 2,
		DiagonalLeftToRight = 3,
		DiagonalRightToLeft = 4,
	}
	
	public enum ThresholdMethod
	{
		Clustering = 0,
		Entropy = 1,
		Metric = 2,
		Moments = 3,
		InterclassVariance = 4,
	}
	
	public enum ThresholdType
	{
		Manual = 0,
		Auto = 1,
		Local = 2,
	}
	
	public enum TruncateMode
	{
		Low = 0,
		High = 1,
	}
	
	/// <summary>
	/// Members run 0 to 39 grouped by family, with Bior5_5 = 38 and Bior6_8 = 39 placed after the
	/// Sym family rather than beside the other Bior members.
	/// </summary>
	public enum WaveletType
	{
		DB02 = 0,
		DB03 = 1,
		DB04 = 2,
		DB05 = 3,
		DB06 = 4,
		DB07 = 5,
		DB08 = 6,
		DB09 = 7,
		DB10 = 8,
		DB11 = 9,
		DB12 = 10,
		DB13 = 11,
		DB14 = 12,
		Haar = 13,
		Bior1_3 = 14,
		Bior1_5 = 15,
		Bior2_2 = 16,
		Bior2_4 = 17,
		Bior2_6 = 18,
		Bior2_8 = 19,
		Bior3_1 = 20,
		Bior3_3 = 21,
		Bior3_5 = 22,
		Bior3_7 = 23,
		Bior3_9 = 24,
		Bior4_4 = 25,
		Coif1 = 26,
		Coif2 = 27,
		Coif3 = 28,
		Coif4 = 29,
		Coif5 = 30,
		Sym2 = 31,
		Sym3 = 32,
		Sym4 = 33,
		Sym5 = 34,
		Sym6 = 35,
		Sym7 = 36,
		Sym8 = 37,
		Bior5_5 = 38,
		Bior6_8 = 39,
	}
	
	public enum WriteClassifierFileMode
	{
		All = 0,
		ClassifyOnly = 1,
	}
}
