using NationalInstruments.Skyline.MessageBus.Auth;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Skyline.SkylineUtilities.Auth
{
	/// <summary>
	/// Extension methods for the AuthResult class.
	/// </summary>
	public static class AuthResultExtensions
	{
		/// <summary>
		/// Filters the policies from a AuthResult by removing any disabled workspaces.
		/// </summary>
		/// <param name="authResult">The authorization response.</param>
		/// <returns></returns>
		[SuppressMessage("NationalInstruments", 
			"NI1017:ChainOfMethodsWithLambdas",
			Justification = "Suppressed to enable code analysis ruleset.  Evaluate and potentially fix.")]
		public static IEnumerable<AuthPolicy> FilterPoliciesByDisabledWorkspaces(this AuthResult authResult)
		{
			if (authResult is null)
			{
				throw new ArgumentNullException(nameof(authResult));
			}

			var validWorkspaces = new HashSet<string>(authResult.Workspaces
				.Where(w => w.Enabled)
				.Select(w => w.Id));

			// With no enabled workspace every statement would be dropped, so an empty sequence is
			// returned.
			var validWorkspacesCount = validWorkspaces.Count;
			if (validWorkspacesCount == 0)
			{
				return Enumerable.Empty<AuthPolicy>();
			}

			// When every listed workspace is enabled, the policies are returned as given.
			// Duplicate ids make the two counts differ, so those results go through filtering
			// instead.
			if (validWorkspacesCount == authResult.Workspaces.Count())
			{
				return authResult.Policies;
			}

			// All kept statements go into one policy. PolicyEvaluator accepts a match in any
			// policy, so merging them keeps its results.
			return new []{ new AuthPolicy(FilterDisabledStatements(authResult, validWorkspaces))};
		}

		private static IEnumerable<AuthStatement> FilterDisabledStatements(AuthResult authResult, ICollection<string> validWorkspaces)
		{
			foreach (var policy in authResult.Policies)
			{
				foreach (var statement in policy.Statements)
				{
					if (statement.Workspace == "*")
					{
						// Create a new statement for each valid workspace if the statement is valid for all workspace.
						// This allows us to reevaluate the statements with a specific workspace.
						// This is required because the PolicyEvaluator.IsAnyAllowed needs to evaluate each statement by itself.
						foreach (var validWorkspace in validWorkspaces)
						{
							yield return new AuthStatement(statement.Actions, statement.Resources, validWorkspace);
						}
					}
					else if (validWorkspaces.Contains(statement.Workspace))
					{
						// Only an exact workspace id is kept, so statements for disabled or
						// unknown workspaces are dropped.
						yield return statement;
					}
				}
			}
		}
	}
}
