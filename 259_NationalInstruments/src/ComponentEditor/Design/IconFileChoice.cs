using System;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Holds information about the icon file choice.
    /// </summary>
    internal struct IconFileChoice : IEquatable<IconFileChoice>
    {
        /// <summary>
        /// The actual envoy in the source model.
        /// This is of import because the Update DFDs have path widgets which manipulate the Envoy.
        /// </summary>
        internal Envoy IconFileEnvoy { get; }

        /// <summary>
        /// This is used both in the combo box display, and to populate the path widget with an initial path if needed.
        /// </summary>
        internal string UserVisibleName { get; }

        /// <summary>
        /// A null envoy is accepted and gives an empty display name.
        /// </summary>
        internal IconFileChoice(Envoy envoy)
        {
            IconFileEnvoy = envoy;
            UserVisibleName = envoy != null ? envoy.MakeRelativeDependencyName().ToUserVisibleString() : string.Empty;
        }

        #region Equality and Comparison

        /// <summary>
        /// Value comparison.
        /// </summary>
        public bool Equals(IconFileChoice other)
        {
            // Two choices are equal only when the envoys compare equal with == and the display
            // names match ordinally.
            return IconFileEnvoy == other.IconFileEnvoy &&
                   string.Equals(UserVisibleName, other.UserVisibleName);
        }

        /// <summary>
        /// Value comparison.
        /// </summary>
        public static bool operator ==(IconFileChoice left, IconFileChoice right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Value comparison.
        /// </summary>
        public static bool operator !=(IconFileChoice left, IconFileChoice right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Value comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is IconFileChoice && Equals((IconFileChoice)obj);
        }

        /// <summary>
        /// Value comparison.
        /// </summary>
        public override int GetHashCode()
        {
            // Either field may be null, as in a default struct; null parts are passed to the
            // combiner as null rather than dereferenced.
            return HashCodeHelper.CombineHashCodes(IconFileEnvoy?.GetHashCode(), UserVisibleName?.GetHashCode());
        }
        #endregion Equality and Comparison
    }
}
