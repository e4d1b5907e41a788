using System;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Represents an action step in a composite action.
	/// </summary>
	public sealed class CompositeActionStep
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CompositeActionStep"/> class.
		/// </summary>
		/// <param name="description">Action description.</param>
		/// <param name="action">Action to execute.</param>
		public CompositeActionStep(string description, Action action)
		{
			// Both values are stored as given; a null action is not rejected here and fails only
			// when the step is run.
			Description = description;
			Action = action;
		}

		/// <summary>
		/// Gets description.
		/// </summary>
		public string Description { get; private set; }

		/// <summary>
		/// Gets action.
		/// </summary>
		public Action Action { get; private set; }
	}
}
