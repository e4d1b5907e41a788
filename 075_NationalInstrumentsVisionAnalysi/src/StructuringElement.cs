using System;
using System.Globalization;
using NationalInstruments.Vision.Analysis.Internal;
using NationalInstruments.Vision.Internal;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Represents a structuring element that is used to specifying pixel neighborhoods
    /// for morphological operators.
    /// </summary>
    [Serializable]
    public sealed class StructuringElement
    {
        /// <summary>
        /// Number of rows, always equal to Height and at least 1 after SetSize.
        /// </summary>
        int _rows;

        int _cols;

        /// <summary>
        /// Entries stored row by row in one flat array, indexed as _cols * row + column. For
        /// example, (2, 0) in a 3 x 3 element is index 6.
        /// </summary>
        int[] _entries;

        /// <summary>
        /// The shape is kept separately from the entries. No method here derives it from the
        /// entries or changes it, except the Shape setter.
        /// </summary>
        StructuringElementShape _shape;

        /// <summary>
        /// Initializes a new instance of the <see cref="StructuringElement"/> class.
        /// </summary>
        public StructuringElement() : this(3, 3)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StructuringElement"/> class.
        /// </summary>
        /// <param name="width">
        /// The width of the new <see cref="StructuringElement"/> object.
        /// </param>
        /// <param name="height">
        /// The height of the new <see cref="StructuringElement"/> object.
        /// </param>
        public StructuringElement(int width, int height) : this(width, height, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StructuringElement"/> class.
        /// </summary>
        /// <param name="width">
        /// The width of the new <see cref="StructuringElement"/> object.
        /// </param>
        /// <param name="height">
        /// The height of the new <see cref="StructuringElement"/> object.
        /// </param>
        /// <param name="entries">
        /// The entries of the new <see cref="StructuringElement"/> object.
        /// </param>
        public StructuringElement(int width, int height, int[] entries)
        {
            // SetSize fills every entry with 1. When entries is null, the element stays all ones.
            SetSize(width, height);

            if (entries != null)
            {
                // The entry count must equal width * height exactly. For example, a 5 x 3 element
                // needs 15 values.
                if (entries.Length != width * height)
                {
                    throw new VisionException(ErrorCode.InvalidSize);
                }

                // The values are copied, so the element does not share the caller's array.
                Array.Copy(entries, _entries, width * height);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StructuringElement"/> class.
        /// </summary>
        /// <param name="family">
        /// One of the kernel families described in Predefined Kernels Families for Linear Filters.
        /// </param>
        /// <param name="size">
        /// The size of the (square) kernel to load. This value is ignored when you load
        /// KernelFamily.Custom.
        /// </param>
        /// <param name="number">
        /// One of the kernel subfamilies of a family described in Predefined Kernels Families for Linear Filters.
        /// This value is ignored when you load KernelFamily.Custom.
        /// </param>
        public StructuringElement(KernelFamily family, int size, int number)
        {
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
        /// KernelFamily.Custom.
        /// </param>
        /// <param name="number">
        /// One of the kernel subfamilies of a family described in Predefined Kernels Families for Linear Filters.
        /// This value is ignored when you load KernelFamily.Custom.
        /// </param>
        public void Load(KernelFamily family, int size, int number)
        {
            // Uses the same native kernel lookup as Kernel. ThrowError runs before the pointer is
            // read, so a failed lookup throws before any field changes.
            IntPtr linearKernelPtr = VisionDll.imaqGetKernel(family, size, number);
            Utilities.ThrowError(linearKernelPtr);
            float[] internalArray = Utilities.ConvertIntPtrTo1DStructureArray<float>(linearKernelPtr, size * size, false);
            // The native floats are cast to int, which truncates toward zero. For example, 0.9
            // becomes 0 and -1.5 becomes -1.
            _entries = Array.ConvertAll(internalArray, delegate (float f) { return (int)f; });
            // Loaded elements are always square. _shape is not touched, so it keeps its earlier
            // value.
            _rows = size;
            _cols = size;
        }

        /// <summary>
        /// Returns the specified entry from the <see cref="StructuringElement"/>.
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
        public int GetEntry(int row, int column)
        {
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
        /// Sets the value of the specified entry in the <see cref="StructuringElement"/>.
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
        public void SetEntry(int row, int column, int value)
        {
            if (row < 0 || row >= _rows)
            {
                throw new ArgumentOutOfRangeException("row");
            }

            if (column < 0 || column >= _cols)
            {
                throw new ArgumentOutOfRangeException("column");
            }

            // Any int is accepted. No range is enforced on the values.
            _entries[_cols * row + column] = value;
        }

        /// <summary>
        /// Returns the live array, not a copy, so a change made through it changes this element.
        /// </summary>
        internal int[] Entries
        {
            get { return _entries; }
        }

        /// <summary>
        /// Gets the height of the structuring element.
        /// </summary>
        public int Height
        {
            get { return _rows; }
        }

        /// <summary>
        /// Gets the width of the structuring element.
        /// </summary>
        public int Width
        {
            get { return _cols; }
        }

        /// <summary>
        /// Gets or sets the shape of the structuring element.
        /// </summary>        
        public StructuringElementShape Shape
        {
            get { return _shape; }
            set { _shape = value; }
        }

        /// <summary>
        /// Resizes a <see cref="StructuringElement"/> object.
        /// </summary>
        /// <param name="width">
        /// The width of the redimensioned <see cref="StructuringElement"/> object.
        /// </param>
        /// <param name="height">
        /// The height of the redimensioned <see cref="StructuringElement"/> object.
        /// </param>
        public void SetSize(int width, int height)
        {
            // A zero or negative width or height throws before any field changes.
            if (height <= 0 || width <= 0)
            {
                throw new VisionException(ErrorCode.KernelSizeIncorrect);
            }

            _rows = height;
            _cols = width;

            // Resizing does not keep old entries. Every entry, including those inside the old
            // bounds, resets to 1.
            _entries = new int[_rows * _cols];

            for (int i = 0; i < _rows * _cols; i++)
            {
                _entries[i] = 1;
            }
        }

        #region IEquatable<StructuringElement> Members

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
        public bool Equals(StructuringElement other)
        {
            // Two elements are equal only if their size, shape and every entry match.
            return other != null
                && _rows == other._rows
                && _cols == other._cols
                && _shape == other._shape
                && Utilities.ArraysEqual(_entries, other._entries);
        }
        #endregion IEquatable<StructuringElement> Members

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
            if (obj.GetType() != GetType())
            {
                return false;
            }
            StructuringElement other = (StructuringElement)obj;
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
            // The hash uses only the size and the shape, so equal elements always share a hash
            // even though the entries are not included.
            return _rows.GetHashCode() ^ _cols.GetHashCode() ^ _shape.GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents the current <see cref="System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents the current <see cref="System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            return "StructuringElement: Width=" + _cols.ToString(CultureInfo.CurrentCulture) + ", Height=" + _rows.ToString(CultureInfo.CurrentCulture);
        }

        #endregion Operators
    }
}
