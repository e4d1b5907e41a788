using System;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Primitives
{
	/// <summary>
	/// This API supports the Measurement Studio infrastructure and is not intended to be used directly from
	/// your code.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class ScaleObserver : ScaleObserverBase<IScale>
	{
		private static readonly string[] _componentProperties = { "Visibility" };
		private NationalInstruments.Controls.Internal.IWeakEventListener<INotifyCollectionChanging> _allScalesChangingListener;

		/// <summary>
		/// Initializes a new instance of <see cref="ScaleObserver"/>.
		/// </summary>
		/// <param name="parent">The graphics parent of the <paramref name="component"/>.</param>
		/// <param name="component">The observed component.</param>
		public ScaleObserver(IQueryableGraph parent, IScale component) : this(parent, component, _componentProperties)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="ScaleObserver"/>.
		/// </summary>
		/// <param name="parent">The graphics parent of the <paramref name="component"/>.</param>
		/// <param name="component">The observed component.</param>
		/// <param name="componentProperties">The component's observable properties.</param>
		protected ScaleObserver(IQueryableGraph parent, IScale component, params string[] componentProperties) : base(parent, component, componentProperties)
		{
			// Subscribed once in the constructor to the parent's AllScales collection; the
			// subscription does not follow a later change of parent.
			AllScalesChangingListener.Add(QueryableParent.AllScales);
		}

		protected IQueryableGraph QueryableParent => GraphParent.AssertType<IQueryableGraph>();

		private NationalInstruments.Controls.Internal.IWeakEventListener<INotifyCollectionChanging> AllScalesChangingListener
		{
			get => _allScalesChangingListener ?? (AllScalesChangingListener = WeakEvent.CreateCollectionChangingListener(OnAllScalesChanging));
			set => _allScalesChangingListener = value;
		}

		/// <summary>
		/// A scale is valid only while the graph's AllScales still contains it. Observers are
		/// compared through the wrapped scale.
		/// </summary>
		protected virtual void UpdateIsValid() => IsValid = QueryableParent.AllScales.Contains(Scale);

		internal void UpdateScale(IScale scale)
		{
			Component = scale;
			UpdateIsValid();
		}

		/// <summary>
		/// Deferred until the change completes, because Contains would otherwise see the collection
		/// before it changes.
		/// </summary>
		private void OnAllScalesChanging(object sender, NotifyCollectionChangingEventArgs e) => e.AddChangeCompleteCallback(UpdateIsValid);
	}
}
