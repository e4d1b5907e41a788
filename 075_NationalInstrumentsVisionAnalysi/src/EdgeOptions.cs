using System;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Represents options for edge detection.
    /// </summary>
    [Serializable]
    public sealed class EdgeOptions
    {
        /// <summary>
        /// Every field feeds Equals and GetHashCode, so a new field has to be added to both to keep
        /// equal objects hashing alike.
        /// </summary>
        private EdgePolaritySearchMode _polarity;
        private uint _kernelSize;
        private uint _width;
        private double _minimumThreshold;
        private InterpolationMethod _interpolationType;
        private ColumnProcessingMode _columnProcessingMode;

        /// <summary>
        /// Initializes a new instance of the <see cref="EdgeOptions"/> class using
        /// the search mode for each edge.
        /// </summary>
        public EdgeOptions()
           : this(EdgePolaritySearchMode.All)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EdgeOptions"/> class using
        /// the specified edge polarity search mode.
        /// </summary>
        /// <param name="polarity">The edge polarity search mode.</param>
        public EdgeOptions(EdgePolaritySearchMode polarity)
           : this(polarity, 10)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EdgeOptions"/> class using
        /// the specified edge polarity and minimum threshold.
        /// </summary>
        /// <param name="polarity">The edge polarity search mode.</param>
        /// <param name="minimumThreshold">The minimum search threshold.</param>
        public EdgeOptions(EdgePolaritySearchMode polarity, double minimumThreshold)
           : this(polarity, minimumThreshold, InterpolationMethod.BilinearFixed)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EdgeOptions"/> class using
        /// the specified edge polarity, minimum threshold, and interpolation method.
        /// </summary>
        /// <param name="polarity">The edge polarity search mode.</param>
        /// <param name="minimumThreshold">The minimum search threshold.</param>
        /// <param name="interpolationType">The interpolation method.</param>
        public EdgeOptions(EdgePolaritySearchMode polarity, double minimumThreshold, InterpolationMethod interpolationType)
        {
            // Only these three values come from the caller; every shorter constructor ends here,
            // so the fixed defaults below apply to all of them.
            _polarity = polarity;
            _minimumThreshold = minimumThreshold;
            _interpolationType = interpolationType;

            // Kernel size, width and column mode have no constructor parameter and can only be
            // changed through their setters after construction.
            _kernelSize = 3;
            _width = 3;
            _columnProcessingMode = ColumnProcessingMode.Average;
        }

        /// <summary>
        /// Gets or sets the column processing mode.
        /// </summary>
        /// <remarks>
        /// <para>The column processing mode determines how multiple columns will be 
        /// processed during edge detection.</para>
        /// </remarks>
        public ColumnProcessingMode ColumnProcessingMode
        {
			// The value is an enum, so the getter has no argument to validate, which is why the
			// rule is suppressed here.
			[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "return", 
				Justification = "Value is enum.")]
			get
            {
                return _columnProcessingMode;
            }

            set
            {
                _columnProcessingMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the interpolation method used to calculate pixels between actual
        /// pixel locations.
        /// </summary>
        /// <remarks>
        /// <para>This option determines how the scan curve pixel values are calculated from
        /// the pixel values in the image for the NI-1407, NI-1429, and NI-1447.</para>
        /// </remarks>
        public InterpolationMethod InterpolationType
        {
			[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "return", 
				Justification = "Value is enum.")]
			get
            {
                return _interpolationType;
            }

            set
            {
                _interpolationType = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum threshold for an edge to be considered valid.
        /// </summary>
        public double MinimumThreshold
        {
            get
            {
                return _minimumThreshold;
            }

            set
            {
                _minimumThreshold = value;
            }
        }

        /// <summary>
        /// Gets or sets the width, in pixels, of the edge detector.
        /// </summary>
        [CLSCompliant(false)]
        public uint Width
        {
            get
            {
                return _width;
            }

            // Any uint is stored as given, including 0; no range is enforced in this class.
            set
            {
                _width = value;
            }
        }

        /// <summary>
        /// Gets or sets the size of the Laplacian kernel used for edge detection.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1051:DoNotExposeInstanceFields", MessageId = "NationalInstruments.Vision.Analysis.EdgeOptions.kernelSize")]
		[CLSCompliant(false)]
        public uint KernelSize
        {
            get
            {
                return _kernelSize;
            }

            // Any uint is stored as given; no range or oddness is enforced in this class.
            set
            {
                _kernelSize = value;
            }
        }

        /// <summary>
        /// Gets or sets the polarity to use to detect an edge.
        /// </summary>
        /// <remarks>
        /// <para>This option determines which type of edge you are interested in finding for each call 
        /// to <see cref="AnalysisManager.FindFirstEdge(Image, PointContour , PointContour , EdgeOptions , AnalysisCallback)"/> 
        /// or <see cref="AnalysisManager.MeasurePulseWidth(Image, LineContour, EdgeOptions, AnalysisCallback)"/>. 
        /// You can look for edges with the <see cref="EdgePolarity.Rising"/> or <see cref="EdgePolarity.Falling"/> polarities, 
        /// or edges can be specified with <see cref="EdgePolaritySearchMode.All"/> to search for all edges. The edges 
        /// are sometimes distinguished by their degrees of darkness or brightness.
        /// </para>
        /// <para>If you specify a value of <see cref="EdgePolaritySearchMode.First"/>, then the first edge it finds. 
        /// This works when you have defined what an edge should be. For instance, in the case of a gradient that goes 
        /// from dark to light, the direction may be determined by a start point and an end point.
        /// </para>
        /// </remarks>
        public EdgePolaritySearchMode Polarity
        {
			[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "return", 
				Justification = "Value is enum.")]
			get
            {
                return _polarity;
            }

            set
            {
                _polarity = value;
            }
        }

        /// <summary>
        /// Indicates whether the current <see cref="EdgeOptions"/> object is equal to another <see cref="EdgeOptions"/>.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// True if the current <see cref="EdgeOptions"/> object is equal to the <paramref name="other"/> parameter; otherwise, False.
        /// </returns>
        public bool Equals(EdgeOptions other)
        {
            // The threshold is compared with ==, so a NaN threshold makes two otherwise equal
            // options unequal, even an object compared with itself.
            return other != null &&
                _polarity == other._polarity &&
                _kernelSize == other._kernelSize &&
                _width == other._width &&
                _minimumThreshold == other._minimumThreshold &&
                _interpolationType == other._interpolationType &&
                _columnProcessingMode == other._columnProcessingMode;
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise,
        /// <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // If run-time types are not exactly the same, return false.
            if (obj == null || obj.GetType() != GetType())
            {
                return false;
            }

            EdgeOptions other = (EdgeOptions)obj;
            return Equals(other);
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns>
        /// Returns the object containing the hash code.
        /// </returns>
        public override int GetHashCode()
        {
            // Fields are combined with XOR, so two fields with the same hash cancel out. With the
            // defaults, kernel size 3 and width 3 give 3 ^ 3 = 0.
            return _polarity.GetHashCode() ^
                _kernelSize.GetHashCode() ^
                _width.GetHashCode() ^
                _minimumThreshold.GetHashCode() ^
                _interpolationType.GetHashCode() ^
                _columnProcessingMode.GetHashCode();
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // Only polarity and threshold are printed, so two options that print the same can
            // still differ in width, kernel size, interpolation or column mode.
            return "EdgeOptions: Polarity=" + _polarity + ", MinimumThreshold=" + _minimumThreshold;
        }
    }
}
