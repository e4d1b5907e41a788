using System;
using System.Collections.ObjectModel;
using System.Globalization;
using NationalInstruments.Vision.Internal;
namespace NationalInstruments.Vision.Analysis {
  /// <summary>Defines the advanced matching options for the Geometric Matching tool that uses the edge-based matching algorithm.</summary>
  /// <remarks>Use the IAlgorithmGeometricMatchPattern2.Learn? methods to customize the advanced matching options used for Geometric Matching.</remarks>
  [Serializable]
  public sealed class MatchGeometricPatternEdgeBasedAdvancedOptions : IEquatable<MatchGeometricPatternEdgeBasedAdvancedOptions> {
  #region Private Fields

    private uint _subpixelIterations;
    private double _subpixelTolerance;
    private uint _initialMatchListLength;
    private bool _targetTemplateCurveScore;
    private bool _correlationScore;
    private double _minMatchSeparationDistance;
    private double _minMatchSeparationAngle;
    private double _minMatchSeparationScale;
    private double _maxMatchOverlap;
    private bool _coarseResult;
    private bool _enableCalibrationSupport;
    private ContrastMode _contrastMode;
    private GeometricMatchingSearchStrategy _matchStrategy;

    private uint _refineMatchFactor;
    private uint _subpixelMatchFactor;

  #endregion
  #region Constructor

    #region MatchGeometricPatternEdgeBasedAdvancedOptions

    /// <include file='..\common.xmldoc' path='doc/class[@name="Constructor"]/*' />
    public MatchGeometricPatternEdgeBasedAdvancedOptions() : this(ContrastMode.Original, GeometricMatchingSearchStrategy.Balanced) { }

    #endregion
    #region MatchGeometricPatternEdgeBasedAdvancedOptions(ContrastMode contrastMode)

    /// <include file='..\common.xmldoc' path='doc/class[@name="ContrastModeConstructor"]/*' />
    public MatchGeometricPatternEdgeBasedAdvancedOptions(ContrastMode contrastMode) : this(contrastMode, GeometricMatchingSearchStrategy.Balanced) {}

    #endregion
    #region MatchGeometricPatternEdgeBasedAdvancedOptions(ContrastMode contrastMode, GeometricMatchingSearchStrategy matchStrategy)

    /// <include file='..\common.xmldoc' path='doc/constructor[@name="ContrastModeConstructor"]/*' />
    /// <param name="matchStrategy">The search strategy passed to IMAQ when searching for the expected patterns in an image.</param>
    public MatchGeometricPatternEdgeBasedAdvancedOptions(ContrastMode contrastMode, GeometricMatchingSearchStrategy matchStrategy) {  
      // Defaults used by every constructor: 20 subpixel iterations, 200 initial matches,
      // separation limits of 20 pixels, 10 degrees and 10 percent, and 80 percent overlap. Equals
      // and GetHashCode read these fields, so changing a default changes which fresh instances
      // compare equal to stored ones.
      _subpixelIterations = 20;
      // A tolerance of 0.0 means iteration runs until the iteration limit is hit or no further
      // improvement is seen.
      _subpixelTolerance = 0.0;
      _initialMatchListLength = 200;
      _targetTemplateCurveScore = false;
      _correlationScore = true;
      _minMatchSeparationDistance = 20.0;
      _minMatchSeparationAngle = 10.0;
      _minMatchSeparationScale = 10.0;
      _maxMatchOverlap = 80.0;
      _coarseResult = false;
      _enableCalibrationSupport = true;
      _contrastMode = contrastMode;
      _matchStrategy = matchStrategy;
      // Zero for both factors is the value every new instance starts with.
      _refineMatchFactor = 0;
      _subpixelMatchFactor = 0;
    }

    #endregion

  #endregion
  #region Public Properties

    #region SubpixelIterations

    /// <summary>Defines the accuracy of the final match location.</summary>
    /// <remarks>
    /// Use the SubpixelIterations property to refine the match location to an accuracy on the order of 
    /// hundredths of a pixel when using the geometric matching tool with edge-based matching. The 
    /// maximum amount of iterations used for improving the match accuracy is defined by SubpixelIterations. 
    /// On each iteration of the subpixel matching algorithm, the measured new location becomes the input 
    /// and is optimized. This final step of sub-pixel matching stops when the required 
    /// accuracy is obtained or when the number of iterations exceeds SubpixelIterations. This 
    /// value should be at least twice the SubpixelMatchFactor.
    /// 
    /// The default SubpixelIterations is 20.
    /// </remarks>
    [CLSCompliant(false)]
    public uint SubpixelIterations {
      // Returns the stored value unchanged; no clamping is done on read or write.
      get {
        return _subpixelIterations;
      }
      set {
        _subpixelIterations = value;
      }
    }

    #endregion
    #region SubpixelTolerance

    /// <summary>Defines the termination criteria for subpixel convergence when using edge-based matching.</summary>
    /// <remarks>
    ///  The subpixel matching iteration terminates when this accuracy is reached or 
    ///  when the number of iterations exceeds the SubpixelIterations property. A SubpixelTolerance 
    /// of 0.0 forces iterations until the number of iterations exceeds the 
    /// SubpixelIterations property or there are no further improvements in the 
    /// score and the distortions.
    /// </remarks>
    public double SubpixelTolerance {
      get {
        return _subpixelTolerance;
      }
      set {
        _subpixelTolerance = value;
      }
    }

    #endregion
    #region InitialMatchListLength

    /// <summary>Defines the number of potential edge-based matches to process.</summary>
    /// <remarks>
    /// Use the InitialMatchListLength property to specify the initial matches that the coarse 
    /// pass algorithm passes on to the refinement passes. Increasing this value 
    /// increases the possibility of finding a correct match. However, there is a 
    /// trade-off between recognition accuracy and speed. A greater value can slow the 
    /// search but will increase the detection reliability. A smaller value speeds 
    /// the search at the risk of no matches being found. Use this property to achieve 
    /// a trade-off between speed and detection reliability. The default 
    /// InitialMatchListLength is 200.
    /// </remarks>
    [CLSCompliant(false)]
    public uint InitialMatchListLength {
      // Unsigned, so a negative list length cannot be stored; zero is accepted as is.
      get {
        return _initialMatchListLength;
      }
      set {
        _initialMatchListLength = value;
      }
    }

    #endregion
    #region TargetTemplateCurveScore

    /// <summary>Specifies how curve score is calculated in building a match score.</summary>
    /// <remarks>
    /// Use the TargetTemplateCurveScore property to specify whether curve score is calculated using curves 
    /// in the target image (value is true), or in the template image (value is false) when 
    /// calculating a match score. If the Mode is GeometricMatchModes.ShiftInvariant or 
    /// GeometricMatchModes.NoRotation, this property is ignored and curve score is calculated using curves in 
    /// the template image.
    /// 
    /// The default of TargetTemplateCurveScore is false.
    /// </remarks>
    public bool TargetTemplateCurveScore {
      get {
        return _targetTemplateCurveScore;
      }
      set {
        _targetTemplateCurveScore = value;
      }
    }

    #endregion
    #region CorrelationScore

    /// <summary>Specifies the match score calculation method.</summary>
    /// <remarks>
    ///  Use the CorrelationScore property to choose between a mathematical correlation between 
    ///  the template and the target image (true) or to consider a target image curve 
    ///  valid only if its corresponding template pixel location has an edge gradient 
    ///  value of 255 (false).
    /// 
    ///  The default of CorrelationScore is true.
    /// </remarks>
    public bool CorrelationScore {
      get {
        return _correlationScore;
      }
      set {
        _correlationScore = value;
      }
    }

    #endregion
    #region MinimumMatchSeparationDistance

    /// <summary>Defines the minimum distance between match results for qualifying as part of the match results.</summary>
    /// <remarks>
    /// Use the MinimumMatchSeparationDistance property to specify the minimum distance, in pixels, 
    /// between a match and other existing matches to qualify as an additional 
    /// match. This property ensures that matches are distinct from one another and 
    /// blocks multiple match results at different locations from corresponding to 
    /// a single pattern. A distance of 0.0 means the overlap is not considered.
    /// 
    /// The default MinimumMatchSeparationDistance is 20.0.
    /// </remarks>
    public double MinimumMatchSeparationDistance {
      // Pixels. Zero turns the distance test off.
      get {
        return _minMatchSeparationDistance;
      }
      set {
        _minMatchSeparationDistance = value;
      }
    }

    #endregion
    #region MinimumMatchSeparationAngle

    /// <summary>Defines the minimum angle between match results for qualifying as part of the match results.</summary>
    /// <remarks>
    /// Use the MinimumMatchSeparationAngle property to specify the minimum angle, in degrees, 
    /// between a match and other existing matches to qualify as an additional 
    /// match CurveDetection or Advanced Edge-Based Geometric Matching application mode. This property ensures 
    /// that matches are distinct from one another and blocks multiple match results at 
    /// different angular positions from corresponding to a single pattern. An angular position 
    /// of 0.0 means angles are not considered for overlap.
    /// 
    /// The default MinimumMatchSeparationAngle is 10.0.
    /// </remarks>
    public double MinimumMatchSeparationAngle {
      // Degrees. Zero turns the angle test off.
      get {
        return _minMatchSeparationAngle;
      }
      set {
        _minMatchSeparationAngle = value;
      }
    }

    #endregion
    #region MinimumMatchSeparationScale

    /// <summary>Defines the minimum scale between match results for qualifying as part of the match results.</summary>
    /// <remarks>
    /// Use the MinimumMatchSeparationScale property to specify the minimum scale, as a percentage 
    /// of pattern size, between a match and other existing matches to qualify as an additional 
    /// match. This property ensures that matches are distinct from one another and 
    /// blocks multiple match results at different scaled positions from corresponding to 
    /// a single pattern. A scale of 0.0 means overlap is not considered.
    /// 
    /// The default MinimumMatchSeparationScale is 10.0.
    /// </remarks>
    public double MinimumMatchSeparationScale {
      // Percent of pattern size. Zero turns the scale test off.
      get {
        return _minMatchSeparationScale;
      }
      set {
        _minMatchSeparationScale = value;
      }
    }

    #endregion
    #region MaximumMatchOverlap

    /// <summary>Defines the maximum overlap between two match results for qualifying as part of the match results.</summary>
    /// <remarks>
    ///  Use the MaximumMatchOverlap property to specify the maximum overlap factor, as a percentage 
    ///  of pattern size, between a match and other existing matches to qualify as an 
    ///  additional match. This property ensures that matches are distinct from 
    ///  one another and blocks multiple match results at the same location from 
    ///  corresponding to a single pattern. An overlap factor of 100.0 means overlap is not considered
    ///  for matching.
    ///  
    ///  The default MaximumMatchOverlap is 80.0.
    /// </remarks>
    public double MaximumMatchOverlap {
      // Percent of pattern size. 100.0 turns the overlap test off, while the 80.0 default rejects
      // a match that covers more than 80 percent of an existing one.
      get {
        return _maxMatchOverlap;
      }
      set {
        _maxMatchOverlap = value;
      }
    }

    #endregion
    #region CoarseResult

    /// <summary>Specifies if matching<see cref="Algorithms.MatchGeometricPattern">Algorithms.MatchGeometricPattern</see> is to use a coarse result.</summary>
    /// <remarks>
    /// Use the CoarseResult property to specify whether to use a coarse result (true) or a refined result (false) 
    /// produced by the coarse pass algorithm. By always using a coarse result, you can 
    /// improve the speed at the expense of accuracy.
    /// 
    /// The default of CoarseResult is false.
    /// </remarks>
    public bool CoarseResult {
      get {
        return _coarseResult;
      }
      set {
        _coarseResult = value;
      }
    }

    #endregion
    #region EnableCalibrationSupport

    /// <summary>Specifies whether the algorithm uses the calibration data for the image under inspection when you learn a pattern.</summary>
    /// <remarks>
    /// If set to false, the algorithm does not use the calibration data for the image under inspection 
    /// when you learn a pattern. automatically uses the calibration data for the image 
    /// under inspection when you learn a pattern. During the search phase, the matching algorithm 
    /// does use the calibration data for the target image that an application passes 
    /// to the search algorithm.

    /// When the algorithm builds a calibration-sensitive model, both the template image 
    /// used to learn the pattern and the target image on which an application applies 
    /// the matching algorithm must have each have a valid 
    /// <see cref="CalibrationInfo">CalibrationInfo</see> 
    /// with respect to prespective or Distortion parameters. 
    /// If one or both of the inputs does not have valid calibration information or the image size of the given transform is different 
    /// from the image size of the expected transform, the matching algorithm displays the error ArgumentException: "Template image and inspection image must have the same image size." 
    /// You get a similar error when executing two-pass matching (<see cref="TwoPassPatternMatching">TwoPassPatternMatching</see>)
    /// and you disable calibration support in the learning phase but you maintain calibration data when calling the search phase 
    /// with inspection image (<see cref="Algorithms.MatchGeometricPattern.Search(ImageU,double,MatchGeometricPatternEdgeBasedOptions,out System.TimeSpan)">Algorithms.MatchGeometricPattern.Search</see>).
    /// In two-pass matching, if you maintain calibration data in the search phase and not in the learning phase, 
    /// the algorithm expects the pattern to be a uncalibrated image. One way to create an uncalibrated image 
    /// from an existing calibrated image is to first dispose the calibration data (<see cref="CalibrationInfo.Dispose">CalibrationInfo.Dispose</see>) 
    /// or remove the calibration data (<see cref="Algorithms.UtilityImageCalibration.RemoveCalibration">Algorithms.UtilityImageCalibration.RemoveCalibration</see>). 
    /// Then, set the image under inspection using the <see cref="ImageU.Dispose(NationalInstruments.Vision.Image)">ImageU.Dispose</see> method.
    /// </remarks>
    public bool EnableCalibrationSupport {
      // True by default, so calibration data is used when learning unless turned off.
      get {
        return _enableCalibrationSupport;
      }
      set {
        _enableCalibrationSupport = value;
      }
    }

    #endregion
    #region ContrastMode

    /// <summary>Specifies if the training image supports both light objects on a dark background and dark objects on a light background.</summary>
    /// <remarks>The default of ContrastMode is ContrastMode.Original.</remarks>
    public ContrastMode ContrastMode {
      get {
        return _contrastMode;
      }
      set {
        _contrastMode = value;
      }
    }

    #endregion
    #region MatchStrategy

    /// <summary>
    /// Set from the constructor argument; Balanced when the parameterless or contrast-only
    /// constructor is used.
    /// </summary>
    public GeometricMatchingSearchStrategy MatchStrategy {
      get {
        return _matchStrategy;
      }
      set {
        _matchStrategy = value;
      }
    }

    #endregion
    #region RefineMatchFactor

    /// <summary>
    /// Unsigned, so it is not CLS compliant; no range check is made here.
    /// </summary>
    [CLSCompliant(false)]
    public uint RefineMatchFactor {
      get {
        return _refineMatchFactor;
      }
      set {
        _refineMatchFactor = value;
      }
    }

    #endregion
    #region SubpixelMatchFactor

    /// <summary>
    /// The SubpixelIterations remarks ask for at least twice this value, but neither setter
    /// enforces that. For example, a factor of 15 calls for 30 or more iterations.
    /// </summary>
    [CLSCompliant(false)]
    public uint SubpixelMatchFactor {
      get {
        return _subpixelMatchFactor;
      }
      set {
        _subpixelMatchFactor = value;
      }
    }

    #endregion
        
  #endregion
  #region Base class overrides

    #region Equals

    public bool Equals(MatchGeometricPatternEdgeBasedAdvancedOptions other) {
      // Every field takes part, so two option sets are equal only when every setting matches
      // exactly. Doubles are compared with ==, so a setting holding NaN makes the object unequal
      // even to itself.
      return other != null &&
             _subpixelIterations == other._subpixelIterations &&
             _subpixelTolerance == other._subpixelTolerance &&
             _initialMatchListLength == other._initialMatchListLength &&
             _targetTemplateCurveScore == other._targetTemplateCurveScore &&
             _correlationScore == other._correlationScore &&
             _minMatchSeparationDistance == other._minMatchSeparationDistance &&
             _minMatchSeparationAngle == other._minMatchSeparationAngle &&
             _minMatchSeparationScale == other._minMatchSeparationScale &&
             _maxMatchOverlap == other._maxMatchOverlap &&
             _coarseResult == other._coarseResult &&
             _enableCalibrationSupport == other._enableCalibrationSupport &&
             _contrastMode == other._contrastMode &&
             _matchStrategy == other._matchStrategy &&
             _refineMatchFactor == other._refineMatchFactor &&
             _subpixelMatchFactor == other._subpixelMatchFactor;
    }

    /// <summary>Compares two objects for equality.</summary>
    /// <include file='Analysis/PatternMatching/common.xmldoc' path='doc/method[@name="Equals"]/*' />
    public override bool Equals(object obj) {
      if (obj == null) {
        return false;
      }

      // The exact-type test sits before the cast, so the cast below never throws. The class is
      // sealed, so this test and "is" give the same answer.
      if (obj.GetType() != typeof(MatchGeometricPatternEdgeBasedAdvancedOptions)) {
        return false;
      }

      MatchGeometricPatternEdgeBasedAdvancedOptions other = (MatchGeometricPatternEdgeBasedAdvancedOptions) obj;
      return Equals(other);
    }

    #endregion
    #region GetHashCode

    /// <summary>Gets the hash code for this MatchGeometricPatternEdgeBasedAdvancedOptions.</summary>
    public override int GetHashCode() {
      // Combines the same fields that Equals compares, so equal option sets always hash alike.
      // With XOR, two bool fields that are both true cancel out (1 ^ 1 = 0), just as when both are
      // false, so such sets collide without being equal.
      return _subpixelIterations.GetHashCode() ^
             _subpixelTolerance.GetHashCode() ^
             _initialMatchListLength.GetHashCode() ^
             _targetTemplateCurveScore.GetHashCode() ^
             _correlationScore.GetHashCode() ^
             _minMatchSeparationDistance.GetHashCode() ^
             _minMatchSeparationAngle.GetHashCode() ^
             _minMatchSeparationScale.GetHashCode() ^
             _maxMatchOverlap.GetHashCode() ^
             _coarseResult.GetHashCode() ^
             _enableCalibrationSupport.GetHashCode() ^
             _contrastMode.GetHashCode() ^
             _matchStrategy.GetHashCode() ^
             _refineMatchFactor.GetHashCode() ^
             _subpixelMatchFactor.GetHashCode();
    }

    #endregion
    #region ToString

    /// <summary>Returns a String that represents the current MatchGeometricPatternEdgeBasedAdvancedOptions.</summary>
    /// <include file='Analysis/Common/common.xmldoc' path='doc/method[@name="ToString"]/*' />
    public override string ToString() {
      // Only the search strategy is shown. Two sets with the same text here may still differ in
      // every other setting, so this string is not a key.
      return "MatchGeometricPatternEdgeBasedAdvancedOptions: MatchStrategy=" + _matchStrategy;
    }

    #endregion

  #endregion
  }

  /// <summary>Defines the template matching options for the feature-based matching algorithm used for feature-based matching.</summary>
  /// <remarks>Use the IAlgorithmGeometricMatchPattern2.Learn? methods to customize the matching options used for geometric matching.</remarks>
  [Serializable]
  public sealed class MatchGeometricPatternFeatureBasedOptions : IEquatable<MatchGeometricPatternFeatureBasedOptions> {
  #region Private Fields

    private MatchGeometricPatternFeatureBasedAdvancedOptions _advanced;
    private GeometricMatchModes _mode;
    private bool _subpixelAccuracy;
    private Collection<Range> _rotationAngleRanges;
    private Range _scaleRange;
    private Range _occlusionRange;
    private int _numMatchesRequested;
    private double _minMatchScore;

  #endregion
  #region Constructor

    #region MatchGeometricPatternFeatureBasedOptions()

    /// <include file='..\common.xmldoc' path='doc/class[@name="Constructor"]/*' />
    public MatchGeometricPatternFeatureBasedOptions() : this(GeometricMatchModes.ShiftInvariant, 1) {}

    #endregion
    #region MatchGeometricPatternFeatureBasedOptions(GeometricMatchModes mode)

    /// <include file='..\common.xmldoc' path='doc/class[@name="ModeConstructor"]/*' />
    public MatchGeometricPatternFeatureBasedOptions(GeometricMatchModes mode) : this(mode, 1) {}

    #endregion
    #region MatchGeometricPatternFeatureBasedOptions(GeometricMatchModes mode, int numberOfMatchesRequested)

    /// <include file='..\common.xmldoc' path='doc/constructor[@name="ModeConstructor"]/*' />
    /// <param name="numberOfMatchesRequested">The maximum number of matches this algorithm is to find.</param>
    public MatchGeometricPatternFeatureBasedOptions(GeometricMatchModes mode, int numberOfMatchesRequested) {
      // Each options object gets its own advanced options instance, so changing one object's
      // Advanced settings does not touch another that was built separately.
      _advanced = new MatchGeometricPatternFeatureBasedAdvancedOptions();
      _mode = mode;
      _subpixelAccuracy = false;
      // Starts empty. The property has no setter, so callers fill this same instance and it is
      // never null.
      _rotationAngleRanges = new Collection<Range>();
      // The default scale range of 90 to 110 percent lets a match be up to 10 percent smaller or
      // larger than the learned pattern.
      _scaleRange = new Range(90.0, 110.0);
      // The default occlusion range of 0 to 25 percent allows a match with up to a quarter of the
      // pattern hidden.
      _occlusionRange = new Range(0.0, 25.0);
      // Not checked here; zero or a negative count is stored as given.
      _numMatchesRequested = numberOfMatchesRequested;
      // On the 0 to 1000 score scale, 800 keeps only matches scoring at least 80 percent.
      _minMatchScore = 800.0;
    }

    #endregion

  #endregion
  #region Public Properties

    #region RotationAngleRanges

    /// <summary>Defines the search rotation angle range for learning feature-based pattern matching templates.</summary>
    /// <remarks>
    ///  You should specify a range for which a pattern, at most, is rotated from its 
    ///  reference position. The units are degrees. Use RotationAngleRanges 
    ///  to improve performance and reduce the possibility of finding false matches if 
    ///  you know the angle range within which the object lies.
    /// </remarks>
    public Collection<Range> RotationAngleRanges {
      // Returns the live collection, so ranges added through this getter change equality and the
      // hash count at once.
      get {
        return _rotationAngleRanges;
      }
    }

    #endregion
    #region ScaleRange

    /// <summary>Defines the minimum and maximum sizes of the pattern expressed as a percentage of its learned size.</summary>
    /// <remarks>
    ///  This value is 100.0 for searching patterns within the size they were at 
    ///  learn time. For example, a value of 90.0 indicates a pattern 90 percent of the 
    ///  size at learn time. The default is a range of 90.0 to 110.0.
    /// </remarks>
    public Range ScaleRange {
      get {
        return _scaleRange;
      }
      set {
        // Null is rejected so that Equals and GetHashCode can call into this field without a null
        // test.
        if (value == null) {
          throw new ArgumentNullException("value");
        }
        _scaleRange = value;
      }
    }

    #endregion
    #region OcclusionRange

    /// <summary>Defines the approximate ratio of the pattern that must be visible in order for a match to be found.</summary>
    /// <remarks>The expected value of the OcclusionRange property is a number between 0.0 and 100.0. Setting OcclusionRange to 0 searches for matches in which the full pattern template is present in the inspection image. Values that you will use in a practical situation are values less than 25%</remarks>
    public Range OcclusionRange {
      get {
        return _occlusionRange;
      }
      set {
        // Null is rejected for the same reason as ScaleRange: the equality and hash code call this
        // field directly.
        if (value == null) {
          throw new ArgumentNullException("value");
        }
        _occlusionRange = value;
      }
    }

    #endregion
    #region MinimumMatchScore

    /// <summary>Defines the lowest acceptable match score.</summary>
    /// <remarks>This value ranges between 0 and 1000. MinimumMatchScore is used to reject marginal matches.</remarks>
    public double MinimumMatchScore {
      get {
        return _minMatchScore;
      }
      // No range check; the 0 to 1000 scale is not enforced here.
      set {
        _minMatchScore = value;
      }
    }

    #endregion
    #region NumberOfMatchesRequested

    /// <summary>Defines the maximum number of matches that the Feature Extraction Based Geometric Matching algorithm searches for.</summary>
    /// <remarks>
    /// GeometricMatchModes.FromLearn, GeometricMatchModes.NoRotation, or 
    /// GeometricMatchModes.NoSkew modes, the algorithm verifies that a match 
    /// found for a pattern at a certain scale is at that said scale.
    /// </remarks>
    public int NumberOfMatchesRequested {
      get {
        return _numMatchesRequested;
      }
      set {
        _numMatchesRequested = value;
      }
    }

    #endregion
    #region SubpixelAccuracy

    /// <summary>Specifies whether to find matches to subpixel accuracy.</summary>
    public bool SubpixelAccuracy {
      get {
        return _subpixelAccuracy;
      }
      set {
        _subpixelAccuracy = value;
      }
    }

    #endregion
    #region Mode

    /// <summary>Defines the mode to use for geometric matching with feature-based matching.</summary>
    [CLSCompliant(false)]
    public GeometricMatchModes Mode {
       get {
         return _mode;
       }
       set {
         _mode = value;
       }
    }
    #endregion
    #region Advanced

    /// <summary>Defines the advanced geometric matching options for the feature-based matching algorithm.</summary>
    /// <remarks>Use the Advanced property to customize the advanced options of the Geometric Matching tool.</remarks>
    public MatchGeometricPatternFeatureBasedAdvancedOptions Advanced {
      get {
        return _advanced;
      }
      set {
        // A null here would make GetHashCode throw, because it calls _advanced.GetHashCode
        // directly.
        if (value == null) {
          throw new ArgumentNullException("value");
        }
        _advanced = value;
      }
    }

    #endregion
        
  #endregion

  #region Base class overrides
    #region Equals

    public bool Equals(MatchGeometricPatternFeatureBasedOptions other) {
      // Object.Equals is used for the advanced options, so two nulls would also count as equal,
      // though the setter never lets null in. The ranges are compared by their own Equals, which
      // the setters keep non-null.
      return other != null && Object.Equals(_advanced, other._advanced) &&
             _mode == other._mode &&
             _subpixelAccuracy == other._subpixelAccuracy &&
             Utilities.CollectionsEqual(_rotationAngleRanges, other._rotationAngleRanges) &&
             _scaleRange.Equals(other._scaleRange) &&
             _occlusionRange.Equals(other._occlusionRange) &&
             _numMatchesRequested == other._numMatchesRequested &&
             _minMatchScore == other._minMatchScore;
    }

    /// <summary>Compares two objects for equality.</summary>
    /// <include file='Analysis/PatternMatching/common.xmldoc' path='doc/method[@name="Equals"]/*' />
    public override bool Equals(object obj) {
      if (obj == null) {
        return false;
      }

      // Exact-type test; the class is sealed, so no subclass can reach this point.
      if (obj.GetType() != typeof(MatchGeometricPatternFeatureBasedOptions)) {
        return false;
      }

      MatchGeometricPatternFeatureBasedOptions other = (MatchGeometricPatternFeatureBasedOptions) obj;
      return Equals(other);
    }

    #endregion
    #region GetHashCode

    /// <summary>Gets the hash code for this MatchGeometricPatternFeatureBasedOptions.</summary>
    public override int GetHashCode() {
      // Only the count of rotation ranges is hashed, not their contents. Sets that differ only in
      // range values therefore share a hash, which is allowed since Equals still tells them apart;
      // equal sets always have equal counts.
      return _advanced.GetHashCode() ^
             _mode.GetHashCode() ^
             _subpixelAccuracy.GetHashCode() ^
             _rotationAngleRanges.Count.GetHashCode() ^
             _scaleRange.GetHashCode() ^
             _occlusionRange.GetHashCode() ^
             _numMatchesRequested.GetHashCode() ^
             _minMatchScore.GetHashCode();
    }

    #endregion
    #region ToString

    /// <summary>Returns a String that represents the current MatchGeometricPatternFeatureBasedOptions.</summary>
    /// <include file='Analysis/Common/common.xmldoc' path='doc/method[@name="ToString"]/*' />
    public override string ToString() {
      // Shows only mode and match count. The count is formatted with the current culture, so the
      // text can differ between machines and should not be parsed back.
      return "MatchGeometricPatternFeatureBasedOptions: " + 
             "Mode=" + _mode.ToString() + ", " + 
             "NumberOfMatchesRequested=" + _numMatchesRequested.ToString(CultureInfo.CurrentCulture);
    }

    #endregion
  #endregion
  }
  
  /// <summary>Defines the template matching options for the edge-based matching algorithm used for edge-based matching.</summary>
  /// <remarks>Use the IAlgorithmGeometricMatchPattern2.Learn? methods to customize the matching options used for geometric matching.</remarks>
  [Serializable]
  public sealed class MatchGeometricPatternEdgeBasedOptions : IEquatable<MatchGeometricPatternEdgeBasedOptions> {
  #region Private Fields

    private MatchGeometricPatternEdgeBasedAdvancedOptions _advanced;
    private GeometricMatchModes _mode;
    private bool _subpixelAccuracy;
    private Collection<Range> _rotationAngleRanges;
    private Range _scaleRange;
    private Range _occlusionRange;
    private int _numMatchesRequested;
    private double _minMatchScore;

  #endregion
  #region Constructor

    #region MatchGeometricPatternEdgeBasedOptions()

    /// <include file='..\common.xmldoc' path='doc/class[@name="Constructor"]/*' />
    public MatchGeometricPatternEdgeBasedOptions() : this(GeometricMatchModes.ShiftInvariant, 1) {}
    #endregion
    #region MatchGeometricPatternEdgeBasedOptions(GeometricMatchModes mode)

    /// <include file='..\common.xmldoc' path='doc/class[@name="ModeConstructor"]/*' />
    public MatchGeometricPatternEdgeBasedOptions(GeometricMatchModes mode) : this(mode, 1) {}
    #endregion
    #region MatchGeometricPatternEdgeBasedOptions(GeometricMatchModes mode, int numberOfMatchesRequested)

    /// <include file='..\common.xmldoc' path='doc/constructor[@name="ModeConstructor"]/*' />
    /// <param name="numberOfMatchesRequested">The maximum number of matches this algorithm is to find.</param>
    public MatchGeometricPatternEdgeBasedOptions(GeometricMatchModes mode, int numberOfMatchesRequested) {
      // Each options object gets its own advanced options instance; defaults match those of the
      // parameterless advanced constructor.
      _advanced = new MatchGeometricPatternEdgeBasedAdvancedOptions();
      _mode = mode;
      _subpixelAccuracy = false;
      // Starts empty and has no setter, so the collection is never null and is shared with any
      // caller that reads it.
      _rotationAngleRanges = new Collection<Range>();
      // The default of 90 to 110 percent lets a match be up to 10 percent off the learned size.
      _scaleRange = new Range(90.0, 110.0);
      // The default of 0 to 25 percent allows up to a quarter of the pattern to be hidden.
      _occlusionRange = new Range(0.0, 25.0);
      _numMatchesRequested = numberOfMatchesRequested;
      // At least 800 out of 1000, or 80 percent.
      _minMatchScore = 800.0; 
    }
    #endregion
  #endregion
  #region Public Properties

    #region RotationAngleRanges

    /// <summary>Defines the search rotation angle range for learning edge-based pattern matching templates.</summary>
    /// <remarks>
    ///  You should specify a range for which a pattern, at most, is rotated from its 
    ///  reference position. The units are degrees. Use RotationAngleRanges 
    ///  to improve performance and reduce the possibility of finding false matches if 
    ///  you know the angle range within which the object lies.
    ///  
    ///  You should specify a range that spans the smallest rotation from the pattern's
    ///  reference position to its expected position.
    /// </remarks>
    public Collection<Range> RotationAngleRanges {
      get {
        // Returns the live collection; edits through it change equality and the hash count without
        // any setter.
        return _rotationAngleRanges;
      }
    }

    #endregion 
    #region ScaleRange

    /// <summary>Defines the minimum and maximum sizes of the pattern expressed as a percentage of its learned size.</summary>
    /// <remarks>
    /// This value is 100.0 for searching patterns within the size they were at 
    /// learn time. For example, a value of 90.0 indicates a pattern 90 percent of the 
    /// size at learn time. The default is a range of 90.0 to 110.0
    /// </remarks>
    public Range ScaleRange {
      get {
        return _scaleRange;
      }
      set {
        // Null is rejected so that Equals and GetHashCode never see a null range.
        if (value == null) {
          throw new ArgumentNullException("value");
        }
        _scaleRange = value;
      }
    }

    #endregion
    #region OcclusionRange

    /// <summary>Defines the approximate ratio of the pattern that must be visible in order for a match to be found.</summary>
    /// <remarks>The expected value of the OcclusionRange property is a number between 0.0 and 100.0. Setting OcclusionRange to 0 searches for matches in which the full pattern template is present in the inspection image. Values that you will use in a practical situation are values less than 25%</remarks>
    public Range OcclusionRange {
      get {
        return _occlusionRange;
      }
      set {
        // Null is rejected for the same reason as ScaleRange.
        if (value == null) {
          throw new ArgumentNullException("value");
        }
        _occlusionRange = value;
      }
    }

    #endregion
    #region MinimumMatchScore

    /// <summary>Defines the lowest acceptable match score.</summary>
    /// <remarks>This value ranges between 0.0 and 1000.0. MinimumMatchScore is used to reject marginal matches.</remarks>
    public double MinimumMatchScore {
      get {
        return _minMatchScore;
      }
      set {
        // The 0.0 to 1000.0 range in the remarks is not enforced here.
        _minMatchScore = value;
      }
    }

    #endregion
    #region NumberOfMatchesRequested

    /// <summary>Defines the maximum number of matches that the edge-based Geometric Matching algorithm searches for.</summary>
    /// <remarks>
    /// In modes where ShiftInvariant, NoRotation, or NoSkew is chosen as a search strategy 
    /// the algorithm verifies that a match found for a pattern 
    /// is of the same scale as the pattern.
    /// </remarks>
    public int NumberOfMatchesRequested {
      get {
        return _numMatchesRequested;
      }
      set {
        // Stored as given; no check against zero or negative counts.
        _numMatchesRequested = value;
      }
    }

    #endregion
    #region SubpixelAccuracy

    /// <summary>Specifies whether match locations are refined or whether they are at integer pixel locations.</summary>
    public bool SubpixelAccuracy {
      get {
        return _subpixelAccuracy;
      }
      set {
        _subpixelAccuracy = value;
      }
    }

    #endregion 
    #region Mode

    /// <summary>Defines the mode to use for geometric matching with edge-based matching.</summary>
    [CLSCompliant(false)]
    public GeometricMatchModes Mode {
       get {
         return _mode;
       }
       set {
         _mode = value;
       }
    }
    #endregion
    #region Advanced

    /// <summary>Defines the advanced geometric matching options for the edge-based matching algorithm.</summary>
    public MatchGeometricPatternEdgeBasedAdvancedOptions Advanced {
      get {
        return _advanced;
      }
      set {
        // Kept non-null so GetHashCode can call _advanced.GetHashCode without a null test.
        if (value == null) {
          throw new ArgumentNullException("value");
        }
        _advanced = value;
      }
    }

    #endregion

  #endregion

  #region Base class overrides

    #region Equals

    public bool Equals(MatchGeometricPatternEdgeBasedOptions other) {
      // Mirrors the feature-based Equals field for field, so both option types follow the same
      // equality rules.
      return other != null && Object.Equals(_advanced, other._advanced) &&
             _mode == other._mode &&
             _subpixelAccuracy == other._subpixelAccuracy &&
             Utilities.CollectionsEqual(_rotationAngleRanges, other._rotationAngleRanges) &&
             _scaleRange.Equals(other._scaleRange) &&
             _occlusionRange.Equals(other._occlusionRange) &&
             _numMatchesRequested == other._numMatchesRequested &&
             _minMatchScore == other._minMatchScore;
    }

    /// <summary>Compares two objects for equality.</summary>
    /// <include file='Analysis/PatternMatching/common.xmldoc' path='doc/method[@name="Equals"]/*' />
    public override bool Equals(object obj) {
      if (obj == null) {
        return false;
      }

      if (obj.GetType() != typeof(MatchGeometricPatternEdgeBasedOptions)) {
        return false;
      }

      MatchGeometricPatternEdgeBasedOptions other = (MatchGeometricPatternEdgeBasedOptions) obj;
      return Equals(other);
    }
    #endregion
    #region GetHashCode

    /// <summary>Gets the hash code for this MatchGeometricPatternEdgeBasedOptions.</summary>
    public override int GetHashCode() {
      // Only the rotation range count is hashed, so equal objects always hash alike and range
      // contents are left to Equals.
      return _advanced.GetHashCode() ^
             _mode.GetHashCode() ^
             _subpixelAccuracy.GetHashCode() ^
             _rotationAngleRanges.Count.GetHashCode() ^
             _scaleRange.GetHashCode() ^
             _occlusionRange.GetHashCode() ^
             _numMatchesRequested.GetHashCode() ^
             _minMatchScore.GetHashCode();
    }
    #endregion
    #region ToString

    /// <summary>Returns a String that represents the current MatchGeometricPatternEdgeBasedOptions.</summary>
    /// <include file='Analysis/Common/common.xmldoc' path='doc/method[@name="ToString"]/*' />
    public override string ToString() {
      // Culture-dependent text meant for display only.
      return "MatchGeometricPatternEdgeBasedOptions: " + 
             "Mode=" + _mode.ToString() + ", " + 
             "NumberOfMatchesRequested=" + _numMatchesRequested.ToString(CultureInfo.CurrentCulture);
    }

    #endregion

  #endregion
  }

  /// <summary>Defines a circle feature.</summary>
  [Serializable]
  public sealed class CircleFeature : IEquatable<CircleFeature> {
    private PointContour _position;
    private double _radius;

    /// <include file='..\common.xmldoc' path='doc/class[@name="Constructor"]/*' />
    public CircleFeature() {
      // The position starts as a new point and the setter refuses null, so Equals, GetHashCode and
      // ToString can use it without a null test.
      _position = new PointContour();
    }

    #region Public Properties

    #region Radius

    /// <summary>The radius of the circle feature, in calibrated pixel units.</summary>
    /// <remarks>According to the calibration information, if any, of the image supplied to algorithm that generated this 
    /// result feature.</remarks>
    public double Radius {
      get {
        return _radius;
      }
      set {
        _radius = value;
      }
    }
    #endregion

    #region Position

    public PointContour Position {
      get {
        return _position;
      }
      set {
        // Keeps the non-null rule set by the constructor.
        if (value == null) {
          throw new ArgumentNullException("value");
        }
        _position = value;
      }
    }

    #endregion

    #endregion

    #region Base class overrides
    #region Equals

    public bool Equals(CircleFeature other) {
      // Position goes through Object.Equals, the radius through exact double comparison; a radius
      // off by the smallest step makes the features unequal.
      return other != null && Object.Equals(_position, other._position) &&
             _radius == other._radius;
    }

    /// <summary>Compares two objects for equality.</summary>
    /// <include file='Analysis/Common/common.xmldoc' path='doc/method[@name="Equals"]/*' />
    public override bool Equals(object obj) {
      if (obj == null) {
        return false;
      }
      // Compared with GetType(); since the class is sealed this matches only CircleFeature.
      if (obj.GetType() != GetType()) {
        return false;
      }

      CircleFeature other = (CircleFeature) obj;
      return Equals(other);
    }

    #endregion

    #region GetHashCode

    /// <summary>Gets the hash code for this CircleFeature.</summary>
    public override int GetHashCode() {
      // Hashes the same two fields Equals compares.
      return _position.GetHashCode() ^ _radius.GetHashCode();
    }

    #endregion

    #region ToString

    /// <summary>Returns a String that represents the current CircleFeature.</summary>
    /// <include file='Analysis/Common/common.xmldoc' path='doc/method[@name="ToString"]/*' />
    public override string ToString() {
      // The radius is formatted with the current culture, so the decimal separator depends on the
      // machine.
      return "CircleFeature: " +
             "Position=" + _position.ToString() + ", " +
             "Radius=" + _radius.ToString(CultureInfo.CurrentCulture);
    }

    #endregion
    #endregion
  }

  /// <summary>Defines an ellipse feature.</summary>
  [Serializable]
  public sealed class EllipseFeature : IEquatable<EllipseFeature> {
    private PointContour _position;
    private double _rotation;
    private double _minorRadius;
    private double _majorRadius;

    /// <include file='..\common.xmldoc' path='doc/class[@name="Constructor"]/*' />
    public EllipseFeature() {
      // The position is never null; the setter below enforces that too.
      _position = new PointContour();
    }

    #region Public Properties

    #region Major Radius

    /// <summary>The magnitude of the major radius of the ellipse, in calibrated pixel units.</summary>
    /// <remarks>According to the calibration information, if any, of the image supplied to algorithm that generated this 
    /// result feature.</remarks>
    public double MajorRadius {
      get {
        return _majorRadius;
      }
      set {
        _majorRadius = value;
      }
    }

    #endregion

    #region Minor Radius

    /// <summary>The magnitude of the minor radius of the ellipse, in calibrated pixel units.</summary>
    /// <remarks>According to the calibration information, if any, of the image supplied to algorithm that generated this 
    /// result feature.</remarks>
    public double MinorRadius {
      get {
        return _minorRadius;
      }
      set {
        _minorRadius = value;
      }
    }

    #endregion

    #region Rotation

    /// <summary>The rotation of the axes of the ellipse, in degrees.</summary>
    public double Rotation {
      get {
        return _rotation;
      }
      set {
        _rotation = value;
      }
    }
    #endregion

    #region Position

    public PointContour Position {
      get {
        return _position;
      }
      set {
        if (value == null) {
          throw new ArgumentNullException("value");
        }
        _position = value;
      }
    }

    #endregion

    #endregion

    #region Base class overrides
    #region Equals

    public bool Equals(EllipseFeature other) {
      // All four fields must match exactly. Rotation is compared as a raw number, so 0 and 360
      // degrees count as different.
      return other != null && Object.Equals(_position, other._position) &&
             _rotation == other._rotation &&
             _majorRadius == other._majorRadius &&
             _minorRadius == other._minorRadius;
    }

    /// <summary>Compares two objects for equality.</summary>
    /// <include file='Analysis/Common/common.xmldoc' path='doc/method[@name="Equals"]/*' />
    public override bool Equals(object obj) {
      if (obj == null) {
        return false;
      }
      if (obj.GetType() != GetType()) {
        return false;
      }

      EllipseFeature other = (EllipseFeature) obj;
      return Equals(other);
    }
    #endregion

    #region GetHashCode

    /// <summary>Gets the hash code for this EllipseFeature.</summary>
    public override int GetHashCode() {
      // Uses the same four fields as Equals, keeping equal ellipses on equal hashes.
      return _position.GetHashCode() ^
             _rotation.GetHashCode() ^
             _majorRadius.GetHashCode() ^
             _minorRadius.GetHashCode();
    }

    #endregion

    #region ToString

    /// <summary>Returns a String that represents the current EllipseFeature.</summary>
    /// <include file='Analysis/Common/common.xmldoc' path='doc/method[@name="ToString"]/*' />
    public override string ToString() {
      // Leaves out both radii, so different ellipses can print the same text.
      return "EllipseFeature: " +
             "Position=" + _position.ToString() + ", " +
             "Rotation=" + _rotation.ToString(CultureInfo.CurrentCulture);
    }
    #endregion
    #endregion
  }

  /// <summary>Defines a constant curve feature.</summary>
  [Serializable]
  public sealed class ConstCurveFeature : IEquatable<ConstCurveFeature> {
    private PointContour _position;
    private double _radius;
    private double _startAngle;
    private double _endAngle;

    /// <include file='..\common.xmldoc' path='doc/class[@name="Constructor"]/*' />
    public ConstCurveFeature() {
      // The position is never null; Equals and GetHashCode rely on that.
      _position = new PointContour();
    }

    #region Public Properties

    #region End Angle

    /// <summary>The angle at the other end of the curve expressed in degrees.</summary>
    /// <remarks>
    /// Use this property to calculate the angular extent of the constant curve. EndAngle has a 
    /// range of  -180  to 180.
    /// </remarks>
    public double EndAngle {
      get {
        return _endAngle;
      }
      set {
        _endAngle = value;
      }
    }

    #endregion 

    #region Start Angle

    /// <summary>The angle at one end of the constant curve expressed in degrees.</summary>
    /// <remarks>
    /// Use this property to calculate the angular extent of the constant curve. StartAngle has a 
    /// range of  -180  to 180.
    /// </remarks>
    public double StartAngle {
      get {
        return _startAngle;
      }
      set {
        _startAngle = value;
      }
    }

    #endregion
    #region Radius

    /// <summary>The radius of the constant curve feature, in calibrated pixel units.</summary>
    /// <remarks>According to the calibration information, if any, of the image supplied to algorithm that generated this 
    /// result feature.</remarks>
    public double Radius {
      get {
        return _radius;
      }
      set {
        _radius = value;
      }
    }
    #endregion

    #region Position

    public PointContour Position {
      get {
        return _position;
      }
      set {
        if (value == null) {
          throw new ArgumentNullException("value");
        }
        _position = value;
      }
    }

    #endregion

    #endregion

    #region Base class overrides
    #region Equals

    public bool Equals(ConstCurveFeature other) {
      // Start and end angles are compared as raw numbers; an arc from -180 to 0 and one from 180
      // to 0 are unequal here even though -180 and 180 are the same direction.
      return other != null && Object.Equals(_position, other._position) &&
             _radius == other._radius &&
             _startAngle == other._startAngle &&
             _endAngle == other._endAngle;
    }

    /// <summary>Compares two objects for equality.</summary>
    /// <include file='Analysis/Common/common.xmldoc' path='doc/method[@name="Equals"]/*' />
    public override bool Equals(object obj) {
      if (obj == null) {
        return false;
      }
      if (obj.GetType() != GetType()) {
        return false;
      }

      ConstCurveFeature other = (ConstCurveFeature) obj;
      return Equals(other);
    }
    #endregion
    #region GetHashCode

    /// <summary>Gets the hash code for this ConstCurveFeature.</summary>
    public override int GetHashCode() {
      // Same fields as Equals.
      return _position.GetHashCode() ^
             _radius.GetHashCode() ^
             _startAngle.GetHashCode() ^
             _endAngle.GetHashCode();
    }

    #endregion
    #region ToString

    /// <summary>Returns a String that represents the current ConstCurveFeature.</summary>
    /// <include file='Analysis/Common/common.xmldoc' path='doc/method[@name="ToString"]/*' />
    public override string ToString() {
      // Leaves out the angles, so only position and radius show.
      return "ConstCurveFeature: " +
             "Position=" + _position.ToString() + ", " +
             "Radius=" + _radius.ToString(CultureInfo.CurrentCulture);
    }
    #endregion
    #endregion
  }

  /// <summary>Defines a rectangle feature.</summary>
  [Serializable]
  public sealed class RectangleFeature : IEquatable<RectangleFeature> {
    private PointContour _position;
    private Collection<PointContour> _corners;
    private double _rotation;
    private double _width;
    private double _height;

    /// <include file='..\common.xmldoc' path='doc/class[@name="Constructor"]/*' />
    public RectangleFeature() {
      // Both the position and the corner list start non-null. Corners has no setter, so the list
      // stays the same instance for the life of the object.
      _position = new PointContour();
      _corners = new Collection<PointContour>();
    }

    #region Public Properties

    #region Height

    /// <summary>The height of the rectangle, in calibrated pixel units.</summary>
    /// <remarks>According to the calibration information, if any, of the image supplied to algorithm that generated this 
    /// result feature.</remarks>
    public double Height {
      get {
        return _height;
      }
      set {
        _height = value;
      }
    }

    #endregion 

    #region Width

    /// <summary>The width of the rectangle, in calibrated pixel units.</summary>
    /// <remarks>According to the calibration information, if any, of the image supplied to algorithm that generated this 
    /// result feature.</remarks>
    public double Width {
      get {
        return _width;
      }
      set {
        _width = value;
      }
    }

    #endregion 

    #region Rotation

    /// <summary>The rotation angle of the rectangle, in degrees.</summary>
    /// <remarks>The sign of the angle is positive in the counterclockwise direction and negative in the clockwise direction.</remarks>
    public double Rotation {
      get {
        return _rotation;
      }
      set {
        _rotation = value;
      }
    }

    #endregion

    #region Corners

    /// <summary>
    /// Returns the live list, so callers add corners directly to it.
    /// </summary>
    public Collection<PointContour> Corners {
      get {
        return _corners;
      }
    }

    #endregion

    #region Position

    public PointContour Position {
      get {
        return _position;
      }
      set {
        if (value == null) {
          throw new ArgumentNullException("value");
        }
        _position = value;
      }
    }

    #endregion

    #endregion

    #region Base class overrides
    #region Equals

    public bool Equals(RectangleFeature other) {
      // Corners are compared through Utilities.CollectionsEqual; the other fields must match
      // exactly. The height is read through the property, which returns the same field.
      return other != null && Object.Equals(_position, other._position) &&
             Utilities.CollectionsEqual(_corners, other._corners) &&
             _rotation == other._rotation &&
             _width == other._width &&
             _height == other.Height;
    }

    /// <summary>Compares two objects for equality.</summary>
    /// <include file='Analysis/Common/common.xmldoc' path='doc/method[@name="Equals"]/*' />
    public override bool Equals(object obj) {
      if (obj == null) {
        return false;
      }
      if (obj.GetType() != GetType()) {
        return false;
      }

      RectangleFeature other = (RectangleFeature) obj;
      return Equals(other);
    }
    #endregion
    #region GetHashCode

    /// <summary>Gets the hash code for this RectangleFeature.</summary>
    public override int GetHashCode() {
      // Corners are left out of the hash. Equal rectangles still hash alike, since corners only
      // narrow equality further.
      return _position.GetHashCode() ^
             _rotation.GetHashCode() ^
             _width.GetHashCode() ^
             _height.GetHashCode();
    }

    #endregion
    #region ToString

    /// <summary>Returns a String that represents the current RectangleFeature.</summary>
    /// <include file='Analysis/Common/common.xmldoc' path='doc/method[@name="ToString"]/*' />
    public override string ToString() {
      // Only position and rotation are shown; size and corners are not.
      return "RectangleFeature: " +
             "Position=" + _position.ToString() + ", " +
             "Rotation=" + _rotation.ToString(CultureInfo.CurrentCulture);
    }
    #endregion
    #endregion
  }

  /// <summary>Defines an inverted leg feature.</summary>
  [Serializable]
  public sealed class LegFeature : IEquatable<LegFeature> {
    private PointContour _position;
    private Collection<PointContour> _corners;
    private double _rotation;
    private double _width;
    private double _height;

    /// <include file='..\common.xmldoc' path='doc/class[@name="Constructor"]/*' />
    public LegFeature() {
      // Both the position and the corner list start non-null, and the list has no setter.
      _position = new PointContour();
      _corners = new Collection<PointContour>();
    }

    #region Public Properties

    #region Height

    /// <summary>The height of the inverted leg, in calibrated pixel units.</summary>
    /// <remarks>According to the calibration information, if any, of the image supplied to algorithm that generated this 
    /// result feature.</remarks>
    public double Height {
      get {
        return _height;
      }
      set {
        _height = value;
      }
    }

    #endregion

    #region Width

    /// <summary>The width of the inverted leg, in calibrated pixel units.</summary>
    /// <remarks>According to the calibration information, if any, of the image supplied to algorithm that generated this 
    /// result feature.</remarks>
    public double Width {
      get {
        return _width;
      }
      set {
        _width = value;
      }
    }
    #endregion
    #region Rotation

    /// <summary>The rotation angle of the inverted leg, in degrees.</summary>
    /// <remarks>The sign of the angle is positive in the counterclockwise direction and negative in the clockwise direction.</remarks>
    public double Rotation {
      get {
        return _rotation;
      }
      set {
        _rotation = value;
      }
    }

    #endregion

    #region Corners

    /// <summary>
    /// Returns the live list for the caller to fill.
    /// </summary>
    public Collection<PointContour> Corners {
      get {
        return _corners;
      }
    }

    #endregion

    #region Position

    public PointContour Position {
      get {
        return _position;
      }
      set {
        if (value == null) {
          throw new ArgumentNullException("value");
        }
        _position = value;
      }
    }

    #endregion

    #endregion

    #region Base class overrides
    #region Equals

    public bool Equals(LegFeature other) {
      // Same rules as RectangleFeature: corners go through Utilities.CollectionsEqual, and the
      // other fields must match exactly.
      return other != null && Object.Equals(_position, other._position) &&
             Utilities.CollectionsEqual(_corners, other._corners) &&
             _rotation == other._rotation &&
             _width == other._width &&
             _height == other.Height;
    }

    /// <summary>Compares two objects for equality.</summary>
    /// <include file='Analysis/Common/common.xmldoc' path='doc/method[@name="Equals"]/*' />
    public override bool Equals(object obj) {
      if (obj == null) {
        return false;
      }
      if (obj.GetType() != GetType()) {
        return false;
      }

      LegFeature other = (LegFeature) obj;
      return Equals(other);
    }

    #endregion

    #region GetHashCode

    /// <summary>Gets the hash code for this LegFeature.</summary>
    public override int GetHashCode() {
      // Corners are not hashed; equal legs still hash alike.
      return _position.GetHashCode() ^
             _rotation.GetHashCode() ^
             _width.GetHashCode() ^
             _height.GetHashCode();
    }

    #endregion

    #region ToString

    /// <summary>Returns a String that represents the current LegFeature.</summary>
    /// <include file='Analysis/Common/common.xmldoc' path='doc/method[@name="ToString"]/*' />
    public override string ToString() {
      // Size and corners are not shown.
      return "LegFeature: " +
             "Position=" + _position.ToString() + ", " +
             "Rotation=" + _rotation.ToString(CultureInfo.CurrentCulture);
    }

    #endregion
    #endregion
  }

  /// <summary>Defines a corner feature.</summary>
  [Serializable]
  public sealed class CornerFeature : IEquatable<CornerFeature> {
    private PointContour _position;
    private double _rotation;
    private double _enclosedAngle;
    private bool _isVirtual;

    /// <include file='..\common.xmldoc' path='doc/class[@name="Constructor"]/*' />
    public CornerFeature() {
      // The position is never null from construction on.
      _position = new PointContour();
    }

    #region Public Properties

    #region IsVirtual

    /// <summary>Specifies that the corner is virtual.</summary>
    /// <remarks>A virtual corner cannot exist physically. Typically virtual corners result from electrical noise and other undesirable sources. The complement of a virtual corner is a real corner.</remarks>
    public bool IsVirtual {
      get {
        return _isVirtual;
      }
      set {
        _isVirtual = value;
      }
    }
    #endregion

    #region EnclosedAngle

    /// <summary>The angle that the corner encloses, in degrees.</summary>
    /// <remarks>This value does not correspond to an actual angle in the image. An acute corner has a positive angle, and an obtuse corner has a negative angle.</remarks>
    public double EnclosedAngle {
      // Positive for acute and negative for obtuse, so the sign carries meaning and is compared as
      // stored.
      get {
        return _enclosedAngle;
      }
      set {
        _enclosedAngle = value;
      }
    }

    #endregion

    #region Rotation

    /// <summary>The rotation angle of the corner, in degrees.</summary>
    /// <remarks>The rotation angle is defined as the angle that is the average of the angle of the two arms of the corner.</remarks>
    public double Rotation {
      get {
        return _rotation;
      }
      set {
        _rotation = value;
      }
    }

    #endregion
    #region Position

    public PointContour Position {
      get {
        return _position;
      }
      set {
        if (value == null) {
          throw new ArgumentNullException("value");
        }
        _position = value;
      }
    }

    #endregion

    #endregion

    #region Base class overrides
    #region Equals

    public bool Equals(CornerFeature other) {
      // Virtual and real corners at the same place never compare equal, because the flag takes
      // part.
      return other != null && Object.Equals(_position, other._position) &&
             _rotation == other._rotation &&
             _enclosedAngle == other._enclosedAngle &&
             _isVirtual == other._isVirtual;
    }

    /// <summary>Compares two objects for equality.</summary>
    /// <include file='Analysis/Common/common.xmldoc' path='doc/method[@name="Equals"]/*' />
    public override bool Equals(object obj) {
      if (obj == null) {
        return false;
      }
      if (obj.GetType() != GetType()) {
        return false;
      }

      CornerFeature other = (CornerFeature) obj;
      return Equals(other);
    }
    #endregion
    #region GetHashCode

    /// <summary>Gets the hash code for this CornerFeature.</summary>
    public override int GetHashCode() {
      // The bool flag takes part in the hash, matching its use in Equals.
      return _position.GetHashCode() ^
             _rotation.GetHashCode() ^
             _enclosedAngle.GetHashCode() ^
             _isVirtual.GetHashCode();
    }
    #endregion
    #region ToString

    /// <summary>Returns a String that represents the current CornerFeature.</summary>
    /// <include file='Analysis/Common/common.xmldoc' path='doc/method[@name="ToString"]/*' />
    public override string ToString() {
      // Leaves out the enclosed angle and the virtual flag.
      return "CornerFeature: " +
             "Position=" + _position.ToString() + ", " +
             "Rotation=" + _rotation.ToString(CultureInfo.CurrentCulture);
    }
    #endregion
    #endregion
  }

  /// <summary>Defines a parallel line pair feature.</summary>
  [Serializable]
  public sealed class ParallelLinePairFeature : IEquatable<ParallelLinePairFeature> {
    private LineContour _firstLine;
    private LineContour _secondLine;
    private double _rotation;
    private double _distance;

    /// <include file='..\common.xmldoc' path='doc/class[@name="Constructor"]/*' />
    public ParallelLinePairFeature() {
      // Both lines start non-null and their setters refuse null, so the hash and text can call
      // into them directly.
      _firstLine = new LineContour();
      _secondLine = new LineContour();
    }

    #region Public Properties

    #region Distance

    /// <summary>The normal distance between the two parallel lines in calibrated pixel units.</summary>
    /// <remarks>This distance is the normal distance from a point on one line to a point on the other line.</remarks>
    /// <remarks>According to the calibration information, if any, of the image supplied to algorithm that generated this 
    /// result feature.</remarks>
    public double Distance {
      get {
        return _distance;
      }
      set {
        _distance = value;
      }
    }

    #endregion

    #region Rotation

    /// <summary>The rotation of the lines from the horizontal axis, in degrees.</summary>
    public double Rotation {
      get {
        return _rotation;
      }
      set {
        _rotation = value;
      }
    }
    #endregion
    #region SecondLine

    public LineContour SecondLine {
      get {
        return _secondLine;
      }
      set {
        if (value == null) {
          throw new ArgumentNullException("value");
        }
        _secondLine = value;
      }
    }
    #endregion
    #region FirstLine

    public LineContour FirstLine {
      get {
        return _firstLine;
      }
      set {
        if (value == null) {
          throw new ArgumentNullException("value");
        }
        _firstLine = value;
      }
    }

    #endregion

    #endregion

    #region Base class overrides
    #region Equals

    public bool Equals(ParallelLinePairFeature other) {
      // The lines are compared in order. Swapping first and second lines gives an unequal feature,
      // even though the XOR hash stays the same.
      return other != null && Object.Equals(_firstLine, other._firstLine) &&
             Object.Equals(_secondLine, other._secondLine) &&
             _rotation == other._rotation &&
             _distance == other._distance;
    }

    /// <summary>Compares two objects for equality.</summary>
    /// <include file='Analysis/Common/common.xmldoc' path='doc/method[@name="Equals"]/*' />
    public override bool Equals(object obj) {
      if (obj == null) {
        return false;
      }
      if (obj.GetType() != GetType()) {
        return false;
      }

      ParallelLinePairFeature other = (ParallelLinePairFeature) obj;
      return Equals(other);
    }
    #endregion

    #region GetHashCode

    /// <summary>Gets the hash code for this ParallelLinePairFeature.</summary>
    public override int GetHashCode() {
      // XOR is order-free, so swapping the two lines keeps the hash; that is allowed because equal
      // objects still hash alike.
      return _firstLine.GetHashCode() ^
             _secondLine.GetHashCode() ^
             _rotation.GetHashCode() ^
             _distance.GetHashCode();
    }
    #endregion
    #region ToString

    /// <summary>Returns a String that represents the current ParallelLinePairFeature.</summary>
    /// <include file='Analysis/Common/common.xmldoc' path='doc/method[@name="ToString"]/*' />
    public override string ToString() {
      // Only the two lines are shown; rotation and distance are left out.
      return "ParallelLinePairFeature: " +
             "FirstLine=" + _firstLine.ToString() + ", " +
             "SecondLine=" + _secondLine.ToString();
    }
    #endregion
    #endregion
  }

  /// <summary>Defines a pair of parallel line pairs.</summary>
  [Serializable]
  public sealed class PairOfParallelLinePairsFeature : IEquatable<PairOfParallelLinePairsFeature> {
    private ParallelLinePairFeature _firstParallelLinePair;
    private ParallelLinePairFeature _secondParallelLinePair;
    private double _rotation;
    private double _distance;

    /// <include file='..\common.xmldoc' path='doc/class[@name="Constructor"]/*' />
    public PairOfParallelLinePairsFeature() {
      // Both inner pairs start non-null, which the nested Equals, hash and ToString calls rely on.
      _firstParallelLinePair = new ParallelLinePairFeature();
      _secondParallelLinePair = new ParallelLinePairFeature();
    }

    #region Public Properties

    #region Distance

    /// <summary>The normal distance between the two ParallelLinePair features, in calibrated pixel units.</summary>
    /// <remarks>
    /// PairOfParallelLinePairsFeature.Distance is the distance from a point on the line that 
    /// joins the midpoints of the lines in pair 1 to the line that joins the 
    /// midpoints of the lines in pair 2.
    /// 
    /// For example, given a PairOfParallelLinePairsFeature pf with FirstParallelLinePair fp1 and SecondParallelLinePair fp2, the 
    /// Distance is the normal distance between the midpoint line between fp1's lines 
    ///  and the midpoint line between fp2's lines.
    /// 
    /// According to the calibration information, if any, of the image supplied to the algorithm that 
    /// generated this result feature.
    /// </remarks>
    public double Distance {
      get {
        return _distance;
      }
      set {
        _distance = value;
      }
    }
    #endregion
    #region Rotation

    /// <summary>The overall rotation of the PairOfParallelLinePairsFeature from the horizontal axis, in degrees.</summary>
    public double Rotation {
      get {
        return _rotation;
      }
      set {
        _rotation = value;
      }
    }
    #endregion
    #region SecondParallelLinePair

    public ParallelLinePairFeature SecondParallelLinePair {
      get {
        return _secondParallelLinePair;
      }
      set {
        if (value == null) {
          throw new ArgumentNullException("value");
        }
        _secondParallelLinePair = value;
      }
    }

    #endregion

    #region FirstParallelLinePair

    public ParallelLinePairFeature FirstParallelLinePair {
      get {
        return _firstParallelLinePair;
      }
      set {
        if (value == null) {
          throw new ArgumentNullException("value");
        }
        _firstParallelLinePair = value;
      }
    }

    #endregion

    #endregion

    #region Base class overrides
    #region Equals

    public bool Equals(PairOfParallelLinePairsFeature other) {
      // Pairs are compared in order, each through ParallelLinePairFeature.Equals, so swapping them
      // makes the features unequal.
      return other != null && Object.Equals(_firstParallelLinePair, other._firstParallelLinePair) &&
             Object.Equals(_secondParallelLinePair, other._secondParallelLinePair) &&
             _rotation == other._rotation &&
             _distance == other._distance;
    }

    /// <summary>Compares two objects for equality.</summary>
    /// <include file='Analysis/Common/common.xmldoc' path='doc/method[@name="Equals"]/*' />
    public override bool Equals(object obj) {
      if (obj == null) {
        return false;
      }
      if (obj.GetType() != GetType()) {
        return false;
      }

      PairOfParallelLinePairsFeature other = (PairOfParallelLinePairsFeature) obj;
      return Equals(other);
    }
    #endregion
    #region GetHashCode

    /// <summary>Gets the hash code for this PairOfParallelLinePairsFeature.</summary>
    public override int GetHashCode() {
      // XOR makes this ignore the order of the two pairs; equal objects still share a hash.
      return _firstParallelLinePair.GetHashCode() ^
             _secondParallelLinePair.GetHashCode() ^
             _rotation.GetHashCode() ^
             _distance.GetHashCode();
    }
    #endregion
    #region ToString

    /// <summary>Returns a String that represents the current PairOfParallelLinePairsFeature.</summary>
    /// <include file='Analysis/Common/common.xmldoc' path='doc/method[@name="ToString"]/*' />
    public override string ToString() {
      // Nests both pair strings, so the text can grow long and still leaves out rotation and
      // distance.
      return "PairOfParallelLinePairsFeature: " + 
        "FirstParallelLinePair=" + _firstParallelLinePair.ToString() + ", " +
        "SecondParallelLinePair=" + _secondParallelLinePair.ToString();
    }
    #endregion
    #endregion
  }

  /// <summary>Defines a line feature.</summary>
  [Serializable]
  public sealed class LineFeature : IEquatable<LineFeature> {
    private LineContour _line;
    private double _length;
    private double _rotation;

    /// <include file='..\common.xmldoc' path='doc/class[@name="Constructor"]/*' />
    public LineFeature() {
      // The line starts non-null and its setter refuses null.
      _line = new LineContour();
    }

    #region Public Properties

    /// <summary>The rotation of the line from the horizontal axis, in degrees.</summary>
    public double Rotation {
      get {
        return _rotation;
      }
      set {
        _rotation = value;
      }
    }
    #region Length

    /// <summary>The length of the line, in calibrated pixel units.</summary>
    /// <remarks>According to the calibration information, if any, of the image supplied to algorithm that generated this result feature.</remarks>
    public double Length {
      get {
        return _length;
      }
      set {
        _length = value;
      }
    }
    #endregion

    #region Line

    public LineContour Line {
      get {
        return _line;
      }
      set {
        if (value == null) {
          throw new ArgumentNullException("value");
        }
        _line = value;
      }
    }

    #endregion

    #endregion

    #region Base class overrides
    #region Equals

    public bool Equals(LineFeature other) {
      // The line, length and rotation must all match; length and rotation are compared exactly.
      return other != null && Object.Equals(_line, other._line) &&
             _length == other._length && _rotation == other._rotation;
    }

    /// <summary>Compares two objects for equality.</summary>
    /// <include file='Analysis/Common/common.xmldoc' path='doc/method[@name="Equals"]/*' />
    public override bool Equals(object obj) {
      if (obj == null) {
        return false;
      }
      if (obj.GetType() != GetType()) {
        return false;
      }

      LineFeature other = (LineFeature) obj;
      return Equals(other);
    }
    #endregion
    #region GetHashCode

    /// <summary>Gets the hash code for this LineFeature.</summary>
    public override int GetHashCode() {
      // Same three fields as Equals.
      return _line.GetHashCode() ^ _length.GetHashCode() ^ _rotation.GetHashCode();
    }
    #endregion
    #region ToString

    /// <summary>Returns a String that represents the current LineFeature.</summary>
    /// <include file='Analysis/Common/common.xmldoc' path='doc/method[@name="ToString"]/*' />
    public override string ToString() {
      // Rotation is not shown.
      return "LineFeature: " + 
             "Line=" + _line.ToString() + ", " +
             "Length=" + _length.ToString(CultureInfo.CurrentCulture);
    }
    #endregion
    #endregion
  }

  /// <summary>Defines a CurveDetection closed curve feature.</summary>
  [Serializable]
  public sealed class ClosedCurveFeature : IEquatable<ClosedCurveFeature> {
    private PointContour _position;
    private double _arcLength;

    /// <include file='..\common.xmldoc' path='doc/class[@name="Constructor"]/*' />
    public ClosedCurveFeature() {
      // The position starts non-null and its setter refuses null.
      _position = new PointContour();
    }

    #region Public Properties

    #region ArcLength

    /// <summary>The arc length of all feature curves, in calibrated pixel units.</summary>
    /// <remarks>According to the calibration information, if any, of the image supplied to algorithm that 
    /// generated this result feature.</remarks>
    public double ArcLength {
      get {
        return _arcLength;
      }
      set {
        _arcLength = value;
      }
    }

    #endregion

    #region Position

    public PointContour Position {
      get {
        return _position;
      }
      set {
        if (value == null) {
          throw new ArgumentNullException("value");
        }
        _position = value;
      }
    }

    #endregion

    #endregion

    #region Base class overrides
    #region Equals

    public bool Equals(ClosedCurveFeature other) {
      // Arc length is compared with exact double equality.
      return other != null && Object.Equals(_position, other._position) && _arcLength == other._arcLength;
    }

    /// <summary>Compares two objects for equality.</summary>
    /// <include file='Analysis/Common/common.xmldoc' path='doc/method[@name="Equals"]/*' />
    public override bool Equals(object obj) {
      if (obj == null) {
        return false;
      }
      if (obj.GetType() != GetType()) {
        return false;
      }

      ClosedCurveFeature other = (ClosedCurveFeature) obj;
      return Equals(other);
    }
    #endregion

    #region GetHashCode

    /// <summary>Gets the hash code for this ClosedCurveFeature.</summary>
    public override int GetHashCode() {
      // Same two fields as Equals.
      return _position.GetHashCode() ^ _arcLength.GetHashCode();
    }
    #endregion
    #region ToString

    /// <summary>Returns a String that represents the current ClosedCurveFeature.</summary>
    /// <include file='Analysis/Common/common.xmldoc' path='doc/method[@name="ToString"]/*' />
    public override string ToString() {
      // The arc length is formatted with the current culture.
      return "ClosedCurveFeature: Position=" + _position.ToString() + ", " +
             "ArcLength=" + _arcLength.ToString(CultureInfo.CurrentCulture);
    }
    #endregion
    #endregion
  }
}
