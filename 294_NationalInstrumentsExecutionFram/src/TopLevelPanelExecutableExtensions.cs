using System;

namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// Takes a top-level executable as the top-level panel executable that the editors of a function with a panel (a VI)
	/// hold: every such function's executable has a panel.
	/// </summary>
	public static class TopLevelPanelExecutableExtensions
	{
		/// <summary>
		/// Gets the executable as a top-level panel executable; null stays null (no executable yet).
		/// </summary>
		/// <param name="executable">The executable, or null.</param>
		/// <returns>The executable as a panel executable, or null.</returns>
		/// <exception cref="InvalidOperationException">The executable has no panel.</exception>
		public static ITopLevelPanelExecutable VerifyIsTopLevelPanelExecutable(this ITopLevelExecutable executable)
		{
			if (executable == null)
			{
				return null;
			}
			var panelExecutable = executable as ITopLevelPanelExecutable;
			Verifier.Verify(panelExecutable != null, message => new InvalidOperationException(message), "The executable of a function with a panel has no panel.");
			return panelExecutable;
		}
	}
}
