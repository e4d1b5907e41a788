using System;
using System.Windows;

namespace NationalInstruments.Core
{
    #region PlatformDependencyPropertyKey
    /// <summary>
    /// Value-type wrapper over a WPF DependencyPropertyKey. Whoever holds the key can set the
    /// matching read-only property.
    /// </summary>
    public struct PlatformDependencyPropertyKey
    {
        private System.Windows.DependencyPropertyKey _key;

        /// <summary>
        /// Initializes a new instance of the PlatformDependencyPropertyKey structure.
        /// </summary>
        /// <param name="key">The dependency property key to be wrapped within the PlatformDependencyPropertyKey instance.</param>
        public PlatformDependencyPropertyKey(System.Windows.DependencyPropertyKey key) : this()
        {
            _key = key;
        }

        /// <summary>
        /// Gets the platform-specific dependency property key wrapped inside the PlatformDependencyPropertyKey.
        /// </summary>
        public System.Windows.DependencyPropertyKey Key
        {
            get
            {
                return _key;
            }
            set
            {
                _key = value;
            }
        }

        /// <summary>
        /// Gets the platform-specific dependency property instance wrapped inside the PlatformDependencyPropertyKey.
        /// </summary>
        public PlatformDependencyProperty Property
        {
            get
            {
                // An empty key yields a wrapper around a null property instead of throwing.
                if( _key != null )
                {
                    return new PlatformDependencyProperty(_key.DependencyProperty);
                }
                return new PlatformDependencyProperty(null);
            }
        }

        /// <summary>
        /// Determines a hashcode for the PlatformDependencyPropertyKey instance.
        /// </summary>
        /// <returns>The hashcode.</returns>
        public override int GetHashCode()
        {
            // NullKey or a default instance wraps no key and yields zero.
            return _key != null ? _key.GetHashCode() : 0;
        }

        /// <summary>
        /// Determines if another PlatformDependencyPropertyKey is equal to the provided PlatformDependencyPropertyKey.
        /// </summary>
        /// <param name="obj">The other PlatformDependencyPropertyKey.</param>
        /// <returns>true if the PlatformDependencyPropertyKey instances wrap the same dependency property key instance; otherwise false.</returns>
        public override bool Equals(Object obj)
        {
            // A boxed PlatformDependencyPropertyKey is compared by its wrapped key; otherwise the
            // wrapped key is compared with obj itself.
            if( obj is PlatformDependencyPropertyKey )
            {
                return this == (PlatformDependencyPropertyKey)obj;
            }
            return _key != null && _key.Equals(obj);
        }

        /// <summary>
        /// Determines if two PlatformDependencyPropertyKey instances are equal.
        /// </summary>
        /// <param name="lhs">The first PlatformDependencyPropertyKey.</param>
        /// <param name="rhs">The second PlatformDependencyPropertyKey.</param>
        /// <returns>true if the wrapped dependency property instances are equal; otherwise false.</returns>
        public static bool operator ==(PlatformDependencyPropertyKey lhs, PlatformDependencyPropertyKey rhs)
        {
            // Compares the wrapped keys by reference; two empty keys compare equal.
            return lhs.Key == rhs.Key;
        }

        /// <summary>
        /// Determines if two PlatformDependencyPropertyKey instances are not equal.
        /// </summary>
        /// <param name="lhs">The first PlatformDependencyPropertyKey.</param>
        /// <param name="rhs">The second PlatformDependencyPropertyKey.</param>
        /// <returns>true if the wrapped dependency property key instances are not equal; otherwise false.</returns>
        public static bool operator !=(PlatformDependencyPropertyKey lhs, PlatformDependencyPropertyKey rhs)
        {
            return lhs.Key != rhs.Key;
        }

        /// <summary>
        /// Casts a platform-specific dependency property key instance to its wrapped PlatformDependencyPropertyKey instance.
        /// </summary>
        /// <returns>The PlatformDependencyPropertyKey that wraps the platform-specific dependency property key.</returns>
        public static implicit operator System.Windows.DependencyPropertyKey(PlatformDependencyPropertyKey property)
        {
            return property.Key;
        }

        /// <summary>
        /// Casts a PlatformDependencyPropertyKey instance to its essential, "normal" platform-specific dependency property key.
        /// </summary>
        /// <returns>The essential, "normal" platform-specific dependency property key that's wrapped inside the provided PlatformDependencyPropertyKey.</returns>
        public static implicit operator PlatformDependencyPropertyKey(System.Windows.DependencyPropertyKey property)
        {
            return new PlatformDependencyPropertyKey(property);
        }

        /// <summary>
        /// A PlatformDependencyPropertyKey that wraps no key.
        /// </summary>
        public static readonly PlatformDependencyPropertyKey NullKey = new PlatformDependencyPropertyKey(null);
    }
    #endregion PlatformDependencyPropertyKey
}
