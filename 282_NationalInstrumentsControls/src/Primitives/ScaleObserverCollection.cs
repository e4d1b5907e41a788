using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Primitives
{
	/// <summary>
	/// A read-only collection of <see cref="IScaleObserver"/>s.
	/// </summary>
	public sealed class ScaleObserverCollection : ReadOnlyNotifyingCollection<IScaleObserver>
	{
		/// <summary>
		/// Initializes a new instance of <see cref="ScaleObserverCollection"/>.
		/// </summary>
		/// <param name="collection">The mutable collection to make read-only.</param>
		public ScaleObserverCollection(NotifyingCollection<IScaleObserver> collection) : base(collection)
		{
		}

		/// <summary>
		/// Determines whether the collection contains an element with an observer wrapping the specified scale.
		/// </summary>
		/// <param name="scale">The <see cref="IScale"/> to look for.</param>
		/// <returns>Whether the collection contains an element with an observer wrapping the specified scale.</returns>
		[SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods", Justification = "Provides more general functionality than base class member.")]
		public bool Contains(IScale scale) => IndexOf(scale) >= 0;

		/// <summary>
		/// Determines the index of the first element with an observer wrapping the specified scale.
		/// </summary>
		/// <param name="scale">The <see cref="IScale"/> to look for.</param>
		/// <returns>The index of the first element with an observer wrapping the specified scale; otherwise -1.</returns>
		[SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods", Justification = "Provides more general functionality than base class member.")]
		public int IndexOf(IScale scale) => IndexOf(Items, scale);

		internal static int IndexOf(IList<IScaleObserver> scaleObservers, IScale scale)
		{
			// A null scale is reported as absent without scanning.
			if (scale == null)
			{
				return -1;
			}
			var indexOf = -1;
			// The loop stops at the first match, so the earliest matching index is returned.
			// Matches are tested with observer Equals, which unwraps the scale.
			for (var i = 0; indexOf < 0 && i < scaleObservers.Count; i++)
			{
				if (scaleObservers[i].Equals(scale))
				{
					indexOf = i;
				}
			}
			return indexOf;
		}

		internal void BeginInit()
		{
			// The wrapped collection must support ISupportInitialize; otherwise the assertion
			// fails.
			Items.AssertType<ISupportInitialize>().BeginInit();
		}

		internal void EndInit()
		{
			Items.AssertType<ISupportInitialize>().EndInit();
		}
	}
}
