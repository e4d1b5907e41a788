using System.Linq;
using System.Runtime.CompilerServices;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Helper methods for <see cref="ReferencedFileOwnerCreateReason"/>.
	/// </summary>
	public static class ReferencedFileOwnerCreateReasonExtensions
	{
		/// <summary>
		/// Whether this is an <see cref="ReferencedFileOwnerCreateReason.Unknown"/> reason.
		/// </summary>
		/// <param name="reason">The reason.</param>
		/// <returns>Whether this is an <see cref="ReferencedFileOwnerCreateReason.Unknown"/> reason.</returns>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsUnknown(this ReferencedFileOwnerCreateReason reason)
		{
			return reason == ReferencedFileOwnerCreateReason.Unknown;
		}

		/// <summary>
		/// Whether this is an <see cref="ReferencedFileOwnerCreateReason.ForNew"/> reason.
		/// </summary>
		/// <param name="reason">The reason.</param>
		/// <returns>Whether this is an <see cref="ReferencedFileOwnerCreateReason.ForNew"/> reason.</returns>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsForNew(this ReferencedFileOwnerCreateReason reason)
		{
			return reason == ReferencedFileOwnerCreateReason.ForNew;
		}

		/// <summary>
		/// Whether this is an <see cref="ReferencedFileOwnerCreateReason.ForFile"/> reason.
		/// </summary>
		/// <param name="reason">The reason.</param>
		/// <returns>Whether this is an <see cref="ReferencedFileOwnerCreateReason.ForFile"/> reason.</returns>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsForFile(this ReferencedFileOwnerCreateReason reason)
		{
			return reason == ReferencedFileOwnerCreateReason.ForFile;
		}

		/// <summary>
		/// Whether this is an <see cref="ReferencedFileOwnerCreateReason.ForStream"/> reason.
		/// </summary>
		/// <param name="reason">The reason.</param>
		/// <returns>Whether this is an <see cref="ReferencedFileOwnerCreateReason.ForStream"/> reason.</returns>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsForStream(this ReferencedFileOwnerCreateReason reason)
		{
			return reason == ReferencedFileOwnerCreateReason.ForStream;
		}

		/// <summary>
		/// Whether this is an <see cref="ReferencedFileOwnerCreateReason.ForDuplicate"/> reason.
		/// </summary>
		/// <param name="reason">The reason.</param>
		/// <returns>Whether this is an <see cref="ReferencedFileOwnerCreateReason.ForDuplicate"/> reason.</returns>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsForDuplicate(this ReferencedFileOwnerCreateReason reason)
		{
			return reason == ReferencedFileOwnerCreateReason.ForDuplicate;
		}

		/// <summary>
		/// Whether this is a new referenced file.
		/// </summary>
		/// <param name="createInfo">The create info.</param>
		/// <returns>Whether this is a new referenced file.</returns>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsForNewReferencedFile(this IElementCreateInfo createInfo)
		{
			var envoyCreateInfo = createInfo.QueryService<EnvoyCreateInfo>().FirstOrDefault();
			// With no envoy create info, anything not being parsed counts as new. With envoy
			// create info, only the ForNew reason counts, so parsing is ignored in that case.
			return (envoyCreateInfo is null && !createInfo.ForParse) || (envoyCreateInfo is not null && envoyCreateInfo.Reason.IsForNew());
		}

		/// <summary>
		/// Gets the envoy to duplicate or <c>null</c> if not duplicating.
		/// </summary>
		/// <param name="createInfo">The create info.</param>
		/// <returns>The envoy to duplicate or <c>null</c> if not duplicating.</returns>
		public static Envoy? GetEnvoyToDuplicate(this IElementCreateInfo createInfo)
		{
			var envoyCreateInfo = createInfo.QueryService<EnvoyCreateInfo>().FirstOrDefault();
			// Returns the first EnvoyCreateInfo's duplicate only when that info is for a
			// duplicate, so other reasons give null.
			return envoyCreateInfo is not null && envoyCreateInfo.IsForDuplicate ? envoyCreateInfo.Duplicate : null;
		}
	}
}
