using NationalInstruments.Restricted;
using NationalInstruments.Analysis.Internal;

namespace NationalInstruments.Analysis.Dsp
{
    /// <summary>
    /// Defines different window types that perform scaling of a given length to
    /// facilitate later computation.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay(@"\{WindowType={WindowType}}")]
    public enum ScaledWindowType
	{
		/// <summary>
		/// Applies a rectangular window to the coefficients.
		/// </summary>
		Rectangular				= 0,
		/// <summary>
		/// Applies a Hanning window to the coefficients.
		/// </summary>
		Hanning					= 1,
		/// <summary>
		/// Applies a Hamming window to the coefficients.  
		/// </summary>
		Hamming					= 2,
		/// <summary>
		/// Applies a Blackman-Harris window to the coefficients.
		/// </summary>
		BlackmanHarris					= 3,
		/// <summary>
		/// Applies an exact Blackman window to the coefficients. 
		/// </summary>
		ExactBlackman				= 4,
		/// <summary>
		/// Applies a Blackman window to the coefficients.
		/// </summary>
		Blackman			= 5,
		/// <summary>
		/// Applies a flat top window to the coefficients.
		/// </summary>
		FlatTop					= 6,
		/// <summary>
		/// Applies a four-term Blackman-Harris window to the coefficients.
		/// </summary>
		BlackmanHarris4Term		= 7,
		/// <summary>
		/// Applies a seven-term Blackman-Harris window to the coefficients.
		/// </summary>
		BlackmanHarris7Term		= 8,
		/// <summary>
		/// Applies a low-sidelobe window to the coefficients.
		/// </summary>
		LowSidelobe				= 9,
		/// <summary>
		/// Applies a Blackman-Nuttall window to the coefficients.
		/// </summary>
        BlackmanNuttall		    = 11,

		/// <summary>
        /// A triangle window, also called a Parzen window or Bartlett window.
		/// </summary>
		Triangle				= 30,
		/// <summary>
		/// Applies a Kaiser window to the coefficients. You must specify a beta value. 
		/// </summary>
		Kaiser                  = 60,
		/// <summary>
		/// Applies a DolphChebyshev window to the coefficients. You must specify acceptable sidelobe width. 
		/// </summary>
		DolphChebyshev			= 61,
		/// <summary>
		/// Applies a Gaussian window to the coefficients. You must specify a positive alpha (Gaussian RMS width).
		/// </summary>
		Gaussian				= 62
	}

    /// <summary>
    /// Defines symmetric window types that satisfy this equation:
    /// 
    /// v[n] = v[N-1-n]
    /// </summary>
    public enum SymmetricWindowType
    {
        /// <summary>
        /// Rectangular.
        /// </summary>
        Rectangular = ScaledWindowType.Rectangular,
        /// <summary>
        /// Hanning.
        /// </summary>
        Hanning = ScaledWindowType.Hanning,
        /// <summary>
        /// Hamming.
        /// </summary>
        Hamming = ScaledWindowType.Hamming,
        /// <summary>
        /// BlackmanHarris.
        /// </summary>
        BlackmanHarris = ScaledWindowType.BlackmanHarris,
        /// <summary>
        /// ExactBlackman.
        /// </summary>
        ExactBlackman = ScaledWindowType.ExactBlackman,
        /// <summary>
        /// Blackman.
        /// </summary>
        Blackman = ScaledWindowType.Blackman,
        /// <summary>
        /// FlatTop.
        /// </summary>
        FlatTop = ScaledWindowType.FlatTop,
        /// <summary>
        /// BlackmanHarris4Term.
        /// </summary>
        BlackmanHarris4Term = ScaledWindowType.BlackmanHarris4Term,
        /// <summary>
        /// BlackmanHarris7Term.
        /// </summary>
        BlackmanHarris7Term = ScaledWindowType.BlackmanHarris7Term,
        /// <summary>
        /// LowSidelobe.
        /// </summary>
        LowSidelobe = ScaledWindowType.LowSidelobe,
        /// <summary>
        /// BlackmanNuttall.
        /// </summary>
        BlackmanNuttall = ScaledWindowType.BlackmanNuttall,
        /// <summary>
        /// Triangle.
        /// </summary>
        Triangle = ScaledWindowType.Triangle,
        /// <summary>
        /// Kaiser.
        /// </summary>
        Kaiser = ScaledWindowType.Kaiser,
        /// <summary>
        /// DolphChebyshev.
        /// </summary>
        DolphChebyshev = ScaledWindowType.DolphChebyshev,
        /// <summary>
        /// Gaussian.
        /// </summary>
        Gaussian = ScaledWindowType.Gaussian
    }
}
