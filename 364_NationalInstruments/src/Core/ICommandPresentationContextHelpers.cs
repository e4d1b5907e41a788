using System.Linq;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Helper extensions for <see cref="ICommandPresentationContext" />.
    /// </summary>
    public static class ICommandPresentationContextHelpers
	{
		#region ICommandPresentationContext Helpers

        /// <summary>
        /// Adds a command before another command in an <see cref="ICommandPresentationContext" />.
        /// </summary>
        /// <param name="context">The context to add the command to.</param>
        /// <param name="command">The command to add to the context.</param>
        /// <param name="relativeCommand">The command to add the new command before.</param>
		public static void AddBefore(this ICommandPresentationContext context, ICommandEx command, ICommandEx relativeCommand)
		{
			// The false argument places the new command before relativeCommand; AddAfter passes
			// true.
			context.Add(CommandHelpers.CreateAdjacentCommand(command, relativeCommand, false));
		}

        /// <summary>
        /// Adds a command after another command in an <see cref="ICommandPresentationContext" />.
        /// </summary>
        /// <param name="context">The context to add the command to.</param>
        /// <param name="command">The command to add to the context.</param>
        /// <param name="relativeCommand">The command to add the new command after.</param>
		public static void AddAfter(this ICommandPresentationContext context, ICommandEx command, ICommandEx relativeCommand)
		{
			context.Add(CommandHelpers.CreateAdjacentCommand(command, relativeCommand, true));
		}

        /// <summary>
        /// Test if a selected item in a <see cref="ICommandPresentationContext" /> is singleSelect type.
        /// </summary>
        /// <typeparam name="T">The type to test.</typeparam>
        /// <param name="context">The context to test.</param>
        /// <returns>True if a selected item in a context is singleSelect type.</returns>
        public static bool IsSingleSelect<T>(this ICommandPresentationContext context) where T : IViewModel
        {
            // Exactly one selected item must be a T. Other selected items of different types do
            // not affect the result, so this is true even for a mixed selection.
            return context.Selection.OfType<T>().Count() == 1;
        }

        /// <summary>
        /// Test if all selected items in a <see cref="ICommandPresentationContext" /> are same.
        /// </summary>
        /// <typeparam name="T">The type to test.</typeparam>
        /// <param name="context">The context to test.</param>
        /// <returns>True if all selected items in a context are same.</returns>
        public static bool AllSelectedItemsSame<T>(this ICommandPresentationContext context) where T : IViewModel
        {
            // An empty selection returns false, because All would otherwise return true for an
            // empty sequence.
            if (context.Selection.Any())
            {
                return context.Selection.All(item => item is T);
            }
            return false;
        }

		#endregion ICommandPresentationContext Helpers
    }
}
