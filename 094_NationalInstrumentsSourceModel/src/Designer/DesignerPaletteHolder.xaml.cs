using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Composition.Localization.Restricted;
using NationalInstruments.SourceModel.Shell;
using NameAttribute = NationalInstruments.Composition.Localization.Restricted.NameAttribute;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Provides methods to create a palette from a DesignerView.
    /// </summary>
    [Name(typeof(DesignerPaletteHolder))]
    [Export(typeof (IToolWindowType))]
    [ExportMetadata("LargeImagePath", "")]
    [ExportMetadata("SmallImagePath", "")]
    [ExportMetadata("UniqueID", "{6C1E63D2-DAAE-45b9-9FFD-7EACFDFEBFCD}")]
    [ExportMetadata("AssociatedDocumentType", "")]
    [ExportMetadata("DefaultLocation", ToolWindowLocation.TopLeftDock)]
    [ExportMetadata("DefaultCreationTime", ToolWindowCreationTime.Startup)]
    [ExportMetadata("DefaultCreationMode", ToolWindowCreationMode.Pinned)]
    [ExportMetadata("ForceOpenPinned", false)]
    [ExportMetadata("Weight", 0.5)]
    public class DesignerPaletteHolderType : ToolWindowType<DesignerPaletteHolder>
    {
        // this just allows us to export the tool type with metadata instead of the actual tool
        // also this allows us to load the tool only when the user goes to bring it up
    }

	/// <summary>
	/// This class provides a tool window to display palettes for the active editor.
	/// </summary>
    public partial class DesignerPaletteHolder : UserControl, IWeakEventListener
    {
        private bool _handlersInstalled;
        /// <summary>
        /// Palettes are cached by name for the lifetime of the holder and never removed, so
        /// switching back to an editor reuses its palette.
        /// </summary>
        private readonly Dictionary<string, DesignerPalette> _paletteMap;

        /// <summary>
        /// Current palette name
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
        private string _currentPaletteName;
        private DesignerEditControl _activeDesigner;

        ICompositionHost Host { get; set; }
		
		/// <summary>
		/// Construcs a new instance of the DesignerPaletteHolder class.
		/// </summary>
		public DesignerPaletteHolder()
		{
			// Subscription to the UI waits for Loaded because the host and user interface are
			// looked up from the visual tree.
			Loaded += OnLoaded;

            _paletteMap = new Dictionary<string, DesignerPalette>();
			
			// Required to initialize variables
			InitializeComponent();

            // One options object is shared by every palette this holder creates.
            Options = new DesignerPaletteOptions();
		}

        /// <summary>
        /// Occurs when the active palette has changed.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event EventHandler ActivePaletteChanged;

        /// <summary>
        /// Gets or sets the shared designer palette options object.
        /// </summary>
        public DesignerPaletteOptions Options { get; private set; }

        /// <summary>
        /// Gets or sets the active palette.
        /// </summary>
        public DesignerPalette ActivePalette
        {
            get
            {
                return _activePalette;
            }
            set
            {
                // Raises ActivePaletteChanged only on a real change, including a change to null.
                if(_activePalette != value)
                {
                    _activePalette = value;
                    if(ActivePaletteChanged != null)
                    {
                        ActivePaletteChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        private DesignerPalette _activePalette;

        /// <summary>
        /// Gets the DesignerPalette for the corresponding name.
        /// </summary>
        /// <param name="paletteName">Name of the palette to retrieve.</param>
        /// <returns>DesignerPalette for the provided name. Otherwise, null.</returns>
        public DesignerPalette this[string paletteName]
        {
            get
            {
                // A null paletteName makes ContainsKey throw.
                return _paletteMap.ContainsKey(paletteName) ? _paletteMap[paletteName] : null;
            }
        }

        /// <summary>
        /// Creates a DesignerPalette with the given DesignerEditControl's values.
        /// </summary>
        /// <param name="editControl">The editor to base the new palette off of.</param>
        /// <returns>If successful, a new DesignerPalette; otherwise, null.</returns>
        public DesignerPalette CreatePalette(DesignerEditControl editControl)
        {
            DesignerPalette returnValue = null;
            if(editControl != null)
            {
                string name = editControl.GetValue(DesignerEditControl.PaletteNameProperty) as string;
                // A palette is created once per name; later calls only reactivate the cached one.
                if(!string.IsNullOrEmpty(name) && !_paletteMap.ContainsKey(name))
                {
                    // The controller may return null when the editor's palette or base name is
                    // empty.
                    returnValue = ((ExportProvider)Host.CompositionContainer).GetExportedValue<DesignerPaletteController>().CreatePalette(editControl);
                    if(returnValue != null)
                    {
                        returnValue.Options = Options;
                        // Keyed by the palette's own name, which the controller sets from the
                        // editor's name, so it matches the lookup key above.
                        _paletteMap.Add(returnValue.PaletteName, returnValue);
                        Panel p = returnValue.Parent as Panel;
                        if (p != null)
                        {
                            DesignerPaletteHolder dph = p.Parent as DesignerPaletteHolder;
                            // If the palette still sits in another holder's panel it is moved to
                            // this holder's panel; if it is already in this holder's panel it is
                            // taken out and re-added by ActivatePalette.
                            if(dph != null && !Equals(dph))
                            {
                                p.Children.Remove(returnValue);
                                SpotForPalettes.Children.Add(returnValue);
                            }
                            else if(dph != null && Equals(dph))
                            {
                                p.Children.Remove(returnValue);
                            }
                        }

                    }
                }
            }
            // Runs even when nothing was created, so a null or palette-less editor clears the
            // active palette.
            ActivatePalette(editControl);
            return returnValue;
        }

        /// <summary>
        /// Given a DesignerEditControl, will make sure the palette
        /// that corresponds to the DEC is activated.  Note that any
        /// DEC that doesn't correspond to a palette will have no
        /// active palette.
        /// </summary>
        /// <param name="editControl">The DesignerEditControl to activate the palette for.</param>
        public void ActivatePalette(DesignerEditControl editControl)
        {
            if(editControl != null)
            {
                string name = editControl.PaletteName;
                ActivatePalette(name);
            }
            else
            {
                // An empty name never matches the map, so this deactivates every palette.
                ActivatePalette(string.Empty);
            }
        }

        /// <summary>
        /// Activates the DesignerPalette for the provided paletteName.
        /// </summary>
        /// <param name="name">Name of the palette you want to activate.</param>
        public void ActivatePalette(string name)
        {
            DesignerPalette newPalette = null;
            if(!string.IsNullOrEmpty(name) && _paletteMap.ContainsKey(name))
            {
                newPalette = _paletteMap[name];
            }

            // No work when the same palette is requested again, so visibility is only touched on
            // real changes.
            if(ActivePalette != newPalette)
            {
                foreach (DesignerPalette palette in SpotForPalettes.Children.OfType<DesignerPalette>())
                {
                    // Hides every other palette in the container; the new one is skipped to avoid
                    // a collapse-then-show flicker.
                    if(palette.Visibility != Visibility.Collapsed && palette != newPalette)
                    {
                        palette.Visibility = Visibility.Collapsed;
                    }
                }
                ActivePalette = newPalette;
                if(ActivePalette != null)
                {
                    // Palettes are added to the visual tree lazily on first activation.
                    if (!SpotForPalettes.Children.Contains(ActivePalette))
                    {
                        SpotForPalettes.Children.Add(ActivePalette);
                    }
                    if (ActivePalette.Visibility != Visibility.Visible)
                    {
                        ActivePalette.Visibility = Visibility.Visible;
                    }
                }
                _currentPaletteName = name;
            }
        }

        internal bool ContainsPalette(string paletteName)
        {
            return _paletteMap.ContainsKey(paletteName);
        }

        /// <summary>
        /// Gets the deisignercontrol object with the activedesigner.
        /// </summary>
        private DesignerEditControl ActiveDesigner
        {
            get
            {
                return _activeDesigner;
            }
            set
            {
                if (_activeDesigner != value)
                {
                    if (_activeDesigner != null)
                    {
                        // Detached before the field changes so the old editor's ActiveTool changes
                        // no longer reach this holder.
                        PropertyChangedEventManager.RemoveListener(_activeDesigner, this, string.Empty);
                    }
                    _activeDesigner = value;
                    // Runs before the new listener is attached, so a property change raised during
                    // palette creation is not delivered here.
                    OnActiveDesignerChanged();
                    if (_activeDesigner != null)
                    {
                        // An empty property name subscribes to all property changes;
                        // ReceiveWeakEvent filters for ActiveTool. The weak listener keeps the
                        // editor from holding this window alive.
                        PropertyChangedEventManager.AddListener(_activeDesigner, this, string.Empty);
                    }
                }
            }
        }

        private void OnActiveDesignerChanged()
		{
		    var activeDesigner = ActiveDesigner;
			// Hint text is updated from the original editor, before it may be replaced by null
			// below.
			UpdateNoPaletteText(activeDesigner);

            var createPalette = true;
            if (activeDesigner != null)
            {
                // if there's an active modal tool, don't change the palette!
                var dt = activeDesigner.ActiveTool as IDesignerTool;
                // A modal tool keeps the current palette and hint text unchanged until it ends.
                if (dt != null && dt.IsModalTool)
                {
                    createPalette = false;
                }

                // ignore the default editor
                if (PlacementTool.GetPlacementTool(activeDesigner) == null &&
                    !(activeDesigner.ActiveTool is IPlacementTool))
                {
                    // Editors without a placement tool are treated as having no editor, which
                    // clears the active palette.
                    activeDesigner = null;
                }
            }

            if (createPalette)
            {
                CreatePalette(activeDesigner);
            }
        }

        /// <summary>
		/// Handles the DesignerPaletteHolder's Loaded event.
		/// </summary>
		/// <param name="sender">The element that raised the event.</param>
		/// <param name="e">RoutedEventArgs containing data related to this event.</param>
        void OnLoaded(object sender, RoutedEventArgs e)
	    {
	        if (!_handlersInstalled)
            {
                // The host must be set before any CreatePalette call, which uses it to reach the
                // controller.
                Host = this.GetHost();
                var userInterface = this.GetUserInterface();
                if (userInterface != null)
                {
                    userInterface.ActiveEditorChanged += HandleActiveEditorChanged;
                    userInterface.ActiveDocumentChanged += HandleActiveDocumentChanged;
                    // Set only once a user interface exists, so a later Loaded retries when it was
                    // missing the first time.
                    _handlersInstalled = true;
                    // Picks up the editor that was already active before the handlers were
                    // attached.
                    this.ActiveDesigner = DesignerEditControl.GetActiveDesigner(this);
                }
	        }
	    }

        /// <summary>
        /// Handles the UI's ActiveDocumentChanged event.
        /// </summary>
        /// <param name="sender">The element raising the event.</param>
        /// <param name="e">The event data for the event.</param>
        void HandleActiveDocumentChanged(object sender, ActiveDocumentChangedArgs e)
        {
            this.ActiveDesigner = DesignerEditControl.GetActiveDesigner(this);
        }

		/// <summary>
		/// Handles the UI's ActiveEditorChanged event
		/// </summary>
		/// <param name="sender">The element raising the event.</param>
		/// <param name="e">The event data for the event.</param>
		void HandleActiveEditorChanged(object sender, ActiveEditorChangedArgs e)
		{
		    this.ActiveDesigner = DesignerEditControl.GetActiveDesigner(this);
		}

    	/// <summary>
    	/// Updates the default text based on active editor.
    	/// </summary>
    	/// <param name="editor">Active editor.</param>
    	void UpdateNoPaletteText(DesignerEditControl editor)
    	{
			Document doc = null;
			bool isEditorAvailable = false;

			IDesignerTool dt = null;
			if (editor != null)
			{
				dt = editor.ActiveTool as IDesignerTool;
				// Same placement-tool test as OnActiveDesignerChanged, so the hint and the palette
				// choice agree.
				if (PlacementTool.GetPlacementTool(editor) != null || editor.ActiveTool is IPlacementTool)
				{
					isEditorAvailable = true;
				}

				doc = Document.GetDocument(editor);
			}

			// if there's an active modal tool, don't change anything
			if (dt != null && dt.IsModalTool)
			{
			    return;
			}

			// All hints are reset first so at most the ones chosen below are shown.
			_noEditorText.Visibility = Visibility.Collapsed;
			_noPaletteForDocument.Visibility = Visibility.Collapsed;
			_noPlacementText.Visibility = Visibility.Collapsed;
			_noActiveDocumentText.Visibility = Visibility.Collapsed;

			if (editor != null && !isEditorAvailable)
			{
				_noPlacementText.Visibility = Visibility.Visible;
			}
			// When editor is null, doc is also null at this point, so this branch and the one at
			// _noPaletteForDocument never run; only the no-document hint can follow.
			if (editor == null && doc != null)
			{
				DocumentEditSite editSite = DocumentEditSite.GetEditSite(this);
			
				// More than one active editor means the user must choose one, hence the
				// select-an-editor hint.
				if(editSite != null && editSite.ActiveEditors.Count() > 1)
				{
					_noEditorText.Visibility = Visibility.Visible;
				}
				else
				{
					_noPaletteForDocument.Visibility = Visibility.Visible;
				}

			}
			if (editor == null && doc == null)
			{
				_noActiveDocumentText.Visibility = Visibility.Visible;
			}
    	}

        /// <summary>
        /// Method which receives weak events from the event manager
        /// </summary>
        /// <param name="managerType">Type of the event manager were the event was delivered from.</param>
        /// <param name="sender">Object which raised the event.</param>
        /// <param name="e">Empty EventArgs.</param>
        /// <returns>True if the listener handled the event. It is considered an error by the System.Windows.WeakEventManager handling in WPF to register a listener for an event that the listener does not handle.</returns>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(PropertyChangedEventManager))
            {
                var args = (PropertyChangedEventArgs)e;
                if (args.PropertyName == "ActiveTool")
                {
                    OnActiveDesignerChanged();
                }
            }
            // Returns true for every event, as the weak event manager treats an unhandled
            // registered event as an error.
            return true;
        }
    }
}
