/*
 * Turns authorization resource patterns into a MongoDB filter. AuthQuery ORs together one clause
 * per ResourceId, and each clause needs both the resource field and the workspace field to match.
 * AuthRegex chooses, for each field, an exact match or an anchored regex.
 */
using MongoDB.Bson;
using MongoDB.Driver;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace NationalInstruments.Skyline.SkylineUtilities.Auth
{
	/// <summary>
	/// Extension methods for the MongoDB FilterDefinitionBuilder.
	/// </summary>
	public static class FilterDefinitionBuilderExtensions
	{
		/// <summary>
		/// Applies an authorization query to a FilterDefinitionBuilder.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="builder"></param>
		/// <param name="resourceIds"></param>
		/// <param name="resourceField"></param>
		/// <param name="workspaceField"></param>
		/// <returns></returns>
		public static FilterDefinition<T> AuthQuery<T>(this FilterDefinitionBuilder<T> builder, IEnumerable<ResourceId> resourceIds,  Expression<System.Func<T, object>> resourceField, Expression<System.Func<T, object>> workspaceField)
		{
			FilterDefinition<T> authFilter = null;
			
			foreach (var id in resourceIds)
			{
				// A wildcard on both parts allows every document, so the empty filter is returned
				// at once and any clauses built so far are dropped.
				if (id.Resource == "*" && id.Workspace == "*")
				{
					return builder.Empty;
				}

				var fileResourceFilter = builder.AuthRegex(resourceField, id.Resource);
				var fileWorkspaceFilter = builder.AuthRegex(workspaceField, id.Workspace);

				var resourceFilter = fileResourceFilter & fileWorkspaceFilter;

				// The first clause seeds the filter and later ones are OR-ed onto it, so an empty
				// resourceIds returns null.
				authFilter = authFilter == null ? resourceFilter : authFilter | resourceFilter;
			}

			return authFilter;
		}

		private static FilterDefinition<T> AuthRegex<T>(this FilterDefinitionBuilder<T> builder, Expression<System.Func<T, object>> field, string resource)
		{
			// For example, "file-*" becomes the anchored regex ^file-.*$ through
			// PolicyEvaluator.ToRegex, while a pattern without * is compared by equality.
			if (resource.Contains("*"))
			{
				var regex = new BsonRegularExpression(PolicyEvaluator.ToRegex(resource));
				return builder.Regex(field, regex);
			}

			return builder.Eq(field, resource);
		}
	}
}
