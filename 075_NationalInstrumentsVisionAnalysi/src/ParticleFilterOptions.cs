using System;
using System.Globalization;
using NationalInstruments.Design;
using NationalInstruments.Vision.Internal;

namespace NationalInstruments.Vision.Analysis
{
	/// <summary>
	/// Contains parameters used to specify the behavior of the measurement.
	/// </summary>
    [Serializable]
	public sealed class ParticleFilterOptions : IEquatable<ParticleFilterOptions>
	{
		/// <summary>
		/// All constructors chain to the four-argument one. Each shorter overload passes false for
		/// the next flag and, last, Connectivity.Connectivity8. So new ParticleFilterOptions()
		/// gives RejectMatches, RejectBorder and FillHoles all false with 8-connectivity, and new
		/// ParticleFilterOptions(true) changes only RejectMatches.
		/// </summary>
		private bool _rejectMatches;
		private bool _rejectBorder;
        private bool _fillHoles;
		private Connectivity _connectivity;


		/// <summary>
		/// Gets/Sets whether to reject a detected particle measurement.
		/// </summary>
		/// <remarks>
		/// If True, NationalInstruments.Vision rejects a detected particle if it fails any criteria. If False, NationalInstruments.Vision rejects a detected
		/// particle only if it fails all criteria.
		/// </remarks>
		public bool RejectMatches
		{
			get
			{
				return _rejectMatches;
			}
			set
			{
				_rejectMatches = value;
			}
		}

		/// <summary>
		/// Gets/Sets whether to ignore all particles touching the border of the image.
		/// </summary>
		public bool RejectBorder
		{
			get
			{
				return _rejectBorder;
			}
			set
			{
				_rejectBorder = value;
			}
		}


        /// <summary>
        /// Gets/Sets the particle fill holes option in the particle analysis. This option is only effective in Filter.
        /// </summary>
        public bool FillHoles
		{
			get
			{
				return _fillHoles;
			}
			set
			{
				_fillHoles = value;
			}
		}


		/// <summary>
		/// Gets/Sets a value representing connectivity.
		/// </summary>
		public Connectivity Connectivity
        {
			get 
            {
				return _connectivity;
			}
			set 
            {
				_connectivity = value;
			}
		}


        /// <summary>
        /// Creates a new instance of <see cref='ParticleFilterOptions'/> using 8-connectivity. The constant defaults to rejecting particles matching criteria.
        /// </summary>
		public ParticleFilterOptions() : this(false)
		{
		}


        /// <summary>
        /// Creates a new instance of <see cref='ParticleFilterOptions'/> using 8-connectivity with given matching behavior.
        /// </summary>
        /// <param name='rejectMatches'>True to reject particles that match the criteria; false otherwise.</param>
		public ParticleFilterOptions(bool rejectMatches) : this(rejectMatches, false)
		{
        }




		/// <summary>
		/// Creates a new instance of <see cref='ParticleFilterOptions'/> with the given behavior.
		/// </summary>
		/// <param name='rejectMatches'>True to reject particles that match the criteria; false otherwise.</param>
		/// <param name='rejectBorder'>True to reject particles touching the border of the image; false otherwise.</param>
		public ParticleFilterOptions(bool rejectMatches, bool rejectBorder) : this(rejectMatches, rejectBorder, false)
		{
		}

		 /// <summary>	
		 /// Creates a new instance of <see cref='ParticleFilterOptions'/> with the given behavior.	
		 /// </summary>	
		 /// <param name='rejectMatches'>True to reject particles that match the criteria; false otherwise.</param>	
		 /// <param name='rejectBorder'>True to reject particles touching the border of the image; false otherwise.</param>	
		 /// <param name='fillHoles'>True to consider the holes in particles as particles; false otherwise.</param>	
		 public ParticleFilterOptions(bool rejectMatches, bool rejectBorder, bool fillHoles) : this(rejectMatches, rejectBorder, fillHoles, Connectivity.Connectivity8)
		 {
		 }

		 	
		 /// <summary>	
		 /// Creates a new instance of <see cref='ParticleFilterOptions'/> with the given behavior and connectivity.	
		 /// </summary>	
		 /// <param name='rejectMatches'>True to reject particles that match the criteria; false otherwise.</param>	
		 /// <param name='rejectBorder'>True to reject particles touching the border of the image; false otherwise.</param>	
		 /// <param name='fillHoles'>True to consider the holes in particles as particles; false otherwise.</param>	
		 /// <param name='connectivity'>The connectivity of detected particles' pixel to it's neighboring pixels.</param>	
		public ParticleFilterOptions(bool rejectMatches, bool rejectBorder, bool fillHoles, Connectivity connectivity) : base()
		 {
			 // Values are stored as given, with no checks.
			 _rejectMatches = rejectMatches;
			 _rejectBorder = rejectBorder;
			_fillHoles = fillHoles;
			 _connectivity = connectivity;
		 }


		/// <summary>
		/// Determines whether two objects are equal.
		/// </summary>
		public bool Equals(ParticleFilterOptions other)
		{
			if (other == null)
			{
				return false;
			}

			// All four settings take part in equality, and GetHashCode combines the same four.
			// Options that differ only in FillHoles or Connectivity are therefore distinct.
			return _rejectMatches.Equals(other._rejectMatches) &&
				_rejectBorder.Equals(other._rejectBorder) &&
				_fillHoles.Equals(other._fillHoles) &&
				_connectivity.Equals(other._connectivity);
		}


		/// <summary>
		/// Determines whether two objects are equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}

			// Exact type match. The class is sealed, so this only rejects objects of other types.
			if (obj.GetType() != GetType())
			{
				return false;
			}

			return Equals((ParticleFilterOptions)obj);
		}


		/// <summary>
		/// Gets a hash code for the object.
		/// </summary>
		public override int GetHashCode()
		{
			return _rejectMatches.GetHashCode() ^
				_rejectBorder.GetHashCode() ^
				_fillHoles.GetHashCode() ^
				_connectivity.GetHashCode();
		}


		/// <summary>
		/// Returns the string representation of a <see cref='ParticleFilterOptions'/> object.
		/// </summary>
		public override string ToString()
		{
			// FillHoles and Connectivity are not printed. Boolean ignores the format provider, so
			// the flags always print as True or False whatever the culture.
			return "ParticleFilterOptions: " +
				"RejectMatches=" + _rejectMatches.ToString(CultureInfo.CurrentCulture) +
				", RejectBorder=" + _rejectBorder.ToString(CultureInfo.CurrentCulture);
		}
	}
}
