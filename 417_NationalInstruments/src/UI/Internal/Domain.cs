/*
 * Holds a start and end in device units and caches their delta and their values in scaled units,
 * computed by the abstract GetScaledValue that a subclass supplies. The constructor and each
 * changing setter call Initialize, which recomputes every derived field. Map converts a value from
 * this domain into another through the scaled ranges, and equality compares all six stored fields.
 */
using System;

namespace NationalInstruments.UI.Internal
{
	internal abstract class Domain : ICloneable
	{
		// Device units
		private double deviceDomainStart;
		private double deviceDomainEnd;
		private double deviceDomainDelta;
        
		// User units
		private double domainStart;
		private double domainEnd;
		private double domainDelta;
		
		#region constructor
		
		/// <summary>
		/// Initialize calls the abstract GetScaledValue here, so a subclass override runs before
		/// that subclass's own constructor body and cannot rely on fields the body sets.
		/// </summary>
		public Domain(double start, double end)
		{
			this.deviceDomainStart = start;
			this.deviceDomainEnd = end;

			Initialize();
		}

		#endregion

		#region public properties

		// domain start
		public double Start
		{
			get { return this.deviceDomainStart; }
			set
			{
				// Assigning an unchanged value skips the recomputation.
				if (this.deviceDomainStart != value)
				{
					this.deviceDomainStart = value;
					this.Initialize();
				}
			}
		}

		// domain end
		public double End
		{
			get { return this.deviceDomainEnd; }
			set
			{
				if (this.deviceDomainEnd != value)
				{
					this.deviceDomainEnd = value;
					this.Initialize();
				}
			}
		}

		// domain delta
		public double Delta
		{
			get { return this.deviceDomainDelta; }
		}

		public double ScaledStart
		{
			get { return this.domainStart; }
		}

		public double ScaledEnd
		{
			get { return this.domainEnd; }
		}

		public double ScaledDelta
		{
			get { return  this.domainDelta;}
		}
		#endregion

		#region utility functions

        object ICloneable.Clone()
        {
            return Clone();
        }
        
        public virtual Domain Clone()
		{
			// MemberwiseClone copies all six doubles, so the clone needs no reinitialization.
			return this.MemberwiseClone() as Domain;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

        public override bool Equals(object obj)
        {
            // A non-Domain argument or null returns false.
            var other = obj as Domain;
            return DoEquals(other);
        }

        bool DoEquals(Domain other)
        {
            if ((object)other == null)
                return false;
            
            return
                (this.deviceDomainStart == other.deviceDomainStart) &&
                (this.deviceDomainEnd == other.deviceDomainEnd) &&
                (this.deviceDomainDelta == other.deviceDomainDelta) &&
                (this.domainStart == other.domainStart) &&
                (this.domainEnd == other.domainEnd) &&
                (this.domainDelta == other.domainDelta);
        }

        public static bool operator ==(Domain domain1, Domain domain2)
        {
            if ((object)domain1 == null && (object)domain2 == null)
                return true;

            if ((object)domain1 == null && (object)domain2 != null)
                return false;

            // Reached only when domain1 is not null; a null domain2 makes DoEquals return false.
            return domain1.DoEquals(domain2);
        }

		public static bool operator !=(Domain domain1, Domain domain2)
		{
            return !(domain1 == domain2);
		}
		

		#endregion

		#region private member functions

		/// <summary>
		/// Delta is End minus Start in device units, while the scaled delta is taken from the
		/// scaled ends, so the two can differ.
		/// </summary>
		protected void Initialize()
		{
			this.deviceDomainDelta = this.deviceDomainEnd - this.deviceDomainStart;
			this.InitializeScaledValues();
		}

		protected void InitializeScaledValues()
		{
			this.domainStart = this.GetScaledValue(this.deviceDomainStart);
			this.domainEnd = this.GetScaledValue(this.deviceDomainEnd);
			this.domainDelta = this.domainEnd - this.domainStart;
		}
		
		#endregion

		#region protected memeber functions
		public abstract double GetScaledValue(double value);

		public abstract double GetUnscaledValue(double value);
		
		/// <summary>
		/// Uses linear interpolation on the scaled ranges. For example, a value that scales to 5 in
		/// a source range of 0 to 10 maps to 150 in a target range of 100 to 200, which the target
		/// then unscales. A zero-width range on either side, or a NaN result, returns the target's
		/// ScaledStart instead.
		/// </summary>
		public double Map(double sourceValue, Domain targetDomain)
		{
			//note that sourceValue is a user unit here
			sourceValue = GetScaledValue(sourceValue);

			double sourceScaledDelta = this.domainDelta;
			double targetScaledDelta = targetDomain.domainDelta;

			if (sourceScaledDelta == 0 || targetScaledDelta == 0)
				return targetDomain.domainStart;

			//User unit to the device unit
            double targetDomainValue = targetDomain.GetUnscaledValue(((sourceValue - this.domainStart) * (targetScaledDelta / sourceScaledDelta)) + targetDomain.domainStart);
            if (double.IsNaN(targetDomainValue)) //no exception desirable but safe fallback behavior
                return targetDomain.domainStart;

            return targetDomainValue;
		}
		#endregion
	}
}
