using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using NationalInstruments.X3.Base.View;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.Model.Block;
using NationalInstruments.SourceModel.Modeling.Parsing;

namespace NationalInstruments.X3.X3VI.Design.View.Block.TerminalControls.ValueDisplay
{
    /// <summary>
    /// A control that draws an image based on a value according to a certain definition
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "Fields are all Silverlight designer entries and are removed at run time.")]
    public partial class ValueDisplayImage : UserControl, IValueDisplay, IMultiValueDisplay
    {
        /// <summary>
        /// The value dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(string), typeof(ValueDisplayImage), new PropertyMetadata(OnRefreshRequiringChange));

        /// <summary>
        /// The multi-value dependency property.
        /// </summary>
        public static readonly DependencyProperty MultiValueProperty = DependencyProperty.Register("MultiValue", typeof(Dictionary<string, string>), typeof(ValueDisplayImage), new PropertyMetadata(OnMultiValueChange));

        /// <summary>
        /// The mouse over dependency property.
        /// </summary>
        public static readonly DependencyProperty MouseOverProperty = DependencyProperty.Register("MouseOver", typeof(bool), typeof(ValueDisplayImage), new PropertyMetadata(OnRefreshRequiringChange));

        /// <summary>
        /// The wired dependency property.
        /// </summary>
        public static readonly DependencyProperty WiredProperty = DependencyProperty.Register("Wired", typeof(bool), typeof(ValueDisplayImage), new PropertyMetadata(OnRefreshRequiringChange));

        /// <summary>
        /// True only when the block is an array and its definition has point entries; each point
        /// then gets its own image layered in LayoutRoot.
        /// </summary>
        private bool _isReallyArray;
        private Dictionary<ValueDisplayPoint, Image> _dynamicImages;

        /// <summary>
        /// Gets or sets the MEF performance cache.
        /// </summary>
        /// <value>
        /// The MEF performance cache.
        /// </value>
        public MEFPerformanceCache MEFPerformanceCache { get; set; }

        /// <summary>
        /// Gets or sets the value display definition parser.
        /// </summary>
        /// <value>
        /// The value display definition parser.
        /// </value>
        public DefinitionParser ValueDisplayDefinitionParser { get; set; }

        /// <summary>
        /// Gets or sets the client.
        /// </summary>
        /// <value>
        /// The client.
        /// </value>
        public IClient Client { get; set; }

        // initialize from an instance of MEFPerformanceCache
        private void InitializeFromMEFPerformanceCache(MEFPerformanceCache mefPerformanceCache)
        {
            MEFPerformanceCache = mefPerformanceCache;
            Client = MEFPerformanceCache.Client;
            ValueDisplayDefinitionParser = MEFPerformanceCache.ValueDisplayDefinitionParser;
        }

        /// <summary>
        /// Gets or sets a value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public string Value
        {
            get { return (string)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Gets or sets the multiple value.
        /// </summary>
        /// <value>
        /// The multiple value.
        /// </value>
        public Dictionary<string, string> MultiValue
        {
            get { return (Dictionary<string, string>)GetValue(MultiValueProperty); }
            set { SetValue(MultiValueProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this is mouse over.
        /// </summary>
        /// <value>
        ///   <c>true</c> if mouse over; otherwise, <c>false</c>.
        /// </value>
        public bool MouseOver
        {
            get { return (bool)GetValue(MouseOverProperty); }
            set { SetValue(MouseOverProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance value display is wired.
        /// </summary>
        /// <value><c>true</c> if wired; otherwise, <c>false</c>.</value>
        public bool Wired
        {
            get { return (bool)GetValue(WiredProperty); }
            set { SetValue(WiredProperty, value); }
        }

        /// <summary>
        /// The callback that gets invoked when there is a change in one of the properties that will require us to update the image.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void OnRefreshRequiringChange(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            var imageControl = (ValueDisplayImage)sender;
            imageControl.RefreshImage();
        }

        /// <summary>
        /// Event that occurs on multiple value change.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void OnMultiValueChange(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            // ValueDisplayDefinition is set in the constructor; this assumes no MultiValue change
            // arrives before the parse.
            var imageControl = (ValueDisplayImage)sender;

            // only refresh the image when the definition specifies that it cares about the multiple values
            if (imageControl.ValueDisplayDefinition.ThisOrSubDefinitionSpecifiesTerminalName)
            {
                imageControl.RefreshImage();
            }
        }

        /// <summary>
        /// Recurses into the sub-definition of each matching entry until it reaches an entry
        /// without one, and returns null when nothing matches.
        /// </summary>
        private string GetImagePath(ValueDisplayDefinition definition)
        {
            // get terminal name from the definition
            string terminalName = definition.TerminalName;
            string val = null;
            // A definition without a terminal name matches against the block's Value. One that
            // names a terminal missing from MultiValue matches against null.
            if (string.IsNullOrEmpty(terminalName))
            {
                // fall back on block val when terminal name is empty
                val = Value;
            }
            else if (MultiValue != null && MultiValue.ContainsKey(terminalName))
            {
                // get the right value from the multivalue dictionary for the terminal
                // defined in the image
                val = MultiValue[terminalName];
            }

            ValueDisplayEntry entryMatch = definition.FindFirstEntryMatch(val, Wired);
            if (entryMatch == null)
            {
                return null;
            }
            else if (entryMatch.SubDefinition == null)
            {
                return definition.GetImagePath(entryMatch);
            }
            else
            {
                return GetImagePath(entryMatch.SubDefinition);
            }
        }

        private void RefreshImage()
        {
            // Client comes from the MEF performance cache; without it no image is loaded at all.
            if (Client != null)
            {
                if (_isReallyArray)
                {
                    // In array mode every point image is shown at once, using its Selected variant
                    // if its point is present in the array and its Unselected variant if not.
                    IEnumerable<string> strings = X3Serialization.GetArrayEntries(this.Value);
                    if (strings == null)
                    {
                        strings = Enumerable.Empty<string>();
                    }

                    foreach (var entryImagePair in _dynamicImages)
                    {
                        // A point is selected if it contains any of the array's entries.
                        bool selected = strings.Where(t => entryImagePair.Key.Contains(t)).Any();
                        string imagePath = ValueDisplayDefinition.GetImagePath(entryImagePair.Key);
                        string state = selected ? "Selected" : "Unselected";
                        string constructed = BlockImageHelpers.ConstructImageVariantPath(imagePath, state);
                        if (Client.FileExistsCached(constructed))
                        {
                            entryImagePair.Value.Source = new BitmapImage(Client.GetUriForFileRead(constructed));
                        }
                        else if (selected)
                        {
                            // A selected point with no variant file shows the unknown icon, so a
                            // selected value never goes invisible. A missing Unselected variant
                            // just hides the image.
                            entryImagePair.Value.Source = X3ViewHelper.NameToImageSource("Value_Unknown");
                        }
                        else
                        {
                            entryImagePair.Value.Source = null;
                        }
                    }
                }
                else
                {
                    // A null path from a failed match falls through to the unknown icon in
                    // SetImage.
                    SetImage(GetImagePath(ValueDisplayDefinition));
                }
            }
        }

        private void SetImage(string imagePath)
        {
            // also there is hover mode
            if (MouseOver)
            {
                // Hover uses a separate file. If that file is missing, the unknown icon is shown
                // rather than the normal image.
                imagePath = BlockImageHelpers.ConstructMouseOverImagePath(imagePath);
            }

            // if the path doesn't exist, there is no file to load
            if (Client.FileExistsCached(imagePath))
            {
                _icon.Source = new BitmapImage(Client.GetUriForFileRead(imagePath));
            }
            else
            {
                _icon.Source = X3ViewHelper.NameToImageSource("Value_Unknown");
            }
        }

        private ValueDisplayDefinition ValueDisplayDefinition { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValueDisplayImage"/> class.
        /// </summary>
        /// <param name="definitionPath">The definition path.</param>
        /// <param name="isArray">if set to <c>true</c> [is array].</param>
        /// <param name="mefPerformanceCache">The MEF performance cache.</param>
        public ValueDisplayImage(string definitionPath, bool isArray, MEFPerformanceCache mefPerformanceCache)
        {
            // Must run before the parse below, which needs ValueDisplayDefinitionParser and
            // Client.
            InitializeFromMEFPerformanceCache(mefPerformanceCache);
            InitializeComponent();

            ValueDisplayDefinition = ValueDisplayDefinitionParser.ParseValueDisplayDefinition(definitionPath);

            // An array with no point entries is drawn like a single value through _icon.
            _isReallyArray = isArray && this.ValueDisplayDefinition.Entries.Where(t => t is ValueDisplayPoint).Any();
            if (_isReallyArray)
            {
                _dynamicImages = new Dictionary<ValueDisplayPoint, Image>();
                foreach (var entry in this.ValueDisplayDefinition.Entries)
                {
                    if (entry is ValueDisplayPoint)
                    {
                        Image i = new Image
                        {
                            HorizontalAlignment = HorizontalAlignment.Center,
                            VerticalAlignment = VerticalAlignment.Center,
                            Stretch = Stretch.None
                        };

                        LayoutRoot.Children.Add(i);
                        // Keyed by the point entry, so each point keeps one image.
                        _dynamicImages[(ValueDisplayPoint)entry] = i;
                    }
                }
            }
            
            // Dependency property callbacks fire only on change, so the first image must be drawn
            // explicitly.
            RefreshImage();
        }

        /// <summary>
        /// Sets the given Value binding of this block.
        /// </summary>
        /// <param name="b">The new binding.</param>
        public void SetValueBinding(Binding b)
        {
            // A null binding clears the local value, which returns Value to its default and
            // refreshes the image.
            if (b != null)
            {
                this.SetBinding(ValueProperty, b);
            }
            else
            {
                this.ClearValue(ValueProperty);
            }
        }

        /// <summary>
        /// Sets the given MultiValue binding of this block.
        /// </summary>
        /// <param name="b">The new binding.</param>
        public void SetMultiValueBinding(Binding b)
        {
            // Clearing the binding resets MultiValue; the refresh happens only if the definition
            // uses terminal names.
            if (b != null)
            {
                this.SetBinding(MultiValueProperty, b);
            }
            else
            {
                this.ClearValue(MultiValueProperty);
            }
        }
    }
}
