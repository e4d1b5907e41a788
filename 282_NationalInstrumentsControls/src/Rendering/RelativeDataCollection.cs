using System;
using System.Collections.Generic;
using NationalInstruments.Controls.Data;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;
using static NationalInstruments.Restricted.DalneLix;

namespace NationalInstruments.Controls.Rendering
{
    /// <summary>
    /// Represents a collection of relative <see cref="Buffer{T}"/>.
    /// </summary>
    public sealed class RelativeDataCollection : BufferCollection<double>
    {
        /// <summary>
        /// Gets the <see cref="RelativeDataCollection"/> that is empty, i.e. contains no element.
        /// </summary>
        public static readonly RelativeDataCollection Empty = new RelativeDataCollection(
            new Buffer<double>[0]);

        /// <summary>
        /// Has no elements like Empty, but is a separate instance so it can be told apart by
        /// reference, as ToString does.
        /// </summary>
        internal static readonly RelativeDataCollection Invalid =
            new RelativeDataCollection(new Buffer<double>[0]);

        /// <summary>
        /// A separate empty instance, also told apart only by reference.
        /// </summary>
        internal static readonly RelativeDataCollection Ignored =
            new RelativeDataCollection(new Buffer<double>[0]);

        /// <summary>
        /// Initializes a new instance of the <see cref="RelativeDataCollection"/> class containing the specific relative data
        /// buffers.
        /// </summary>
        /// <param name="data">The array of buffers to contain.</param>
        public RelativeDataCollection(params Buffer<double>[] data)
            : base(data)
        {
            // make sure that all buffers have the same size and make sure that every buffer
            // is known to be a relative value buffer.
            GuardData();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RelativeDataCollection"/> class containing the specific relative data
        /// buffers.
        /// </summary>
        /// <param name="data">The array of buffers to contain.</param>
        public RelativeDataCollection(IEnumerable<Buffer<double>> data)
            : base(data)
        {
            // make sure that all buffers have the same size and make sure that every buffer
            // is known to be a relative value buffer.
            GuardData();
        }

        /// <summary>
        /// Gets the number of items in the buffers,
        /// if there are any. Otherwise it will return a size of <c>0</c>.
        /// </summary>
        public int Size
        {
            // Every buffer has the same size, which GuardData checks, so the first buffer's size
            // stands for all of them; an empty collection gives 0.
            get { return (Count > 0) ? this[0].Size : 0; }
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            // Reference checks are needed because Invalid, Ignored and Empty hold the same
            // contents and cannot be told apart by value.
            if (ReferenceEquals(this, Invalid))
            {
                return "Invalid";
            }
            if (ReferenceEquals(this, Ignored))
            {
                return "Ignored";
            }

            string s = base.ToString();
            // The size is added only when the base text begins with the type name (ignoring case),
            // so a custom base description is left unchanged.
            if (s.OrdinalStartsWith(GetType().Name, true))
            {
                return "{0}, Size={1}".FormatWithCurrentCulture(s, Size);
            }
            return s;
        }

        /// <summary>
        /// Runs after the base constructor has stored the buffers, so Size and the indexer already
        /// see the data.
        /// </summary>
        private void GuardData()
        {
            // make sure that all buffers have the same size and make sure that every buffer
            // is known to be a relative value buffer.

            int indexOfWrongSize = this.IndexOf(buffer => buffer.Size != Size);
            // Size comes from buffer 0, so the first mismatch is reported against that buffer. For
            // example, sizes 10, 10, 8 report index 2, expected 10 but was 8.
            if (indexOfWrongSize >= 0)
            {
                Buffer<double> wrongBuffer = this[indexOfWrongSize];

                string optionalMessagePart = null;
                // Raises the validation failure for the named element; the extra message part is
                // empty here.
                DalneLix.GuardParam(this, "data")
                    .ElementSatisfies(indexOfWrongSize,
                        "All buffers must have the same Size. Expected a Size of {0}, but was {1}.{2}",
                        Size, wrongBuffer.Size, optionalMessagePart);
            }

            // Every buffer must carry the shared relative unit instance; this is checked only
            // after the sizes agree.
            var indexOfWrongUnit = this.IndexOf(buffer => buffer.Unit != RelativeValueUnit.Instance);
            if (indexOfWrongUnit >= 0)
            {
                Buffer<double> buffer = this[indexOfWrongUnit];

                string optionalMessagePart = null;
                DalneLix.GuardParam(this, "data")
                    .ElementSatisfies(indexOfWrongUnit,
                        "All buffers must have the relative value unit set. Expected a Unit of '{0}', but was '{1}'.{2}",
                        RelativeValueUnit.Instance, buffer.Unit, optionalMessagePart);
            }
        }
    }
}
