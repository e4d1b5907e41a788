/*
 * Builds the MEF export metadata for distribution member content type content providers, all at
 * attribute construction. The arguments are validated, the content type name is formed from local
 * name and namespace, the display strings are localized through the resource type, and the icons
 * are serialized to strings. Because the class is a MetadataAttribute, its public properties are
 * what MEF publishes as export metadata.
 */
using NationalInstruments.Core;
using System;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// Exports an <see cref="IDistributionMemberContentTypeContentProvider"/> with the given metadata.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class ExportDistributionMemberContentTypeContentProviderAttribute : ExportAttribute, IDistributionMemberContentTypeContentProviderMetadata
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ExportDistributionMemberContentTypeContentProviderAttribute"/> class.
		/// </summary>
		public ExportDistributionMemberContentTypeContentProviderAttribute(string memberContentTypeNamespaceName, string memberContentTypeLocalName, string groupId, Type typeForResources, string displayNameResourceKey, string addDialogSearchCategoryResourceKey, string smallIconResourceKey, string largeIconResourceKey, Type typeForIconResource = null)
			: base(typeof(IDistributionMemberContentTypeContentProvider))
		{
			// Namespace, local name, group id, resource type and display name key are required;
			// the search category and icon keys are not checked here.
			Verifier.VerifyArgumentIsNotNullOrEmpty(memberContentTypeNamespaceName, nameof(memberContentTypeNamespaceName));
			Verifier.VerifyArgumentIsNotNullOrEmpty(memberContentTypeLocalName, nameof(memberContentTypeLocalName));
			Verifier.VerifyArgumentIsNotNullOrEmpty(groupId, nameof(groupId));
			Verifier.VerifyArgumentIsNotNull(typeForResources, nameof(typeForResources));
			Verifier.VerifyArgumentIsNotNullOrEmpty(displayNameResourceKey, nameof(displayNameResourceKey));

			// XName.ToString gives the expanded form, so local name Eula in namespace N becomes
			// {N}Eula, which the lookups in IDistributionMemberContentExtensions turn back into a
			// name with an XName cast.
			MemberContentTypeId = XName.Get(memberContentTypeLocalName, memberContentTypeNamespaceName).ToString();
			GroupId = groupId;
			DisplayName = GetLocalizedName(typeForResources, displayNameResourceKey);

            // Without a key the search category stays null rather than holding localized or
            // missing-string text.
            if (!string.IsNullOrEmpty(addDialogSearchCategoryResourceKey))
            {
                AddDialogSearchCategory = GetLocalizedName(typeForResources, addDialogSearchCategoryResourceKey);
            }

			// An icon resource type, when given, replaces the string resource type for both icons;
			// the out value is discarded.
			SmallIcon = ResourceHelpers.GetSerializedImageString(typeForIconResource ?? typeForResources, smallIconResourceKey, out _);
			LargeIcon = ResourceHelpers.GetSerializedImageString(typeForIconResource ?? typeForResources, largeIconResourceKey, out _);
		}

		XName IDistributionMemberContentTypeContentProviderMetadata.MemberContentTypeId { get; }

		/// <inheritdoc />
		public string GroupId { get; private set; }

		/// <inheritdoc />
		public string DisplayName { get; private set; }

		/// <inheritdoc />
		public string AddDialogSearchCategory { get; private set; }

		PlatformImage IDistributionMemberContentTypeContentProviderMetadata.SmallIcon { get; }

		PlatformImage IDistributionMemberContentTypeContentProviderMetadata.LargeIcon { get; }

		/// <inheritdoc />
		public string MemberContentTypeId { get; private set; }

		/// <inheritdoc />
		public string SmallIcon { get; private set; }

		/// <inheritdoc />
		public string LargeIcon { get; private set; }

		/// <summary>
		/// Resolves the key against the resources of the given type, supplying
		/// PublicResources.MissingStringResource and the two flags to the localization helper.
		/// </summary>
		private static string GetLocalizedName(Type typeForResources, string displayNameResourceKey)
		{
			return LocalizationHelpers.GetLocalizedString(
				typeForResources,
				displayNameResourceKey,
				PublicResources.MissingStringResource,
				true,
				false);
		}

	}
}
