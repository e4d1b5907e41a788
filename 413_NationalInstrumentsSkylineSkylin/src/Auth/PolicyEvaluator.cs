using NationalInstruments.Skyline.MessageBus.Auth;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;

namespace NationalInstruments.Skyline.SkylineUtilities.Auth
{
	/// <summary>
	/// Evaluates resource patterns and authorization policies.
	/// </summary>
	public static class PolicyEvaluator
	{
		static PolicyEvaluator()
		{
			// Matches and the compiled lambdas call the static Regex.IsMatch with a pattern string
			// on every check. A large cache keeps those patterns from being parsed again. The
			// setting applies to the whole process.
			Regex.CacheSize = 10_000;
		}

		/// <summary>
		/// Returns the ResourceIds with a matching action applied to the resource.
		/// </summary>
		/// <returns></returns>
		public static IEnumerable<ResourceId> GetResourcePattern(string requiredAction, IEnumerable<AuthPolicy> policies)
		{
			// This is a set, so a pair granted by several statements is returned once, as far as
			// ResourceId equality allows.
			var result = new HashSet<ResourceId>();
			foreach (var policy in policies)
			{
				// Only actions are matched here. Resource and workspace patterns are returned with
				// their wildcards intact.
				CollectMatchingResourceIds(result, requiredAction, policy);
			}

			return result;
		}

		/// <summary>
		/// Gets the allowed subset of an input resource array.
		/// </summary>
		public static IEnumerable<ResourceId> FilterResources(IEnumerable<ResourceId> resourceIds, string requiredAction, IEnumerable<AuthPolicy> policies)
		{
			// This runs lazily, so policies are evaluated each time the result is enumerated.
			foreach (var resource in resourceIds)
			{
				if (IsAllowed(resource, requiredAction, policies))
				{
					yield return resource;
				}
			}
		}

		/// <summary>
		/// Splits the resource array into accepted/rejected subsets.
		/// </summary>
		/// <param name="resourceIds"></param>
		/// <param name="requiredAction"></param>
		/// <param name="policies"></param>
		/// <returns></returns>
		public static ResourceAuthorizationResponse SplitResources(IEnumerable<ResourceId> resourceIds, string requiredAction, IEnumerable<AuthPolicy> policies)
		{
			var acceptedResources = new List<ResourceId>();
			var rejectedResources = new List<ResourceId>();
			foreach (var resource in resourceIds)
			{
				if (IsAllowed(resource, requiredAction, policies))
				{
					acceptedResources.Add(resource);
				}
				else
				{
					rejectedResources.Add(resource);
				}
			}

			return new ResourceAuthorizationResponse(acceptedResources, rejectedResources);
		}

		/// <summary>
		/// Determines if any statement supports the required action.
		/// </summary>
		public static bool HasAction(string requiredAction, IEnumerable<AuthPolicy> policies)
		{
			foreach (var policy in policies)
			{
				if (HasAction(requiredAction, policy))
				{
					return true;
				}
			}

			return false;
		}

		private static bool HasAction(string requiredAction, AuthPolicy policy)
		{
			foreach (var statement in policy.Statements)
			{
				if (HasAction(requiredAction, statement))
				{
					return true;
				}
			}

			return false;
		}

		private static bool HasAction(string requiredAction, AuthStatement statement)
		{
			return AnyMatch(requiredAction, statement.Actions);
		}

		/// <summary>
		/// Tests if all of the resources will be allowed with an action and policies.
		/// </summary>
		/// <param name="resourceIds"></param>
		/// <param name="requiredAction"></param>
		/// <param name="policies"></param>
		/// <returns></returns>
		public static bool IsAllowed(IEnumerable<ResourceId> resourceIds, string requiredAction, IEnumerable<AuthPolicy> policies)
		{
			// An empty resource list counts as allowed.
			foreach (var id in resourceIds)
			{
				if (!IsAllowed(id, requiredAction, policies))
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Tests if a resource id will allowed with an action and policies.
		/// </summary>
		/// <param name="resourceId"></param>
		/// <param name="requiredAction"></param>
		/// <param name="policies"></param>
		/// <returns></returns>
		public static bool IsAllowed(ResourceId resourceId, string requiredAction, IEnumerable<AuthPolicy> policies)
		{
			// Statements only grant access. A resource is allowed when any statement of any policy
			// matches the action, resource and workspace.
			foreach (var policy in policies)
			{
				if (IsAllowed(resourceId, requiredAction, policy))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Tests if a specific workspace supports any action.
		/// </summary>
		/// <param name="workspace"></param>
		/// <param name="actions"></param>
		/// <param name="policies"></param>
		/// <returns></returns>
		public static bool IsAnyAllowed(string workspace, IEnumerable<string> actions, IEnumerable<AuthPolicy> policies)
		{
			// True when one statement matches the workspace and grants at least one of the
			// actions. An empty action list gives false.
			return policies.Any(p => p.Statements.Any(s => IsAnyAllowed(workspace, actions, s)));
		}

		/// <summary>
		/// Creates a regular expressions from a filter pattern with escaped characters and explicit lines.
		/// </summary>
		/// <param name="resourcePattern">A resource pattern from an AuthPolicy.</param>
		/// <returns></returns>
		public static Regex ToRegex(string resourcePattern)
		{
			// Unlike Matches, this omits Singleline, so a * here does not span a newline.
			return new Regex(ConvertToPattern(resourcePattern));
		}

		/// <summary>
		/// Creates an expression to exclude invalid resources from an array based on resource ids, workspace property, 
		/// and an array of valid resource ids.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="idProperty"></param>
		/// <param name="workspaceProperty"></param>
		/// <param name="resourcePatterns"></param>
		/// <returns></returns>
		public static Expression<Func<T, bool>> ToLambda<T>(Expression<Func<T, string>> idProperty, Expression<Func<T, string>> workspaceProperty, IEnumerable<ResourceId> resourcePatterns)
		{
			// The workspace body still refers to its own lambda parameter. Rebinding it by
			// position to idProperty's parameter lets both bodies share the final lambda's
			// parameter, which would otherwise be unbound.
			var workspaceBody = ParameterRebinder.ReplaceParameters(idProperty.Parameters.Select((f, i) => new {f, s = workspaceProperty.Parameters[i]}).ToDictionary(p => p.s, p => p.f), workspaceProperty.Body);

			// Starts at false, so an empty pattern list yields a predicate that rejects
			// everything. Or and And don't short-circuit, so every match expression runs.
			Expression resourceMatchesValidList = Expression.Constant(false);
			foreach (var pattern in resourcePatterns)
			{
				var resourceMatch = GetMatchExpression(idProperty.Body, pattern.Resource);
				var workspaceMatch = GetMatchExpression(workspaceBody, pattern.Workspace);

				resourceMatchesValidList = Expression.Or(resourceMatchesValidList, Expression.And(resourceMatch, workspaceMatch));
			}

			return Expression.Lambda<Func<T, bool>>(resourceMatchesValidList, idProperty.Parameters);
		}

		/// <summary>
		/// Creates an expression to exclude invalid resources from an array based on the workspace property and 
		/// an array of valid resource ids.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="workspaceProperty"></param>
		/// <param name="resourcePatterns"></param>
		/// <returns></returns>
		public static Expression<Func<T, bool>> ToLambda<T>(Expression<Func<T, string>> workspaceProperty, IEnumerable<ResourceId> resourcePatterns)
		{
			// Starts at false, so an empty pattern list rejects everything.
			Expression resourceMatchesValidList = Expression.Constant(false);
			foreach (var pattern in resourcePatterns)
			{
				var workspaceMatch = GetMatchExpression(workspaceProperty.Body, pattern.Workspace);

				resourceMatchesValidList = Expression.Or(resourceMatchesValidList, workspaceMatch);
			}

			return Expression.Lambda<Func<T, bool>>(resourceMatchesValidList, workspaceProperty.Parameters);
		}

		private static Expression GetMatchExpression(Expression property, string pattern)
		{
			// A bare * matches without reading the property, so null values pass. An exact pattern
			// gives false for null, while the regex call throws on null input.
			if (pattern == "*")
			{
				return Expression.Constant(true);
			}
			
			if (!pattern.Contains("*"))
			{
				return Expression.Equal(property, Expression.Constant(pattern));
			}

			var pat = Expression.Constant(ConvertToPattern(pattern));

			// The static IsMatch uses the regex cache and no Singleline option.
			return Expression.Call(typeof(Regex), "IsMatch", null, property, pat);
		}

		private static bool IsAllowed(ResourceId resourceId, string requiredAction, AuthPolicy policy)
		{
			foreach (var statement in policy.Statements)
			{
				if (IsAllowed(resourceId, requiredAction, statement))
				{
					return true;
				}
			}

			return false;
		}

		private static bool IsAllowed(ResourceId resourceId, string requiredAction, AuthStatement statement)
		{
			// Actions are checked first, and && skips the resource and workspace regexes when no
			// action matches.
			return AnyMatch(requiredAction, statement.Actions) && AnyMatch(resourceId.Resource, statement.Resources) && IsAllowedWorkspace(resourceId, statement);
		}

		private static bool IsAnyAllowed(string workspace, IEnumerable<string> actions, AuthStatement statement)
		{
			return Matches(workspace, statement.Workspace) && actions.Any(a => AnyMatch(a, statement.Actions));
		}

		private static bool IsAllowedWorkspace(ResourceId resourceId, AuthStatement statement)
		{
			return Matches(resourceId.Workspace, statement.Workspace);
		}

		private static void CollectMatchingResourceIds(ICollection<ResourceId> result, string requiredAction, AuthPolicy policy)
		{
			foreach (var statement in policy.Statements)
			{
				CollectMatchingResourceIds(result, requiredAction, statement);
			}
		}

		private static void CollectMatchingResourceIds(ICollection<ResourceId> result, string requiredAction, AuthStatement statement)
		{
			if (!AnyMatch(requiredAction, statement.Actions))
			{
				return;
			}

			foreach (var resource in statement.Resources)
			{
				// Each resource pattern is paired with the statement's workspace pattern.
				result.Add(new ResourceId(resource, statement.Workspace));
			}
		}

		private static bool AnyMatch(string required, IEnumerable<string> allowedPatterns)
		{
			foreach (var statement in allowedPatterns)
			{
				if (Matches(required, statement))
				{
					return true;
				}
			}

			return false;
		}

		private static bool Matches(string input, string filter)
		{
			var f = ConvertToPattern(filter);

			// Singleline lets .* cross newlines, so "a*" matches "a\nb".
			return Regex.IsMatch(input, f, RegexOptions.Singleline);
		}

		private static string ConvertToPattern(string filter)
		{
			// Escape keeps every other metacharacter literal and turns * into \*, which is then
			// widened. For example, "file.*" becomes ^file\..*$.
			var f = Regex.Escape(filter);

			f = f.Replace(@"\*", ".*");

			// The anchors require a whole-string match, so "ab" does not match "xaby".
			return $"^{f}$";
		}
	}
}
