using NationalInstruments.DataInfrastructure.Descriptors;
using System;
using System.Collections.Concurrent;
using System.Windows;
using System.Windows.Input;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Wraps a WPF Cursor reference; the default instance wraps null and reports IsEmpty as true.
    /// </summary>
    public struct PlatformCursor
    {
        private Cursor _cursor;

        /// <summary>
        /// Gets the inner platform-specific Cursor instance wrapped by this PlatformCursor.
        /// </summary>
        public Cursor AsPlatformCursor
        {
            get
            {
                return _cursor;
            }
        }

        /// <summary>
        /// Determines if the PlatformCursor instance is null.
        /// </summary>
        public bool IsEmpty
        { 
            get
            {
                return (_cursor == null);
            }
        }

        /// <summary>
        /// Initializes a new instance of the PlatformCursor structure.
        /// </summary>
        /// <param name="cursor">The platform-specific object to wrap around.</param>
        public PlatformCursor(Cursor cursor) : this()
        {
            _cursor = cursor;
        }

        /// <summary>
        /// Casts a platform-specific cursor instance to its wrapped PlatformCursor instance.
        /// </summary>
        /// <returns>The PlatformCursor that wraps the platform-specific cursor.</returns>
        public static implicit operator Cursor(PlatformCursor cursor)
        {
            return cursor._cursor;
        }

        /// <summary>
        /// Converts through the implicit operator, so it returns null for an empty PlatformCursor.
        /// </summary>
        public static System.Windows.Input.Cursor FromPlatformCursor(PlatformCursor cursor)
        {
            return ((System.Windows.Input.Cursor)cursor);
        }

        /// <summary>
        /// Casts a PlatformCursor instance to its essential, "normal" platform-specific cursor instance.
        /// </summary>
        /// <returns>The essential, "normal" platform-specific cursor that's wrapped inside the provided PlatformCursor.</returns>
        public static implicit operator PlatformCursor(System.Windows.Input.Cursor cursor)
        {
            return new PlatformCursor(cursor);
        }

        /// <summary>
        /// Wraps a platform-specific cursor object into a PlatformCursor instance.
        /// </summary>
        /// <param name="cursor">The platform-specific cursor that's to be wrapped within the resulting PlatformCursor instance.</param>
        /// <returns>The PlatformCursor instance that was constructed.</returns>
        public static PlatformCursor FromPlatformSpecificCursor(System.Windows.Input.Cursor cursor)
        {
            return ((PlatformCursor)cursor);
        }

        /// <summary>
        /// Determines a hashcode for the PlatformCursor instance.
        /// </summary>
        /// <returns>The hashcode.</returns>
        public override int GetHashCode()
        {
            // An empty cursor has no wrapped object to hash, so it falls back to the struct's
            // default hash.
            if (_cursor != null)
            {
                return _cursor.GetHashCode();
            }
            else
            {
                return base.GetHashCode();
            }
        }

        /// <summary>
        /// Determines if another PlatformCursor is equal to the provided PlatformCursor.
        /// </summary>
        /// <param name="obj">The other PlatformCursor.</param>
        /// <returns>true if the PlatformCursor instances wrap the same cursor instance; otherwise false.</returns>
        public override bool Equals(Object obj)
        {
            // Unboxes to the nullable struct; any object of another type, or null, yields a null
            // value here.
            Nullable<PlatformCursor> This = obj as Nullable<PlatformCursor>;
            if (This != null)
            {
                // Compares by reference, so two wrappers are equal only when they hold the same
                // Cursor instance, or both hold null.
                return _cursor == This.Value._cursor;
            }
            else
            {
                // A non-wrapper object is compared against the wrapped cursor, so a raw Cursor can
                // equal its wrapper.
                if (_cursor != null)
                {
                    return _cursor.Equals(obj);
                }
            }
            // Reached only for a non-wrapper object when this instance is empty.
            return base.Equals(obj);
        }

        /// <summary>
        /// Determines if two PlatformCursor instances are equal.
        /// </summary>
        /// <param name="lhs">The first PlatformCursor.</param>
        /// <param name="rhs">The second PlatformCursor.</param>
        /// <returns>true if the wrapped cursor instances are equal; otherwise false.</returns>
        public static bool operator ==(PlatformCursor lhs, PlatformCursor rhs)
        {
            // Compares the wrapped cursors by reference, matching Equals when both operands are
            // PlatformCursor.
            return lhs._cursor == rhs._cursor;
        }

        /// <summary>
        /// Determines if two PlatformCursor instances are not equal.
        /// </summary>
        /// <param name="lhs">The first PlatformCursor.</param>
        /// <param name="rhs">The second PlatformCursor.</param>
        /// <returns>true if the wrapped cursor instances are not equal; otherwise false.</returns>
        public static bool operator !=(PlatformCursor lhs, PlatformCursor rhs)
        {
            return lhs._cursor != rhs._cursor;
        }

        /// <summary>
        /// A PlatformCursor that wraps no cursor.
        /// </summary>
        public static readonly PlatformCursor EmptyCursor = new PlatformCursor(null);

        /// <summary>
        /// The arrow cursor.
        /// </summary>
        public static readonly PlatformCursor Arrow = new PlatformCursor(Cursors.Arrow);

        /// <summary>
        /// The crosshair cursor.
        /// </summary>
        public static readonly PlatformCursor Cross = new PlatformCursor(Cursors.Cross);

        /// <summary>
        /// The horizontal resize cursor.
        /// </summary>
        public static readonly PlatformCursor SizeWE = new PlatformCursor(Cursors.SizeWE);

        /// <summary>
        /// The vertical resize cursor.
        /// </summary>
        public static readonly PlatformCursor SizeNS = new PlatformCursor(Cursors.SizeNS);

        /// <summary>
        /// The diagonal (top-left to bottom-right) resize cursor.
        /// </summary>
        public static readonly PlatformCursor SizeNWSE = new PlatformCursor(Cursors.SizeNWSE);

        /// <summary>
        /// The diagonal (top-right to bottom-left) resize cursor.
        /// </summary>
        public static readonly PlatformCursor SizeNESW = new PlatformCursor(Cursors.SizeNESW);
    }
}
