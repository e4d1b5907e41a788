using System.Linq;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
	/// <summary>
	/// Provides the ValuePresenter and Scale with contexts to separate and differentiate values from one another.
	/// </summary>
	public sealed class GroupContext : IProxy<object>
	{
		private readonly object[] _valueContexts;

		/// <summary>
		/// Initializes a new instance of the <see cref="GroupContext"/> class.
		/// </summary>
		/// <param name="defaultContext">The default context.</param>
		/// <param name="valueContexts">The contexts for each value in the scale as well as the corresponding value presenters.</param>
		public GroupContext(object defaultContext, params object[] valueContexts)
		{
			DefaultContext = defaultContext;
			if (valueContexts == null)
			{
				// A null params array becomes an empty one, so every index falls back to
				// DefaultContext.
				_valueContexts = Default<object>.EmptyArray;
			}
			else
			{
				// copy the array because the caller could change it later
				_valueContexts = new object[valueContexts.Length];
				// Only the array is copied; the contexts in it stay shared references.
				valueContexts.CopyTo(_valueContexts, 0);
			}
		}

		/// <summary>
		/// Gets the default context for a scale or value presenter.
		/// </summary>
		/// <value>The default context.</value>
		public object DefaultContext
		{
			get;
		}

		/// <summary>
		/// Gets the value context for a context at a specified index.
		/// </summary>
		/// <param name="context">The context that applies to the requested index.</param>
		/// <param name="valueIndex">The index of the context to get.</param>
		/// <returns>If the context is a group context, returns the context at the given index (or this object's <see cref="DefaultContext"/>); otherwise, returns context as is.</returns>
		public static object GetValueContext(object context, int valueIndex)
		{
			object valueContext;
			GroupContext groupContext = context as GroupContext;
			if (groupContext != null)
			{
				// An index out of range, a negative index or a null entry all resolve to
				// DefaultContext.
				valueContext = groupContext._valueContexts.ElementAtOrDefault(valueIndex) ?? groupContext.DefaultContext;
			}
			else
			{
				valueContext = context;
			}

			return valueContext;
		}

		/// <summary>
		/// The proxy is read-only; it exposes DefaultContext and rejects updates.
		/// </summary>
		bool IProxy<object>.CanUpdate
		{
			get { return false; }
		}

		object IProxy<object>.Value
		{
			get { return DefaultContext; }
		}

		void IProxy<object>.Update(object value)
		{
			throw ExceptionBuilderBase.NotSupported();
		}
	}
}
