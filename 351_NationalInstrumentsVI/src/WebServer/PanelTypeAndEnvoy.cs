using System;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.WebServer
{
    /// <summary>
    /// Pairs the type of a requested panel with the envoy it belongs to.
    /// </summary>
    public struct PanelTypeAndEnvoy : IEquatable<PanelTypeAndEnvoy>
    {
        /// <summary>
        /// Constructs the record.
        /// </summary>
        public PanelTypeAndEnvoy(RequestPanelType panelType, Envoy envoy)
        {
            PanelType = panelType;
            Envoy = envoy;
        }

        /// <summary>
        /// The type of the requested panel.
        /// </summary>
        public RequestPanelType PanelType { get; private set; }

        /// <summary>
        /// The envoy the panel belongs to.
        /// </summary>
        public Envoy Envoy { get; private set; }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // A boxed record goes to the typed comparison; anything else, including null, uses the
            // default value-type comparison.
            var other = obj as PanelTypeAndEnvoy?;
            if (other.HasValue)
            {
                return Equals(other.Value);
            }
            return base.Equals(obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // A null envoy hashes as 0, so a default record still produces a hash code.
            return HashCodeHelper.CombineHashCodes(PanelType.GetHashCode(), Envoy?.GetHashCode() ?? 0);
        }

        /// <inheritdoc />
        public bool Equals(PanelTypeAndEnvoy other)
        {
            // The envoy is compared by reference unless Envoy defines its own == operator.
            return PanelType == other.PanelType && Envoy == other.Envoy;
        }

        /// <summary>
        /// Compares two records for equality.
        /// </summary>
        public static bool operator ==(PanelTypeAndEnvoy left, PanelTypeAndEnvoy right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Compares two records for inequality.
        /// </summary>
        public static bool operator !=(PanelTypeAndEnvoy left, PanelTypeAndEnvoy right)
        {
            return !(left == right);
        }
    }
}
