using System;
using System.Globalization;
using NationalInstruments.Vision.Analysis.Internal;
using NationalInstruments.Vision.Internal;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Represents a convolution kernel.
    /// </summary>
    [Serializable]
    public sealed class Kernel
    {
        /// <summary>
        /// Number of rows, always equal to Height; SetSize rejects zero or negative values, so a
        /// constructed kernel has at least one row.
        /// </summary>
        int _rows;

        /// <summary>
        /// Number of columns, always equal to Width; together with _rows it fixes the length of
        /// _entries.
        /// </summary>
        int _cols;

        /// <summary>
        /// Entries stored row by row in one flat array. The entry at (row, column) sits at index
        /// _cols * row + column, so for a 3 x 3 kernel, (1, 2) is index 5.
        /// </summary>
        double[] _entries;

        /// <summary>
        /// Value the filtered sum is divided by. UpdateDivider sets it to the sum of the entries,
        /// or 1 when that sum is zero. SetSize sets it to 0, and the Divider setter can replace it
        /// with any value.
        /// </summary>
        double _divider;

        /// <summary>
        /// Initializes a new instance of the <see cref="Kernel"/> class.
        /// </summary>
        /// <param name="width">
        /// The width of the new <see cref="Kernel"/> object.
        /// </param>
        /// <param name="height">
        /// The height of the new <see cref="Kernel"/> object.
        /// </param>
        public Kernel(int width, int height) : this(width, height, null)
        {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="Kernel"/> class.
        /// </summary>
        /// <param name="width">
        /// The width of the new <see cref="Kernel"/> object.
        /// </param>
        /// <param name="height">
        /// The height of the new <see cref="Kernel"/> object.
        /// </param>
        /// <param name="entries">
        /// The entries of the new <see cref="Kernel"/> object.
        /// </param>
        public Kernel(int width, int height, double[] entries)
        {
            // SetSize runs first. It validates the size and allocates a zeroed array, and
            // Array.Copy below fills that array. With a null entries argument the kernel stays all
            // zero.
            SetSize(width, height);

            if (entries != null)
            {
                // The entry count must match the size exactly. For example, a 3 x 3 kernel needs 9
                // values, and 8 or 10 values throw instead of being truncated or padded.
                if (entries.Length != width * height)
                {
                    throw new VisionException(ErrorCode.InvalidSize);
                }

                // The values are copied into the kernel's own array, so later changes to the
                // caller's array do not change the kernel.
                Array.Copy(entries, _entries, width * height);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Kernel"/> class.
        /// </summary>
        /// <param name="family">
        /// One of the kernel families described in Predefined Kernels Families for Linear Filters.
        /// </param>
        /// <param name="size">
        /// The size of the (square) kernel to load. This value is ignored when you load
        /// <see cref="KernelFamily.Custom"/>.
        /// </param>
        /// <param name="number">
        /// One of the kernel subfamilies of a family described in Predefined Kernels Families for Linear Filters.
        /// This value is ignored when you load <see cref="KernelFamily.Custom"/>.
        /// </param>
        public Kernel(KernelFamily family, int size, int number)
        {
            // Load sets the size, the entries and the divider, so this constructor does not go
            // through SetSize.
            Load(family, size, number);
        }

        /// <summary>
        /// Loads the specified kernel family.
        /// </summary>
        /// <param name="family">
        /// One of the kernel families described in Predefined Kernels Families for Linear Filters.
        /// </param>
        /// <param name="size">
        /// The size of the (square) kernel to load. This value is ignored when you load
        /// <see cref="KernelFamily.Custom"/>.
        /// </param>
        /// <param name="number">
        /// One of the kernel subfamilies of a family described in Predefined Kernels Families for Linear Filters.
        /// This value is ignored when you load <see cref="KernelFamily.Custom"/>.
        /// </param>
        public void Load(KernelFamily family, int size, int number)
        {
            // The native library returns a pointer to size * size floats. ThrowError runs before
            // the pointer is read, so a failed lookup throws instead of reading memory.
            IntPtr linearKernelPtr = VisionDll.imaqGetKernel(family, size, number);
            Utilities.ThrowError(linearKernelPtr);
            // Reads exactly size * size floats from the pointer, one row after another, matching
            // the row-major layout of _entries.
            float[] internalArray = Utilities.ConvertIntPtrTo1DStructureArray<float>(linearKernelPtr, size * size, false);
            // The native kernel stores floats. They are widened to double here and narrowed again
            // in GetInternalEntries.
            _entries = Array.ConvertAll(internalArray, delegate (float f) { return (double)f; });
            // Rows and columns are both set to size because loaded kernels are always square. This
            // replaces any earlier size, since Load does not go through SetSize.
            _rows = size;
            _cols = size;
            // The divider is recomputed from the loaded entries. For example, a 3 x 3 kernel of
            // all ones gets a divider of 9, and a kernel whose entries sum to zero gets 1.
            UpdateDivider();
        }

        /// <summary>
        /// Resizes a <see cref="Kernel"/> object.
        /// </summary>
        /// <param name="width">
        /// The width of the redimensioned <see cref="Kernel"/> object.
        /// </param>
        /// <param name="height">
        /// The height of the redimensioned <see cref="Kernel"/> object.
        /// </param>
        public void SetSize(int width, int height)
        {
            // A zero or negative width or height throws before any field changes, so a failed
            // resize leaves the kernel as it was.
            if (height <= 0 || width <= 0)
            {
                throw new VisionException(ErrorCode.KernelSizeIncorrect);
            }

            _rows = height;
            _cols = width;

            // Resizing does not keep old entries. Every entry becomes 0, even where the old and
            // new sizes overlap.
            _entries = new double[_rows * _cols];

            // The divider is reset to 0 rather than recomputed. It changes again only when
            // SetEntry, Load or the Divider setter runs.
            _divider = 0;
        }

        /// <summary>
        /// Returns the specified entry from the <see cref="Kernel"/>.
        /// </summary>
        /// <param name="row">
        /// The row index of the entry.
        /// </param>
        /// <param name="column">
        /// The column index of the entry.
        /// </param>
        /// <returns>
        /// The specified entry in the kernel.
        /// </returns>
        public double GetEntry(int row, int column)
        {
            // Indexes are checked against each dimension separately. Only checking the flat index
            // would let an out-of-range column read an entry from the next row.
            if (row < 0 || row >= _rows)
            {
                throw new ArgumentOutOfRangeException("row");
            }

            if (column < 0 || column >= _cols)
            {
                throw new ArgumentOutOfRangeException("column");
            }

            return _entries[_cols * row + column];
        }

        /// <summary>
        /// Sets the value of the specified entry in the <see cref="Kernel"/>.
        /// </summary>
        /// <param name="row">
        /// The row index of the entry.
        /// </param>
        /// <param name="column">
        /// The column index of the entry.
        /// </param>
        /// <param name="value">
        /// The new value of the entry.
        /// </param>
        public void SetEntry(int row, int column, double value)
        {
            if (row < 0 || row >= _rows)
            {
                throw new ArgumentOutOfRangeException("row");
            }

            if (column < 0 || column >= _cols)
            {
                throw new ArgumentOutOfRangeException("column");
            }

            // Any change to a single entry recomputes the divider. This overwrites a value set
            // earlier through the Divider setter.
            _entries[_cols * row + column] = value;
            UpdateDivider();
        }

        /// <summary>
        /// Gets the height of the kernel.
        /// </summary>
        public int Height
        {
            get { return _rows; }
        }

        /// <summary>
        /// Gets the width of the kernel.
        /// </summary>
        public int Width
        {
            get { return _cols; }
        }

        /// <summary>
        /// Gets or sets the divider value for the kernel.
        /// </summary>
        public double Divider
        {
            // The setter stores any value without checks, including 0. The next SetEntry or Load
            // replaces it with the entry sum.
            get { return _divider; }
            set { _divider = value; }
        }

        /// <summary>
        /// Sets the divider to the sum of all entries. For example, entries { -1, 0, 1 } sum to 0,
        /// so the divider becomes 1.
        /// </summary>
        void UpdateDivider()
        {
            _divider = 0;
            foreach (double d in _entries)
            {
                _divider += d;
            }

            // A zero sum is replaced by 1, so the divider is never 0 after this method runs.
            if (_divider == 0)
            {
                _divider = 1;
            }
        }

        /// <summary>
        /// Returns a new float array in the same row-major order. Narrowing to float can round
        /// values that are stored as double.
        /// </summary>
        internal float[] GetInternalEntries()
        {
            return Array.ConvertAll(_entries, delegate (double d) { return (float)d; });
        }

        #region IEquatable<Kernel> Members

        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <param name="other">
        /// Another object to compare to.
        /// </param>
        /// <returns>
        /// true if obj and this instance are the same type and represent the same value;
        /// otherwise, false.
        /// </returns>
        public bool Equals(Kernel other)
        {
            // Two kernels are equal only if their size, divider and every entry match. So two
            // kernels with the same entries but different dividers are not equal.
            return other != null
                && _rows == other._rows
                && _cols == other._cols
                && _divider == other._divider
                && Utilities.ArraysEqual(_entries, other._entries);
        }
        #endregion IEquatable<Kernel> Members

        #region Operators

        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <param name="obj">
        /// Another object to compare to.
        /// </param>
        /// <returns>
        /// true if obj and this instance are the same type and represent the same value;
        /// otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // An exact type check. Because the class is sealed, this only rejects objects of other
            // types.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            Kernel other = (Kernel)obj;
            return Equals(other);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer hash code.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash uses only the size and the divider. Equal kernels always share a hash, and
            // kernels that differ only in their entries collide.
            return _rows.GetHashCode() ^ _cols.GetHashCode() ^ _divider.GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents the current <see cref="System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents the current <see cref="System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            return "Kernel: Width=" + _cols.ToString(CultureInfo.CurrentCulture) + ", Height=" + _rows.ToString(CultureInfo.CurrentCulture);
        }

        #endregion Operators
    }
}
