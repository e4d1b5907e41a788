using System.Security.Permissions;

using NationalInstruments.Restricted;
using NationalInstruments.Analysis.Internal;

namespace NationalInstruments.Analysis.Dsp
{
	/// <summary>
	/// Specifies the algorithm for performing convolution.
	/// </summary>
	public enum ConvolutionAlgorithm
    {
        /// <summary>
        /// Uses a simple multiply-accumulate approach to determine the convolution of two
        /// signals.
        /// </summary>
		Direct = 0,

        /// <summary>
        /// For large data sets, this setting will be faster than the Direct-form. 
        /// However, frequency domain performs FFT-based convolution.
        /// </summary>
		FrequencyDomain = 1
	};
}
