/*
 * Supplies lazily created ComponentResourceKey objects that name theme resources for charts,
 * containers, controls, docking windows, document text and drop-downs, so that XAML dictionaries
 * and code can refer to the same resources. Each property getter checks its backing field and,
 * while that field is null, builds a ComponentResourceKey from the AssetResourceKeys type and a
 * string id, stores it and returns it; later reads return the stored object. In every getter
 * shown, the id string is the same as the property name. WPF compares these keys by type and id,
 * so a dictionary entry keyed with the same pair resolves to the same resource as the property. No
 * call order is needed, and any getter can be the first one used.
 */
namespace QuaneniaSoftware.Windows.Themes { 
	using System.Windows;

	public static partial class AssetResourceKeys {

		/// <summary>
		/// First read traced: the field is null, so the key is built and stored before it is
		/// returned; a second read skips construction and returns the stored object.
		/// </summary>
		public static ResourceKey ChartBorderNormalBrushKey {
			get {
				if (chartBorderNormalBrushKey == null) {
					// The type argument tells WPF which assembly's theme dictionary to search for
					// this key, so passing a type from another assembly would send lookups to that
					// assembly instead.
					chartBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ChartBorderNormalBrushKey");
				}
				// A freshly built key with the same type and id would still compare equal to this
				// one, so caching saves allocations without changing lookup results.
				return chartBorderNormalBrushKey;
			}
		}
		/// <summary>
		/// A key made with the same type and string anywhere else, for example in XAML through
		/// ComponentResourceKey markup, compares equal to this one and finds the same entry.
		/// </summary>
		public static ResourceKey ChartBoxPlotBackgroundNormalBrushKey {
			get {
				if (chartBoxPlotBackgroundNormalBrushKey == null) {
					// The id is compared as an exact, case-sensitive string, so renaming the
					// property is harmless but changing this literal breaks every dictionary entry
					// written against the old text.
					chartBoxPlotBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ChartBoxPlotBackgroundNormalBrushKey");
				}
				return chartBoxPlotBackgroundNormalBrushKey;
			}
		}
		/// <summary>
		/// Background and border of the same element use separate ids, so a theme must define both.
		/// Nothing here falls back from one to the other.
		/// </summary>
		public static ResourceKey ChartBoxPlotBorderNormalBrushKey {
			get {
				if (chartBoxPlotBorderNormalBrushKey == null) {
					chartBoxPlotBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ChartBoxPlotBorderNormalBrushKey");
				}
				return chartBoxPlotBorderNormalBrushKey;
			}
		}
		/// <summary>
		/// A lookup against a key that no dictionary defines produces no resource at all, so a typo
		/// in an id would only show up as a missing value.
		/// </summary>
		public static ResourceKey ChartDataPointLabelBorderNormalBrushKey {
			get {
				if (chartDataPointLabelBorderNormalBrushKey == null) {
					// The "BrushKey" ending is part of the id text only. The key itself does not
					// require that the resource behind it is a brush.
					chartDataPointLabelBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ChartDataPointLabelBorderNormalBrushKey");
				}
				return chartDataPointLabelBorderNormalBrushKey;
			}
		}
		/// <summary>
		/// Label foreground and label border are distinct keys, so a theme can restyle the text
		/// colour of data point labels without touching their outlines.
		/// </summary>
		public static ResourceKey ChartDataPointLabelForegroundNormalBrushKey {
			get {
				if (chartDataPointLabelForegroundNormalBrushKey == null) {
					chartDataPointLabelForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ChartDataPointLabelForegroundNormalBrushKey");
				}
				return chartDataPointLabelForegroundNormalBrushKey;
			}
		}
		/// <summary>
		/// Major and minor grid lines are separate ids that differ only in one word, so each needs
		/// its own dictionary entry.
		/// </summary>
		public static ResourceKey ChartGridLineMajorForegroundNormalBrushKey {
			get {
				if (chartGridLineMajorForegroundNormalBrushKey == null) {
					chartGridLineMajorForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ChartGridLineMajorForegroundNormalBrushKey");
				}
				return chartGridLineMajorForegroundNormalBrushKey;
			}
		}
		/// <summary>
		/// This getter follows the same create-once pattern, and its id differs from the major grid
		/// line id only in "Minor", so the two literals are easy to mix up when editing.
		/// </summary>
		public static ResourceKey ChartGridLineMinorForegroundNormalBrushKey {
			get {
				if (chartGridLineMinorForegroundNormalBrushKey == null) {
					chartGridLineMinorForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ChartGridLineMinorForegroundNormalBrushKey");
				}
				return chartGridLineMinorForegroundNormalBrushKey;
			}
		}
		/// <summary>
		/// The alternate and the plain stripe backgrounds are independent keys. Any alternation
		/// between them is left to whatever consumes both brushes.
		/// </summary>
		public static ResourceKey ChartGridStripeAlternateBackgroundNormalBrushKey {
			get {
				if (chartGridStripeAlternateBackgroundNormalBrushKey == null) {
					chartGridStripeAlternateBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ChartGridStripeAlternateBackgroundNormalBrushKey");
				}
				return chartGridStripeAlternateBackgroundNormalBrushKey;
			}
		}
		/// <summary>
		/// Building the key performs no lookup, so this getter succeeds even when no dictionary
		/// defines the resource yet.
		/// </summary>
		public static ResourceKey ChartGridStripeBackgroundNormalBrushKey {
			get {
				if (chartGridStripeBackgroundNormalBrushKey == null) {
					chartGridStripeBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ChartGridStripeBackgroundNormalBrushKey");
				}
				return chartGridStripeBackgroundNormalBrushKey;
			}
		}
		/// <summary>
		/// Legend background and legend border ids are paired in the same way as the other chart
		/// elements, one key per visual part.
		/// </summary>
		public static ResourceKey ChartLegendBackgroundNormalBrushKey {
			get {
				if (chartLegendBackgroundNormalBrushKey == null) {
					chartLegendBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ChartLegendBackgroundNormalBrushKey");
				}
				return chartLegendBackgroundNormalBrushKey;
			}
		}
		/// <summary>
		/// As with every getter here, the null check is the only guard, so the first reader creates
		/// the instance that later readers share.
		/// </summary>
		public static ResourceKey ChartLegendBorderNormalBrushKey {
			get {
				if (chartLegendBorderNormalBrushKey == null) {
					chartLegendBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ChartLegendBorderNormalBrushKey");
				}
				return chartLegendBorderNormalBrushKey;
			}
		}
		/// <summary>
		/// Marker border has its own key separate from the pie border and box plot border keys, so
		/// themes can colour each chart type's outlines independently.
		/// </summary>
		public static ResourceKey ChartMarkerBorderNormalBrushKey {
			get {
				if (chartMarkerBorderNormalBrushKey == null) {
					chartMarkerBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ChartMarkerBorderNormalBrushKey");
				}
				return chartMarkerBorderNormalBrushKey;
			}
		}
		/// <summary>
		/// The id literal duplicates the property name, so it has to be edited by hand if the
		/// property is ever renamed and the dictionaries are expected to follow.
		/// </summary>
		public static ResourceKey ChartPieBorderNormalBrushKey {
			get {
				if (chartPieBorderNormalBrushKey == null) {
					chartPieBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ChartPieBorderNormalBrushKey");
				}
				return chartPieBorderNormalBrushKey;
			}
		}
		/// <summary>
		/// Range background is the last chart key in this group. The keys after it cover combo
		/// boxes, containers, controls, docking and drop-downs, using the same pattern.
		/// </summary>
		public static ResourceKey ChartRangeBackgroundNormalBrushKey {
			get {
				if (chartRangeBackgroundNormalBrushKey == null) {
					chartRangeBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ChartRangeBackgroundNormalBrushKey");
				}
				return chartRangeBackgroundNormalBrushKey;
			}
		}
		/// <summary>
		/// The "BooleanKey" ending is only part of the id. The consumer must treat the resolved
		/// value as a boolean itself, and a resource of another type fails only where it is used.
		/// </summary>
		public static ResourceKey ComboBoxUseAlternateStyleBooleanKey {
			get {
				if (comboBoxUseAlternateStyleBooleanKey == null) {
					// A value fetched with this key resolves through the normal resource lookup,
					// so a dictionary closer to the element can override the theme's value.
					comboBoxUseAlternateStyleBooleanKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ComboBoxUseAlternateStyleBooleanKey");
				}
				return comboBoxUseAlternateStyleBooleanKey;
			}
		}
		/// <summary>
		/// Container border brush and container border thickness below are separate keys, so a
		/// theme can change colour and width independently.
		/// </summary>
		public static ResourceKey ContainerBorderNormalBrushKey {
			get {
				if (containerBorderNormalBrushKey == null) {
					containerBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ContainerBorderNormalBrushKey");
				}
				return containerBorderNormalBrushKey;
			}
		}
		/// <summary>
		/// A thickness resource is expected here, as the id ending suggests, but the key does not
		/// check this; a mismatched value fails where it is applied.
		/// </summary>
		public static ResourceKey ContainerBorderNormalThicknessKey {
			get {
				if (containerBorderNormalThicknessKey == null) {
					containerBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ContainerBorderNormalThicknessKey");
				}
				return containerBorderNormalThicknessKey;
			}
		}
		/// <summary>
		/// The dark, light and medium container families each have a plain background key plus
		/// start and end keys. All of them are independent ids, and none is derived from the others
		/// here.
		/// </summary>
		public static ResourceKey ContainerDarkBackgroundNormalBrushKey {
			get {
				if (containerDarkBackgroundNormalBrushKey == null) {
					containerDarkBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ContainerDarkBackgroundNormalBrushKey");
				}
				return containerDarkBackgroundNormalBrushKey;
			}
		}
		/// <summary>
		/// The End key sits beside the Start key of the same family; pairing them into a gradient,
		/// if anything does, happens in the dictionaries or styles, not in this getter.
		/// </summary>
		public static ResourceKey ContainerDarkEndBackgroundNormalBrushKey {
			get {
				if (containerDarkEndBackgroundNormalBrushKey == null) {
					containerDarkEndBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ContainerDarkEndBackgroundNormalBrushKey");
				}
				return containerDarkEndBackgroundNormalBrushKey;
			}
		}
		/// <summary>
		/// Start, End and plain background differ only by one word in the id, so a copy-and-paste
		/// edit that leaves the wrong word in the literal would silently alias two resources.
		/// </summary>
		public static ResourceKey ContainerDarkStartBackgroundNormalBrushKey {
			get {
				if (containerDarkStartBackgroundNormalBrushKey == null) {
					containerDarkStartBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ContainerDarkStartBackgroundNormalBrushKey");
				}
				return containerDarkStartBackgroundNormalBrushKey;
			}
		}
		/// <summary>
		/// The light family starts here. Its key pattern matches the dark family, with "Light" in
		/// place of "Dark" in both the property name and the id.
		/// </summary>
		public static ResourceKey ContainerLightBackgroundNormalBrushKey {
			get {
				if (containerLightBackgroundNormalBrushKey == null) {
					containerLightBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ContainerLightBackgroundNormalBrushKey");
				}
				return containerLightBackgroundNormalBrushKey;
			}
		}
		/// <summary>
		/// Light container border is a separate id from the general container border key above, so
		/// the two can hold different brushes.
		/// </summary>
		public static ResourceKey ContainerLightBorderNormalBrushKey {
			get {
				if (containerLightBorderNormalBrushKey == null) {
					containerLightBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ContainerLightBorderNormalBrushKey");
				}
				return containerLightBorderNormalBrushKey;
			}
		}
		/// <summary>
		/// Created only when this property is first read, like every key in the class, so unused
		/// keys never allocate.
		/// </summary>
		public static ResourceKey ContainerLightEndBackgroundNormalBrushKey {
			get {
				if (containerLightEndBackgroundNormalBrushKey == null) {
					containerLightEndBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ContainerLightEndBackgroundNormalBrushKey");
				}
				return containerLightEndBackgroundNormalBrushKey;
			}
		}
		/// <summary>
		/// Start key for the light family. It has no link to the dark Start key beyond the shared
		/// naming pattern.
		/// </summary>
		public static ResourceKey ContainerLightStartBackgroundNormalBrushKey {
			get {
				if (containerLightStartBackgroundNormalBrushKey == null) {
					containerLightStartBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ContainerLightStartBackgroundNormalBrushKey");
				}
				return containerLightStartBackgroundNormalBrushKey;
			}
		}
		/// <summary>
		/// The medium family repeats the pattern a third time: plain, End and Start backgrounds,
		/// each with its own id string.
		/// </summary>
		public static ResourceKey ContainerMediumBackgroundNormalBrushKey {
			get {
				if (containerMediumBackgroundNormalBrushKey == null) {
					containerMediumBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ContainerMediumBackgroundNormalBrushKey");
				}
				return containerMediumBackgroundNormalBrushKey;
			}
		}
		/// <summary>
		/// The ComponentResourceKey type argument is the same for every key in this class, so only
		/// the id string separates them.
		/// </summary>
		public static ResourceKey ContainerMediumEndBackgroundNormalBrushKey {
			get {
				if (containerMediumEndBackgroundNormalBrushKey == null) {
					containerMediumEndBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ContainerMediumEndBackgroundNormalBrushKey");
				}
				return containerMediumEndBackgroundNormalBrushKey;
			}
		}
		/// <summary>
		/// Start key for the medium family. Two ids that differ only in "Medium" versus "Light" or
		/// "Dark" refer to unrelated resources.
		/// </summary>
		public static ResourceKey ContainerMediumStartBackgroundNormalBrushKey {
			get {
				if (containerMediumStartBackgroundNormalBrushKey == null) {
					containerMediumStartBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ContainerMediumStartBackgroundNormalBrushKey");
				}
				return containerMediumStartBackgroundNormalBrushKey;
			}
		}
		/// <summary>
		/// A boolean flag resource: the key only names it, and reading the value and acting on it
		/// happen wherever the key is used.
		/// </summary>
		public static ResourceKey ContextualTabGroupAreEffectsEnabledBooleanKey {
			get {
				if (contextualTabGroupAreEffectsEnabledBooleanKey == null) {
					contextualTabGroupAreEffectsEnabledBooleanKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ContextualTabGroupAreEffectsEnabledBooleanKey");
				}
				return contextualTabGroupAreEffectsEnabledBooleanKey;
			}
		}
		/// <summary>
		/// Control background, disabled foreground and normal foreground are three keys. Only the
		/// foreground has a disabled variant in this group.
		/// </summary>
		public static ResourceKey ControlBackgroundNormalBrushKey {
			get {
				if (controlBackgroundNormalBrushKey == null) {
					controlBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ControlBackgroundNormalBrushKey");
				}
				return controlBackgroundNormalBrushKey;
			}
		}
		/// <summary>
		/// The disabled state has its own id rather than being computed from the normal brush, so
		/// themes must supply it explicitly.
		/// </summary>
		public static ResourceKey ControlForegroundDisabledBrushKey {
			get {
				if (controlForegroundDisabledBrushKey == null) {
					controlForegroundDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ControlForegroundDisabledBrushKey");
				}
				return controlForegroundDisabledBrushKey;
			}
		}
		public static ResourceKey ControlForegroundNormalBrushKey {
			get {
				if (controlForegroundNormalBrushKey == null) {
					controlForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ControlForegroundNormalBrushKey");
				}
				return controlForegroundNormalBrushKey;
			}
		}
		/// <summary>
		/// The docking window keys start here. Container background, title bar, glyph and preview
		/// resources each get their own id.
		/// </summary>
		public static ResourceKey DockingWindowContainerBackgroundNormalBrushKey {
			get {
				if (dockingWindowContainerBackgroundNormalBrushKey == null) {
					dockingWindowContainerBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DockingWindowContainerBackgroundNormalBrushKey");
				}
				return dockingWindowContainerBackgroundNormalBrushKey;
			}
		}
		/// <summary>
		/// Active and Inactive title bar backgrounds are two ids, so switching appearance on
		/// activation means looking up a different key, not changing this one.
		/// </summary>
		public static ResourceKey DockingWindowContainerTitleBarBackgroundActiveBrushKey {
			get {
				if (dockingWindowContainerTitleBarBackgroundActiveBrushKey == null) {
					dockingWindowContainerTitleBarBackgroundActiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DockingWindowContainerTitleBarBackgroundActiveBrushKey");
				}
				return dockingWindowContainerTitleBarBackgroundActiveBrushKey;
			}
		}
		/// <summary>
		/// Inactive counterpart of the key above. Both must be defined for a title bar to have a
		/// brush in both states.
		/// </summary>
		public static ResourceKey DockingWindowContainerTitleBarBackgroundInactiveBrushKey {
			get {
				if (dockingWindowContainerTitleBarBackgroundInactiveBrushKey == null) {
					dockingWindowContainerTitleBarBackgroundInactiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DockingWindowContainerTitleBarBackgroundInactiveBrushKey");
				}
				return dockingWindowContainerTitleBarBackgroundInactiveBrushKey;
			}
		}
		/// <summary>
		/// The "CornerRadiusKey" ending marks a corner radius value by name only. Nothing in the
		/// key enforces that type.
		/// </summary>
		public static ResourceKey DockingWindowContainerTitleBarBorderNormalCornerRadiusKey {
			get {
				if (dockingWindowContainerTitleBarBorderNormalCornerRadiusKey == null) {
					dockingWindowContainerTitleBarBorderNormalCornerRadiusKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DockingWindowContainerTitleBarBorderNormalCornerRadiusKey");
				}
				return dockingWindowContainerTitleBarBorderNormalCornerRadiusKey;
			}
		}
		/// <summary>
		/// Title bar foreground follows the same Active/Inactive split as the background, giving
		/// four title bar colour keys in total.
		/// </summary>
		public static ResourceKey DockingWindowContainerTitleBarForegroundActiveBrushKey {
			get {
				if (dockingWindowContainerTitleBarForegroundActiveBrushKey == null) {
					dockingWindowContainerTitleBarForegroundActiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DockingWindowContainerTitleBarForegroundActiveBrushKey");
				}
				return dockingWindowContainerTitleBarForegroundActiveBrushKey;
			}
		}
		/// <summary>
		/// Inactive foreground id. A theme that defines only the active variant leaves inactive
		/// title text without this resource.
		/// </summary>
		public static ResourceKey DockingWindowContainerTitleBarForegroundInactiveBrushKey {
			get {
				if (dockingWindowContainerTitleBarForegroundInactiveBrushKey == null) {
					dockingWindowContainerTitleBarForegroundInactiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DockingWindowContainerTitleBarForegroundInactiveBrushKey");
				}
				return dockingWindowContainerTitleBarForegroundInactiveBrushKey;
			}
		}
		/// <summary>
		/// Glyph backgrounds also come in Active and Inactive ids, separate from the title bar
		/// background keys.
		/// </summary>
		public static ResourceKey DockingWindowContainerTitleBarGlyphBackgroundActiveBrushKey {
			get {
				if (dockingWindowContainerTitleBarGlyphBackgroundActiveBrushKey == null) {
					dockingWindowContainerTitleBarGlyphBackgroundActiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DockingWindowContainerTitleBarGlyphBackgroundActiveBrushKey");
				}
				return dockingWindowContainerTitleBarGlyphBackgroundActiveBrushKey;
			}
		}
		/// <summary>
		/// Inactive glyph background. Like its siblings, it is created on first read and cached in
		/// its own field.
		/// </summary>
		public static ResourceKey DockingWindowContainerTitleBarGlyphBackgroundInactiveBrushKey {
			get {
				if (dockingWindowContainerTitleBarGlyphBackgroundInactiveBrushKey == null) {
					dockingWindowContainerTitleBarGlyphBackgroundInactiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DockingWindowContainerTitleBarGlyphBackgroundInactiveBrushKey");
				}
				return dockingWindowContainerTitleBarGlyphBackgroundInactiveBrushKey;
			}
		}
		/// <summary>
		/// Boolean resource controlling the title bar gripper by name; its value comes from the
		/// dictionaries, not from this key.
		/// </summary>
		public static ResourceKey DockingWindowContainerTitleBarHasGripperBooleanKey {
			get {
				if (dockingWindowContainerTitleBarHasGripperBooleanKey == null) {
					dockingWindowContainerTitleBarHasGripperBooleanKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DockingWindowContainerTitleBarHasGripperBooleanKey");
				}
				return dockingWindowContainerTitleBarHasGripperBooleanKey;
			}
		}
		/// <summary>
		/// Preview background is a single Normal key with no state variants in this class.
		/// </summary>
		public static ResourceKey DockingWindowPreviewBackgroundNormalBrushKey {
			get {
				if (dockingWindowPreviewBackgroundNormalBrushKey == null) {
					dockingWindowPreviewBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DockingWindowPreviewBackgroundNormalBrushKey");
				}
				return dockingWindowPreviewBackgroundNormalBrushKey;
			}
		}
		/// <summary>
		/// Dock site boolean for auto-hide popup behaviour. The key only names the setting, and the
		/// dictionary supplies true or false.
		/// </summary>
		public static ResourceKey DockSiteAutoHidePopupOpensOnMouseHoverBooleanKey {
			get {
				if (dockSiteAutoHidePopupOpensOnMouseHoverBooleanKey == null) {
					dockSiteAutoHidePopupOpensOnMouseHoverBooleanKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DockSiteAutoHidePopupOpensOnMouseHoverBooleanKey");
				}
				return dockSiteAutoHidePopupOpensOnMouseHoverBooleanKey;
			}
		}
		/// <summary>
		/// The "DoubleKey" ending marks a numeric size by name. A dictionary entry of another type
		/// under this id fails only at its point of use.
		/// </summary>
		public static ResourceKey DockSiteSplitterSizeDoubleKey {
			get {
				if (dockSiteSplitterSizeDoubleKey == null) {
					dockSiteSplitterSizeDoubleKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DockSiteSplitterSizeDoubleKey");
				}
				return dockSiteSplitterSizeDoubleKey;
			}
		}
		/// <summary>
		/// Another dock site boolean; the three dock site keys share the "DockSite" prefix but are
		/// otherwise unrelated ids.
		/// </summary>
		public static ResourceKey DockSiteToolWindowsHaveImagesOnTabsBooleanKey {
			get {
				if (dockSiteToolWindowsHaveImagesOnTabsBooleanKey == null) {
					dockSiteToolWindowsHaveImagesOnTabsBooleanKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DockSiteToolWindowsHaveImagesOnTabsBooleanKey");
				}
				return dockSiteToolWindowsHaveImagesOnTabsBooleanKey;
			}
		}
		/// <summary>
		/// The digits in "Accent1" and "Accent2" are part of the id string, so the two accent keys
		/// are distinct resources and nothing orders them.
		/// </summary>
		public static ResourceKey DocumentTextAccent1ForegroundNormalBrushKey {
			get {
				if (documentTextAccent1ForegroundNormalBrushKey == null) {
					documentTextAccent1ForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DocumentTextAccent1ForegroundNormalBrushKey");
				}
				return documentTextAccent1ForegroundNormalBrushKey;
			}
		}
		/// <summary>
		/// Second accent key; editing the digit in only one of the property or the literal would
		/// leave the two out of step.
		/// </summary>
		public static ResourceKey DocumentTextAccent2ForegroundNormalBrushKey {
			get {
				if (documentTextAccent2ForegroundNormalBrushKey == null) {
					documentTextAccent2ForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DocumentTextAccent2ForegroundNormalBrushKey");
				}
				return documentTextAccent2ForegroundNormalBrushKey;
			}
		}
		/// <summary>
		/// Document text background and foreground are separate ids from the document viewer keys
		/// below.
		/// </summary>
		public static ResourceKey DocumentTextBackgroundNormalBrushKey {
			get {
				if (documentTextBackgroundNormalBrushKey == null) {
					documentTextBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DocumentTextBackgroundNormalBrushKey");
				}
				return documentTextBackgroundNormalBrushKey;
			}
		}
		/// <summary>
		/// Document text foreground. It has the same create-once pattern and caches into its own
		/// field.
		/// </summary>
		public static ResourceKey DocumentTextForegroundNormalBrushKey {
			get {
				if (documentTextForegroundNormalBrushKey == null) {
					documentTextForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DocumentTextForegroundNormalBrushKey");
				}
				return documentTextForegroundNormalBrushKey;
			}
		}
		/// <summary>
		/// Document viewer background and foreground form their own pair apart from the document
		/// text keys.
		/// </summary>
		public static ResourceKey DocumentViewerBackgroundNormalBrushKey {
			get {
				if (documentViewerBackgroundNormalBrushKey == null) {
					documentViewerBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DocumentViewerBackgroundNormalBrushKey");
				}
				return documentViewerBackgroundNormalBrushKey;
			}
		}
		/// <summary>
		/// Viewer foreground. Lookups resolve it independently of the document text foreground key.
		/// </summary>
		public static ResourceKey DocumentViewerForegroundNormalBrushKey {
			get {
				if (documentViewerForegroundNormalBrushKey == null) {
					documentViewerForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DocumentViewerForegroundNormalBrushKey");
				}
				return documentViewerForegroundNormalBrushKey;
			}
		}
		/// <summary>
		/// The drop-down keys start here. Background and border each have Disabled, Hover, Normal
		/// and Pressed ids, so each visual state needs its own dictionary entry.
		/// </summary>
		public static ResourceKey DropDownBackgroundDisabledBrushKey {
			get {
				if (dropDownBackgroundDisabledBrushKey == null) {
					dropDownBackgroundDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownBackgroundDisabledBrushKey");
				}
				return dropDownBackgroundDisabledBrushKey;
			}
		}
		/// <summary>
		/// Hover background. Nothing here falls back to the Normal key when a theme omits the Hover
		/// one.
		/// </summary>
		public static ResourceKey DropDownBackgroundHoverBrushKey {
			get {
				if (dropDownBackgroundHoverBrushKey == null) {
					dropDownBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownBackgroundHoverBrushKey");
				}
				return dropDownBackgroundHoverBrushKey;
			}
		}
		/// <summary>
		/// Normal-state background, the base of the four background states.
		/// </summary>
		public static ResourceKey DropDownBackgroundNormalBrushKey {
			get {
				if (dropDownBackgroundNormalBrushKey == null) {
					dropDownBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownBackgroundNormalBrushKey");
				}
				return dropDownBackgroundNormalBrushKey;
			}
		}
		/// <summary>
		/// Pressed background. State selection happens in the consumers, which choose which of
		/// these keys to look up.
		/// </summary>
		public static ResourceKey DropDownBackgroundPressedBrushKey {
			get {
				if (dropDownBackgroundPressedBrushKey == null) {
					dropDownBackgroundPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownBackgroundPressedBrushKey");
				}
				return dropDownBackgroundPressedBrushKey;
			}
		}
		/// <summary>
		/// The border states mirror the background states, with the same four words in the ids.
		/// </summary>
		public static ResourceKey DropDownBorderDisabledBrushKey {
			get {
				if (dropDownBorderDisabledBrushKey == null) {
					dropDownBorderDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownBorderDisabledBrushKey");
				}
				return dropDownBorderDisabledBrushKey;
			}
		}
		/// <summary>
		/// Hover border, paired by name with the hover background above.
		/// </summary>
		public static ResourceKey DropDownBorderHoverBrushKey {
			get {
				if (dropDownBorderHoverBrushKey == null) {
					dropDownBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownBorderHoverBrushKey");
				}
				return dropDownBorderHoverBrushKey;
			}
		}
		/// <summary>
		/// Normal border brush. Separate keys for its corner radius and thickness follow.
		/// </summary>
		public static ResourceKey DropDownBorderNormalBrushKey {
			get {
				if (dropDownBorderNormalBrushKey == null) {
					dropDownBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownBorderNormalBrushKey");
				}
				return dropDownBorderNormalBrushKey;
			}
		}
		/// <summary>
		/// Corner radius key for the drop-down border. A non-brush value is named the same way as
		/// the brushes.
		/// </summary>
		public static ResourceKey DropDownBorderNormalCornerRadiusKey {
			get {
				if (dropDownBorderNormalCornerRadiusKey == null) {
					dropDownBorderNormalCornerRadiusKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownBorderNormalCornerRadiusKey");
				}
				return dropDownBorderNormalCornerRadiusKey;
			}
		}
		/// <summary>
		/// Border thickness key. The same id pattern ends in "ThicknessKey" rather than "BrushKey".
		/// </summary>
		public static ResourceKey DropDownBorderNormalThicknessKey {
			get {
				if (dropDownBorderNormalThicknessKey == null) {
					dropDownBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownBorderNormalThicknessKey");
				}
				return dropDownBorderNormalThicknessKey;
			}
		}
		/// <summary>
		/// Pressed border completes the four border states.
		/// </summary>
		public static ResourceKey DropDownBorderPressedBrushKey {
			get {
				if (dropDownBorderPressedBrushKey == null) {
					dropDownBorderPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownBorderPressedBrushKey");
				}
				return dropDownBorderPressedBrushKey;
			}
		}
		/// <summary>
		/// Chrome margin is another thickness id, distinct from the border thickness key even
		/// though both end in "NormalThicknessKey".
		/// </summary>
		public static ResourceKey DropDownChromeMarginNormalThicknessKey {
			get {
				if (dropDownChromeMarginNormalThicknessKey == null) {
					dropDownChromeMarginNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownChromeMarginNormalThicknessKey");
				}
				return dropDownChromeMarginNormalThicknessKey;
			}
		}
		/// <summary>
		/// The "StyleKey" ending names a style resource by id; the key does not check what the
		/// resource actually is.
		/// </summary>
		public static ResourceKey DropDownElementChromeBorderStyleKey {
			get {
				if (dropDownElementChromeBorderStyleKey == null) {
					dropDownElementChromeBorderStyleKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownElementChromeBorderStyleKey");
				}
				return dropDownElementChromeBorderStyleKey;
			}
		}
		/// <summary>
		/// The alternate glyph backgrounds have only Disabled and Normal ids, fewer states than the
		/// regular glyph keys below.
		/// </summary>
		public static ResourceKey DropDownGlyphAlternateBackgroundDisabledBrushKey {
			get {
				if (dropDownGlyphAlternateBackgroundDisabledBrushKey == null) {
					dropDownGlyphAlternateBackgroundDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownGlyphAlternateBackgroundDisabledBrushKey");
				}
				return dropDownGlyphAlternateBackgroundDisabledBrushKey;
			}
		}
		/// <summary>
		/// Normal alternate glyph background. Whether alternate glyph keys are used depends on the
		/// consumer, not on this getter.
		/// </summary>
		public static ResourceKey DropDownGlyphAlternateBackgroundNormalBrushKey {
			get {
				if (dropDownGlyphAlternateBackgroundNormalBrushKey == null) {
					dropDownGlyphAlternateBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownGlyphAlternateBackgroundNormalBrushKey");
				}
				return dropDownGlyphAlternateBackgroundNormalBrushKey;
			}
		}
		/// <summary>
		/// The regular glyph backgrounds cover Disabled, Hover, Normal and Pressed, matching the
		/// drop-down background states.
		/// </summary>
		public static ResourceKey DropDownGlyphBackgroundDisabledBrushKey {
			get {
				if (dropDownGlyphBackgroundDisabledBrushKey == null) {
					dropDownGlyphBackgroundDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownGlyphBackgroundDisabledBrushKey");
				}
				return dropDownGlyphBackgroundDisabledBrushKey;
			}
		}
		/// <summary>
		/// Hover glyph background. It is cached on first read like the others.
		/// </summary>
		public static ResourceKey DropDownGlyphBackgroundHoverBrushKey {
			get {
				if (dropDownGlyphBackgroundHoverBrushKey == null) {
					dropDownGlyphBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownGlyphBackgroundHoverBrushKey");
				}
				return dropDownGlyphBackgroundHoverBrushKey;
			}
		}
		/// <summary>
		/// Normal glyph background, the base of the regular glyph state keys.
		/// </summary>
		public static ResourceKey DropDownGlyphBackgroundNormalBrushKey {
			get {
				if (dropDownGlyphBackgroundNormalBrushKey == null) {
					dropDownGlyphBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownGlyphBackgroundNormalBrushKey");
				}
				return dropDownGlyphBackgroundNormalBrushKey;
			}
		}
		/// <summary>
		/// Pressed glyph background, the last of the four regular glyph states.
		/// </summary>
		public static ResourceKey DropDownGlyphBackgroundPressedBrushKey {
			get {
				if (dropDownGlyphBackgroundPressedBrushKey == null) {
					dropDownGlyphBackgroundPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownGlyphBackgroundPressedBrushKey");
				}
				return dropDownGlyphBackgroundPressedBrushKey;
			}
		}
		/// <summary>
		/// Boolean resource naming the choice of alternate glyph geometry. It sits beside the
		/// alternate glyph brush keys, but nothing here links them.
		/// </summary>
		public static ResourceKey DropDownGlyphUseAlternateGeometryBooleanKey {
			get {
				if (dropDownGlyphUseAlternateGeometryBooleanKey == null) {
					dropDownGlyphUseAlternateGeometryBooleanKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownGlyphUseAlternateGeometryBooleanKey");
				}
				return dropDownGlyphUseAlternateGeometryBooleanKey;
			}
		}
		/// <summary>
		/// Disabled inner border brush is the only inner border key in this group, so it has no
		/// Normal, Hover or Pressed counterpart here.
		/// </summary>
		public static ResourceKey DropDownInnerBorderDisabledBrushKey {
			get {
				if (dropDownInnerBorderDisabledBrushKey == null) {
					// Same construction as every other getter: the AssetResourceKeys type plus an
					// id equal to the property name, stored before it is returned.
					dropDownInnerBorderDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownInnerBorderDisabledBrushKey");
				}
				return dropDownInnerBorderDisabledBrushKey;
			}
		}
	}
}
