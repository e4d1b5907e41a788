using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Helper methods to generate XAML for events.
	/// </summary>
	public static class XamlGenerableEventHelpers
	{
		/// <summary>
		/// Generates and adds the XAML for a <see cref="DiagramEvent"/>.
		/// </summary>
		/// <param name="diagramEvent">The <see cref="DiagramEvent"/> containing the data
		/// to generate.</param>
		/// <param name="xaml">The xaml to add the event to.</param>
		/// <param name="context">The xaml generation context.</param>
		/// <param name="behaviorName">The event behavior name.</param>
		/// <param name="behaviorNamespace">The event behavior namespace.</param>
		public static void AddToXaml(this DiagramEvent diagramEvent, TypelessXamlElement xaml, XamlGenerationContext context, string behaviorName, string behaviorNamespace)
		{
			// Do not generate XAML which uses the event if it is never used.
			if (diagramEvent.UsageCount != 0 && (context.Hints & XamlGeneratingHints.CompileTime) != 0 && context.TypeSerializer != null)
			{
				// Create the event xaml and add it to the VI
				var eventBehaviorXaml = new TypelessXamlElement(new NameWithNamespace(behaviorName, behaviorNamespace));
				// The runtime type string is made only after all three guards pass, because
				// TypeSerializer may be null outside compile time.
				string marshalTypeString = context.TypeSerializer.CreateRuntimeTypeString(diagramEvent.MarshalType, "event data");
				
				// The attribute name carries an empty namespace so that it is written without a
				// prefix.
				eventBehaviorXaml.AttributePropertyValues.Add(new NameWithNamespace("RuntimeTypeDescriptor", string.Empty), marshalTypeString);
				if (diagramEvent.ShouldLockPanel)
				{
					// LockPanel is written only when it is true, so an absent attribute means the
					// panel is not locked.
					eventBehaviorXaml.AttributePropertyValues.Add(new NameWithNamespace("LockPanel", string.Empty), true);
				}

				// The behavior is attached as a property element named after the behavior with
				// ".Behavior" added, in the behavior's namespace.
				xaml.ElementPropertyValues.Add(
					new NameWithNamespace(behaviorName + ".Behavior", behaviorNamespace),
					eventBehaviorXaml);
			}
		}
	}
}
