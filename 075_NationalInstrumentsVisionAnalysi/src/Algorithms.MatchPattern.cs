using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using NationalInstruments.Vision.Analysis.Internal;
using NationalInstruments.Vision.Internal;

namespace NationalInstruments.Vision.Analysis
{
	/// <summary>
	/// Represents a class used to perform operations on vision images. This class cannot be inherited.
	/// </summary>
	public static partial class Algorithms
	{
		#region Pattern Matching – Setup

		/// <overloads>Learns the template image.</overloads>
		/// <summary>
		/// Learns the template image under the specified template options.
		/// </summary>
		/// <param name="template">
		/// A <see cref="VisionImage.Image"/> containing the template image to learn.
		/// </param>
		/// <param name="options">
		/// A <see cref="LearnPatternOptions"/> object containing the template options under which to learn the template image.
		/// </param>
		/// <param name="mask">
		/// A <see cref="VisionImage.Image"/> containing the mask image to learn.
		/// </param>
		public static unsafe void LearnPattern(VisionImage template, LearnPatternOptions options, VisionImage mask)
		{
			// This overload is unsafe because it takes the address of local structs to build the
			// advanced options block.
			if (template == null)
			{
				throw new ArgumentNullException("template");
			}

			template.ThrowIfDisposed();

            if (options == null)
            {
                throw new ArgumentNullException("options");
            }
            // The mask is optional, so null is accepted and only a disposed mask is rejected.
            // Calling template.ThrowIfDisposed before the options null check means a disposed
            // template is reported before a missing options object.
            VisionImage.ThrowIfNonNullAndDisposed(mask);
            // The shift and rotation option blocks are converted into separate native structs
            // first, because the advanced options struct refers to them by address rather than
            // holding copies.
            CVI_LearnPatternAdvancedShiftOptions shiftOptions = new CVI_LearnPatternAdvancedShiftOptions();
            // options.AdvancedOptions is dereferenced without a null check, so an options object
            // whose AdvancedOptions is null fails here with a NullReferenceException rather than
            // an ArgumentNullException.
            shiftOptions.ConvertFromExternal(options.AdvancedOptions.Shift);
            CVI_LearnPatternAdvancedRotationOptions rotationOptions = new CVI_LearnPatternAdvancedRotationOptions();
            rotationOptions.ConvertFromExternal(options.AdvancedOptions.Rotation);
            // The advanced options struct stores raw addresses of shiftOptions and
            // rotationOptions, which are stack locals. They stay valid only while this method
            // runs, so the native call must happen inside this method and must not keep the
            // pointers.
            CVI_LearnPatternAdvancedOptions advancedOptions = new CVI_LearnPatternAdvancedOptions(&shiftOptions, &rotationOptions);
			// The learning mode enum is passed as a plain int, so the native side depends on the
			// enum's numeric values. Renumbering LearningMode members would change which mode is
			// learned. A null mask becomes a null pointer through GetIntPtr, so the whole template
			// is learned.
			Utilities.ThrowError(VisionDll.imaqLearnPattern3(template._image, (int)(options.Mode), &advancedOptions, VisionImage.GetIntPtr(mask)));
		}

		#endregion

        /// <overloads>Learns the template image.</overloads>
        /// <summary>
        /// Learns a Pattern Matching template image, which consists of the reference image and ROI. Return the report information of the template.
        /// </summary>
        /// <param name="template">
        /// A <see cref="VisionImage.Image"/> containing the template image to learn.
        /// </param>
        /// <returns>
        /// A <see cref="LearnTemplateReport"/> object containing the learned PM Template information.
        /// </returns>
        public static LearnTemplateReport LearnPattern2(VisionImage template)
        {
            // A null mask here means no mask is applied.
            return LearnPattern2(template, null);
        }

        /// <summary>
        /// Learns a Pattern Matching template image, which consists of the reference image and ROI. Return the report information of the template.
        /// </summary>
        /// <param name="template">
        /// A <see cref="VisionImage.Image"/> containing the template image to learn.
        /// </param>
        /// <param name="mask">
        /// A <see cref="VisionImage.Image"/> containing the mask image to learn.
        /// </param>
        /// <returns>
        /// A <see cref="LearnTemplateReport"/> object containing the learned PM Template information.
        /// </returns>
        public static LearnTemplateReport LearnPattern2(VisionImage template, VisionImage mask)
        {
            // With no algorithm given, the default is MatchAllAlgorithms, so the learned template
            // can serve any matching algorithm later.
            return LearnPattern2(template, mask, MatchingAlgorithm.MatchAllAlgorithms);
        }

        /// <summary>
        /// Learns a Pattern Matching template image, which consists of the reference image and ROI, and matching algorithm. Return the report information of the template.
        /// </summary>
        /// <param name="template">
        /// A <see cref="VisionImage.Image"/> containing the template image to learn.
        /// </param>
        /// <param name="mask">
        /// A <see cref="VisionImage.Image"/> containing the mask image to learn.
        /// </param>
        /// <param name="matchingAlgorithm">
        /// A <see cref="MatchingAlgorithm"/> indicating the matching algorithm.
        /// </param>
        /// <returns>
        /// A <see cref="LearnTemplateReport"/> object containing the learned PM Template information.
        /// </returns>
        public static LearnTemplateReport LearnPattern2(VisionImage template, VisionImage mask, MatchingAlgorithm matchingAlgorithm)
        {
             // A range from 0 to 0 degrees means the template is learned with no rotation
             // tolerance, which is the default for the shorter overloads.
             return LearnPattern2( template, mask, matchingAlgorithm, new RotationAngleRange(0, 0));
        }
        /// <summary>
        /// Learns a Pattern Matching template image, which consists of the reference image and ROI, as well as the matching algorithm and rotation angle range. Return the report information of the template.
        /// </summary>
        /// <param name="template">
        /// A <see cref="VisionImage.Image"/> containing the template image to learn.
        /// </param>
        /// <param name="mask">
        /// A <see cref="VisionImage.Image"/> containing the mask image to learn.
        /// </param>
        /// <param name="matchingAlgorithm">
        /// A <see cref="MatchingAlgorithm"/> indicating the matching algorithm.
        /// </param>
        /// <param name="rotationAngleRange">
        /// A <see cref="RotationAngleRange"/> object containing the distortion range of pattern in degrees during the search. 
        /// </param>
        /// <returns>
        /// A <see cref="LearnTemplateReport"/> object containing the learned PM Template information.
        /// </returns>
        public static LearnTemplateReport LearnPattern2(VisionImage template, VisionImage mask, 
            MatchingAlgorithm matchingAlgorithm,
            RotationAngleRange rotationAngleRange)
        {
            // An empty advanced option collection is passed rather than null, because the full
            // overload rejects null.
            return LearnPattern2(template, mask, matchingAlgorithm, rotationAngleRange, new Collection<PMLearnAdvancedSetupDataOption>());
        }
        /// <summary>
        /// Learns a Pattern Matching template image, which consists of the reference image and ROI, as well as other options. Return the report information of the template.
        /// </summary>
        /// <param name="template">
        /// A <see cref="VisionImage.Image"/> containing the template image to learn.
        /// </param>
        /// <param name="mask">
        /// A <see cref="VisionImage.Image"/> containing the mask image to learn.
        /// </param>
        /// <param name="matchingAlgorithm">
        /// A <see cref="MatchingAlgorithm"/> indicating the matching algorithm.
        /// </param>
        /// <param name="rotationAngleRange">
        /// A <see cref="RotationAngleRange"/> object containing the distortion range of pattern in degrees during the search. 
        /// </param>
        /// <param name="LearnAdvancedSetupDataOption">
        /// A <see cref="Collection{T}"/> of <see cref="PMLearnAdvancedSetupDataOption"/> objects containing the advanced learn setup options. 
        /// </param>
        /// <returns>
        /// A <see cref="LearnTemplateReport"/> object containing the learned PM Template information.
        /// </returns>
        public static LearnTemplateReport LearnPattern2(VisionImage template, VisionImage mask, 
            MatchingAlgorithm matchingAlgorithm, 
            RotationAngleRange rotationAngleRange,
            Collection<PMLearnAdvancedSetupDataOption> LearnAdvancedSetupDataOption)
        {
            if (template == null)
            {
                throw new ArgumentNullException("template");
            }
            template.ThrowIfDisposed();			
            // Unlike the mask, the rotation range and the advanced option collection are required.
            // The shorter overloads supply a zero-to-zero range and an empty collection instead of
            // null.
            if (rotationAngleRange == null)
            {
                throw new ArgumentNullException("rotationAngleRange");
            }
            if (LearnAdvancedSetupDataOption == null)
            {
                throw new ArgumentNullException("LearnAdvancedSetupDataOption");
            }
            // The public RotationAngleRange is copied into its native struct form and passed by
            // reference, so the native call sees a snapshot taken at this point.
            CVI_PMRotationAngleRange range = new CVI_PMRotationAngleRange();
            range.ConvertFromExternal(rotationAngleRange);
            CVI_LearnTemplateReport report = new CVI_LearnTemplateReport();

            // The collection is flattened into one unmanaged block laid out as
            // CVI_PMLearnAdvancedSetupDataOption entries. The count passed beside it is taken from
            // the managed collection, so the two always agree. An empty collection is valid and
            // gives a count of zero.
            IntPtr arrayptr = Utilities.ConvertCollectionToIntPtr<PMLearnAdvancedSetupDataOption, CVI_PMLearnAdvancedSetupDataOption>(LearnAdvancedSetupDataOption);

			// The report comes back through an out parameter and is only read after ThrowError has
			// passed. If the native call reports an error, the method throws and the partly filled
			// report is never converted.
			Utilities.ThrowError(VisionDll.imaqLearnPattern4(template._image, 
                VisionImage.GetIntPtr(mask), matchingAlgorithm, ref range, 
                arrayptr, LearnAdvancedSetupDataOption.Count, out report));

            // The report is converted to the public LearnTemplateReport only after a successful
            // learn. The conversion works on the struct filled in by the native call.
            return report.ConvertToExternal();
        }

        #region Pattern Matching – Matching

        /// <overloads>Finds the template image within the search image.</overloads>
		/// <summary>
		/// Finds the template image within the search image.
		/// </summary>
		/// <param name="image">
		/// A <see cref="VisionImage.Image"/> containing the image in which to search for a match.
		/// </param>
		/// <param name="template">
		/// A <see cref="VisionImage.Image"/> containing the template image for which to search.
		/// </param>
		/// <returns>
		/// A <see cref="Collection{T}"/> of <see cref="PatternMatch"/> objects containing the matches.
		/// </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static Collection<PatternMatch> MatchPattern(VisionImage image, VisionImage template)
		{
			return Algorithms.MatchPattern(image, template, new MatchPatternOptions(), RectangleContour.None);
		}

		/// <summary>
		/// Finds the template image within the search image.
		/// </summary>
		/// <param name="image">
		/// A <see cref="VisionImage.Image"/> containing the image in which to search for a match.
		/// </param>
		/// <param name="template">
		/// A <see cref="VisionImage.Image"/> containing the template image for which to search.
		/// </param>
		/// <param name="options">
		/// A <see cref="MatchPatternOptions"/> object containing the options for the matching process.
		/// </param>
		/// <returns>
		/// A <see cref="Collection{T}"/> of <see cref="PatternMatch"/> objects containing the matches.
		/// </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static Collection<PatternMatch> MatchPattern(VisionImage image, VisionImage template, MatchPatternOptions options)
		{
			return Algorithms.MatchPattern(image, template, options, RectangleContour.None);
		}

		/// <summary>
		/// Finds the template image within the search image.
		/// </summary>
		/// <param name="image">
		/// A <see cref="VisionImage.Image"/> containing the image in which to search for a match.
		/// </param>
		/// <param name="template">
		/// A <see cref="VisionImage.Image"/> containing the template image for which to search.
		/// </param>
		/// <param name="options">
		/// A <see cref="MatchPatternOptions"/> object containing the options for the matching process.
		/// </param>
		/// <param name="searchArea">
		/// A <see cref="RectangleContour"/> containing the rectangle defining the search area.
		/// </param>
		/// <returns>
		/// A <see cref="Collection{T}"/> of <see cref="PatternMatch"/> objects containing the matches.
		/// </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static Collection<PatternMatch> MatchPattern(VisionImage image, VisionImage template, MatchPatternOptions options, RectangleContour searchArea)
		{
			if (image == null)
			{
				throw new ArgumentNullException("image");
			}
			image.ThrowIfDisposed();

			if (template == null)
			{
				throw new ArgumentNullException("template");
			}
			template.ThrowIfDisposed();

			if (options == null)
			{
				throw new ArgumentNullException("options");
			}

			if (searchArea == null)
			{
				throw new ArgumentNullException("searchArea");
			}

			// RectangleContour.None is a real object, not null, so the shorter overloads pass the
			// null check below and mean "search the whole image".
			CVI_Rectangle cviSearchArea = new CVI_Rectangle();
			cviSearchArea.ConvertFromExternal(searchArea);

			CVI_MatchPatternOptions cviOptions = new CVI_MatchPatternOptions();
			// cviOptions is converted before the try block. If ConvertFromExternal throws, the
			// finally never runs and Dispose is not called on it.
			cviOptions.ConvertFromExternal(options);

			try
			{
				// The advanced options struct is not disposed in the finally, while cviOptions is.
				// Only cviOptions is treated as owning native resources here.
				CVI_MatchPatternAdvancedOptions cviAdvOptions = new CVI_MatchPatternAdvancedOptions();
				cviAdvOptions.ConvertFromExternal(options.Advanced);

				IntPtr arrayPtr;
				int numMatches;

				// The native call returns a pointer to an array of matches and writes the number
				// of entries to numMatches. A null pointer signals failure and is what ThrowError
				// checks.
				arrayPtr = VisionDll.imaqMatchPattern2(image._image, template._image, ref cviOptions, ref cviAdvOptions, cviSearchArea, out numMatches);
				// ThrowError is given the returned pointer so that a null result raises the
				// pending native error before any conversion is attempted.
				Utilities.ThrowError(arrayPtr);

				// The final argument true tells the helper to release the native array after
				// copying it into managed PatternMatch objects, so the caller owns only the
				// managed collection. Zero matches give an empty collection.
				return Utilities.ConvertIntPtrToCollection<PatternMatch, CVI_PatternMatch>(arrayPtr, numMatches, true);
			}
			finally
			{
				// cviOptions is disposed on every path, success or error, because it holds native
				// data built by ConvertFromExternal.
				cviOptions.Dispose();
			}
		}

		/// <overloads>Finds the template image within the search image.</overloads>
		/// <summary>
		/// Finds the template image within the search image.
		/// </summary>
		/// <param name="image">
		/// A <see cref="VisionImage.Image"/> containing the image in which to search for a match.
		/// </param>
		/// <param name="template">
		/// A <see cref="VisionImage.Image"/> containing the template image for which to search.
		/// </param>
		/// <param name="options">
		/// A <see cref="MatchPatternOptions"/> object containing the options for the matching process.
		/// </param>
		/// <param name="searchArea">
		/// A <see cref="Roi"/> containing the rectangle defining the search area.
		/// </param>
		/// <returns>
		/// A <see cref="Collection{T}"/> of <see cref="PatternMatch"/> objects containing the matches.
		/// </returns>
		/// <include file='../Include/Static.Algorithms.xml' path='Algorithms/MatchPattern/Summary/*'/>
		/// <remarks>
		/// <h4>Region of Interest Interactions</h4>
		/// <include file='../Include/Static.Algorithms.xml' path='Algorithms/MatchPattern/RoiInteractions/*'/>
		/// <h4>Alpha Channel Interactions</h4>
		/// <include file='../Include/Static.Algorithms.xml' path='Algorithms/MatchPattern/AlphaInteractions/*'/>
		/// <h4>Special Notes</h4>
		/// <include file='../Include/Static.Algorithms.xml' path='Algorithms/MatchPattern/SpecialNotes/*'/>
		/// </remarks>
		/// <example>
		/// <include file='../Include/Static.Algorithms.xml' path='Static/Example[@name="MatchPattern2D"]/*'/>
		/// </example>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static Collection<PatternMatch> MatchPattern(VisionImage image, VisionImage template, MatchPatternOptions options, Roi searchArea)
		{
			// A null ROI is allowed here and only a disposed one is rejected.
			// ConvertRoiToRectangle turns the ROI into the rectangle form the older overload
			// expects.
			Roi.ThrowIfNonNullAndDisposed(searchArea);

			// This overload delegates to the rectangle version, so all null checks on image,
			// template and options happen there.
			return MatchPattern(image, template, options, Utilities.ConvertRoiToRectangle(searchArea));
		}

		#endregion

        /// <overloads>Finds the template image within the search image.</overloads>
        /// <summary>
        /// Finds the template image within the search image.
        /// </summary>
        /// <param name="image">
        /// A <see cref="VisionImage.Image"/> containing the image in which to search for a match.
        /// </param>
        /// <param name="template">
        /// A <see cref="VisionImage.Image"/> containing the template image for which to search.
        /// </param>
        /// <returns>
        /// A <see cref="Collection{T}"/> of <see cref="PatternMatch"/> objects containing the matches.
        /// </returns>
        public static Collection<PatternMatch> MatchPattern2(VisionImage image, VisionImage template)
        {
            // A new empty Roi is passed instead of null, because the full overload rejects a null
            // searchArea. An empty Roi stands for the whole image.
            return MatchPattern2(image, template, new MatchPatternOptions(), new Roi());
        }
        /// <summary>
        /// Finds the template image within the search image.
        /// </summary>
        /// <param name="image">
        /// A <see cref="VisionImage.Image"/> containing the image in which to search for a match.
        /// </param>
        /// <param name="template">
        /// A <see cref="VisionImage.Image"/> containing the template image for which to search.
        /// </param>
        /// <param name="options">
        /// A <see cref="MatchPatternOptions"/> object containing the options for the matching process.
        /// </param>
        /// <returns>
        /// A <see cref="Collection{T}"/> of <see cref="PatternMatch"/> objects containing the matches.
        /// </returns>
        public static Collection<PatternMatch> MatchPattern2(VisionImage image, VisionImage template, MatchPatternOptions options)
        {
            return Algorithms.MatchPattern2(image, template, options, new Roi());
        }
        /// <summary>
        /// Finds the template image within the search image.
        /// </summary>
        /// <param name="image">
        /// A <see cref="VisionImage.Image"/> containing the image in which to search for a match.
        /// </param>
        /// <param name="template">
        /// A <see cref="VisionImage.Image"/> containing the template image for which to search.
        /// </param>
        /// <param name="options">
        /// A <see cref="MatchPatternOptions"/> object containing the options for the matching process.
        /// </param>
        /// <param name="searchArea">
        /// A <see cref="Roi"/> containing the rectangle defining the search area.
        /// </param>
        /// <returns>
        /// A <see cref="Collection{T}"/> of <see cref="PatternMatch"/> objects containing the matches.
        /// </returns>
        /// <include file='../Include/Static.Algorithms.xml' path='Algorithms/MatchPattern/Summary/*'/>
        /// <remarks>
        /// <h4>Region of Interest Interactions</h4>
        /// <include file='../Include/Static.Algorithms.xml' path='Algorithms/MatchPattern/RoiInteractions/*'/>
        /// <h4>Alpha Channel Interactions</h4>
        /// <include file='../Include/Static.Algorithms.xml' path='Algorithms/MatchPattern/AlphaInteractions/*'/>
        /// <h4>Special Notes</h4>
        /// <include file='../Include/Static.Algorithms.xml' path='Algorithms/MatchPattern/SpecialNotes/*'/>
        /// </remarks>
        /// <example>
        /// <include file='../Include/Static.Algorithms.xml' path='Static/Example[@name="MatchPattern2D"]/*'/>
        /// </example>
        public static Collection<PatternMatch> MatchPattern2(VisionImage image, VisionImage template, MatchPatternOptions options, Roi searchArea)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            image.ThrowIfDisposed();

            if (template == null)
            {
                throw new ArgumentNullException("template");
            }

            template.ThrowIfDisposed();

            if (options == null)
            {
                throw new ArgumentNullException("options");
            }

            if (searchArea == null)
            {
                throw new ArgumentNullException("searchArea");
            }

            // The ROI must be non-null and not disposed before its native handle is taken by
            // Roi.GetIntPtr.
            searchArea.ThrowIfDisposed();

            CVI_MatchPatternOptions cviOptions = new CVI_MatchPatternOptions();
            cviOptions.ConvertFromExternal(options);

            try
            {
                CVI_MatchPatternAdvancedOptions cviAdvOptions = new CVI_MatchPatternAdvancedOptions();
                cviAdvOptions.ConvertFromExternal(options.Advanced);

                IntPtr arrayPtr;
                int numMatches;

                // This version passes the ROI handle directly instead of flattening it into a
                // rectangle, so ROI shapes are given to the native side unchanged.
                arrayPtr = VisionDll.imaqMatchPattern3(image._image, template._image, ref cviOptions, ref cviAdvOptions, Roi.GetIntPtr(searchArea), out numMatches);
                // A null pointer from the native call is the failure signal. ThrowError turns it
                // into an exception before the count is used.
                Utilities.ThrowError(arrayPtr);

                // The native array is released after copying, as in the rectangle overload.
                return Utilities.ConvertIntPtrToCollection<PatternMatch, CVI_PatternMatch>(arrayPtr, numMatches, true);
            }
            finally
            {
                // Only cviOptions needs disposal. The options object passed in by the caller is
                // not changed.
                cviOptions.Dispose();
            }
        }

        /// <overloads>Finds patterns in a grayscale image.</overloads>
        /// <summary>
        /// Finds patterns in a grayscale image.
        /// </summary>
        /// <param name="image">
        /// A <see cref="VisionImage.Image"/> containing the image in which to search for a match.
        /// </param>
        /// <param name="template">
        /// A <see cref="VisionImage.Image"/> containing the template image for which to search.
        /// </param>
        /// <returns>
        /// A <see cref="Collection{T}"/> of <see cref="PatternMatchReport"/> objects containing the matches.
        /// </returns>
        public static Collection<PatternMatchReport> MatchPattern3(VisionImage image, VisionImage template)
        {
            // The default algorithm for the grayscale overloads is MatchGrayValuePyramid.
            return MatchPattern3(image, template, MatchingAlgorithm.MatchGrayValuePyramid);
        }

        /// <summary>
        /// Finds patterns in a grayscale image using the specified matching algorithm.
        /// </summary>
        /// <param name="image">
        /// A <see cref="VisionImage.Image"/> containing the image in which to search for a match.
        /// </param>
        /// <param name="template">
        /// A <see cref="VisionImage.Image"/> containing the template image for which to search.
        /// </param>
        /// <param name="matchingAlgorithm">
        /// A <see cref="MatchingAlgorithm"/>, specifying the matching algorithm to use (default is <paramref name="MatchingAlgorithm.MatchGrayValuePyramid"/>).
        /// </param>
        /// <returns>
        /// A <see cref="Collection{T}"/> of <see cref="PatternMatchReport"/> objects containing the matches.
        /// </returns>
        public static Collection<PatternMatchReport> MatchPattern3(VisionImage image, VisionImage template, MatchingAlgorithm matchingAlgorithm)
        {
            // A requested match count of 0 is passed on to the native call unchanged. How the
            // native side reads that value is not decided here.
            return MatchPattern3(image, template, matchingAlgorithm, 0);
        }

        /// <summary>
        /// Finds patterns in a grayscale image, using the specified matching algorithm, and the number of matches required.
        /// </summary>
        /// <param name="image">
        /// A <see cref="VisionImage.Image"/> containing the image in which to search for a match.
        /// </param>
        /// <param name="template">
        /// A <see cref="VisionImage.Image"/> containing the template image for which to search.
        /// </param>
        /// <param name="matchingAlgorithm">
        /// A <see cref="MatchingAlgorithm"/>, specifying the matching algorithm to use (default is <paramref name="MatchingAlgorithm.MatchGrayValuePyramid"/>).
        /// </param>
        /// <param name="numRequestedMatches">
        /// An <see cref="Int32"/> specifying the upper bound on the number of pattern matches desired. 
        /// </param>
        /// <returns>
        /// A <see cref="Collection{T}"/> of <see cref="PatternMatchReport"/> objects containing the matches.
        /// </returns>
        public static Collection<PatternMatchReport> MatchPattern3(VisionImage image, VisionImage template, MatchingAlgorithm matchingAlgorithm, int numRequestedMatches)
        {
            // 600 is the default minimum score passed on to the native matcher.
            return MatchPattern3(image, template, matchingAlgorithm, numRequestedMatches, 600);
        }

        /// <summary>
        /// Finds patterns in a grayscale image, using the specified matching algorithm, the number of matches required, and minimum score acceptable matches.
        /// </summary>
        /// <param name="image">
        /// A <see cref="VisionImage.Image"/> containing the image in which to search for a match.
        /// </param>
        /// <param name="template">
        /// A <see cref="VisionImage.Image"/> containing the template image for which to search.
        /// </param>
        /// <param name="matchingAlgorithm">
        /// A <see cref="MatchingAlgorithm"/>, specifying the matching algorithm to use (default is <paramref name="MatchingAlgorithm.MatchGrayValuePyramid"/>).
        /// </param>
        /// <param name="numRequestedMatches">
        /// An <see cref="Int32"/> specifying the upper bound on the number of pattern matches desired.
        /// </param>
        /// <param name="minScore">
        /// A <see cref="Single"/> specifying the minimum score that a pattern is valid.
        /// </param>
        /// <returns>
        /// A <see cref="Collection{T}"/> of <see cref="PatternMatchReport"/> objects containing the matches.
        /// </returns>
        public static Collection<PatternMatchReport> MatchPattern3(VisionImage image, VisionImage template, MatchingAlgorithm matchingAlgorithm, int numRequestedMatches, float minScore)
        {
            // An empty rotation range collection is passed so that the count sent to the native
            // call is zero. Null would be rejected.
            return MatchPattern3(image, template, matchingAlgorithm, numRequestedMatches, minScore, new Collection<RotationAngleRange>());
        }

        /// <summary>
        /// Finds patterns in a grayscale image, using the specified matching algorithm, the number of matches required, minimum score, and the distortion range in degrees during the search.
        /// </summary>
        /// <param name="image">
        /// A <see cref="VisionImage.Image"/> containing the image in which to search for a match.
        /// </param>
        /// <param name="template">
        /// A <see cref="VisionImage.Image"/> containing the template image for which to search.
        /// </param>
        /// <param name="matchingAlgorithm">
        /// A <see cref="MatchingAlgorithm"/>, specifying the matching algorithm to use (default is <paramref name="MatchingAlgorithm.MatchGrayValuePyramid"/>).
        /// </param>
        /// <param name="numRequestedMatches">
        /// An <see cref="Int32"/> specifying the upper bound on the number of pattern matches desired.
        /// </param>
        /// <param name="minScore">
        /// A <see cref="Single"/> specifying the minimum score that a pattern is valid.
        /// </param>
        /// <param name="rotationAngleRange">
        /// A <see cref="Collection{T}"/> of <see cref="RotationAngleRange"/> object containing the distortion range in degrees during the search.
        /// </param>
        /// <returns>
        /// A <see cref="Collection{T}"/> of <see cref="PatternMatchReport"/> objects containing the matches.
        /// </returns>
        public static Collection<PatternMatchReport> MatchPattern3(VisionImage image, VisionImage template, MatchingAlgorithm matchingAlgorithm, int numRequestedMatches, float minScore, Collection<RotationAngleRange> rotationAngleRange)
        {
            // An empty Roi is supplied because the full overload requires a non-null, undisposed
            // search area.
            return MatchPattern3(image, template, matchingAlgorithm, numRequestedMatches, minScore, rotationAngleRange, new Roi());
        }

        /// <summary>
        /// Finds patterns in a grayscale image, using the specified matching algorithm, the number of matches required, minimum score, and the distortion range in degrees during the search.
        /// </summary>
        /// <param name="image">
        /// A <see cref="VisionImage.Image"/> containing the image in which to search for a match.
        /// </param>
        /// <param name="template">
        /// A <see cref="VisionImage.Image"/> containing the template image for which to search.
        /// </param>
        /// <param name="matchingAlgorithm">
        /// A <see cref="MatchingAlgorithm"/>, specifying the matching algorithm to use (default is <paramref name="MatchingAlgorithm.MatchGrayValuePyramid"/>).
        /// </param>
        /// <param name="numRequestedMatches">
        /// An <see cref="Int32"/> specifying the upper bound on the number of pattern matches desired.
        /// </param>
        /// <param name="minScore">
        /// A <see cref="Single"/> specifying the minimum score that a pattern is valid.
        /// </param>
        /// <param name="rotationAngleRange">
        /// A <see cref="Collection{T}"/> of <see cref="RotationAngleRange"/>. containing the distortion range of pattern in degrees during the search.
        /// </param>
        /// <param name="searchArea">
        /// A <see cref="Roi"/> specifying the search ROI.
        /// </param>
        /// <returns>
        /// A <see cref="Collection{T}"/> of <see cref="PatternMatchReport"/> objects containing the matches.
        /// </returns>
        public static Collection<PatternMatchReport> MatchPattern3(VisionImage image, VisionImage template, MatchingAlgorithm matchingAlgorithm, int numRequestedMatches, float minScore, Collection<RotationAngleRange> rotationAngleRange, Roi searchArea)
        {
            // An empty advanced option collection is used by default, giving a count of zero.
            return MatchPattern3(image, template, matchingAlgorithm, numRequestedMatches, minScore, rotationAngleRange, searchArea, new Collection<PMMatchAdvancedSetupDataOption>());
        }
        /// <summary>
        /// Finds patterns in a grayscale image, using the specified matching algorithm, the number of matches required, minimum score, the distortion range in degrees during the search, and other options.
        /// </summary>
        /// <param name="image">
        /// A <see cref="VisionImage.Image"/> containing the image in which to search for a match.
        /// </param>
        /// <param name="template">
        /// A <see cref="VisionImage.Image"/> containing the template image for which to search.
        /// </param>
        /// <param name="matchingAlgorithm">
        /// A <see cref="MatchingAlgorithm"/>, specifying the matching algorithm to use (default is <paramref name="MatchingAlgorithm.MatchGrayValuePyramid"/>).
        /// </param>
        /// <param name="numRequestedMatches">
        /// An <see cref="Int32"/> specifying the upper bound on the number of pattern matches desired.
        /// </param>
        /// <param name="minScore">
        /// A <see cref="Single"/> specifying the minimum score that a pattern is valid.
        /// </param>
        /// <param name="rotationAngleRange">
        /// A <see cref="Collection{T}"/> of <see cref="RotationAngleRange"/>. containing the distortion range of pattern in degrees during the search.
        /// </param>
        /// <param name="searchArea">
        /// A <see cref="Roi"/> containing the rectangle defining the search area.
        /// </param>
        /// <param name="MatchAdvancedSetupDataOption">
        /// A <see cref="Collection{T}"/> of <see cref="PMMatchAdvancedSetupDataOption"/> objects containing the advanced match setup options.
        /// </param>
        /// <returns>
        /// A <see cref="Collection{T}"/> of <see cref="PatternMatchReport"/> objects containing the matches.
        /// </returns>
        public static Collection<PatternMatchReport> MatchPattern3(VisionImage image, VisionImage template, MatchingAlgorithm matchingAlgorithm, int numRequestedMatches, float minScore, Collection<RotationAngleRange> rotationAngleRange, Roi searchArea, Collection<PMMatchAdvancedSetupDataOption> MatchAdvancedSetupDataOption)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            image.ThrowIfDisposed();

            if (template == null)
            {
                throw new ArgumentNullException("template");
            }

            template.ThrowIfDisposed();

            // searchArea is checked for null and for disposal before the collections are examined.
            // Reordering these checks changes which exception a caller with several bad arguments
            // sees first.
            if (searchArea == null)
            {
                throw new ArgumentNullException("searchArea");
            }

            searchArea.ThrowIfDisposed();

            if (rotationAngleRange == null)
            {
                throw new ArgumentNullException("rotationAngleRange");
            }
            if (MatchAdvancedSetupDataOption == null)
            {
                throw new ArgumentNullException("MatchAdvancedSetupDataOption");
            }
            // Both collections are flattened into unmanaged arrays. Their counts come from the
            // same managed collections, so each count matches its array length.
            IntPtr rangeptr = Utilities.ConvertCollectionToIntPtr<RotationAngleRange, CVI_PMRotationAngleRange>(rotationAngleRange);
            IntPtr dataoptionptr = Utilities.ConvertCollectionToIntPtr<PMMatchAdvancedSetupDataOption, CVI_PMMatchAdvancedSetupDataOption>(MatchAdvancedSetupDataOption);

            int numMatches;
            // This call takes eleven arguments in a fixed order. Each collection pointer is
            // followed by its own count, so swapping either pair would make the native side read
            // the wrong number of entries.
            IntPtr arrayPtr = VisionDll.imaqMatchPattern4(image._image, template._image, matchingAlgorithm, numRequestedMatches, minScore, rangeptr, rotationAngleRange.Count, Roi.GetIntPtr(searchArea), dataoptionptr, MatchAdvancedSetupDataOption.Count, out numMatches);
            // A null return means the match failed. The exception is raised before numMatches is
            // trusted.
            Utilities.ThrowError(arrayPtr);

            // true releases the native result array after it is copied into PatternMatchReport
            // objects.
            Collection<PatternMatchReport> matchCollection = Utilities.ConvertIntPtrToCollection<PatternMatchReport, CVI_PatternMatchReport>(arrayPtr, numMatches, true);

            return matchCollection;
        }

        /// <overloads>Gets the template image information.</overloads>
        /// <summary>
        /// Learns the pattern template's information.
        /// Learns the pattern template's information by performing quality checks.
        /// </summary>
        /// <param name="template">
        /// A <see cref="VisionImage.Image"/> containing the template image for which to get information.
        /// </param>
        /// <param name="mask">
        /// A <see cref="VisionImage.Image"/> containing the mask image for which to get information.
        /// </param>
        /// <returns>
        /// A <see cref="PatternMatchTemplateInfo"/> object containing the template information.
        /// </returns>
        public static PatternMatchTemplateInfo GetPatternMatchTemplateInfo(VisionImage template, VisionImage mask)
        {
            // Without an algorithm argument, the template information is gathered for
            // MatchGrayValuePyramid.
            return GetPatternMatchTemplateInfo(template, mask, MatchingAlgorithm.MatchGrayValuePyramid);

        }

        /// <summary>
        /// Learns the pattern template's information using the specified matching algorithm.
        /// Learns the pattern template's information by performing quality checks, using the specified matching algorithm.
        /// </summary>
        /// <param name="template">
        /// A <see cref="VisionImage.Image"/> containing the template image for which to get information.
        /// </param>
        /// <param name="mask">
        /// A <see cref="VisionImage.Image"/> containing the mask image for which to get information.
        /// </param>
        /// <param name="matchingAlgorithm">
        /// A <see cref="MatchingAlgorithm"/>, specifying the matching algorithm to use (default is <paramref name="MatchingAlgorithm.MatchGrayValuePyramid"/>).
        /// </param>
        /// <returns>
        /// A <see cref="PatternMatchTemplateInfo"/> containing the template information.
        /// </returns>
        public static PatternMatchTemplateInfo GetPatternMatchTemplateInfo(VisionImage template, VisionImage mask, MatchingAlgorithm matchingAlgorithm)
        {
            if (template == null)
            {
                throw new ArgumentNullException("template");
            }
            // The mask may be null and is passed on as a null pointer. Unlike the other methods, a
            // disposed mask is not rejected here.
            template.ThrowIfDisposed();
            CVI_PatternMatchTemplateInfo cvipatternMatchInfo = new CVI_PatternMatchTemplateInfo();
			// The native call fills the two fields of the info struct directly through out
			// parameters. Both fields must be written before ConvertToExternal reads them, which
			// holds only if ThrowError does not throw.
			Utilities.ThrowError(VisionDll.imaqGetTemplateInformation(template._image, VisionImage.GetIntPtr(mask), matchingAlgorithm, out cvipatternMatchInfo.pyramidInfo, out cvipatternMatchInfo.matchOffSetInfo));

            return cvipatternMatchInfo.ConvertToExternal();
        }
		
        /// <inheritdoc select="node()"/>
        /// <overloads>Improves upon the results of a pattern matching operation and returns the resulting matches in sorted order.</overloads>
		/// <summary>
		/// Improves upon the accuracy of matches resulting from a pattern match and returns the resulting matches in sorted order.
		/// </summary>
		/// <param name="image">
		/// A <see cref="VisionImage.Image"/> containing the image in which to refine the pattern match results.
		/// </param>
		/// <param name="template">
		/// A <see cref="VisionImage.Image"/> containing the template image.
		/// </param>
		/// <param name="matches">
		/// A <see cref="Collection{T}"/> of <see cref="PatternMatch"/> objects containing the results of a pattern match on the image.
		/// </param>
		/// <returns>
		/// A <see cref="Collection{T}"/> of <see cref="PatternMatch"/> objects containing the matches.
		/// </returns>
		public static Collection<PatternMatch> RefineMatches(VisionImage image, VisionImage template, Collection<PatternMatch> matches)
		{
			// The default MatchPatternOptions are used for refinement when none are given.
			return Algorithms.RefineMatches(image, template, matches, new MatchPatternOptions());
		}

		/// <summary>
		/// Improves upon the accuracy of matches resulting from a pattern match using the specificed options and returns the resulting matches in sorted order.
		/// </summary>
		/// <param name="image">
		/// A <see cref="VisionImage.Image"/> containing the image in which to refine the pattern match results.
		/// </param>
		/// <param name="template">
		/// A <see cref="VisionImage.Image"/> containing the template image.
		/// </param>
		/// <param name="matches">
		/// A <see cref="Collection{T}"/> of <see cref="PatternMatch"/> objects containing the results of a pattern match on the image. 
		/// </param>
		/// <param name="options">
		/// A <see cref="MatchPatternOptions"/> object containing the options for the matching process.
		/// </param>
		/// <returns>
		/// A <see cref="Collection{T}"/> of <see cref="PatternMatch"/> objects containing the matches.
		/// </returns>
		public static Collection<PatternMatch> RefineMatches(VisionImage image, VisionImage template, Collection<PatternMatch> matches, MatchPatternOptions options)
		{
			if (image == null)
			{
				throw new ArgumentNullException("image");
			}
			image.ThrowIfDisposed();

			if (template == null)
			{
				throw new ArgumentNullException("template");
			}
			template.ThrowIfDisposed();

			// The match list is required. An empty list is passed through with a length of zero.
			if (matches == null)
			{
				throw new ArgumentNullException("matches");
			}

            if (options == null)
            {
                throw new ArgumentNullException("options");
            }

			CVI_MatchPatternOptions cviOptions = new CVI_MatchPatternOptions();
			cviOptions.ConvertFromExternal(options);

			try
			{
                CVI_MatchPatternAdvancedOptions cviAdvOptions = new CVI_MatchPatternAdvancedOptions();
                cviAdvOptions.ConvertFromExternal(options.Advanced);

				// The managed matches are copied into a native-layout array. That array's length,
				// not the collection's, is passed as the count.
				CVI_PatternMatch[] cviMatches = Utilities.ConvertCollectionToArray<PatternMatch, CVI_PatternMatch>(matches);

				int numMatches;

                // Refinement gives back a new native array and count. The order of the returned
                // matches comes from the native side.
                IntPtr arrayPtr = VisionDll.imaqRefineMatches(image._image, template._image, cviMatches, cviMatches.Length, ref cviOptions, ref cviAdvOptions, out numMatches);
				// A null pointer means refinement failed, and the exception is raised before
				// conversion.
				Utilities.ThrowError(arrayPtr);

                // The refined native array is released after copying.
                return Utilities.ConvertIntPtrToCollection<PatternMatch, CVI_PatternMatch>(arrayPtr, numMatches, true);
			}
			finally
			{
				cviOptions.Dispose();
			}
		}

		#region Color Pattern Matching

		/// <overloads>Learns a color pattern.</overloads>
		/// <summary>
		/// Learns the information required by the <see cref="Algorithms.MatchColorPattern(VisionImage,VisionImage,MatchColorPatternOptions)"/> function
		/// to process a match using the default options.
		/// </summary>
		/// <param name="template">
		/// A <see cref="VisionImage.Image"/> containing the template image.
		/// </param>
		public static void LearnColorPattern(VisionImage template)
		{
			// A default LearnColorPatternOptions is used when none is given.
			Algorithms.LearnColorPattern(template, new LearnColorPatternOptions());
		}

		/// <summary>
		/// Learns the information required by the <see cref="Algorithms.MatchColorPattern(VisionImage,VisionImage,MatchColorPatternOptions)"/> function
		/// to process a match using the specified options.
		/// </summary>
		/// <param name="template">
		/// A <see cref="VisionImage.Image"/> containing the template image.
		/// </param>
		/// <param name="options">
		/// A <see cref="LearnColorPatternOptions"/> object contaning the options for pattern matching.
		/// </param>
		public static void LearnColorPattern(VisionImage template, LearnColorPatternOptions options)
		{
			if (template == null)
			{
				throw new ArgumentNullException("template");
			}
			template.ThrowIfDisposed();

			if (options == null)
			{
				throw new ArgumentNullException("options");
			}

			CVI_LearnColorPatternOptions cviOptions = new CVI_LearnColorPatternOptions();
			// The colour learn options are converted to a native struct that must be disposed. The
			// try begins only after conversion succeeds.
			cviOptions.ConvertFromExternal(options);

			try
			{
				// Learning writes its result into the template image itself, so the same template
				// object must later be passed to MatchColorPattern.
				Utilities.ThrowError(VisionDll.imaqLearnColorPattern(template._image, ref cviOptions));
			}
			finally
			{
				// cviOptions is disposed whether learning succeeds or throws.
				cviOptions.Dispose();
			}
		}

		/// <overloads>Matches a color pattern.</overloads>
		/// <summary>
		/// Perform a pattern-matching operation using the color template information. 
		/// The color template information must be build by the <see cref="Algorithms.LearnColorPattern(VisionImage)"/> function.
		/// </summary>
		/// <param name="image">
		/// A <see cref="VisionImage.Image"/> containing the image in which to search for a match.
		/// </param>
		/// <param name="template">
		/// A <see cref="VisionImage.Image"/> containing the template image corresponding to the color information.
		/// </param>
		/// <returns>
		/// A <see cref="Collection{T}"/> of <see cref="PatternMatch"/> objects containing the matches.
		/// </returns>
		public static Collection<PatternMatch> MatchColorPattern(VisionImage image, VisionImage template)
		{
			// RectangleContour.None stands for no restriction on the search area and passes the
			// null check in the full overload.
			return Algorithms.MatchColorPattern(image, template, new MatchColorPatternOptions(), RectangleContour.None);
		}

		/// <summary>
		/// Perform a pattern-matching operation using the color template information. 
		/// The color template information must be build by the <see cref="Algorithms.LearnColorPattern(VisionImage)"/> function.
		/// </summary>
		/// <param name="image">
		/// A <see cref="VisionImage.Image"/> containing the image in which to search for a match.
		/// </param>
		/// <param name="template">
		/// A <see cref="VisionImage.Image"/> containing the template image corresponding to the color information.
		/// </param>
		/// <param name="options">
		/// A <see cref="MatchColorPatternOptions"/> object containing the pattern-matching options.
		/// </param>
		/// <returns>
		/// A <see cref="Collection{T}"/> of <see cref="PatternMatch"/> objects containing the matches.
		/// </returns>
		public static Collection<PatternMatch> MatchColorPattern(VisionImage image, VisionImage template, MatchColorPatternOptions options)
		{
			return Algorithms.MatchColorPattern(image, template, options, RectangleContour.None);
		}

		/// <overloads>Matches a color pattern.</overloads>
		/// <summary>
		/// Perform a pattern-matching operation using the color template information. 
		/// The color template information must be build by the <see cref="Algorithms.LearnColorPattern(VisionImage)"/> function.
		/// </summary>
		/// <param name="image">
		/// A <see cref="VisionImage.Image"/> containing the image in which to search for a match.
		/// </param>
		/// <param name="template">
		/// A <see cref="VisionImage.Image"/> containing the template image corresponding to the color information.
		/// </param>
		/// <param name="options">
		/// A <see cref="MatchColorPatternOptions"/> object containing the pattern-matching options.
		/// </param>
		/// <param name="searchArea">
		/// A <see cref="RectangleContour"/> containing the rectangle defining the search area.
		/// </param>
		/// <returns>
		/// A <see cref="Collection{T}"/> of <see cref="PatternMatch"/> objects containing the matches.
		/// </returns>
		public static Collection<PatternMatch> MatchColorPattern(VisionImage image, VisionImage template, MatchColorPatternOptions options, RectangleContour searchArea)
		{
			if (image == null)
			{
				throw new ArgumentNullException("image");
			}
			image.ThrowIfDisposed();

			if (template == null)
			{
				throw new ArgumentNullException("template");
			}
			template.ThrowIfDisposed();

			if (options == null)
			{
				throw new ArgumentNullException("options");
			}

			if (searchArea == null)
			{
				throw new ArgumentNullException("searchArea");
			}

			CVI_Rectangle cviSearchArea = new CVI_Rectangle();
			// The search rectangle is copied into its native struct before the options are
			// converted. It needs no disposal.
			cviSearchArea.ConvertFromExternal(searchArea);

			CVI_MatchColorPatternOptions cviOptions = new CVI_MatchColorPatternOptions();
			cviOptions.ConvertFromExternal(options);

			try
			{
				IntPtr arrayPtr;
				int numMatches;

                // The colour match needs a template that has already been learned with
                // LearnColorPattern. This method does not check that.
                arrayPtr = VisionDll.imaqMatchColorPattern(image._image, template._image, ref cviOptions, cviSearchArea, out numMatches);
				// A null pointer signals failure, and the exception is raised before the match
				// count is used.
				Utilities.ThrowError(arrayPtr);

                // The native result array is released after copying.
                return Utilities.ConvertIntPtrToCollection<PatternMatch, CVI_PatternMatch>(arrayPtr, numMatches, true);
			}
			finally
			{
				// Only the converted options own native resources that need disposal here.
				cviOptions.Dispose();
			}
		}

		/// <summary>
		/// Perform a pattern-matching operation using the color template information. 
		/// The color template information must be build by the <see cref="Algorithms.LearnColorPattern(VisionImage)"/> function.
		/// </summary>
		/// <param name="image">
		/// A <see cref="VisionImage.Image"/> containing the image in which to search for a match.
		/// </param>
		/// <param name="template">
		/// A <see cref="VisionImage.Image"/> containing the template image corresponding to the color information.
		/// </param>
		/// <param name="options">
		/// A <see cref="MatchColorPatternOptions"/> object containing the pattern-matching options.
		/// </param>
		/// <param name="searchArea">
		/// A <see cref="Roi"/> containing the region of interest defining the search area.
		/// </param>
		/// <returns>
		/// A <see cref="Collection{T}"/> of <see cref="PatternMatch"/> objects containing the matches.
		/// </returns>
		/// <include file='../Include/Static.Algorithms.xml' path='Algorithms/MatchColorPattern/Summary/*'/>
		/// <remarks>
		/// <h4>Region of Interest Interactions</h4>
		/// <include file='../Include/Static.Algorithms.xml' path='Algorithms/MatchColorPattern/RoiInteractions/*'/>
		/// <h4>Alpha Channel Interactions</h4>
		/// <include file='../Include/Static.Algorithms.xml' path='Algorithms/MatchColorPattern/AlphaInteractions/*'/>
		/// <h4>Special Notes</h4>
		/// <include file='../Include/Static.Algorithms.xml' path='Algorithms/MatchColorPattern/SpecialNotes/*'/>
		/// </remarks>
		/// <example>
		/// <include file='../Include/Static.Algorithms.xml' path='Static/Example[@name="MatchColorPattern2D"]/*'/>
		/// </example>
		public static Collection<PatternMatch> MatchColorPattern(VisionImage image, VisionImage template, MatchColorPatternOptions options, Roi searchArea)
		{
			// A null ROI is allowed and becomes the rectangle form used by the overload below. A
			// disposed ROI is rejected first.
			Roi.ThrowIfNonNullAndDisposed(searchArea);

			return MatchColorPattern(image, template, options, Utilities.ConvertRoiToRectangle(searchArea));
		}

		#endregion

		#region Shape Matching

		/// <overloads>Detects shapes.</overloads>
		/// <summary>
		/// Scans a region of interest for a specified shape, using default options.
		/// </summary>
		/// <param name="image">
		/// A <see cref="VisionImage.Image"/> containing the image in which to search for the specified shape.
		/// </param>
		/// <param name="circleDescriptor">
		/// A <see cref="CircleDescriptor"/> object that holds information about the circles to locate.
		/// </param>
		/// <returns>
		/// A <see cref="Collection{T}"/> of <see cref="CircleMatch"/> objects.
		/// </returns>
		public static Collection<CircleMatch> DetectCircles(VisionImage image, CircleDescriptor circleDescriptor)
		{
			// A null ROI is passed so that the whole image is scanned. The full overload accepts a
			// null roi but rejects null option objects, so new default option objects are
			// supplied.
			return DetectCircles(image, circleDescriptor, null, new CurveOptions(), new ShapeDetectionOptions());
		}

		/// <summary>
		/// Scans a region of interest for a specified shape, using a region of interest.
		/// </summary>
		/// <param name="image">
		/// A <see cref="VisionImage.Image"/> containing the image in which to search for the specified shape.
		/// </param>
		/// <param name="circleDescriptor">
		/// A <see cref="CircleDescriptor"/> object that holds information about the circles to locate.
		/// </param>
		/// <param name="roi">
		/// A <see cref="Roi"/> containing the region of interest defining the search area.
		/// </param>
		/// <returns>
		/// A <see cref="Collection{T}"/> of <see cref="CircleMatch"/> objects.
		/// </returns>
		public static Collection<CircleMatch> DetectCircles(VisionImage image, CircleDescriptor circleDescriptor, Roi roi)
		{
			return Algorithms.DetectCircles(image, circleDescriptor, roi, new CurveOptions(), new ShapeDetectionOptions());
		}

		/// <summary>
		/// Scans a region of interest for a specified shape, using a region of interest and curve extraction options.
		/// </summary>
		/// <param name="image">
		/// A <see cref="VisionImage.Image"/> containing the image in which to search for the specified shape.
		/// </param>
		/// <param name="circleDescriptor">
		/// A <see cref="CircleDescriptor"/> object that holds information about the circles to locate.
		/// </param>
		/// <param name="roi">
		/// A <see cref="Roi"/> containing the region of interest defining the search area.
		/// </param>
		/// <param name="curveOptions">
		/// A <see cref="CurveOptions"/> object that holds options for the curve detection.
		/// </param>
		/// <returns>
		/// A <see cref="Collection{T}"/> of <see cref="CircleMatch"/> objects.
		/// </returns>
		public static Collection<CircleMatch> DetectCircles(VisionImage image, CircleDescriptor circleDescriptor, Roi roi, CurveOptions curveOptions)
		{
			return Algorithms.DetectCircles(image, circleDescriptor, roi, curveOptions, new ShapeDetectionOptions());
		}

		/// <summary>
		/// Scans a region of interest for a specified shape, using a region of interest, curve extraction options, and shape detection options.
		/// </summary>
		/// <param name="image">
		/// A <see cref="VisionImage.Image"/> containing the image in which to search for the specified shape.
		/// </param>
		/// <param name="circleDescriptor">
		/// A <see cref="CircleDescriptor"/> object that holds information about the circles to locate.
		/// </param>
		/// <param name="roi">
		/// A <see cref="Roi"/> containing the region of interest defining the search area.
		/// </param>
		/// <param name="curveOptions">
		/// A <see cref="CurveOptions"/> object that holds options for the curve detection.
		/// </param>
		/// <param name="shapeDetectionOptions">
		/// A <see cref="ShapeDetectionOptions"/> object that holds options for the shape detection.
		/// </param>
		/// <returns>
		/// A <see cref="Collection{T}"/> of <see cref="CircleMatch"/> objects.
		/// </returns>
		/// <include file='../Include/Static.Algorithms.xml' path='Algorithms/DetectCircles/*'/>
		/// <example>
		/// <include file='../Include/Static.Algorithms.xml' path='Static/Example[@name="DetectCircle"]/*'/>
		/// </example>
		public static Collection<CircleMatch> DetectCircles(VisionImage image, CircleDescriptor circleDescriptor, Roi roi, CurveOptions curveOptions, ShapeDetectionOptions shapeDetectionOptions)
		{
			if (image == null)
			{
				throw new ArgumentNullException("image");
			}

			image.ThrowIfDisposed();

			if (circleDescriptor == null)
			{
				throw new ArgumentNullException("circleDescriptor");
			}

			// The ROI is optional here. Null reaches the native call as a null handle through
			// Roi.GetIntPtr.
			Roi.ThrowIfNonNullAndDisposed(roi);

			if (curveOptions == null)
			{
				throw new ArgumentNullException("curveOptions");
			}

			if (shapeDetectionOptions == null)
			{
				throw new ArgumentNullException("shapeDetectionOptions");
			}
			
			// The descriptor, curve options and detection options are all converted before the try
			// block. Only the detection options are disposed in the finally.
			CVI_CircleDescriptor cviCircleDescriptor = new CVI_CircleDescriptor();
			cviCircleDescriptor.ConvertFromExternal(circleDescriptor);

			CVI_CurveOptions cviCurveOptions = new CVI_CurveOptions();
			cviCurveOptions.ConvertFromExternal(curveOptions);

			CVI_ShapeDetectionOptions cviShapeDetectionOptions = new CVI_ShapeDetectionOptions();
			cviShapeDetectionOptions.ConvertFromExternal(shapeDetectionOptions);

			try
			{
				int count;
				// The detection returns a native array of circle matches and writes its length to
				// count.
				IntPtr arrayPtr = VisionDll.imaqDetectCircles(image._image, ref cviCircleDescriptor, ref cviCurveOptions, ref cviShapeDetectionOptions, Roi.GetIntPtr(roi), out count);
				// ThrowError is called without the returned pointer. It reports the native error
				// state rather than testing arrayPtr for null.
				Utilities.ThrowError();

				// true releases the native array after the matches are copied into CircleMatch
				// objects.
				return Utilities.ConvertIntPtrToCollection<CircleMatch, CVI_CircleMatch>(arrayPtr, count, true);
			}
			finally
			{
				// The shape detection options own native data and are disposed on every path.
				cviShapeDetectionOptions.Dispose();
			}
		}

		/// <overloads>Detects shapes.</overloads>
		/// <summary>
		/// Scans a region of interest for a specified shape, using default options.
		/// </summary>
		/// <param name="image">
		/// A <see cref="VisionImage.Image"/> containing the image in which to search for the specified shape.
		/// </param>
		/// <param name="ellipseDescriptor">
		/// A <see cref="EllipseDescriptor"/> object that holds information about the ellipses to locate.
		/// </param>
		/// <returns>
		/// A <see cref="Collection{T}"/> of <see cref="EllipseMatch"/> objects.
		/// </returns>
		public static Collection<EllipseMatch> DetectEllipses(VisionImage image, EllipseDescriptor ellipseDescriptor)
		{
			// A null ROI with default curve and detection options scans the whole image for
			// ellipses.
			return DetectEllipses(image, ellipseDescriptor, null, new CurveOptions(), new ShapeDetectionOptions());
		}

		/// <summary>
		/// Scans a region of interest for a specified shape, using a region of interest.
		/// </summary>
		/// <param name="image">
		/// A <see cref="VisionImage.Image"/> containing the image in which to search for the specified shape.
		/// </param>
		/// <param name="ellipseDescriptor">
		/// A <see cref="EllipseDescriptor"/> object that holds information about the ellipses to locate.
		/// </param>
		/// <param name="roi">
		/// A <see cref="Roi"/> containing the region of interest defining the search area.
		/// </param>
		/// <returns>
		/// A <see cref="Collection{T}"/> of <see cref="EllipseMatch"/> objects.
		/// </returns>
		public static Collection<EllipseMatch> DetectEllipses(VisionImage image, EllipseDescriptor ellipseDescriptor, Roi roi)
		{
			return Algorithms.DetectEllipses(image, ellipseDescriptor, roi, new CurveOptions(), new ShapeDetectionOptions());
		}

		/// <summary>
		/// Scans a region of interest for a specified shape, using a region of interest and curve extraction options.
		/// </summary>
		/// <param name="image">
		/// A <see cref="VisionImage.Image"/> containing the image in which to search for the specified shape.
		/// </param>
		/// <param name="ellipseDescriptor">
		/// A <see cref="EllipseDescriptor"/> object that holds information about the ellipses to locate.
		/// </param>
		/// <param name="roi">
		/// A <see cref="Roi"/> containing the region of interest defining the search area.
		/// </param>
		/// <param name="curveOptions">
		/// A <see cref="CurveOptions"/> object that holds options for the curve detection.
		/// </param>
		/// <returns>
		/// A <see cref="Collection{T}"/> of <see cref="EllipseMatch"/> objects.
		/// </returns>
		public static Collection<EllipseMatch> DetectEllipses(VisionImage image, EllipseDescriptor ellipseDescriptor, Roi roi, CurveOptions curveOptions)
		{
			return Algorithms.DetectEllipses(image, ellipseDescriptor, roi, curveOptions, new ShapeDetectionOptions());
		}

		/// <summary>
		/// Scans a region of interest for a specified shape, using a region of interest, curve extraction options, and shape detection options.
		/// </summary>
		/// <param name="image">
		/// A <see cref="VisionImage.Image"/> containing the image in which to search for the specified shape.
		/// </param>
		/// <param name="ellipseDescriptor">
		/// A <see cref="EllipseDescriptor"/> object that holds information about the ellipses to locate.
		/// </param>
		/// <param name="roi">
		/// A <see cref="Roi"/> containing the region of interest defining the search area.
		/// </param>
		/// <param name="curveOptions">
		/// A <see cref="CurveOptions"/> object that holds options for the curve detection.
		/// </param>
		/// <param name="shapeDetectionOptions">
		/// A <see cref="ShapeDetectionOptions"/> object that holds options for the shape detection.
		/// </param>
		/// <returns>
		/// A <see cref="Collection{T}"/> of <see cref="EllipseMatch"/> objects.
		/// </returns>
		/// <include file='../Include/Static.Algorithms.xml' path='Algorithms/DetectEllipses/*'/>
		/// <example>
		/// <include file='../Include/Static.Algorithms.xml' path='Static/Example[@name="DetectEllipse"]/*'/>
		/// </example>
		public static Collection<EllipseMatch> DetectEllipses(VisionImage image, EllipseDescriptor ellipseDescriptor, Roi roi, CurveOptions curveOptions, ShapeDetectionOptions shapeDetectionOptions)
		{
			if (image == null)
			{
				throw new ArgumentNullException("image");
			}

			image.ThrowIfDisposed();

			if (ellipseDescriptor == null)
			{
				throw new ArgumentNullException("ellipseDescriptor");
			}

			// A null ROI is allowed and a disposed one is rejected.
			Roi.ThrowIfNonNullAndDisposed(roi);

			if (curveOptions == null)
			{
				throw new ArgumentNullException("curveOptions");
			}

			if (shapeDetectionOptions == null)
			{
				throw new ArgumentNullException("shapeDetectionOptions");
			}
			
			CVI_EllipseDescriptor cviellipseDescriptor = new CVI_EllipseDescriptor();
			cviellipseDescriptor.ConvertFromExternal(ellipseDescriptor);

			CVI_CurveOptions cviCurveOptions = new CVI_CurveOptions();
			cviCurveOptions.ConvertFromExternal(curveOptions);

			CVI_ShapeDetectionOptions cviShapeDetectionOptions = new CVI_ShapeDetectionOptions();
			cviShapeDetectionOptions.ConvertFromExternal(shapeDetectionOptions);

			try
			{
				int count;
				// The ellipse results come back as a native array together with its count.
				IntPtr arrayPtr = VisionDll.imaqDetectEllipses(image._image, ref cviellipseDescriptor, ref cviCurveOptions, ref cviShapeDetectionOptions, Roi.GetIntPtr(roi), out count);
				// ThrowError is called without the pointer and reports the pending native error.
				Utilities.ThrowError();

				// The native ellipse array is released after copying.
				return Utilities.ConvertIntPtrToCollection<EllipseMatch, CVI_EllipseMatch>(arrayPtr, count, true);
			}
			finally
			{
				// The detection options are disposed on every path.
				cviShapeDetectionOptions.Dispose();
			}
		}

		/// <overloads>Detects shapes.</overloads>
		/// <summary>
		/// Scans a region of interest for a specified shape, using default options.
		/// </summary>
		/// <param name="image">
		/// A <see cref="VisionImage.Image"/> containing the image in which to search for the specified shape.
		/// </param>
		/// <param name="lineDescriptor">
		/// A <see cref="LineDescriptor"/> object that holds information about the lines to locate.
		/// </param>
		/// <returns>
		/// A <see cref="Collection{T}"/> of <see cref="LineMatch"/> objects.
		/// </returns>
		public static Collection<LineMatch> DetectLines(VisionImage image, LineDescriptor lineDescriptor)
		{
			// A null ROI with default options scans the whole image for lines.
			return DetectLines(image, lineDescriptor, null, new CurveOptions(), new ShapeDetectionOptions());
		}

		/// <summary>
		/// Scans a region of interest for a specified shape, using a region of interest.
		/// </summary>
		/// <param name="image">
		/// A <see cref="VisionImage.Image"/> containing the image in which to search for the specified shape.
		/// </param>
		/// <param name="lineDescriptor">
		/// A <see cref="LineDescriptor"/> object that holds information about the lines to locate.
		/// </param>
		/// <param name="roi">
		/// A <see cref="Roi"/> containing the region of interest defining the search area.
		/// </param>
		/// <returns>
		/// A <see cref="Collection{T}"/> of <see cref="LineMatch"/> objects.
		/// </returns>
		public static Collection<LineMatch> DetectLines(VisionImage image, LineDescriptor lineDescriptor, Roi roi)
		{
			return Algorithms.DetectLines(image, lineDescriptor, roi, new CurveOptions(), new ShapeDetectionOptions());
		}

		/// <summary>
		/// Scans a region of interest for a specified shape, using a region of interest and curve extraction options.
		/// </summary>
		/// <param name="image">
		/// A <see cref="VisionImage.Image"/> containing the image in which to search for the specified shape.
		/// </param>
		/// <param name="lineDescriptor">
		/// A <see cref="LineDescriptor"/> object that holds information about the lines to locate.
		/// </param>
		/// <param name="roi">
		/// A <see cref="Roi"/> containing the region of interest defining the search area.
		/// </param>
		/// <param name="curveOptions">
		/// A <see cref="CurveOptions"/> object that holds options for the curve detection.
		/// </param>
		/// <returns>
		/// A <see cref="Collection{T}"/> of <see cref="LineMatch"/> objects.
		/// </returns>
		public static Collection<LineMatch> DetectLines(VisionImage image, LineDescriptor lineDescriptor, Roi roi, CurveOptions curveOptions)
		{
			return Algorithms.DetectLines(image, lineDescriptor, roi, curveOptions, new ShapeDetectionOptions());
		}

		/// <summary>
		/// Scans a region of interest for a specified shape, using a region of interest, curve extraction options, and shape detection options.
		/// </summary>
		/// <param name="image">
		/// A <see cref="VisionImage.Image"/> containing the image in which to search for the specified shape.
		/// </param>
		/// <param name="lineDescriptor">
		/// A <see cref="LineDescriptor"/> object that holds information about the lines to locate.
		/// </param>
		/// <param name="roi">
		/// A <see cref="Roi"/> containing the region of interest defining the search area.
		/// </param>
		/// <param name="curveOptions">
		/// A <see cref="CurveOptions"/> object that holds options for the curve detection.
		/// </param>
		/// <param name="shapeDetectionOptions">
		/// A <see cref="ShapeDetectionOptions"/> object that holds options for the shape detection.
		/// </param>
		/// <returns>
		/// A <see cref="Collection{T}"/> of <see cref="LineMatch"/> objects.
		/// </returns>
		/// <include file='../Include/Static.Algorithms.xml' path='Algorithms/DetectLines/*'/>
		/// <example>
		/// <include file='../Include/Static.Algorithms.xml' path='Static/Example[@name="DetectLines"]/*'/>
		/// </example>
		public static Collection<LineMatch> DetectLines(VisionImage image, LineDescriptor lineDescriptor, Roi roi, CurveOptions curveOptions, ShapeDetectionOptions shapeDetectionOptions)
		{
			if (image == null)
			{
				throw new ArgumentNullException("image");
			}

			image.ThrowIfDisposed();

			if (lineDescriptor == null)
			{
				throw new ArgumentNullException("lineDescriptor");
			}

			// A null ROI is allowed here.
			Roi.ThrowIfNonNullAndDisposed(roi);

			if (curveOptions == null)
			{
				throw new ArgumentNullException("curveOptions");
			}

			if (shapeDetectionOptions == null)
			{
				throw new ArgumentNullException("shapeDetectionOptions");
			}
			
			CVI_LineDescriptor cviLineDescriptor = new CVI_LineDescriptor();
			cviLineDescriptor.ConvertFromExternal(lineDescriptor);

			CVI_CurveOptions cviCurveOptions = new CVI_CurveOptions();
			cviCurveOptions.ConvertFromExternal(curveOptions);

			CVI_ShapeDetectionOptions cviShapeDetectionOptions = new CVI_ShapeDetectionOptions();
			cviShapeDetectionOptions.ConvertFromExternal(shapeDetectionOptions);

			try
			{
				int count;
				// The line results come back as a native array together with its count.
				IntPtr arrayPtr = VisionDll.imaqDetectLines(image._image, ref cviLineDescriptor, ref cviCurveOptions, ref cviShapeDetectionOptions, Roi.GetIntPtr(roi), out count);
				// ThrowError is called without the pointer and reports the pending native error.
				Utilities.ThrowError();

				// The native line array is released after copying.
				return Utilities.ConvertIntPtrToCollection<LineMatch, CVI_LineMatch>(arrayPtr, count, true);
			}
			finally
			{
				// The detection options are disposed on every path.
				cviShapeDetectionOptions.Dispose();
			}
		}

		/// <overloads>Detects shapes.</overloads>
		/// <summary>
		/// Scans a region of interest for a specified shape, using default options.
		/// </summary>
		/// <param name="image">
		/// A <see cref="VisionImage.Image"/> containing the image in which to search for the specified shape.
		/// </param>
		/// <param name="rectangleDescriptor">
		/// A <see cref="RectangleDescriptor"/> object that holds information about the rectangles to locate.
		/// </param>
		/// <returns>
		/// A <see cref="Collection{T}"/> of <see cref="RectangleMatch"/> objects.
		/// </returns>
		public static Collection<RectangleMatch> DetectRectangles(VisionImage image, RectangleDescriptor rectangleDescriptor)
		{
			// A null ROI with default options scans the whole image for rectangles.
			return DetectRectangles(image, rectangleDescriptor, null, new CurveOptions(), new ShapeDetectionOptions());
		}

		/// <summary>
		/// Scans a region of interest for a specified shape, using a region of interest.
		/// </summary>
		/// <param name="image">
		/// A <see cref="VisionImage.Image"/> containing the image in which to search for the specified shape.
		/// </param>
		/// <param name="rectangleDescriptor">
		/// A <see cref="RectangleDescriptor"/> object that holds information about the rectangles to locate.
		/// </param>
		/// <param name="roi">
		/// A <see cref="Roi"/> containing the region of interest defining the search area.
		/// </param>
		/// <returns>
		/// A <see cref="Collection{T}"/> of <see cref="RectangleMatch"/> objects.
		/// </returns>
		public static Collection<RectangleMatch> DetectRectangles(VisionImage image, RectangleDescriptor rectangleDescriptor, Roi roi)
		{
			return Algorithms.DetectRectangles(image, rectangleDescriptor, roi, new CurveOptions(), new ShapeDetectionOptions());
		}

		/// <summary>
		/// Scans a region of interest for a specified shape, using a region of interest and curve extraction options.
		/// </summary>
		/// <param name="image">
		/// A <see cref="VisionImage.Image"/> containing the image in which to search for the specified shape.
		/// </param>
		/// <param name="rectangleDescriptor">
		/// A <see cref="RectangleDescriptor"/> object that holds information about the rectangles to locate.
		/// </param>
		/// <param name="roi">
		/// A <see cref="Roi"/> containing the region of interest defining the search area.
		/// </param>
		/// <param name="curveOptions">
		/// A <see cref="CurveOptions"/> object that holds options for the curve detection.
		/// </param>
		/// <returns>
		/// A <see cref="Collection{T}"/> of <see cref="RectangleMatch"/> objects.
		/// </returns>
		public static Collection<RectangleMatch> DetectRectangles(VisionImage image, RectangleDescriptor rectangleDescriptor, Roi roi, CurveOptions curveOptions)
		{
			return Algorithms.DetectRectangles(image, rectangleDescriptor, roi, curveOptions, new ShapeDetectionOptions());
		}

		/// <summary>
		/// Scans a region of interest for a specified shape, using a region of interest, curve extraction options, and shape detection options.
		/// </summary>
		/// <param name="image">
		/// A <see cref="VisionImage.Image"/> containing the image in which to search for the specified shape.
		/// </param>
		/// <param name="rectangleDescriptor">
		/// A <see cref="RectangleDescriptor"/> object that holds information about the rectangles to locate.
		/// </param>
		/// <param name="roi">
		/// A <see cref="Roi"/> containing the region of interest defining the search area.
		/// </param>
		/// <param name="curveOptions">
		/// A <see cref="CurveOptions"/> object that holds options for the curve detection.
		/// </param>
		/// <param name="shapeDetectionOptions">
		/// A <see cref="ShapeDetectionOptions"/> object that holds options for the shape detection.
		/// </param>
		/// <returns>
		/// A <see cref="Collection{T}"/> of <see cref="RectangleMatch"/> objects.
		/// </returns>
		/// <include file='../Include/Static.Algorithms.xml' path='Algorithms/DetectRectangles/*'/>
		/// <example>
		/// <include file='../Include/Static.Algorithms.xml' path='Static/Example[@name="DetectRectangles"]/*'/>
		/// </example>
		public static Collection<RectangleMatch> DetectRectangles(VisionImage image, RectangleDescriptor rectangleDescriptor, Roi roi, CurveOptions curveOptions, ShapeDetectionOptions shapeDetectionOptions)
		{
			if (image == null)
			{
				throw new ArgumentNullException("image");
			}

			image.ThrowIfDisposed();

			if (rectangleDescriptor == null)
			{
				throw new ArgumentNullException("rectangleDescriptor");
			}

			// A null ROI is allowed here.
			Roi.ThrowIfNonNullAndDisposed(roi);

			if (curveOptions == null)
			{
				throw new ArgumentNullException("curveOptions");
			}

			if (shapeDetectionOptions == null)
			{
				throw new ArgumentNullException("shapeDetectionOptions");
			}
			
			CVI_RectangleDescriptor cviRectangleDescriptor = new CVI_RectangleDescriptor();
			cviRectangleDescriptor.ConvertFromExternal(rectangleDescriptor);

			CVI_CurveOptions cviCurveOptions = new CVI_CurveOptions();
			cviCurveOptions.ConvertFromExternal(curveOptions);

			CVI_ShapeDetectionOptions cviShapeDetectionOptions = new CVI_ShapeDetectionOptions();
			cviShapeDetectionOptions.ConvertFromExternal(shapeDetectionOptions);

			try
			{
				int count;
				// The rectangle results come back as a native array together with its count.
				IntPtr arrayPtr = VisionDll.imaqDetectRectangles(image._image, ref cviRectangleDescriptor, ref cviCurveOptions, ref cviShapeDetectionOptions, Roi.GetIntPtr(roi), out count);
				// ThrowError is called without the pointer and reports the pending native error.
				Utilities.ThrowError();

				// The native rectangle array is released after copying.
				return Utilities.ConvertIntPtrToCollection<RectangleMatch, CVI_RectangleMatch>(arrayPtr, count, true);
			}
			finally
			{
				// The detection options are disposed on every path.
				cviShapeDetectionOptions.Dispose();
			}
		}

		#endregion
    }
}
