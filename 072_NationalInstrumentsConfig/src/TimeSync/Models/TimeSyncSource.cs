using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Resources;
using NationalInstruments.SystemApi;
using NationalInstruments.Config.Data;
using NationalInstruments.Config.ObjectModel;
using NationalInstruments.Config.MAX;
using System;
using System.Net;
using System.Windows.Controls;
using System.Reflection;
using System.IO;
using System.IO.Compression;
using System.Xml.Linq;
using System.ComponentModel;

namespace NationalInstruments.Config.TimeSync.Models
{
    /// <summary>
    /// The ViewModel for a single time sync source
    /// </summary>
    public class TimeSyncSource : INotifyPropertyChanged
    {
        private SysPropertyBag _bag;
        private TimeSyncSourceList _parentList;
        private BindablePropertyBag _timeSyncBindingWrapper;
        private BindablePropertyBag _sourceBindingWrapper;

        private bool _isDirty;

        private bool _elevatePriorityButtonIsEnabled;
        private bool _relegatePriorityButtonIsEnabled;
        private Visibility _elevatePriorityButtonVisibility;
        private Visibility _relegatePriorityButtonVisibility;
        private Visibility _advancedSettingsVisibility;

        private DependencyObject _depObject;

        /// <summary>
        /// The aliases are registered once per application domain, before any instance builds its
        /// BindablePropertyBag wrappers.
        /// </summary>
        static TimeSyncSource()
        {
            // Add aliases to the time source properties so they can be used in the display
            BindablePropertyBag.AddCustomTagAlias(TimeSourceAttribute.Enable, "TimeSourceEnable");
            BindablePropertyBag.AddCustomTagAlias(TimeSourceAttribute.Priority, "TimeSourcePriority");
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="TimeSyncSource"/> class.
        /// </summary>
        /// <param name="itemUri"> Bag Uri for this instance</param>
        public TimeSyncSource(string itemUri)
            : this(ExternalHostApp.Current.SysApiFramework.CreateFilterBag(), null)
        {
            // The chained constructor has already started the download and applied the visibility
            // rules before this URI is set.
            _bag.SetProperty(AttributeTagID.ItemURI, itemUri);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeSyncSource"/> class.
        /// </summary>
        /// <param name="bag">SysPropertyBag that maps to this incoming time sync source</param>
        /// <param name="parentList">The TimeSyncSourceList that contains this source</param>
        public TimeSyncSource(SysPropertyBag bag, TimeSyncSourceList parentList)
        {
            if (bag == null)
            {
                throw new ArgumentException();
            }
            _parentList = parentList;
            _bag = bag;
            _bag.PropertyChanged += TimeSyncBag_PropertyChanged;

            // Both wrappers view the same bag. Only the general wrapper is given visibility rules
            // in ProcessVisibilityRules.
            _timeSyncBindingWrapper = new BindablePropertyBag(_bag);
            _sourceBindingWrapper = new BindablePropertyBag(_bag);

            // These are the defaults until UpdatePriorityButtons runs. "Advanced..." stays hidden
            // until the plugin template loads.
            ElevatePriorityButtonIsEnabled = true;
            RelegatePriorityButtonIsEnabled = true;
            ElevatePriorityButtonVisibility = Visibility.Visible;
            RelegatePriorityButtonVisibility = Visibility.Visible;

            AdvancedSettingsVisibility = Visibility.Collapsed;

            // The download is asynchronous, so the constructor returns before the plugin
            // dictionary and template exist.
            GetSourcePluginXap();
            ProcessVisibilityRules();
        }

        ///<summary>
        ///The visibility of the elevate priority button
        ///</summary>
        public Visibility ElevatePriorityButtonVisibility
        {
            get { return _elevatePriorityButtonVisibility; }
            set
            {
                _elevatePriorityButtonVisibility = value;
                OnPropertyChanged("ElevatePriorityButtonVisibility");
            }
        }

        ///<summary>
        ///The visibility of the relegate priority button
        ///</summary>
        public Visibility RelegatePriorityButtonVisibility
        {
            get { return _relegatePriorityButtonVisibility; }
            set
            {
                _relegatePriorityButtonVisibility = value;
                OnPropertyChanged("RelegatePriorityButtonVisibility");
            }
        }

        ///<summary>
        ///Returns whether the we have write permissions
        ///</summary>
        public bool HasWritePermissions
        {
            get { return this.SysFramework.HasWritePermissions; }
        }

        /// <summary>
        /// The enabled state of the 'elevate priority' button
        /// </summary>
        public bool ElevatePriorityButtonIsEnabled
        {
            // The stored flag is combined with write permission, so setting it to true never
            // enables the button for a read-only user. UpdateCanWrite re-raises this value when
            // permissions change.
            get { return _elevatePriorityButtonIsEnabled && HasWritePermissions; }
            set
            {
                _elevatePriorityButtonIsEnabled = value;
                OnPropertyChanged("ElevatePriorityButtonIsEnabled");
            }
        }

        /// <summary>
        /// The enabled state of the 'relegate priority' button
        /// </summary>
        public bool RelegatePriorityButtonIsEnabled
        {
            get { return _relegatePriorityButtonIsEnabled && HasWritePermissions; }
            set
            {
                _relegatePriorityButtonIsEnabled = value;
                OnPropertyChanged("RelegatePriorityButtonIsEnabled");
            }
        }

        /// <summary>
        /// The framework to use if our bags callback needs to be changed.
        /// </summary>
        public mxSysFramework SysFramework
        {
            get { return ExternalHostApp.Current.SysApiFramework; }
        }

        /// <summary>
        /// The PropertyBag to use for saving our data
        /// </summary>
        public SysPropertyBag PropertyBag
        {
            get { return _bag; }
            protected set
            {
                _bag = value;
                OnPropertyChanged("PropertyBag");
            }
        }

        /// <summary>
        /// The Advanced Settings UI object
        /// </summary>
        public DependencyObject PluginDependencyObject
        {
            get
            {
                DependencyObject depObject = null;
                // Each read builds a new element from the template. It returns null until a
                // dictionary supplying SourceName + ".TSSTemplate" has been merged.
                DataTemplate depTemplate = Application.Current.Resources[SourceName + ".TSSTemplate"] as DataTemplate;
                if (depTemplate != null)
                {
                    depObject = depTemplate.LoadContent();
                }
                return depObject;
            }
            protected set
            {
                _depObject = value;
                OnPropertyChanged("PluginDependencyObject");
                var UIObject = _depObject as FrameworkElement;
                // The "Advanced..." button follows the loaded element's own Visibility, and it is
                // collapsed when the object is not a FrameworkElement.
                AdvancedSettingsVisibility = UIObject == null ? Visibility.Collapsed : UIObject.Visibility;
            }
        }

        /// <summary>
        /// Indicates whether to show the "Advanced..." button or hide it.
        /// </summary>
        public Visibility AdvancedSettingsVisibility
        {
            get { return _advancedSettingsVisibility; }
            set
            {
                _advancedSettingsVisibility = value;
                OnPropertyChanged("AdvancedSettingsVisibility");
            }
        }

        /// <summary>
        /// The Uri to our sysBag
        /// </summary>
        public string TimeSyncBagUri
        {
            get
            {
                try
                {
                    // Returns null when the bag cannot supply the item URI.
                    return _bag.GetProperty<string>(AttributeTagID.ItemURI);
                }
                catch (SysApiException)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// The configured name of this instance of our model
        /// </summary>
        public string SourceName
        {
            get
            {
                try
                {
                    string sourceName = _bag.GetProperty<string>(TimeSourceAttribute.Name);
                    if (!string.IsNullOrEmpty(sourceName))
                    {
                        // Only the first character is upper-cased, so "abc" becomes "Abc". The
                        // result forms the resource keys, the package file name and the dictionary
                        // assembly name, so its casing must match those names.
                        string newSourceName = sourceName.Substring(0, 1).ToUpper();
                        if (sourceName.Length > 1)
                        {
                            newSourceName = newSourceName + sourceName.Substring(1);
                        }
                        sourceName = newSourceName;
                    }
                    return sourceName;
                }
                catch (SysApiException)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// The UI to display our time source in the reorder dialog
        /// </summary>
        public string SourcePrettyName
        {
            get
            {
                string retVal = "";
                TextBlock displayTextBlock = Application.Current.Resources[SourceName + ".PrettyName"] as TextBlock;
                if (displayTextBlock != null)
                {
                    retVal = displayTextBlock.Text;
                }
                else
                {
                    // When no ".PrettyName" TextBlock resource exists, the display falls back to
                    // SourceName in upper case, or stays null or empty if the name could not be
                    // read.
                    retVal = SourceName;
                    if (!string.IsNullOrEmpty(retVal))
                    {
                        retVal = retVal.ToUpper();
                    }
                }
                return retVal;
            }
        }

        /// <summary>
        /// Whether or not to enable syncing from this particular instance of our model
        /// </summary>
        public bool Enabled
        {
            get { return _bag.GetPropertyOrDefault<bool>(TimeSourceAttribute.Enable, false); }
        }

        /// <summary>
        /// If <see cref="Enabled" /> is true, then this value shows the priority of
        /// this model's time source.
        /// </summary>
        public int Priority
        {
            // -1 is returned when no priority is stored, and UpdatePriorityButtons treats that
            // value as having no position.
            get { return _bag.GetPropertyOrDefault<int>(TimeSourceAttribute.Priority, -1); }

            set
            {
                try
                {
                    // If the bag rejects the value, no change notification is raised and the
                    // stored priority is unchanged.
                    _bag.SetProperty(TimeSourceAttribute.Priority, value);
                    OnPropertyChanged("Priority");
                }
                catch (SysApiException)
                {

                }

            }
        }

        internal void UpdatePriorityButtons()
        {
            // The order of checks matters. -1 means no priority is stored, and a single enabled
            // source cannot move, so both cases hide the buttons before the position checks run.
            // With three enabled sources, priority 0 can only be relegated, priority 2 can only be
            // elevated, and priority 1 can move both ways.
            if (Priority == -1)
            {
                ElevatePriorityButtonVisibility = Visibility.Collapsed;
                RelegatePriorityButtonVisibility = Visibility.Collapsed;
                ElevatePriorityButtonIsEnabled = false;
                RelegatePriorityButtonIsEnabled = false;
            }
            else if (_parentList.NumEnabled == 1)
            {
                ElevatePriorityButtonVisibility = Visibility.Collapsed;
                RelegatePriorityButtonVisibility = Visibility.Collapsed;
                ElevatePriorityButtonIsEnabled = false;
                RelegatePriorityButtonIsEnabled = false;
            }
            else if (Priority == 0)
            {
                ElevatePriorityButtonVisibility = Visibility.Visible;
                RelegatePriorityButtonVisibility = Visibility.Visible;
                ElevatePriorityButtonIsEnabled = false;
                RelegatePriorityButtonIsEnabled = true;
            }
            else if (Priority == (_parentList.NumEnabled - 1))
            {
                ElevatePriorityButtonVisibility = Visibility.Visible;
                RelegatePriorityButtonVisibility = Visibility.Visible;
                ElevatePriorityButtonIsEnabled = true;
                RelegatePriorityButtonIsEnabled = false;
            }
            else
            {
                ElevatePriorityButtonVisibility = Visibility.Visible;
                RelegatePriorityButtonVisibility = Visibility.Visible;
                ElevatePriorityButtonIsEnabled = true;
                RelegatePriorityButtonIsEnabled = true;
            }

        }

        /// <summary>
        /// This is a the list of general configuration settings
        /// </summary>
        public IEnumerable<IBindableProperty> GeneralSettings
        {
            get { return _timeSyncBindingWrapper; }
        }

        /// <summary>
        /// The collection of our plugin's specific settings
        /// </summary>
        public IEnumerable<IBindableProperty> PluginSettings
        {
            get { return _sourceBindingWrapper; }
        }

        /// <summary>
        /// Whether or not we are dirty
        /// </summary>
        public bool IsDirty
        {
            get { return _isDirty; }
            private set
            {
                // IsDirtyChanged fires only on an actual transition, not on every assignment.
                if (value != _isDirty)
                {
                    _isDirty = value;
                    OnIsDirtyChanged();
                }
            }
        }

        /// <summary>
        /// This makes an async request to get the Xml from the .xap
        /// </summary>
        public void GetSourcePluginXap()
        {
            WebClient dl = new WebClient();
            dl.OpenReadCompleted += downloader_OpenReadCompletedXAP;
            string targetString = ExternalHostApp.Current.TargetHostUri + "/WIF/TimeConfig/" + SourceName + ".xap";
            dl.OpenReadAsync(new Uri(targetString));
        }

        //This is the callback from the async request for the Xap of the plugin. We use 
        //ReadCompleted.
        private void downloader_OpenReadCompletedXAP(object sender, OpenReadCompletedEventArgs eventArgs)
        {
            // When the download fails, nothing is loaded and the "Advanced..." button stays
            // collapsed, as set in the constructor.
            if (eventArgs.Error == null)
            {
                try
                {
                    Stream stream = eventArgs.Result;
                    ZipArchive xap = new ZipArchive(stream);
                    string mainAppManifestXaml = new StreamReader(xap.GetEntry("AppManifest.xaml").Open()).ReadToEnd();
                    XElement mainAppManifest = XDocument.Parse(mainAppManifestXaml).Root;
                    // This takes the grandchildren of the manifest root. Each one must carry a
                    // Source attribute naming an assembly inside the same package stream.
                    var partsWithManifests = from assemblyParts in mainAppManifest.Elements().Elements()
                                             select assemblyParts;
                    List<XElement> partManifests = partsWithManifests.ToList();
                    bool deviceOffsetFound = false;
                    foreach (var partManifest in partManifests)
                    {
                        string assemblyFilename = partManifest.Attribute("Source").Value;
                        MemoryStream assemblyBytes = new MemoryStream();
                        xap.GetEntry(assemblyFilename).Open().CopyTo(assemblyBytes);
                        Assembly assembly = Assembly.Load(assemblyBytes.ToArray());
                        // Assemblies are loaded in manifest order, and the loop stops at the first
                        // one with exactly this full name. Parts listed after it are not loaded,
                        // and the shared dictionary is merged instead of the per-source one.
                        if (assembly.FullName == "NationalInstruments.Config.TimeSync.Ptp, Version=1.0.0.49153, Culture=neutral, PublicKeyToken=null")
                        {
                            deviceOffsetFound = true;
                            break;
                        }
                    }
                    if (deviceOffsetFound)
                    {
                        var dict = new ResourceDictionary();
                        dict.Source = new Uri("/NationalInstruments.Config.TimeSync;component/PtpPluginDictionary.xaml", UriKind.Relative);
                        Application.Current.Resources.MergedDictionaries.Add(dict);
                    }
                    else
                    {
                        var dict = new ResourceDictionary();
                        dict.Source = new Uri("/NationalInstruments.Config.TimeSync." + SourceName + ";component/PluginDictionary.xaml", UriKind.Relative);
                        Application.Current.Resources.MergedDictionaries.Add(dict);
                    }
                    // The template lookup only succeeds after the dictionary above has been
                    // merged, so these steps must stay in this order.
                    DataTemplate depTemplate = Application.Current.Resources[SourceName + ".TSSTemplate"] as DataTemplate;
                    if (depTemplate != null)
                    {
                        PluginDependencyObject = depTemplate.LoadContent();
                    }
                    // The ".PrettyName" resource may only exist now that the dictionary is merged,
                    // so bindings must re-read the display name.
                    OnPropertyChanged("SourcePrettyName");

                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// This updates the can write property that we get from our sys framework.
        /// </summary>
        public void UpdateCanWrite()
        {
            OnPropertyChanged("HasWritePermissions");
            OnPropertyChanged("ElevatePriorityButtonIsEnabled");
            OnPropertyChanged("RelegatePriorityButtonIsEnabled");
        }

        /// <summary>
        /// Tells the bindable property wrapper which properties to show.
        /// </summary>
        public void ProcessVisibilityRules()
        {
            _timeSyncBindingWrapper.ShowProperty(TimeSourceAttribute.Enable);
            _timeSyncBindingWrapper.SetPropertyWritable(TimeSourceAttribute.Enable, TimeSourceAttribute.Priority);
        }

        /// <summary>
        /// Saves this individual <see cref="TimeSyncSource" /> to the Sys API bag.
        /// </summary>
        /// <param name="state"></param>
        public void Save(OperationState state)
        {
            // Every call to OnWorkerStarted is matched by exactly one OnWorkerComplete, either by
            // the early return below or by SaveTimeSyncBagCallback.
            state.OnWorkerStarted();
            //Put in a check so that settings go to disk only when changes are made. If there are no changes
            //then quit early and don't notify the device. 
            if (_isDirty == false)
            {
                state.OnWorkerComplete(mxSysErrorCode.S_OK);
                return;
            }
            SysFramework.PersistPropertyChanges(_bag, false, SaveTimeSyncBagCallback, state);
        }

        /// <summary>
        /// This method is invoked as the callback for our Sys framework tasks related to saving 
        /// the Time Sync configurations.
        /// </summary>
        private void SaveTimeSyncBagCallback(bool requiresRestart, string details, mxSysErrorCode result, object param)
        {
            // The dirty flag is cleared only on success, so a failed save leaves the source dirty
            // and the next Save persists it again.
            if (result == mxSysErrorCode.S_OK)
            {
                IsDirty = false;
            }
            // The restart flag is honoured even when the save reported an error. The message box
            // is shown only when the page is hosted inside WIF.
            if (requiresRestart)
            {
                ExternalHostApp.Current.RequiresReboot = true;
                if (ExternalHostApp.Current.IsHostedOutsideWIF == false)
                {
                    MessageBox.Show(StringLibrary.RestartRequiredMessage, StringLibrary.PageTitleText, MessageBoxButton.OK);
                }
            }
            var state = (OperationState)param;
            state.OnWorkerComplete(SourceName, result, details);
        }

        #region IsDirtyChanged
        ///<summary>
        ///IsDirtyChanged event handler
        ///</summary>
        public event EventHandler<IsDirtyChangedEventArgs> IsDirtyChanged;

        /// <summary>
        /// Raise the IsDirtyChanged event.
        /// </summary>
        protected void OnIsDirtyChanged()
        {
            if (IsDirtyChanged != null)
            {
                IsDirtyChanged(this, new IsDirtyChangedEventArgs(IsDirty));
            }
        }
        #endregion


        #region Event Handlers

        private void TimeSyncBag_PropertyChanged(object sender, SysPropertyEventArgs e)
        {
            if (e.Tag == TimeSourceAttribute.Enable)
            {
                if (Enabled == true)
                {
                    // The count is read before it is incremented because the old value is both the
                    // insert position and the new priority.
                    var numEnabled = _parentList.NumEnabled;
                    //I need to remove it and re-add it to the list in order to 
                    //properly notify the observablecollection that it needs to refresh 
                    //the view.
                    _parentList.Remove(this);
                    // A disabled source always sits after every enabled one, so removing it first
                    // leaves positions 0 to numEnabled-1 unchanged. Inserting at the old count
                    // places it right after the last enabled source, and that index becomes its
                    // priority. With three enabled sources (priorities 0, 1 and 2), the newly
                    // enabled one goes to index 3, gets priority 3, and the count becomes 4.
                    _parentList.Insert(numEnabled, this);
                    _parentList.NumEnabled = _parentList.NumEnabled + 1;
                    this.Priority = numEnabled;
                }
                else
                {
                    _parentList.Remove(this);
                    // A newly disabled source moves to the end of the list, behind the remaining
                    // enabled ones.
                    _parentList.Add(this);
                    _parentList.NumEnabled = _parentList.NumEnabled - 1;
                    // AdjustPriorities receives this source's old priority, so it must run before
                    // the priority is reset to -1.
                    _parentList.AdjustPriorities(Priority);
                    this.Priority = -1;
                }

            }
            // This runs for every tag change, not only the enable flag, so the buttons on every
            // source are refreshed after any edit.
            if (_parentList != null)
            {
                _parentList.UpdatePriorityButtons();
            }
            // Any tag change on the bag marks the source as unsaved.
            IsDirty = true;
        }

        private void SourceBag_PropertyChanged(object sender, SysPropertyEventArgs e)
        {
            IsDirty = true;
        }

        #endregion Event Handlers

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        #endregion INotifyPropertyChanged Members

    }
}
