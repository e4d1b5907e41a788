/*
 * Holds everything a DataComms variable node needs to decompose. That is the variable name and
 * data type, read/write and timestamp flags, plus optional network and real-time settings held in
 * nested classes. The copy constructor puts the nested settings into new objects, so editing them
 * on a copy leaves the source untouched. Equality compares every field, nested ones included, and
 * treats null and empty strings alike. GetHashCode is built from the same fields, so equal
 * configurations hash alike.
 */
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    internal class VariableNodeConfiguration
    {

        #region RealTime runtimeconfig
        /// <summary>
        /// Written as rt: attributes when present. When RealTimeConfiguration is null, the node
        /// instead gets hasRealTimeBehavior set to false.
        /// </summary>
        internal class RealTimeConfig
        {
            internal bool UseBuffer;
            internal int FifoElements;
            internal int ArrayElements;
            internal int PointsPerWaveforms;
        }
        #endregion

        #region Network runtimeconfig
        /// <summary>
        /// Written as network: attributes. The base node reads these whenever IsSingleProcess is
        /// false, so they must be set in that case.
        /// </summary>
        internal class NetworkConfig
        {
            internal bool UseBuffering;
            internal int BuffSize;
            internal int ElementSize;
            internal int Access;
            internal bool SingleWriter;
            internal int PointsPerWaveform;
        }
        #endregion

        #region Constructors

        public VariableNodeConfiguration()
        {

        }

        /// <summary>
        /// Copies scalar properties and the DataType value as they are and builds new nested
        /// objects. A null nested setting stays null in the copy, and other itself must be
        /// non-null.
        /// </summary>
        public VariableNodeConfiguration(VariableNodeConfiguration other)
        {
            this.AllowTimestamp = other.AllowTimestamp;
            this.BlockOnData = other.BlockOnData;
            this.CustomRule = other.CustomRule;
            this.IsRelative = other.IsRelative;
            this.IsSingleProcess = other.IsSingleProcess;
            this.ShowTimestamp = other.ShowTimestamp;
            this.Name = other.Name;
            this.DataType = other.DataType;
            this.Write = other.Write;

            if (other.NetworkConfiguration != null)
            {
                this.NetworkConfiguration = new NetworkConfig
                {
                    Access = other.NetworkConfiguration.Access,
                    BuffSize = other.NetworkConfiguration.BuffSize,
                    ElementSize = other.NetworkConfiguration.ElementSize,
                    PointsPerWaveform = other.NetworkConfiguration.PointsPerWaveform,
                    SingleWriter = other.NetworkConfiguration.SingleWriter,
                    UseBuffering = other.NetworkConfiguration.UseBuffering
                };
            }

            if (other.RealTimeConfiguration != null)
            {
                this.RealTimeConfiguration = new RealTimeConfig
                {
                    ArrayElements = other.RealTimeConfiguration.ArrayElements,
                    FifoElements = other.RealTimeConfiguration.FifoElements,
                    PointsPerWaveforms = other.RealTimeConfiguration.PointsPerWaveforms,
                    UseBuffer = other.RealTimeConfiguration.UseBuffer
                };
            }
        }

        #endregion

        #region Properties

        internal string Name { get; set; }

        internal ValriTor DataType { get; set; }

        internal string CustomRule { get; set; }

        /// <summary>
        /// Read only: adds the Time Out and Timed Out? terminals.
        /// </summary>
        internal bool BlockOnData { get; set; }

        /// <summary>
        /// True selects the global: attributes, false the network: attributes.
        /// </summary>
        internal bool IsSingleProcess { get; set; }

        /// <summary>
        /// Read only: adds a Timestamp terminal.
        /// </summary>
        internal bool ShowTimestamp { get; set; }

        /// <summary>
        /// Written only when IsSingleProcess is true.
        /// </summary>
        internal bool AllowTimestamp { get; set; }

        /// <summary>
        /// When true, BlockOnData and ShowTimestamp add no terminals but are still written as
        /// attributes.
        /// </summary>
        internal bool Write { get; set; }

        internal bool IsRelative { get; set; }


        internal RealTimeConfig RealTimeConfiguration { get; set; }

        internal NetworkConfig NetworkConfiguration { get; set; }

        #endregion

        #region Public Methods  

        /// <summary>
        /// Any object that is not a VariableNodeConfiguration, null included, is unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj is VariableNodeConfiguration) ? this.Equals((VariableNodeConfiguration)obj) : false;
        }

        public bool Equals(VariableNodeConfiguration other)
        {
            // The cast to object keeps this check from recursing into the overloaded == operator,
            // which itself calls this method.
            if ((object)other == null)
                return false;

            // Null and empty CustomRule or Name count as equal. For example, null against "" gives
            // true, while "a" against null gives false.
            var returnVal =
                this.AllowTimestamp == other.AllowTimestamp &&
                this.BlockOnData == other.BlockOnData &&
                (string.IsNullOrEmpty(this.CustomRule) ? string.IsNullOrEmpty(other.CustomRule) : this.CustomRule == other.CustomRule) &&
                this.IsRelative == other.IsRelative &&
                this.IsSingleProcess == other.IsSingleProcess &&
                this.ShowTimestamp == other.ShowTimestamp &&
                (string.IsNullOrEmpty(this.Name) ? string.IsNullOrEmpty(other.Name) : this.Name == other.Name) &&
                this.DataType == other.DataType &&
                this.Write == other.Write;

            // If either side lacks network settings, the reference comparison is true only when
            // both are null. One null and one set makes the configurations unequal.
            if (this.NetworkConfiguration == null || other.NetworkConfiguration == null)
            {
                returnVal &= (this.NetworkConfiguration == other.NetworkConfiguration);
            }
            else
            {
                returnVal &= (this.NetworkConfiguration.Access == other.NetworkConfiguration.Access &&
                              this.NetworkConfiguration.BuffSize == other.NetworkConfiguration.BuffSize &&
                              this.NetworkConfiguration.ElementSize == other.NetworkConfiguration.ElementSize &&
                              this.NetworkConfiguration.PointsPerWaveform == other.NetworkConfiguration.PointsPerWaveform &&
                              this.NetworkConfiguration.SingleWriter == other.NetworkConfiguration.SingleWriter &&
                              this.NetworkConfiguration.UseBuffering == other.NetworkConfiguration.UseBuffering);
            }

            // Same rule for the real-time settings: both null match, and one null does not match
            // one set.
            if (this.RealTimeConfiguration == null || other.RealTimeConfiguration == null)
            {
                returnVal &= (this.RealTimeConfiguration == other.RealTimeConfiguration);
            }
            else
            {
                returnVal &= (this.RealTimeConfiguration.ArrayElements == other.RealTimeConfiguration.ArrayElements &&
                              this.RealTimeConfiguration.FifoElements == other.RealTimeConfiguration.FifoElements &&
                              this.RealTimeConfiguration.PointsPerWaveforms == other.RealTimeConfiguration.PointsPerWaveforms &&
                              this.RealTimeConfiguration.UseBuffer == other.RealTimeConfiguration.UseBuffer);
            }

            return returnVal;
        }

        /// <summary>
        /// Sums the per-field hashes. Null or empty strings and missing nested settings add 0, as
        /// Equals treats them, so equal configurations give equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            var baseHash = this.AllowTimestamp.GetHashCode() +
                           this.BlockOnData.GetHashCode() +
                           (string.IsNullOrEmpty(this.CustomRule) ? 0 : this.CustomRule.GetHashCode()) +
                           this.IsRelative.GetHashCode() +
                           this.IsSingleProcess.GetHashCode() +
                           this.ShowTimestamp.GetHashCode() +
                           (string.IsNullOrEmpty(this.Name) ? 0 : this.Name.GetHashCode()) +
                           this.DataType.GetHashCode() +
                           this.Write.GetHashCode();

            var newProcessHash = (this.NetworkConfiguration == null ? 0 : this.NetworkConfiguration.Access.GetHashCode() +
                                  this.NetworkConfiguration.BuffSize.GetHashCode() +
                                  this.NetworkConfiguration.ElementSize.GetHashCode() +
                                  this.NetworkConfiguration.PointsPerWaveform.GetHashCode() +
                                  this.NetworkConfiguration.SingleWriter.GetHashCode() +
                                  this.NetworkConfiguration.UseBuffering.GetHashCode());

            var sameProcessHash = (this.RealTimeConfiguration == null ? 0 : this.RealTimeConfiguration.ArrayElements.GetHashCode() +
                                   this.RealTimeConfiguration.FifoElements.GetHashCode() +
                                   this.RealTimeConfiguration.PointsPerWaveforms.GetHashCode() +
                                   this.RealTimeConfiguration.UseBuffer.GetHashCode());


            return baseHash + newProcessHash + sameProcessHash;
        }

        /// <summary>
        /// Two nulls are equal and null against non-null is not; otherwise this defers to the typed
        /// Equals.
        /// </summary>
        public static bool operator ==(VariableNodeConfiguration left, VariableNodeConfiguration right)
        {
            if ((object)left == null)
            {
                return ((object)right == null);
            }
            else
            {
                return left.Equals(right);
            }
        }

        /// <summary>
        /// Defined through == so the two operators can never disagree.
        /// </summary>
        public static bool operator !=(VariableNodeConfiguration left, VariableNodeConfiguration right)
        {
            return !(left == right);
        }
        #endregion
    }
}
