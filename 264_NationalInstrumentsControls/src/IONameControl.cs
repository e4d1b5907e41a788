/*
 * Provides a templated WPF control for picking one or more resource names from a provider proxy,
 * keeping the displayed string (SelectedText) and the underlying value string (SelectedResource)
 * in step with each other. Provider and InstanceData drive an asynchronous fetch that fills a
 * cached resource list and publishes it through NameResources. Edited text is mapped to values and
 * written to SelectedResource. A change to SelectedResource is mapped back to text, updates
 * Category, raises SelectedResourceChanged and notifies the provider. Key, mouse and button events
 * from the template parts are forwarded to an interactor created in the constructor. Measure and
 * render build a list of nine-grid images chosen by the Show flags and lay them out along
 * guidelines.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Security.Permissions;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.TextFormatting;
using System.Windows.Threading;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted;

using Point = System.Windows.Point;
using Size = System.Windows.Size;
using Rect = System.Windows.Rect;

#endregion

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a name control that gets and sets resources from a provider.
    /// </summary>
    /// <PublishedApi/>
    [CLSCompliant(false)]
    [TemplatePart(Name = "PART_ResourcesListBox", Type = typeof(ListBox))]
    [TemplatePart(Name = "PART_ResourcesPopup", Type = typeof(Popup))]
    [TemplatePart(Name = "PART_InputTextBox", Type = typeof(TextBox))]
    [TemplatePart(Name = "PART_ToggleButton", Type = typeof(ToggleButton))]
    [TemplatePart(Name = "PART_RefreshButton", Type = typeof(ButtonBase))]
    [TemplatePart(Name = "PART_CreateNewButton", Type = typeof(ButtonBase))]
    [TemplatePart(Name = "PART_BrowseButton", Type = typeof(ButtonBase))]
    public class IONameControl : Control, IValueControl<string>, ISelectorItemListenerTarget, INameControlInteractorTarget, IInteractiveTemplateOwner
    {
        /// <summary>
        /// True only while RefreshTextResources swaps in a new resource list. OnSelectedTextChanged
        /// returns early while it is set, so text churn caused by the swap is not parsed back into
        /// SelectedResource. CanSwitchToFastTemplateNow also reports false while it is set.
        /// </summary>
        private bool _refreshingResources = false;
        /// <summary>
        /// Holds the change source reported in each ValueChangedEventArgs and defaults to Direct.
        /// OnSelectedTextChanged switches it to IndirectRequested inside a using block, only for
        /// the duration of its own SelectedResource write. OnSelectedResourceChangedAsync reads the
        /// current value when it builds its event arguments.
        /// </summary>
        private readonly ScopedVariable<PropertyChangeSource> _selectedResourceChangeSource = new ScopedVariable<PropertyChangeSource>("SelectedResourceChangeSource", PropertyChangeSource.Direct);
        /// <summary>
        /// Receives this control as its target and owns the input logic. The control forwards key,
        /// mouse, focus and button events to it and calls back into it after resource updates and
        /// text rejections.
        /// </summary>
        private readonly IONameControlInteractor _interactor;

        /// <summary>
        /// Gets or sets the icon size width.
        /// </summary>
        /// <PublishedApi/>
        protected NameControlIconSize NameControlIconSize { get; set; } = NameControlIconSize.Small;

        /// <summary>
        /// Initializes a new instance of the <see cref="IONameControl"/> class.
        /// </summary>
        /// <PublishedApi/>
        public IONameControl()
        {
            // Created in the constructor so the field is set before OnApplyTemplate hooks template
            // events whose handlers call into it.
            _interactor = new IONameControlInteractor(this);
        }

        /// <summary>
        /// Asks the provider to refresh for the current InstanceData, then starts a fetch without
        /// waiting for it. The fetch reloads the list only when the cache is empty or the provider
        /// reports that its resources have changed. Nothing happens when there is no provider.
        /// </summary>
        void INameControlInteractorTarget.ProviderRefresh()
        {
            if (Provider != null)
            {
                Provider.Refresh(InstanceData);
                AsyncHelpers.IgnoreAwait(RefreshNameResourcesAsync());
            }
        }

        /// <summary>
        /// Does nothing when there is no provider or when CreateNew returns null. Otherwise the
        /// list is refreshed before the new name is selected, so the SelectedResource change
        /// handler can find the new resource when it maps the value to display text.
        /// </summary>
        void INameControlInteractorTarget.ProviderCreateNew()
        {
            string newResource = (Provider != null) ? Provider.CreateNew(InstanceData) : null;
            if (newResource != null)
            {
                AsyncHelpers.IgnoreAwait(RefreshResourcesAndSetResourceAsync(newResource));
            }
        }

        /// <summary>
        /// Follows the same path as ProviderCreateNew. A null result from Browse, or no provider,
        /// leaves the selection untouched.
        /// </summary>
        void INameControlInteractorTarget.ProviderBrowse()
        {
            string browsedResource = (Provider != null) ? Provider.Browse(InstanceData) : null;
            if (browsedResource != null)
            {
                AsyncHelpers.IgnoreAwait(RefreshResourcesAndSetResourceAsync(browsedResource));
            }
        }

        /// <summary>
        /// Awaits the refresh before writing SelectedResource, so the cache already holds the new
        /// resource when the change callback converts it to text and looks up its category.
        /// </summary>
        private async Task RefreshResourcesAndSetResourceAsync(string newSelectedResource)
        {
            await RefreshNameResourcesAsync();
            FrameworkExtensions.SafeSetCurrentValue(this, SelectedResourceProperty, newSelectedResource);
        }

        /// <summary>
        /// Returns the cached list when there is one. When the cache is empty, the getter starts a
        /// fetch without awaiting it and checks again. A provider task that has already completed
        /// fills the cache synchronously and is returned at once. Otherwise callers get an empty
        /// sequence until the fetch finishes. Without a provider or InstanceData the result is
        /// always empty.
        /// </summary>
        private IEnumerable<IONameControlResource> NameControlResourcesFromProvider
        {
            get
            {
                if (Provider != null && InstanceData != null)
                {
                    if (_cachedResources == null)
                    {
                        AsyncHelpers.IgnoreAwait(RefreshNameResourcesAsync());
                    }

                    if (_cachedResources != null)
                    {
                        return _cachedResources;
                    }
                }

                return Enumerable.Empty<IONameControlResource>();
            }
        }

        /// <summary>
        /// Null until the first fetch completes. After that it is only replaced, in
        /// RefreshTextResources, and never set back to null, so later reads come from memory unless
        /// the provider reports a change.
        /// </summary>
        private IEnumerable<IONameControlResource> _cachedResources;
        /// <summary>
        /// Guards against overlapping fetches. While it is true, further calls to
        /// RefreshNameResourcesAsync return without asking the provider again.
        /// </summary>
        private bool _asyncCallOutstanding = false;

        /// <summary>
        /// Refreshes the IONameResource collection with an asynchronous call to the I/O Name Control provider for an async update.
        /// </summary>
        public async Task RefreshNameResourcesAsync()
        {
            // Both Provider and InstanceData are needed. Whichever of them is set last triggers
            // the first real fetch through its change callback.
            if (Provider != null && InstanceData != null)
            {
                // The provider is asked for resources only when nothing is cached yet or when
                // HaveResourcesChanged reports a change for this InstanceData. Otherwise the
                // existing cache is kept.
                if (_cachedResources == null || Provider.HaveResourcesChanged(InstanceData))
                {
                    if (!_asyncCallOutstanding)
                    {
                        // Set before the await so that calls made while the provider is working
                        // skip the fetch instead of starting a second one. It is cleared when
                        // the fetch ends, even if the provider task faults.
                        _asyncCallOutstanding = true;
                        try
                        {
                            // When the fetch was started on the UI thread, the await resumes on
                            // that thread's context. RefreshTextResources depends on this because
                            // it writes dependency properties.
                            IEnumerable<IONameControlResource> resources = await Provider.GetResourcesAsync(InstanceData);
                            RefreshTextResources(resources);
                        }
                        finally
                        {
                            _asyncCallOutstanding = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the cached list and NameResources while keeping the displayed text unchanged.
        /// The guard flag stays set for the whole swap, so neither the new list nor the restored
        /// text rewrites SelectedResource.
        /// </summary>
        private void RefreshTextResources(IEnumerable<IONameControlResource> resources)
        {
            // Retain the original SelectedText through RefreshResources.
            string originalSelectedText = SelectedText;

            // Do not change the SelectedText in response to the NameResource and SelectedResource updates.
            _refreshingResources = true;

            // ToList materializes the provider's sequence once, so later lookups and the ToList
            // calls made by the converters enumerate a fixed list rather than the provider's
            // sequence.
            _cachedResources = resources.ToList();
            // Clears the fetch guard here too, before NameResources and the interactor react. A
            // refresh that either of them triggers can therefore reach the provider again.
            _asyncCallOutstanding = false;
            // Publishing the new list can make bound template elements or the interactor change
            // SelectedText. That is why the guard flag was set first.
            NameResources = _cachedResources;

            _interactor.UpdateResources();

            // Puts back the text captured at entry. The guard flag is still true, so
            // OnSelectedTextChanged ignores this write and SelectedResource keeps its value.
            SelectedText = originalSelectedText;
            _refreshingResources = false;
        }

        /// <summary>
        /// Maps an edited display string to a value. A matched text, or any text when undefined
        /// values are allowed, becomes SelectedResource. Null or empty text clears the resource.
        /// Other text is rejected and reverted. For example, with a resource whose Text is "A" and
        /// Value is "x", typing "A" writes "x" to SelectedResource. Typing an unknown "Q" while the
        /// old text was "A" puts the text back to "A" and tells the interactor.
        /// </summary>
        private void OnSelectedTextChanged(string oldValue, string newValue)
        {
            // Text change generated by refreshing the resources.
            if (_refreshingResources)
            {
                return;
            }

            // TryConvertTextsToValues starts formattedValue as the raw text. When undefined values
            // are allowed, an unmatched text therefore passes straight through as the value.
            if (TryConvertTextsToValues(newValue, out string formattedValue) || AllowUndefinedValues)
            {
                // The write is skipped when the value is already current, so an edit that maps to
                // the same resource raises no change.
                if (formattedValue != SelectedResource)
                {
                    using (_selectedResourceChangeSource.SetValue(PropertyChangeSource.IndirectRequested))
                    {
                        FrameworkExtensions.SafeSetCurrentValue(this, SelectedResourceProperty, formattedValue);
                    }
                }
            }
            else if (string.IsNullOrEmpty(newValue))
            {
                // A null text is normalized to the empty string. That nested write re-enters this
                // handler with the empty string before the resource is cleared below.
                if (newValue is null)
                {
                    FrameworkExtensions.SafeSetCurrentValue(this, SelectedTextProperty, string.Empty);
                }

                // The formattedValue will also be the empty string in the case the user leaves the
                // name control value empty.
                using (_selectedResourceChangeSource.SetValue(PropertyChangeSource.IndirectRequested))
                {
                    FrameworkExtensions.SafeSetCurrentValue(this, SelectedResourceProperty, string.Empty);
                }
            }
            else if (!AllowUndefinedValues && newValue != SelectedResource)
            {
                // Reset the SelectedText back to the last valid value.
                if (!string.IsNullOrEmpty(oldValue))
                {
                    // Reverts to the previous text only if it exactly equals some resource's Text.
                    // The comparison is ordinal whatever IsCaseSensitive says. Otherwise the text
                    // falls back to empty, so the box never keeps an unrecognized string.
                    string formattedPreviousValue = NameControlResourcesFromProvider.FirstOrDefault(r => r.Text == oldValue) != null ? oldValue : string.Empty;
                    FrameworkExtensions.SafeSetCurrentValue(this, SelectedTextProperty, formattedPreviousValue);
                    Interactor.HandleSelectedTextRejected(formattedPreviousValue);
                }
                else
                {
                    // If the old value was empty, just clear out.
                    FrameworkExtensions.SafeSetCurrentValue(this, SelectedTextProperty, string.Empty);
                    Interactor.HandleSelectedTextRejected(string.Empty);
                }
            }

            // Runs after every handled change, including reverted and cleared ones, so the button
            // icon follows the current SelectedResource.
            QueryProviderForUI();
        }

        /// <summary>
        /// Opening the drop-down triggers a fetch, so the list shown reflects any change the
        /// provider reports. Closing it does nothing here.
        /// </summary>
        private void OnIsDropDownOpenChanged()
        {
            if (IsDropDownOpen)
            {
                AsyncHelpers.IgnoreAwait(RefreshNameResourcesAsync());
            }
        }

        /// <summary>
        /// Updates the icon, then refreshes the list and recomputes Category for the existing
        /// selection. Both steps do nothing until InstanceData is also set.
        /// </summary>
        private void OnProviderChanged()
        {
            // Dynamic UI.
            QueryProviderForUI();

            // If the instance data has already been set.
            AsyncHelpers.IgnoreAwait(RefreshResourcesAndUpdateCategoryAsync());
        }

        /// <summary>
        /// Mirrors OnProviderChanged, so the order in which Provider and InstanceData are assigned
        /// does not matter.
        /// </summary>
        private void OnInstanceDataChanged()
        {
            // Dynamic UI.
            QueryProviderForUI();

            // When the instance data changes.
            AsyncHelpers.IgnoreAwait(RefreshResourcesAndUpdateCategoryAsync());
        }

        /// <summary>
        /// Used when initially loading a NIIONameControl to populate the name control with
        /// the available I/O Names.
        /// </summary>
        protected async Task RefreshResourcesAndUpdateCategoryAsync()
        {
            // Awaited first so the category lookup below sees the populated cache instead of the
            // empty fallback.
            await RefreshNameResourcesAsync();
            Category = GetCategoryForSelectedResource(SelectedResource);
        }

        /// <summary>
        /// Gathers the provider-driven UI updates in one place. Currently it only refreshes the
        /// button icon.
        /// </summary>
        private void QueryProviderForUI()
        {
            QueryProviderForButtonIcon();
        }

        /// <summary>
        /// Exposes SelectedResource as the generic control value. The setter uses plain SetValue,
        /// not the SafeSetCurrentValue helper the control uses internally.
        /// </summary>
        string IValueControl<string>.Value
        {
            get { return SelectedResource; }
            set { SelectedResource = value; }
        }

        /// <summary>
        /// Always true, so the selector listener reports preview mouse-downs on list items to this
        /// control.
        /// </summary>
        bool ISelectorItemListenerTarget.ListenToSelectorPreviewMouseDown
        {
            get { return true; }
        }

        /// <summary>
        /// Raises SelectedResourceChanging with identical old and new values, for a click on the
        /// item that is already selected, and then tells the interactor that the event was raised.
        /// </summary>
        void ISelectorItemListenerTarget.CallValueChangingWithSameValue()
        {
            ValueChangingEventArgs<string> args = new ValueChangingEventArgs<string>(SelectedResource, SelectedResource);
            OnSelectedResourceChanging(args);
            Interactor.HandleValueChangingWasRaised();
        }

        internal IONameControlInteractor Interactor
        {
            get { return _interactor; }
        }

        /// <summary>
        /// Dependency property callbacks are synchronous, so the asynchronous follow-up is started
        /// without awaiting it. Its work completes after this callback has returned.
        /// </summary>
        private void OnSelectedResourceChanged(string oldSelectedResource, string newSelectedResource)
        {
            AsyncHelpers.IgnoreAwait(OnSelectedResourceChangedAsync(oldSelectedResource, newSelectedResource));
        }

        /// <summary>
        /// Ensures the cache is loaded, syncs the displayed text, recomputes Category, raises
        /// SelectedResourceChanged and finally notifies the provider. The event and the provider
        /// receive the old and new values captured when the property changed.
        /// </summary>
        private async Task OnSelectedResourceChangedAsync(string oldSelectedResource, string newSelectedResource)
        {
            await RefreshNameResourcesAsync();

            // Update the SelectedText based off of the SelectedResource update.
            TryConvertValuesToTexts(SelectedResource, out string formattedText);
            // Writing SelectedText re-enters OnSelectedTextChanged, which maps the text back to a
            // value. When that value equals SelectedResource, nothing further is written.
            if (formattedText != SelectedText)
            {
                SelectedText = formattedText;
                _interactor.HandleResourceValueUpdated(formattedText);
            }

            Category = GetCategoryForSelectedResource(newSelectedResource);
            
            // The change source is read now, after the await, rather than when the property
            // changed.
            ValueChangedEventArgs<string> args = new ValueChangedEventArgs<string>(
                oldSelectedResource, newSelectedResource, _selectedResourceChangeSource.Value);
            OnSelectedResourceChanged(args);

            // The provider is told last, after listeners have seen SelectedResourceChanged.
            Provider?.ValueUpdated(InstanceData, newSelectedResource);
        }

        /// <summary>
        /// The out value starts as the input text. Success requires the helper to return at least
        /// one item, with none of them null. In multiple-selection mode each text token is replaced
        /// by its resource's Value. Otherwise the first item's Value is used. Null text returns
        /// false and leaves the value null.
        /// </summary>
        private bool TryConvertTextsToValues(string selectedText, out string selectedResource)
        {
            selectedResource = selectedText;
            if (selectedText != null)
            {
                IList<IONameControlResource> selectedResources = NameControlMultipleResourceHelper.ConvertSelectionStringToItems(
                    selectedText, NameControlResourcesFromProvider.ToList(), AllowUndefinedValues, MultipleSelectionMode);

                if (selectedResources.All(r => r != null) && selectedResources.Any())
                {
                    if (MultipleSelectionMode != MultipleSelectionModes.None)
                    {
                        char[] multipleSelectionSeparators = NameControlMultipleResourceHelper.GetMultipleSelectionSeparators(MultipleSelectionMode);

                        // Replace the text with the respective resources.
                        string[] resourceTexts = selectedText.Split(multipleSelectionSeparators);
                        // Only resources whose Text equals a whole split token are substituted.
                        // Split does not trim, so a token such as " B" does not match Text "B".
                        IEnumerable<IONameControlResource> resources = NameControlResourcesFromProvider.Where(r => resourceTexts.Contains(r.Text));

                        string multipleSelectionSeparatorRegex = new string(multipleSelectionSeparators);

                        foreach (IONameControlResource resource in resources)
                        {
                            // The start and end groups capture a separator or the string boundary,
                            // and the replacement writes them back, so only whole tokens change.
                            // Regex.Escape makes special characters in the text match literally.
                            // For example, with separator "," and resources A→x and B→y, "A,B"
                            // becomes "x,B" and then "x,y".
                            Regex expression = new Regex(@"(?<start>^|[" + multipleSelectionSeparatorRegex + @"])(?<replace>"
                                + Regex.Escape(resource.Text) + @")(?<end>[" + multipleSelectionSeparatorRegex + @"]|$)");
                            selectedResource = expression.Replace(selectedResource, @"${start}" + resource.Value + @"${end}");
                        }
                    }
                    else
                    {
                        // In single mode the whole text maps to one resource, and its Value is
                        // taken.
                        selectedResource = selectedResources.First().Value;
                    }

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Inverse of TryConvertTextsToValues: maps a value string to display text. It passes
        /// GetOrCreateResource, so when undefined values are allowed, unknown names become
        /// placeholder resources and the all-non-null check can still pass.
        /// </summary>
        private bool TryConvertValuesToTexts(string selectedResource, out string selectedText)
        {
            selectedText = selectedResource;
            if (selectedResource != null)
            {
                // If named correctly should be able to find the resource object.
                IList<IONameControlResource> selectedResources
                    = NameControlMultipleResourceHelper.ConvertSelectionStringToItems(selectedResource,
                            NameControlResourcesFromProvider.ToList(), AllowUndefinedValues, GetOrCreateResource,
                            NameControlMultipleResourceHelper.CompareResourceToString, MultipleSelectionMode);

                if (selectedResources.All(r => r != null) && selectedResources.Any())
                {
                    // Convert the names to the displayed text strings.
                    if (MultipleSelectionMode != MultipleSelectionModes.None)
                    {
                        char[] multipleSelectionSeparators = NameControlMultipleResourceHelper.GetMultipleSelectionSeparators(MultipleSelectionMode);

                        // Replace the resources with their respective text.
                        string[] resourceValues = selectedResource.Split(multipleSelectionSeparators);
                        // Here tokens are matched against Value, and each matching token is
                        // replaced with that resource's Text. A value that matches no resource
                        // stays in the text unchanged.
                        IEnumerable<IONameControlResource> resources = NameControlResourcesFromProvider.Where(r => resourceValues.Contains(r.Value));

                        string multipleSelectionSeparatorRegex = new string(multipleSelectionSeparators);

                        foreach (IONameControlResource resource in resources)
                        {
                            Regex expression = new Regex(@"(?<start>^|[" + multipleSelectionSeparatorRegex + @"])(?<replace>"
                                + Regex.Escape(resource.Value) + @")(?<end>[" + multipleSelectionSeparatorRegex + @"]|$)");
                            selectedText = expression.Replace(selectedText, @"${start}" + resource.Text + @"${end}");
                        }
                    }
                    else
                    {
                        // In single mode the first item's Text is shown. For a placeholder
                        // resource that text comes from the constructor, which received only the
                        // name.
                        selectedText = selectedResources.First().Text;
                    }

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Finds a resource by an exact, ordinal Value match. If none matches and undefined names
        /// are allowed, it makes a new resource from the name alone. Otherwise it returns null,
        /// which makes the callers' all-non-null check fail.
        /// </summary>
        private static IONameControlResource GetOrCreateResource(string resourceName, IList<IONameControlResource> resources, bool allowUndefinedNames)
        {
            IONameControlResource resource = resources.FirstOrDefault(r => r.Value == resourceName);

            // User created new unrecognized value.
            if (resource == null && allowUndefinedNames)
            {
                resource = new IONameControlResource(resourceName);
            }

            return resource;
        }

        /// <summary>
        /// Gets the category for the specified selected resource.
        /// </summary>
        /// <param name="selectedResource">The selected resource(s).</param>
        /// <returns>The category of the specified selected resource.</returns>
        protected string GetCategoryForSelectedResource(string selectedResource)
        {
            // Starts as the empty string rather than null, so a null selection or an unmatched
            // name always yields an empty category.
            string category = string.Empty;
            if (selectedResource != null)
            {
                // Use the first category if multiple selected ... multiple categories makes no sense.
                IONameControlResource resource = NameControlMultipleResourceHelper.ConvertSelectionStringToItems(
                    selectedResource, NameControlResourcesFromProvider.ToList(),
                    AllowUndefinedValues, GetOrCreateResource, NameControlMultipleResourceHelper.CompareResourceToString, MultipleSelectionMode).FirstOrDefault();

                if (resource != null)
                {
                    category = resource.Category;
                }
            }

            return category;
        }

        /// <summary>
        /// When implemented in a derived class, returns class-specific <see cref="T:System.Windows.Automation.Peers.AutomationPeer"/> subclass to associate with the <see cref="T:System.Windows.Controls.Control"/> subclass.
        /// </summary>
        /// <returns>The class-specific subclass of <see cref="T:System.Windows.Automation.Peers.AutomationPeer"/>.</returns>
        protected override AutomationPeer OnCreateAutomationPeer()   
        {
            // Supplies the control-specific automation peer, so UI Automation clients see this
            // control through that peer.
            return new IONameControlAutomationPeer(this);
        }

        #region Dependency Properties

        /// <summary>
        /// The read-only properties are registered through keys. Only code holding the key can set
        /// them: the private setters on NameResources and FilteredTextResources, and the protected
        /// setter on Category.
        /// </summary>
        private static readonly DependencyPropertyKey NameResourcesPropertyKey;

        /// <summary>
        /// Identifies the <see cref="NameResources"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NameResourcesProperty;

        /// <summary>
        /// Identifies the <see cref="SelectedText"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedTextProperty;

        /// <summary>
        /// Identifies the <see cref="SelectedResource"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedResourceProperty;

        private static readonly DependencyPropertyKey CategoryPropertyKey;

        /// <summary>
        /// Identifies the <see cref="Category"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CategoryProperty;

        /// <summary>
        /// Identifies the <see cref="InstanceData"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty InstanceDataProperty;

        /// <summary>
        /// Identifies the <see cref="AllowUndefinedValues"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AllowUndefinedValuesProperty;

        /// <summary>
        /// Identifies the <see cref="IsCaseSensitive"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsCaseSensitiveProperty;

        /// <summary>
        /// Identifies the <see cref="ShowUserBrowse"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowUserBrowseProperty;

        /// <summary>
        /// Identifies the <see cref="ShowUserRefresh"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowUserRefreshProperty;

        /// <summary>
        /// Identifies the <see cref="ShowUserCreateResource"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowUserCreateResourceProperty;

        /// <summary>
        /// Identifies the <see cref="ShowType"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowTypeProperty;

        /// <summary>
        /// Identifies the <see cref="MultipleSelectionMode"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MultipleSelectionModeProperty;

        /// <summary>
        /// Identifies the <see cref="Provider"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ProviderProperty;

        /// <summary>
        /// Identifies the <see cref="IsDropDownOpen"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsDropDownOpenProperty;

        private static readonly DependencyPropertyKey FilteredTextResourcesPropertyKey;

        /// <summary>
        /// Identifies the <see cref="FilteredTextResources"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FilteredTextResourcesProperty;

        /// <summary>
        /// Identifies the <see cref="IsReadOnly"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty;

        /// <summary>
        /// Identifies the <see cref="ButtonIcon"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ButtonIconProperty;

        static IONameControl()
        {
            // Points the default style key at this type, so the theme style registered for
            // IONameControl supplies its template.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(IONameControl), new FrameworkPropertyMetadata(typeof(IONameControl)));

            NameResourcesPropertyKey = DependencyProperty.RegisterReadOnly("NameResources", typeof(IEnumerable<IONameControlResource>), typeof(IONameControl), new PropertyMetadata(null));
            NameResourcesProperty = NameResourcesPropertyKey.DependencyProperty;
            // SelectedText and SelectedResource both default to the empty string, so they start
            // non-null and the first assignment of any other value fires the change callback.
            SelectedTextProperty = DependencyProperty.Register("SelectedText", typeof(string), typeof(IONameControl), new PropertyMetadata(string.Empty, SelectedTextChangedShim));
            SelectedResourceProperty = DependencyProperty.Register("SelectedResource", typeof(string), typeof(IONameControl), new PropertyMetadata(string.Empty, SelectedResourceChangedShim));
            CategoryPropertyKey = DependencyProperty.RegisterReadOnly("Category", typeof(string), typeof(IONameControl), new PropertyMetadata(null));
            CategoryProperty = CategoryPropertyKey.DependencyProperty;
            // Only InstanceData, Provider, IsDropDownOpen, SelectedText and SelectedResource have
            // change callbacks. The Show and mode flags are read on demand.
            InstanceDataProperty = DependencyProperty.Register("InstanceData", typeof(InstanceDataDictionary), typeof(IONameControl), new PropertyMetadata(null, InstanceDataChangedShim));
            AllowUndefinedValuesProperty = DependencyProperty.Register("AllowUndefinedValues", typeof(bool), typeof(IONameControl), new PropertyMetadata(false));
            IsCaseSensitiveProperty = DependencyProperty.Register("IsCaseSensitive", typeof(bool), typeof(IONameControl), new PropertyMetadata(false));
            ShowUserBrowseProperty = DependencyProperty.Register("ShowUserBrowse", typeof(bool), typeof(IONameControl), new PropertyMetadata(false));
            ShowUserRefreshProperty = DependencyProperty.Register("ShowUserRefresh", typeof(bool), typeof(IONameControl), new PropertyMetadata(false));
            ShowUserCreateResourceProperty = DependencyProperty.Register("ShowUserCreateResource", typeof(bool), typeof(IONameControl), new PropertyMetadata(false));
            // ShowType changes the images chosen in GetRenderDataForLayout, so AffectsRender makes
            // WPF redraw when it changes. ButtonIcon is registered the same way.
            ShowTypeProperty = DependencyProperty.Register("ShowType", typeof(bool), typeof(IONameControl), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));
            MultipleSelectionModeProperty = DependencyProperty.Register("MultipleSelectionMode", typeof(MultipleSelectionModes), typeof(IONameControl), new PropertyMetadata(MultipleSelectionModes.None));
            ProviderProperty = DependencyProperty.Register("Provider", typeof(INameControlProviderProxy), typeof(IONameControl), new PropertyMetadata(null, ProviderChangedShim));
            IsDropDownOpenProperty = DependencyProperty.Register("IsDropDownOpen", typeof(bool), typeof(IONameControl), new PropertyMetadata(false, IsDropDownOpenChangedShim));
            FilteredTextResourcesPropertyKey = DependencyProperty.RegisterReadOnly("FilteredTextResources", typeof(IEnumerable<string>), typeof(IONameControl), new PropertyMetadata(null));
            FilteredTextResourcesProperty = FilteredTextResourcesPropertyKey.DependencyProperty;
            IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(IONameControl), new PropertyMetadata(false));
            ButtonIconProperty = DependencyProperty.Register("ButtonIcon", typeof(NineGridData), typeof(IONameControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        }

        /// <summary>
        /// Gets the available I/O name resources.
        /// </summary>
        public IEnumerable<IONameControlResource> NameResources
        {
            get { return (IEnumerable<IONameControlResource>)GetValue(NameResourcesProperty); }
            // Set only by RefreshTextResources, through the read-only key.
            private set { SetValue(NameResourcesPropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets the displayed text of the selection.
        /// </summary>
        public string SelectedText
        {
            get { return (string)GetValue(SelectedTextProperty); }
            set { SetValue(SelectedTextProperty, value); }
        }

        /// <summary>
        /// Unpacks the boxed old and new values and forwards them to the instance handler.
        /// </summary>
        private static void SelectedTextChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((IONameControl)d).OnSelectedTextChanged((string)e.OldValue, (string)e.NewValue);
        }

        /// <summary>
        /// Gets or sets the selected resource(s).
        /// </summary>
        public string SelectedResource
        {
            get { return (string)GetValue(SelectedResourceProperty); }
            set { SetValue(SelectedResourceProperty, value); }
        }

        /// <summary>
        /// Forwards to the instance handler, which starts the asynchronous change path.
        /// </summary>
        private static void SelectedResourceChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((IONameControl)d).OnSelectedResourceChanged((string)e.OldValue, (string)e.NewValue);
        }

        /// <summary>
        /// Gets the category of the selected resource.
        /// </summary>
        public string Category
        {
            get { return (string)GetValue(CategoryProperty); }
            // Written after refreshes and selection changes. Derived classes can also set it,
            // because the setter is protected.
            protected set { SetValue(CategoryPropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets the instance data passed to the provider.
        /// </summary>
        public InstanceDataDictionary InstanceData
        {
            get { return (InstanceDataDictionary)GetValue(InstanceDataProperty); }
            set { SetValue(InstanceDataProperty, value); }
        }

        private static void InstanceDataChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((IONameControl)d).OnInstanceDataChanged();
        }

        /// <summary>
        /// Gets or sets whether values not supplied by the provider are accepted.
        /// </summary>
        public bool AllowUndefinedValues
        {
            get { return (bool)GetValue(AllowUndefinedValuesProperty); }
            set { SetValue(AllowUndefinedValuesProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the resource names are case sensitive.
        /// </summary>
        public bool IsCaseSensitive
        {
            get { return (bool)GetValue(IsCaseSensitiveProperty); }
            set { SetValue(IsCaseSensitiveProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the browse button is shown.
        /// </summary>
        public bool ShowUserBrowse
        {
            get { return (bool)GetValue(ShowUserBrowseProperty); }
            set { SetValue(ShowUserBrowseProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the refresh button is shown.
        /// </summary>
        public bool ShowUserRefresh
        {
            get { return (bool)GetValue(ShowUserRefreshProperty); }
            set { SetValue(ShowUserRefreshProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the create new button is shown.
        /// </summary>
        public bool ShowUserCreateResource
        {
            get { return (bool)GetValue(ShowUserCreateResourceProperty); }
            set { SetValue(ShowUserCreateResourceProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the type icon is shown.
        /// </summary>
        public bool ShowType
        {
            get { return (bool)GetValue(ShowTypeProperty); }
            set { SetValue(ShowTypeProperty, value); }
        }

        /// <summary>
        /// Gets or sets how multiple resources can be selected.
        /// </summary>
        public MultipleSelectionModes MultipleSelectionMode
        {
            get { return (MultipleSelectionModes)GetValue(MultipleSelectionModeProperty); }
            set { SetValue(MultipleSelectionModeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the provider of the resources.
        /// </summary>
        public INameControlProviderProxy Provider
        {
            get { return (INameControlProviderProxy)GetValue(ProviderProperty); }
            set { SetValue(ProviderProperty, value); }
        }

        private static void ProviderChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((IONameControl)d).OnProviderChanged();
        }

        /// <summary>
        /// Gets or sets whether the drop down is open.
        /// </summary>
        public bool IsDropDownOpen
        {
            get { return (bool)GetValue(IsDropDownOpenProperty); }
            set { SetValue(IsDropDownOpenProperty, value); }
        }

        private static void IsDropDownOpenChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((IONameControl)d).OnIsDropDownOpenChanged();
        }

        /// <summary>
        /// Gets the filtered text resources.
        /// </summary>
        public IEnumerable<string> FilteredTextResources
        {
            get { return (IEnumerable<string>)GetValue(FilteredTextResourcesProperty); }
            private set { SetValue(FilteredTextResourcesPropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets whether the control is read only.
        /// </summary>
        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        /// <summary>
        /// Gets or sets the icon shown for the selected resource.
        /// </summary>
        public NineGridData ButtonIcon
        {
            get { return (NineGridData)GetValue(ButtonIconProperty); }
            set { SetValue(ButtonIconProperty, value); }
        }

        #endregion

        #region SelectedResourceChanged Event Handling

        /// <summary>
        /// Explicit backing delegate for the event. The accessors only combine and remove handlers.
        /// </summary>
        private EventHandler<ValueChangedEventArgs<string>> _privateBackingFieldForEvent_SelectedResourceChanged;
        /// <summary>
        /// Occurs after the selected resource has changed.
        /// </summary>
        public event EventHandler<ValueChangedEventArgs<string>> SelectedResourceChanged
        {
            add
            {
                _privateBackingFieldForEvent_SelectedResourceChanged += value;
            }
            remove
            {
                _privateBackingFieldForEvent_SelectedResourceChanged -= value;
            }
        }

        /// <summary>
        /// Routes the generic ValueChanged subscription to SelectedResourceChanged, so both names
        /// reach the same handlers.
        /// </summary>
        event EventHandler<ValueChangedEventArgs<string>> IValueControl<string>.ValueChanged
        {
            add
            {
                SelectedResourceChanged += value;
            }
            remove
            {
                SelectedResourceChanged -= value;
            }
        }

        /// <summary>
        /// Raises the selectedResourceChanged event.
        /// </summary>
        /// <param name="e">A <see cref="ValueChangedEventArgs&lt;String&gt;" /> containing the event data.</param>
        protected virtual void OnSelectedResourceChanged(ValueChangedEventArgs<string> e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, nameof(e)));
            // The null-conditional invoke makes raising the event with no subscribers a no-op.
            _privateBackingFieldForEvent_SelectedResourceChanged?.Invoke(this, e);
        }

        #endregion

        #region SelectedResourceChanging Event Handling

        private EventHandler<ValueChangingEventArgs<string>> _privateBackingFieldForEvent_SelectedResourceChanging;
        /// <summary>
        /// Occurs when the selected resource is changing.
        /// </summary>
        public event EventHandler<ValueChangingEventArgs<string>> SelectedResourceChanging
        {
            add
            {
                _privateBackingFieldForEvent_SelectedResourceChanging += value;
            }
            remove
            {
                _privateBackingFieldForEvent_SelectedResourceChanging -= value;
            }
        }

        /// <summary>
        /// Routes the generic ValueChanging subscription to SelectedResourceChanging.
        /// </summary>
        event EventHandler<ValueChangingEventArgs<string>> IValueControl<string>.ValueChanging
        {
            add
            {
                SelectedResourceChanging += value;
            }
            remove
            {
                SelectedResourceChanging -= value;
            }
        }

        /// <summary>
        /// Raises the selectedResourceChanging event.
        /// </summary>
        /// <param name="e">A <see cref="ValueChangingEventArgs&lt;String&gt;" /> containing the event data.</param>
        protected virtual void OnSelectedResourceChanging(ValueChangingEventArgs<string> e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, nameof(e)));
            // Raised from CallValueChangingWithSameValue with identical old and new values.
            _privateBackingFieldForEvent_SelectedResourceChanging?.Invoke(this, e);
        }

        #endregion

        #region Template Parts

        /// <summary>
        /// Applies the template and initializes the template parts.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Each part follows the same pattern: remember the old part, fetch the new one, then
            // let the initializer unhook the old part's handlers and hook the new one's. Applying
            // a template again therefore leaves no handlers on discarded parts. A missing part
            // yields null through "as", and the initializers skip nulls.
            base.OnApplyTemplate();

            ListBox oldResourcesListBox = ResourcesListBox;
            _privateBackingFieldForProperty_ResourcesListBox = GetTemplateChild("PART_ResourcesListBox") as ListBox;
            InitializeResourcesListBox(oldResourcesListBox, ResourcesListBox);

            // The popup is only stored. The interactor reads it, and CanSwitchToFastTemplateNow
            // checks whether it is open.
            _privateBackingFieldForProperty_ResourcesPopup = GetTemplateChild("PART_ResourcesPopup") as Popup;

            TextBox oldInputTextBox = InputTextBox;
            _privateBackingFieldForProperty_InputTextBox = GetTemplateChild("PART_InputTextBox") as TextBox;
            InitializeInputTextBox(oldInputTextBox, InputTextBox);

            ToggleButton oldToggleButton = ToggleButton;
            _privateBackingFieldForProperty_ToggleButton = GetTemplateChild("PART_ToggleButton") as ToggleButton;
            InitializeToggleButton(oldToggleButton, ToggleButton);

            ButtonBase oldRefreshButton = RefreshButton;
            _privateBackingFieldForProperty_RefreshButton = GetTemplateChild("PART_RefreshButton") as ButtonBase;
            InitializeRefreshButton(oldRefreshButton, RefreshButton);

            ButtonBase oldCreateNewButton = CreateNewButton;
            _privateBackingFieldForProperty_CreateNewButton = GetTemplateChild("PART_CreateNewButton") as ButtonBase;
            InitializeCreateNewButton(oldCreateNewButton, CreateNewButton);

            ButtonBase oldBrowseButton = BrowseButton;
            _privateBackingFieldForProperty_BrowseButton = GetTemplateChild("PART_BrowseButton") as ButtonBase;
            InitializeBrowseButton(oldBrowseButton, BrowseButton);

            // These three elements are not declared as template parts. They are looked up every
            // time and are null when the template lacks them, which makes MeasureOverride and
            // OnRender skip the guideline layout steps that need them.
            InitializeTemplateParts();
        }

        private void InitializeTemplateParts()
        {
            _renderedTextElement = GetTemplateChild("PART_RenderedTextElement") as RenderedTextElement;
            _categoryTextElement = GetTemplateChild("PART_CategoryTextElement") as RenderedTextElement;
            _renderedGuidelinePanel = GetTemplateChild("PART_RenderedGuidelinePanel") as GuidelinePanel;
        }

        private ListBox _privateBackingFieldForProperty_ResourcesListBox;
        /// <summary>
        /// Gets the ListBox element of the template. This property holds the available I/O names.
        /// </summary>
        protected ListBox ResourcesListBox
        {
            get
            {
                return _privateBackingFieldForProperty_ResourcesListBox;
            }
        }

        private void InitializeResourcesListBox(ListBox oldResourcesListBox, ListBox newResourcesListBox)
        {
            if (oldResourcesListBox != null)
            {
                oldResourcesListBox.SelectionChanged -= OnListBoxSelectionChanged;
                oldResourcesListBox.PreviewKeyDown -= OnListBoxPreviewKeyDown;
            }

            if (newResourcesListBox != null)
            {
                newResourcesListBox.SelectionChanged += OnListBoxSelectionChanged;
                newResourcesListBox.PreviewKeyDown += OnListBoxPreviewKeyDown;
            }
        }

        private Popup _privateBackingFieldForProperty_ResourcesPopup;
        /// <summary>
        /// Gets the Popup element of the template.
        /// </summary>
        protected Popup ResourcesPopup
        {
            get
            {
                return _privateBackingFieldForProperty_ResourcesPopup;
            }
        }

        private TextBox _privateBackingFieldForProperty_InputTextBox;
        /// <summary>
        /// Gets the TextBox element of the template.
        /// </summary>
        public TextBox InputTextBox
        {
            get
            {
                return _privateBackingFieldForProperty_InputTextBox;
            }
        }

        private void InitializeInputTextBox(TextBox oldInputTextBox, TextBox newInputTextBox)
        {
            if (oldInputTextBox != null)
            {
                oldInputTextBox.SizeChanged -= OnValueInputSizeChanged;
                oldInputTextBox.PreviewKeyDown -= OnValueInputPreviewKeyDown;
                oldInputTextBox.KeyUp -= OnValueInputKeyUp;
                oldInputTextBox.PreviewMouseWheel -= OnValueInputPreviewMouseWheel;
            }

            if (newInputTextBox != null)
            {
                newInputTextBox.SizeChanged += OnValueInputSizeChanged;
                newInputTextBox.PreviewKeyDown += OnValueInputPreviewKeyDown;
                newInputTextBox.KeyUp += OnValueInputKeyUp;
                newInputTextBox.PreviewMouseWheel += OnValueInputPreviewMouseWheel;

                // Initialize the Value element with the empty or default text if present.
                newInputTextBox.Text = SelectedText;
            }
        }

        private ToggleButton _privateBackingFieldForProperty_ToggleButton;
        /// <summary>
        /// Gets the ToggleButton of the template.
        /// </summary>
        protected ToggleButton ToggleButton
        {
            get
            {
                return _privateBackingFieldForProperty_ToggleButton;
            }
        }

        private void InitializeToggleButton(ToggleButton oldToggleButton, ToggleButton newToggleButton)
        {
            if (oldToggleButton != null)
            {
                oldToggleButton.Checked -= OnToggleButtonChecked;
                oldToggleButton.Unchecked -= OnToggleButtonUnChecked;
            }

            if (newToggleButton != null)
            {
                newToggleButton.Checked += OnToggleButtonChecked;
                newToggleButton.Unchecked += OnToggleButtonUnChecked;
            }
        }

        private ButtonBase _privateBackingFieldForProperty_RefreshButton;
        /// <summary>
        /// Gets the Refresh Button Part of the Template.
        /// </summary>
        protected ButtonBase RefreshButton
        {
            get
            {
                return _privateBackingFieldForProperty_RefreshButton;
            }
        }

        private void InitializeRefreshButton(ButtonBase oldRefreshButton, ButtonBase newRefreshButton)
        {
            if (oldRefreshButton != null)
            {
                // The refresh, create-new and browse buttons are wired to Click, despite the
                // handler names. Each handler forwards straight to the interactor.
                oldRefreshButton.Click -= OnRefreshButtonChecked;
            }

            if (newRefreshButton != null)
            {
                newRefreshButton.Click += OnRefreshButtonChecked;
            }
        }

        private ButtonBase _privateBackingFieldForProperty_CreateNewButton;
        /// <summary>
        /// Gets the Create New Button Part of the Template.
        /// </summary>
        protected ButtonBase CreateNewButton
        {
            get
            {
                return _privateBackingFieldForProperty_CreateNewButton;
            }
        }

        private void InitializeCreateNewButton(ButtonBase oldCreateNewButton, ButtonBase newCreateNewButton)
        {
            if (oldCreateNewButton != null)
            {
                oldCreateNewButton.Click -= OnCreateNewButtonChecked;
            }

            if (newCreateNewButton != null)
            {
                newCreateNewButton.Click += OnCreateNewButtonChecked;
            }
        }

        private ButtonBase _privateBackingFieldForProperty_BrowseButton;
        /// <summary>
        /// Gets the Browse Button Part of the Template.
        /// </summary>
        protected ButtonBase BrowseButton
        {
            get
            {
                return _privateBackingFieldForProperty_BrowseButton;
            }
        }

        private void InitializeBrowseButton(ButtonBase oldBrowseButton, ButtonBase newBrowseButton)
        {
            if (oldBrowseButton != null)
            {
                oldBrowseButton.Click -= OnBrowseButtonChecked;
            }

            if (newBrowseButton != null)
            {
                newBrowseButton.Click += OnBrowseButtonChecked;
            }
        }

        /// <summary>
        /// These explicit implementations hand the template parts to the interactor without making
        /// the protected properties public.
        /// </summary>
        ToggleButton INameControlInteractorTarget.ToggleButton
        {
            get { return ToggleButton; }
        }

        Popup INameControlInteractorTarget.ResourcesPopup
        {
            get { return ResourcesPopup; }
        }

        ListBox INameControlInteractorTarget.ResourcesListBox
        {
            get { return ResourcesListBox; }
        }

        /// <summary>
        /// Resynchronizes the ButtonIcon with the Provider.
        /// </summary>
        internal void QueryProviderForButtonIcon()
        {
            if (Provider != null && InstanceData != null)
            {
                NineGridData icon = Provider.GetIcon(this.InstanceData, SelectedResource, NameControlIconSize);
                if (icon != null && icon.ImageSize.Width > 0 && icon.ImageSize.Height > 0)
                {
                    ButtonIcon = icon;
                }
            }
        }
        #endregion

        #region Template parts eventhandling

        /// <summary>
        /// The event handler for key presses in the available I/O Name list.
        /// </summary>
        private void OnListBoxPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Marking the event handled according to the interactor's answer stops the list box's
            // own key handling for keys the interactor consumed.
            e.Handled = _interactor.HandleListBoxPreviewKeyDown(e.Key);
        }

        private void OnValueInputKeyUp(object sender, KeyEventArgs e)
        {
            // Key-up handling may await the resource fetch, so it is started without blocking the
            // input event.
            AsyncHelpers.IgnoreAwait(_interactor.HandleValueInputKeyUpAsync(e.Key));
        }

        private void OnValueInputPreviewKeyDown(object sender, KeyEventArgs e)
        {   
            // SystemKey is passed because WPF reports Key as System while Alt is held, and only
            // SystemKey then names the actual key.
            e.Handled = _interactor.HandleValueInputPreviewKeyDown(e.Key, e.SystemKey);
        }

        private void OnToggleButtonChecked(object sender, RoutedEventArgs e)
        {           
            _interactor.HandleToggleButtonChecked();
        }

        private void OnToggleButtonUnChecked(object sender, RoutedEventArgs e)
        {           
            _interactor.HandleToggleButtonUnChecked();
        }

        private void OnRefreshButtonChecked(object sender, RoutedEventArgs e)
        {
            _interactor.HandleRefreshButtonChecked();
        }

        private void OnCreateNewButtonChecked(object sender, RoutedEventArgs e)
        {
            _interactor.HandleCreateNewButtonChecked();
        }

        private void OnBrowseButtonChecked(object sender, RoutedEventArgs e)
        {
            _interactor.HandleBrowseButtonChecked();
        }

        private void OnListBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            _interactor.HandleListBoxSelectionChanged();
        }

        private void OnValueInputSizeChanged(object sender, SizeChangedEventArgs e)
        {
            _interactor.HandleTextBoxSizeChanged();
        }

        /// <summary>
        /// Swallows wheel input on the text box itself. It is static because it needs no instance
        /// state.
        /// </summary>
        private static void OnValueInputPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            e.Handled = true;
        }

        #endregion
        
        #region Event handling

        /// <summary>
        /// Called when the mouse wheel is rotated anywhere. 
        /// Disables mouse wheeling to change the selection in the name control.
        /// </summary>
        /// <param name="e">Information about the event.</param>
        protected override void OnPreviewMouseWheel(MouseWheelEventArgs e)
        {           
            // Preview and bubbling wheel events share their handled state in WPF. Marking the
            // preview handled here also stops the bubbling MouseWheel for this control and its
            // children, so the wheel never changes the selection.
            e.Handled = true;
            base.OnPreviewMouseWheel(e);
        }

        /// <summary>
        /// Called when the keyboard focus state on the IO Name Selector changes. If the state is false, the focus has left the element and any open popups should close.
        /// </summary>
        /// <param name="e">The data for the event.</param>
        protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnIsKeyboardFocusWithinChanged(e);
            // Passes the updated focus state after the base call. The interactor uses it to close
            // popups when focus leaves.
            _interactor.HandleIsKeyboardFocusWithinChanged(IsKeyboardFocusWithin);
        }

        /// <summary>
        /// Called when a mouse button is pushed down while the cursor is over this element.
        /// </summary>
        /// <param name="e">The data for the event.</param>
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);

            // The event is marked handled only when the interactor claims the click, so other
            // mouse-downs keep routing.
            if (_interactor.HandleMouseDown(e.OriginalSource))
            {
                e.Handled = true;
            }
        }

        #endregion
        
        /// <summary>
        /// Builds the nine-grid image list for the fast template. Entries are added in a fixed
        /// sequence: background; the type icon or the default glyph; the text box background; the
        /// label placeholder; then the drop-down, refresh, create-new and browse buttons. Each
        /// group is added only if the template supplies its render data.
        /// </summary>
        private List<NineGridData> GetRenderDataForLayout()
        {
            List<NineGridData> renderData = new List<NineGridData>();

            RenderDataCollection backgroundImage = CommonRenderProperties.GetBackgroundImage(this);
            if (backgroundImage != null)
            {
                EnumerableHelper.ForEach(backgroundImage.DataSource, x => renderData.Add(x as NineGridData));
            }

            // With ShowType set, the provider's ButtonIcon fills the template's button icon slot.
            // When ShowType is off, the default glyph is drawn instead, so exactly one of the two
            // paths runs.
            if (ShowType)
            {   
                if (ButtonIcon != null)
                {
                    RenderDataCollection buttonIcon = IONameRenderProperties.GetButtonIcon(this);
                    // The first entry of the template's button icon collection is the target.
                    // Nothing is added when there is no such collection or the entry is not
                    // nine-grid data.
                    NineGridData buttonIconData = (buttonIcon?.First()) as NineGridData;
                    if (buttonIconData != null)
                    {
                        if (ButtonIcon.VectorSource != null)
                        {
                            // A vector icon's paths are written into that template entry itself,
                            // not into a copy, and that entry is added.
                            buttonIconData.VectorSource.Paths = ButtonIcon.VectorSource.Paths;
                            renderData.Add(buttonIconData);
                        }
                        else if (ButtonIcon.ImageSource != null)
                        {
                            // For a bitmap icon, every template entry gets the icon image, and
                            // clones are added. The list therefore holds copies, while the
                            // template entries keep the last image assigned.
                            buttonIcon.DataSource.ForEach(x => (x as NineGridData).ImageSource = ButtonIcon.ImageSource);
                            buttonIcon.DataSource.ForEach(x => renderData.Add((x.Clone()) as NineGridData));
                        }
                    }
                }
            }
            else
            {
                RenderDataCollection sourceTypeImage = IONameRenderProperties.GetDefaultGlyphImage(this);
                if (sourceTypeImage != null)
                {
                    EnumerableHelper.ForEach(sourceTypeImage.DataSource, x => renderData.Add(x as NineGridData));
                }
            }

            RenderDataCollection textboxBackgroundImage = IONameRenderProperties.GetTextBoxBackgroundImage(this);
            if (textboxBackgroundImage != null)
            {
                EnumerableHelper.ForEach(textboxBackgroundImage.DataSource, x => renderData.Add(x as NineGridData));
            }

            // The label placeholder accompanies the type icon, so it is added only when ShowType
            // is set.
            if (ShowType)
            {
                RenderDataCollection labelPlaceholderImage = IONameRenderProperties.GetLabelPlaceholderImage(this);
                if (labelPlaceholderImage != null)
                {
                    EnumerableHelper.ForEach(labelPlaceholderImage.DataSource, x => renderData.Add(x as NineGridData));
                }
            }

            // Buttons are drawn only when the control is editable and not in render-indicator
            // mode. A read-only control therefore shows no drop-down, refresh, create-new or
            // browse graphics.
            if (!IsReadOnly && !ViewAppearance.GetRenderIndicator(this))
            {
                RenderDataCollection dropDownButtonBackground = IONameRenderProperties.GetDropDownButtonBackgroundImage(this);
                if (dropDownButtonBackground != null)
                {
                    EnumerableHelper.ForEach(dropDownButtonBackground.DataSource, x => renderData.Add(x as NineGridData));
                }

                if (ShowUserRefresh)
                {
                    RenderDataCollection refreshButtonBackground = IONameRenderProperties.GetRefreshButtonBackgroundImage(this);
                    RenderDataCollection refreshButton = IONameRenderProperties.GetRefreshButtonImage(this);
                    // A button is drawn only if both its background and its image are available.
                    // If either is missing, neither is added.
                    if (refreshButtonBackground != null && refreshButton != null)
                    {
                        EnumerableHelper.ForEach(refreshButtonBackground.DataSource, x => renderData.Add(x as NineGridData));
                        EnumerableHelper.ForEach(refreshButton.DataSource, x => renderData.Add(x as NineGridData));
                    }
                }

                if (ShowUserCreateResource)
                {
                    RenderDataCollection addNewButtonBackground = IONameRenderProperties.GetAddNewButtonBackgroundImage(this);
                    RenderDataCollection addNewButton = IONameRenderProperties.GetAddNewButtonImage(this);
                    if (addNewButtonBackground != null && addNewButton != null)
                    {
                        EnumerableHelper.ForEach(addNewButtonBackground.DataSource, x => renderData.Add(x as NineGridData));
                        EnumerableHelper.ForEach(addNewButton.DataSource, x => renderData.Add(x as NineGridData));
                    }
                }

                if (ShowUserBrowse)
                {
                    RenderDataCollection browseButtonBackground = IONameRenderProperties.GetBrowseButtonBackgroundImage(this);
                    RenderDataCollection browseButton = IONameRenderProperties.GetBrowseButtonImage(this);
                    if (browseButtonBackground != null && browseButton != null)
                    {
                        EnumerableHelper.ForEach(browseButtonBackground.DataSource, x => renderData.Add(x as NineGridData));
                        EnumerableHelper.ForEach(browseButton.DataSource, x => renderData.Add(x as NineGridData));
                    }
                }
            }

            return renderData;
        }

        /// <summary>
        /// When overridden in a derived class, measures the size in layout required for child elements and determines a size for the <see cref="T:System.Windows.FrameworkElement"/>-derived class.
        /// </summary>
        /// <returns>
        /// The size that this <see cref="T:System.Windows.FrameworkElement"/> determines it needs during layout, based on its calculations of child element sizes.
        /// </returns>
        /// <param name="constraint">An upper limit <see cref="T:System.Windows.Size"/> that should not be exceeded.</param>
        protected override Size MeasureOverride(Size constraint)   
        {
            // The base measurement is kept unless the guideline panel and both text elements
            // exist. The panel still receives fresh render data when only the text elements are
            // missing.
            Size desiredSize = base.MeasureOverride(constraint);
            if (_renderedGuidelinePanel != null)
            {
                _renderedGuidelinePanel.RenderData = GetRenderDataForLayout();

                if (_renderedTextElement != null && _categoryTextElement != null)
                {
                    desiredSize = GuidelineLayout.BeginLayout(
                        _renderedGuidelinePanel.RenderData,
                        new RenderedTextElement[] { _renderedTextElement, _categoryTextElement },
                        GuidelineCollection.GetHorizontalGuidelines(this),
                        GuidelineCollection.GetVerticalGuidelines(this),
                        constraint).MeasureAll();
                }
            }

            return desiredSize;
        }

        private GuidelinePanel _renderedGuidelinePanel;
        private RenderedTextElement _renderedTextElement;
        private RenderedTextElement _categoryTextElement;

        /// <summary>
        /// When overridden in a derived class, participates in rendering operations that are directed by the layout system.
        /// </summary>
        /// <param name="drawingContext">The drawing instructions for a specific element.</param>
        protected override void OnRender(System.Windows.Media.DrawingContext drawingContext)   
        {
            // There is a slow and fast template for this control. Conditionally avoid rendering with the fast path and instead render using the slow path.
            if (!CommonRenderProperties.ShouldRenderFastTemplate(this))
            {
                // Returns before base.OnRender, so nothing is drawn here when the slow template is
                // in use.
                return;
            }

            // Render data is rebuilt on every render, so changes to ButtonIcon or the Show flags
            // take effect on the next redraw.
            List<NineGridData> renderData = GetRenderDataForLayout();
            List<UIElement> textElements = new List<UIElement>();
            if (_renderedTextElement != null)
            {
                textElements.Add(_renderedTextElement);
            }
            if (_categoryTextElement != null)
            {
                textElements.Add(_categoryTextElement);
            }

            // The guideline layout is run only when there is at least one image or text element to
            // place.
            if (renderData.Any() || textElements.Any())
            {
                GuidelineLayout.BeginLayout(renderData, textElements, GuidelineCollection.GetHorizontalGuidelines(this), GuidelineCollection.GetVerticalGuidelines(this), RenderSize).RenderAll(this, drawingContext);
            }

            base.OnRender(drawingContext);
        }

        /// <summary>
        /// Gets or sets whether switching to the fast template can be performed now.
        /// </summary>
        /// <PublishedApi/>
        public bool CanSwitchToFastTemplateNow
        {
            get
            {
                // Switching is refused while a resource refresh is in progress or while the
                // drop-down popup is open. A missing popup counts as closed.
                return !_refreshingResources && (ResourcesPopup == null || !ResourcesPopup.IsOpen);
            }
            set
            {
                // The property is effectively read-only: assigning it always throws
                // NotSupportedException.
                throw new NotSupportedException();
            }
        }

        event RoutedEventHandler INameControlInteractorTarget.LostFocus
        {
            // Forwards the interactor's subscriptions straight to this control's LostFocus event.
            add { LostFocus += value; }
            remove { LostFocus -= value; }
        }
    }
}
