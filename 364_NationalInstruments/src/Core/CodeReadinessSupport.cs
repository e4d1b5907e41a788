using System;
using System.Linq;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Support class for Code Readiness
    /// </summary>
    public static class CodeReadinessSupport
    {
        /// <summary>
        /// Gets or sets the current code readiness level.  The default is
        /// Production ready code.
        /// </summary>
        public static CodeReadiness ReadinessLevel
        {
            get => _readinessLevel;
            set
            {
                if (_readinessLevel != value)
                {
                    _readinessLevel = value;
                    ReadinessLevelChanged?.Invoke(null, EventArgs.Empty);
                }
            }
        }

        private static CodeReadiness _readinessLevel;

        /// <summary>
        /// Raised when <see cref="ReadinessLevel"/> changes.
        /// </summary>
        public static event EventHandler ReadinessLevelChanged;

        /// <summary>
        /// Indicates whether or not the current readiness level allows the specified
        /// code readiness level.
        /// </summary>
        /// <param name="readiness">The readiness level to check.</param>
        /// <returns>True if the current ReadinessLevel allows the specified readiness level.</returns>
        public static bool AllowReadiness(CodeReadiness readiness)
        {
            // Relies on the enum's numeric order: a level is allowed when its value is at or below
            // the current ReadinessLevel, so a less-ready level needs a higher number. The unset
            // default is the enum's zero value.
            return readiness <= ReadinessLevel;
        }
        
        /// <summary>
        /// A component can either enable its readiness diagnostics here or can listen
        /// for callbacks from RegisterCodeReadinessDiagnostics to enable its diagnostics;
        /// either way is fine as this setting only effects diagnostic code, not processing.
        /// However, when using RegisterCodeReadinessDiagnostics, the callback will be issued
        /// shortly on each article type, so it actually dynamically enables/disables readiness
        /// diagnostics just prior to applying code, etc.
        /// </summary>
        public static bool EnableDiagnostics { get; set; }
        
        /// <summary>
        /// Key string for Session.ExtendedProperty
        /// </summary>
        public const string CodeReadinessKey = "CodeReadiness";
    }

}
