using NationalInstruments.Restricted;
using NationalInstruments.Analysis.Internal;

namespace NationalInstruments.Analysis.Dsp.Filters
{
	/// <summary>
	/// Specifies the type of windowing in the FIR filter.
	/// </summary>
    public enum FirWindowType
    {
        /// <summary>
        /// Applies a rectangular window to the coefficients.
        /// </summary>
        Rectangular = 0,

        /// <summary>
        /// Applies a Hanning window to the coefficients.
        /// </summary>
        Hanning = 1,

        /// <summary>
        /// Applies a Hamming window to the coefficients.  
        /// </summary>
        Hamming = 2,

        /// <summary>
        /// Applies a Blackman-Harris window to the coefficients.
        /// </summary>
        BlackmanHarris = 3,
        /// <summary>
        /// Applies an exact Blackman window to the coefficients. 
        /// </summary>
        ExactBlackman = 4,
        /// <summary>
        /// Applies a Blackman window to the coefficients.
        /// </summary>
        Blackman = 5,
        /// <summary>
        /// Applies a flat top window to the coefficients.
        /// </summary>
        FlatTop = 6,
        /// <summary>
        /// Applies a four-term Blackman-Harris window to the coefficients.
        /// </summary>
        BlackmanHarris4Term = 7,
        /// <summary>
        /// Applies a seven-term Blackman-Harris window to the coefficients.
        /// </summary>
		BlackmanHarris7Term = 8,
        /// <summary>
        /// Applies a low-sidelobe window to the coefficients.
        /// </summary>
        LowSidelobe = 9,
        /// <summary>
        /// Applies a Blackman-Nuttall window to the coefficients.
        /// </summary>
		BlackmanNuttall = 11,

		/// <summary>
		/// A triangle window, also called a Parzen window or Bartlett window.
		/// </summary>
		Triangle = 30,
		/// <summary>
		/// Applies a Kaiser window to the coefficients. You must specify a beta value. 
		/// </summary>
		Kaiser = 60,
		/// <summary>
		/// Applies a DolphChebyshev window to the coefficients. You must specify acceptable sidelobe width. 
		/// </summary>
		DolphChebyshev = 61,
		/// <summary>
		/// Applies a Gaussian window to the coefficients. You must specify a positive sigma (Gaussian RMS width).
		/// </summary>
		Gaussian = 62
	};
}
