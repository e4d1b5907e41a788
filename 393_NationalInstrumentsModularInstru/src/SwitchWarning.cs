using System;
using System.Globalization;
using System.Security;

using NationalInstruments.ModularInstruments.GaldaLor.Internal;

namespace NationalInstruments.ModularInstruments.GaldaLor
{
    /// <summary>
    /// Represents a NI Switch warning.
    /// </summary>
    public sealed class SwitchWarning
    {
        /// <summary>
        /// Gets the warning code.
        /// </summary>
        /// <value>A warning code unique to each warning type.</value>
        public Guid Code { get; private set; }

        /// <summary>
        /// Gets the warning description.
        /// </summary>
        /// <value>Description of the warning.</value>
        public string Message { get; private set; }

        /// <summary>
        /// Gets the Specific <see cref="Code"/>.
        /// </summary>
        /// <value>This is the warning code associated with a scenario where the requested connection route already exists, along with another route.</value>
        public static Guid PathRemainsWarningCode 
        { 
            get
            {
                // Each read builds a new Guid. Guid is a value type, so comparing Code with this
                // property still matches.
                return new Guid("2733A6B6-13E2-4480-9D60-B97FC11B68FC");
            }
        }

        /// <summary>
        /// Gets the Specific <see cref="Code"/>.
        /// </summary>
        /// <value>This is the warning code associated with a scenario where the connection path requested fails because there is an existing connection that cannot be broken.</value>
        public static Guid ImplicitConnectionExistsWarningCode 
        { 
            get
            {
                return new Guid("C18A9B2D-C352-4331-A8B5-79BC532923CE");
            }
        }

        /// <summary>
        /// Gets the Specific <see cref="Code"/>.
        /// </summary>
        /// <value>This is the warning code associated with a scenario where the driver receives a warning from GALDALOR that it does not how to handle.</value>
        public static Guid UnexpectedDriverWarningCode 
        { 
            get
            {
                return new Guid("9E568AC9-7D95-406d-8971-D98185DE921C");
            }
        }

        /// <summary>
        /// The constructor is private and CreateWarning is its only caller, so Code is always one
        /// of the three static identifiers.
        /// </summary>
        private SwitchWarning(Guid code, string message)
        {
            Code = code;
            Message = message;
        }

        internal static SwitchWarning CreateWarning(long driverCode, string warningDescription)
        {
            // Any driver code other than the two listed maps to UnexpectedDriverWarningCode. The
            // driver's own code is not kept, only the description.
            switch (driverCode)
            {
                case 1073356801L:
                    return new SwitchWarning(PathRemainsWarningCode, warningDescription);
                case 1073356802L:
                    return new SwitchWarning(ImplicitConnectionExistsWarningCode, warningDescription);
                default:
                    return new SwitchWarning(UnexpectedDriverWarningCode, warningDescription);
            }
        }

        /// <overloads>
        /// <summary>
        /// Indicates whether an instance of this type is equal to another instance.
        /// </summary>
        /// </overloads>
        /// <summary>
        /// Compares the values of this and another instance.
        /// </summary>
        /// <param name="obj">The other warning to be used for comparison.</param>
        /// <returns>
        /// <para><b>True</b> if this and the other instance represent the same value;
        /// otherwise, <b>false</b>.</para>
        /// </returns>
        [SecuritySafeCritical]
        public override bool Equals(object obj)
        {
            SwitchWarning warning = obj as SwitchWarning;
            
            if (warning == null)
                return false;
            
            return this.Equals(warning);
        }
        
        /// <summary>
        /// Compares the values of this and another instance.
        /// </summary>
        /// <param name="warning">The SwitchWarning to be compared.</param>
        /// <returns>True if this and the other instance represent the same value;
        /// otherwise, false.</returns>
        public bool Equals(SwitchWarning warning)
        {
            // Delegates to operator == so that null handling and the value rules live in one
            // place.
            return this == warning;
        }

        /// <summary>
        /// Compares the values of this and another instance.
        /// </summary>
        /// <param name="warning">The SwitchWarning to be compared.</param>
        /// <param name="ignoreWarningMessage">This param indicates whether the warning messages must be compared or not.</param>
        public bool Equals(SwitchWarning warning, bool ignoreWarningMessage)
        {
            if (ignoreWarningMessage)
            {
                // Only the identifier is compared. Two warnings from the same driver code with
                // different descriptions count as equal here.
                return !object.ReferenceEquals(warning, null) && warning.Code.Equals(this.Code);
            }

            return this == warning;
        }

        /// <summary>
        /// Equals operator.
        /// </summary>
        /// <param name="warning1">Warning 1.</param>
        /// <param name="warning2">Warning 2.</param>
        /// <returns>True if both instances represent the same value; otherwise, false.</returns>
        public static bool operator ==(SwitchWarning warning1, SwitchWarning warning2)
        {
            // Checked first so that two nulls, or the same instance, compare equal without reading
            // any member.
            if (object.ReferenceEquals(warning1, warning2))
                return true;

            // Each flag is true when that operand is null. Both being null was already handled
            // above, so a single null here means the operands are unequal.
            bool isWarning1NotNull = object.ReferenceEquals(warning1, null);
            bool isWarning2NotNull = object.ReferenceEquals(warning2, null);

            if (isWarning1NotNull || isWarning2NotNull)
                return false;
                        
            // Compares Code and Message only. Message.Equals is ordinal and case-sensitive, so
            // warnings whose text differs only in case are unequal.
            return (warning1.Code.Equals(warning2.Code)) && (warning1.Message.Equals(warning2.Message));
        }

        /// <summary>
        /// Not equals operator.
        /// </summary>
        /// <param name="warning1">Warning 1.</param>
        /// <param name="warning2">Warning 2.</param>
        /// <returns>True if the instances represent different values; otherwise, false.</returns>
        public static bool operator !=(SwitchWarning warning1, SwitchWarning warning2)
        {
            // Negates == so the two operators can never disagree.
            return !(warning1 == warning2);
        }

        /// <summary>
        /// Gets the hash code for the instance.</summary>
        /// <returns>A code that identifies the instance.</returns>
        [SecuritySafeCritical]
        public override int GetHashCode()
        {
            // Matches the full equality in operator ==. Warnings that are equal only under
            // Equals(warning, true) may still hash differently.
            return this.Code.GetHashCode() ^ this.Message.GetHashCode();
        }
        
        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A System.String that represents the current object.</returns>
        [SecuritySafeCritical]
        public override string ToString()
        {
            // Produces two lines, "label: code" and "label: message". The labels are resource
            // strings, and the format uses the current culture.
            return String.Format(CultureInfo.CurrentCulture,
                                 "{0}: {1}{2}{3}: {4}",
                                 SwitchExceptionBuilder.GetResourceString("xGuidCode"),
                                 this.Code.ToString(),
                                 Environment.NewLine,
                                 SwitchExceptionBuilder.GetResourceString("xMessage"),
                                 this.Message.ToString());
        }
    }
}
