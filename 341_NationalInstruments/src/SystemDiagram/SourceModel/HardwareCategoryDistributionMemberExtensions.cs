/*
 * Extension helpers on a distribution definition for its two hardware categories, identified by
 * weight among the distribution's top-level components. The lookups return null when a category is
 * absent. The root-member listings return an empty sequence instead. The get-or-create helpers add
 * a new category to the distribution only when the lookup finds none, so repeated calls reuse one
 * category.
 */
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SystemDiagram.SourceModel
{
	static class HardwareCategoryDistributionMemberExtensions
	{
		/// <summary>
		/// Creation adds the category through AddItemToDistribution, so callers should run inside a
		/// transaction that permits changes.
		/// </summary>
		public static HardwareCategoryDistributionMember GetOrCreateSystemDesignerCategory(this DistributionDefinition distribution)
		{
			var ret = distribution.GetSystemDesignerCategory();
			if (ret == null)
			{
				ret = HardwareCategoryDistributionMember.CreateSystemDesignerCategory();
				distribution.AddItemToDistribution(ret);
			}

			return ret;
		}
		public static HardwareCategoryDistributionMember GetSystemDesignerCategory(this DistributionDefinition distribution)
		{
			// If more than one category has this weight, the first in component order wins.
			return distribution.GetHardwareCategories().FirstOrDefault(x => x.Weight == HardwareCategoryDistributionMember.SystemDesignerCategoryWeight);
		}
		public static IEnumerable<SystemModelDistributionMember> GetRootSystemModelDistributionMembers(this DistributionDefinition distribution)
		{
			var category = distribution.GetSystemDesignerCategory();
			// Only direct children of the requested type are returned; nested members are reached
			// through those roots.
			return category == null ? Enumerable.Empty<SystemModelDistributionMember>() : category.Children.OfType<SystemModelDistributionMember>();
		}
		public static HardwareCategoryDistributionMember GetOrCreateNonProjectCategory(this DistributionDefinition distribution)
		{
			var ret = distribution.GetNonProjectCategory();
			if (ret == null)
			{
				ret = HardwareCategoryDistributionMember.CreateNonProjectCategory();
				distribution.AddItemToDistribution(ret);
			}

			return ret;
		}
		public static HardwareCategoryDistributionMember GetNonProjectCategory(this DistributionDefinition distribution)
		{
			return distribution.GetHardwareCategories().FirstOrDefault(x => x.Weight == HardwareCategoryDistributionMember.NonProjectCategoryWeight);
		}
		public static IEnumerable<NonProjectDistributionMember> GetRootNonProjectDistributionMembers(this DistributionDefinition distribution)
		{
			var category = distribution.GetNonProjectCategory();
			return category == null ? Enumerable.Empty<NonProjectDistributionMember>() : category.Children.OfType<NonProjectDistributionMember>();
		}
		public static IEnumerable<HardwareCategoryDistributionMember> GetHardwareCategories(this DistributionDefinition distribution)
		{
			// Only direct components are searched, so categories are expected at the top level of
			// the distribution.
			return distribution.Components.OfType<HardwareCategoryDistributionMember>();
		}
	}
}
