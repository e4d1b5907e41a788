/*
 * Maps values between a linear range and its logarithm in a configurable base: GetScaledValue
 * takes the logarithm and GetUnscaledValue raises the base to the value, so with base 10, 1000
 * scales to 3 and 3 unscales to 1000.
 */
using System;

namespace NationalInstruments.UI.Internal
{
    /// <summary>
    /// Represents a domain where the scaled values are the logarithm of
    /// the unscaled values.
    /// </summary>
    internal class LogarithmicDomain : Domain
    {
        private double logBase;

        #region Constructors

        public LogarithmicDomain(double start, double end, double logBase)
            : base(start, end)
        {
            this.logBase = logBase;
            // Runs after logBase is set so that anything it derives uses this base; the LogBase
            // setter reruns it whenever the base changes.
            InitializeScaledValues();
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Gets the logarithmic base in which this domain is operating. 
        /// </summary>
        public double LogBase
        {
            get { return logBase; }
            set
            {
                if (logBase != value)
                {
                    logBase = value;
                    InitializeScaledValues();
                }
            }
        }

        #endregion

        #region Object Override Members

        public override bool Equals(object obj)
        {
            LogarithmicDomain domain = obj as LogarithmicDomain;
            return domain != null && base.Equals(obj) && logBase == domain.logBase;
        }

        public override int GetHashCode()
        {
            // Hashing only the base state keeps equal domains hashing alike, since Equals also
            // requires base equality.
            return base.GetHashCode();
        }

        #endregion

        #region Override Members

        public override double GetScaledValue(double value)
        {
            // For a base above 1, zero yields negative infinity and negative values yield NaN, as
            // Math.Log returns.
            return Math.Log(value, logBase);
        }

        public override double GetUnscaledValue(double value)
        {
            return Math.Pow(logBase, value);
        }

        #endregion
    }
}
