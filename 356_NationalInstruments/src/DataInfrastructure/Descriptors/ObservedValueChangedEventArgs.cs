/*
 * Event data listing the buffers whose observed value changed; an instance with no buffers stands
 * for a metadata-only change. The public constructor rejects null, empty or null-containing lists,
 * so the shared MetadataChange instance, built through the private constructor, is the only one
 * with zero buffers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Descriptors
{
	public sealed class ObservedValueChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Built on an empty read-only collection, which gets past the NotEmpty check only because
		/// it uses the private constructor.
		/// </summary>
		public static readonly ObservedValueChangedEventArgs MetadataChange =
			new ObservedValueChangedEventArgs(EnumerableExtensions.EmptyArray<IBuffer>().ToReadOnlyCollection());

		private readonly ReadOnlyCollection<IBuffer> m_buffers;

		/// <summary>
		/// Initializes a new instance of the <see cref="ObservedValueChangedEventArgs" /> class.
		/// </summary>
		private ObservedValueChangedEventArgs(ReadOnlyCollection<IBuffer> buffers)
		{
			m_buffers = buffers;
		}

        public ObservedValueChangedEventArgs(IList<IBuffer> buffers)
            : this(
            buffers
            .GuardParam("buffers")
            .NotNull()
            .NotEmpty()
            .NoNullElements()
            .Value
            .ToReadOnlyCollection())
	    {
	    }

		public ReadOnlyCollection<IBuffer> Buffers
		{
			get { return m_buffers; }
		}

		public override string ToString()
		{
			// Zero buffers selects the metadata text; that format has no {1}, so the count
			// argument is ignored there.
			string format = m_buffers.Count > 0 ? "{0}: Buffers={1}" : "{0}: Metadata Change";
            return format.FormatWithCurrentCulture((GetType()).GetDisplayName(), m_buffers.Count);
		}
	}
}
