/*
 * Resolves parts-view and table-view icons for system model content. The static entry points first
 * require the content to be rooted. They return a counterfeit-hardware icon for content flagged as
 * not genuine. Otherwise they ask the content for the first SystemDiagramIconService whose
 * HasCustomIcon accepts it. That instance's virtual methods then take a URI from the content's
 * metadata, else from the URI given to its constructor, else from a built-in placeholder.
 * Subclasses can override these to supply another URI or a ready-made image.
 */
using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.SourceModel;

public class SystemDiagramIconService
{
	private enum IconType
	{
		PartsView,
		TableView
	}

	private static readonly Uri _counterfeitHardwareIconTableView = ResourceHelpers.MakeResourceUri(typeof(SystemDiagramIconService), "SystemDiagram/Design/Images/Command/CounterfeitHardware_16x16.xml");

	private static readonly Uri _counterfeitHardwareIconPartsView = ResourceHelpers.MakeResourceUri(typeof(SystemDiagramIconService), "SystemDiagram/Design/Images/Command/CounterfeitHardware_40x40.xml");

	private static readonly Uri _placeholderIconPartsView = ResourceHelpers.MakeResourceUri(typeof(SystemDiagramIconService), "SystemDiagram/Design/Images/Diagram/PlaceholderVector_96.xml");

	/// <summary>
	/// Fallback URI for both views when metadata gives none. It is null after the parameterless
	/// constructor, which lets the lookup drop through to the placeholder.
	/// </summary>
	private readonly Uri _uri;

	public SystemDiagramIconService()
	{
	}

	public SystemDiagramIconService(Uri uri)
	{
		_uri = uri;
	}

	/// <summary>
	/// The base class accepts every content, so GetIconUriCore picks it whenever it comes first
	/// among the queried services.
	/// </summary>
	public virtual bool HasCustomIcon(ISystemModelContent content)
	{
		return true;
	}

	public virtual PlatformImage GetPartsViewIcon(ISystemModelContent content, PlatformBrush preferredMaskBrush)
	{
		Uri partsViewIconUri = GetPartsViewIconUri(content);
		if (partsViewIconUri == null)
		{
			return PlatformImage.NullImage;
		}
		return LoadImage(content, partsViewIconUri, preferredMaskBrush, IconType.PartsView);
	}

	protected virtual Uri GetPartsViewIconUri(ISystemModelContent content)
	{
		// The precedence is metadata path, then constructor URI, then placeholder. For example,
		// content without a parts-view icon path, on a service built with a URI, gets that URI.
		return GetIconUriFromMetadata(content, IconType.PartsView) ?? _uri ?? GetPlaceholderIconUri(IconType.PartsView);
	}

	public virtual PlatformImage GetTableViewIcon(ISystemModelContent content, PlatformBrush preferredMaskBrush)
	{
		Uri tableViewIconUri = GetTableViewIconUri(content);
		if (tableViewIconUri == null)
		{
			return PlatformImage.NullImage;
		}
		return LoadImage(content, tableViewIconUri, preferredMaskBrush, IconType.TableView);
	}

	protected virtual Uri GetTableViewIconUri(ISystemModelContent content)
	{
		return GetIconUriFromMetadata(content, IconType.TableView) ?? _uri ?? GetPlaceholderIconUri(IconType.TableView);
	}

	public static PlatformImage GetPartsViewIconForContent(ISystemModelContent content, PlatformBrush preferredMaskBrush)
	{
		return GetIcon(content, preferredMaskBrush, IconType.PartsView);
	}

	/// <summary>
	/// Only the URI is resolved: checkDynamicIcon is false, so no image is loaded and the out image
	/// is discarded.
	/// </summary>
	public static Uri GetPartsViewIconUriForContent(ISystemModelContent content)
	{
		PlatformImage image;
		return GetIconUriCore(content, PlatformBrush.NullBrush, IconType.PartsView, checkDynamicIcon: false, out image);
	}

	public static PlatformImage GetTableViewIconForContent(ISystemModelContent content, PlatformBrush preferredMaskBrush)
	{
		return GetIcon(content, preferredMaskBrush, IconType.TableView);
	}

	public static Uri GetTableViewIconUriForContent(ISystemModelContent content)
	{
		PlatformImage image;
		return GetIconUriCore(content, PlatformBrush.NullBrush, IconType.TableView, checkDynamicIcon: false, out image);
	}

	private static PlatformImage GetIcon(ISystemModelContent content, PlatformBrush preferredMaskBrush, IconType iconType)
	{
		PlatformImage dynamicIcon;
		Uri uri = GetIconUriCore(content, preferredMaskBrush, iconType, checkDynamicIcon: true, out dynamicIcon);
		// An image from the service's virtual icon method wins. Only when it is NullImage is the
		// URI loaded here, and a null URI leaves NullImage.
		if (dynamicIcon == PlatformImage.NullImage && uri != null)
		{
			dynamicIcon = LoadImage(content, uri, preferredMaskBrush, iconType);
		}
		return dynamicIcon;
	}

	private static Uri GetIconUriFromMetadata(ISystemModelContent content, IconType iconType)
	{
		string text;
		switch (iconType)
		{
		case IconType.PartsView:
			text = DiagramIconsMetadata.GetFrom(content.GetMetadataFromSymbol())?.PartsViewIconPath;
			break;
		case IconType.TableView:
		{
			PaletteDisplayInfoMetadata paletteDisplayInfo = PaletteDisplayInfoMetadata.GetFrom(content.GetMetadataFromSymbol());
			// SmallIconPath is tried first. An empty or missing one falls back to PaletteIconPath,
			// and if both are empty the method returns null.
			text = paletteDisplayInfo?.SmallIconPath;
			if (string.IsNullOrEmpty(text))
			{
				text = paletteDisplayInfo?.PaletteIconPath;
			}
			break;
		}
		default:
			throw new ArgumentException("invalid icon type", "iconType");
		}
		if (string.IsNullOrEmpty(text))
		{
			return null;
		}
		// The metadata path becomes a resource URI relative to this type, the same way the
		// built-in icon URIs are made.
		return ResourceHelpers.MakeResourceUri(typeof(SystemDiagramIconService), text);
	}

	private static Uri GetCounterfeitIconUri(IconType iconType)
	{
		return iconType switch
		{
			IconType.PartsView => _counterfeitHardwareIconPartsView, 
			IconType.TableView => _counterfeitHardwareIconTableView, 
			_ => throw new ArgumentException("invalid icon type", "iconType"), 
		};
	}

	private static Uri GetPlaceholderIconUri(IconType iconType)
	{
		return iconType switch
		{
			IconType.PartsView => _placeholderIconPartsView, 
			IconType.TableView => ResourceHelpers.MakeResourceUri(typeof(SystemDiagramIconService), "SystemDiagram/Design/Images/Sct/DefaultSctIcon_16x16.xml"), 
			_ => throw new ArgumentException("invalid icon type", "iconType"), 
		};
	}

	private static Uri GetIconUriCore(ISystemModelContent content, PlatformBrush preferredMaskBrush, IconType iconType, bool checkDynamicIcon, out PlatformImage dynamicIcon)
	{
		dynamicIcon = PlatformImage.NullImage;
		if (!content.IsRooted())
		{
			return null;
		}
		// The counterfeit check runs before any service lookup, so not-genuine hardware shows that
		// icon even when a custom service exists.
		if (content.GetValueOrProvidedSymbolDefault(DiscoverySymbols.HardwareNotGenuine))
		{
			return GetCounterfeitIconUri(iconType);
		}
		// When no service accepts the content, the result is null, which GetIcon turns into
		// NullImage.
		SystemDiagramIconService systemDiagramIconService = content.QueryService<SystemDiagramIconService>().FirstOrDefault((SystemDiagramIconService x) => x.HasCustomIcon(content));
		if (systemDiagramIconService == null)
		{
			return null;
		}
		switch (iconType)
		{
		case IconType.PartsView:
			if (checkDynamicIcon)
			{
				dynamicIcon = systemDiagramIconService.GetPartsViewIcon(content, preferredMaskBrush);
			}
			return systemDiagramIconService.GetPartsViewIconUri(content);
		case IconType.TableView:
			if (checkDynamicIcon)
			{
				dynamicIcon = systemDiagramIconService.GetTableViewIcon(content, preferredMaskBrush);
			}
			return systemDiagramIconService.GetTableViewIconUri(content);
		default:
			throw new ArgumentException("invalid icon type", "iconType");
		}
	}

	private static PlatformImage LoadImage(ISystemModelContent content, Uri uri, PlatformBrush brush, IconType iconType)
	{
		// Parts-view images are constrained to a square of the hardware content service's icon
		// size, while table-view images get no size constraint.
		SMSize? sizeConstraint = null;
		if (iconType == IconType.PartsView)
		{
			float iconSize = content.GetSystemHardwareContentService().IconSize;
			sizeConstraint = new SMSize(iconSize, iconSize);
		}
		return NineGridParsing.LoadToImage(uri, sizeConstraint, brush, SMStretch.UniformToFill);
	}
}
