using System;
using System.Diagnostics;
using NationalInstruments.DataTypes;

namespace NationalInstruments.TextCode.CLanguageParsing
{
    /// <summary>
    /// Equality and hashing both use Name, DataType and ParameterDirection, and all three have
    /// public setters, so changing one while the instance sits in a hash set or dictionary leaves
    /// it under a stale hash.
    /// </summary>
    [DebuggerDisplay("({ParameterDirection}) {DataType.AsFormattedString,nq} {Name,nq}")]
    public class Parameter : IEquatable<Parameter>
    {
        /// <summary>
        /// Gets or sets  the name of the parameter.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the data type of the parameter.
        /// </summary>
        public ValriTor DataType { get; set; }

        /// <summary>
        /// Gets or sets the parameter direction.
        /// </summary>
        public ParameterDirections ParameterDirection { get; set; }

        /// <summary>
        /// Indicates whether the parameter supports input.
        /// </summary>
        public bool IsInput => ParameterDirection != ParameterDirections.Output;

        /// <summary>
        /// Indicates whether the parameter supports output.
        /// </summary>
        public bool IsOutput => ParameterDirection != ParameterDirections.Input;

        /// <summary>
        /// Constructs a new instance of a parameter.
        /// </summary>
        public Parameter(
            string name,
            ValriTor type,
            ParameterDirections direction)
        {
            this.Name = name;
            this.DataType = type;
            this.ParameterDirection = direction;
        }

        /// <summary>
        /// Name uses ordinal string equality, so two null names are equal to each other.
        /// </summary>
        public virtual bool Equals(Parameter other)
        {
            if (other == null)
            {
                return false;
            }

            if (this.Name == other.Name)
            {
                if (this.DataType.Equals(other.DataType))
                {
                    if (this.ParameterDirection == other.ParameterDirection)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Instances of different subclasses are never equal, even when all three fields match.
            if(this.GetType() != obj.GetType())
            {
                return false;
            }

            return Equals((Parameter)obj);
        }

        public override int GetHashCode()
        {
            // Addition binds tighter than XOR, so this computes Name ^ (DataType + Direction + 7).
            // A null Name hashes as zero, consistent with Equals accepting null names.
            return (this.Name?.GetHashCode() ?? 0) ^ this.DataType.GetHashCode() + this.ParameterDirection.GetHashCode() + 7;
        }
    }
}
