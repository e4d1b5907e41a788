/*
 * A modal dialog that edits one EventInfo through the embedded _eventInfoProps editor, plus a
 * converter that maps a bool to Visibility. The constructor loads the event into the editor and,
 * when a referenced element is given, supplies that element's front panel canvas and property
 * names. OK validates according to the action type: on failure it shows an error and keeps the
 * dialog open, otherwise it sets DialogOK and closes. Cancel clears DialogOK, and the caller's
 * close callback reads DialogOK and GetNewEventInfo.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using NationalInstruments.Core;
using NationalInstruments.Core.Platform;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.LabVIEW.FrontPanelRuntime;
using EventInfo = NationalInstruments.LabVIEW.FrontPanelRuntime.EventInfo;

namespace NationalInstruments.LabVIEW.VI.Design
{
    /// <summary>
    /// Dialog for event info
    /// </summary>
    public partial class EventPropertyDialog : BaseWindow
    {
        /// <summary>
        /// Element used to find the front panel canvas and property names; when it is null, that
        /// setup and the constant-value conversion check are both skipped.
        /// </summary>
        private FrameworkElement _referencedElement = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="eventInfo">The EventInfo on which this dialog is operating</param>
        /// <param name="referencedElement">the instance of the front panel canvas. This is required for property grabbing</param>
        public EventPropertyDialog(EventInfo eventInfo, FrameworkElement referencedElement)
        {
            InitializeComponent();
            // The event is loaded first because TopLevelCanvas is then set on the editor's
            // EventInfo object.
            this._eventInfoProps.UpdateEventInfo(eventInfo);
            _referencedElement = referencedElement;

            if (_referencedElement != null)
            {
                PanelEventHelpers helpers = new PanelEventHelpers();
                this._eventInfoProps.EventInfo.TopLevelCanvas = helpers.FindFrontPanelCanvas(_referencedElement);
                List<string> nameList = helpers.PopulatePropertyNameList(_referencedElement, null, false);

                _eventInfoProps.UpdatePropertyNameList(nameList);
            }
        }

        /// <summary>
        /// Property that determines whether the dialog was closed with OK or Cancel
        /// </summary>
        public bool DialogOK { get; set; }

        /// <summary>
        /// Real button clicks use the standard message box mode; HandleOK takes the mode as a
        /// parameter.
        /// </summary>
        private void OnOK(object sender, RoutedEventArgs e)
        {
            HandleOK(Core.NIMessageBoxModes.Standard);
        }

        internal void HandleOK(Core.NIMessageBoxModes messageBoxMode)
        {
            // The mode is set on NIMessageBox before any error message can be shown.
            NIMessageBox.Mode = messageBoxMode;
            EventInfo ev = GetNewEventInfo();
            // RunAnimation requires an animation name, which means EventAnimationActionInfo must
            // not be null here.
            if ((ev.EventActionType == EventInfoActionType.RunAnimation) && String.IsNullOrEmpty(ev.EventAnimationActionInfo.AnimationName))
            {
                NIMessageBox.Show((string)Resources["AnimationNameError"], (string)Resources["ErrorBoxTitle"], MessageBoxButton.OK);
                return;
            }
            else if (ev.EventActionType == EventInfoActionType.SetPropertyValue)
            {
                // The value is checked before the name, so when both are empty only the value
                // error is shown.
                if (String.IsNullOrEmpty(ev.EventSetPropertyActionInfo.PropertyValue))
                {
                    NIMessageBox.Show((string)Resources["PropertyValueError"], (string)Resources["ErrorBoxTitle"], MessageBoxButton.OK);
                    return;
                }
                else if (String.IsNullOrEmpty(ev.EventSetPropertyActionInfo.PropertyName))
                {
                    NIMessageBox.Show((string)Resources["PropertyNameError"], (string)Resources["ErrorBoxTitle"], MessageBoxButton.OK);
                    return;
                }
                else if (ev.EventSetPropertyActionInfo.IsConstant && this._referencedElement != null)
                {
                    FrameworkElement visual = null;
                    var topLevelCanvasNode = (XamlElement)DesignerNodeHelpers.GetModelForVisual(this._referencedElement);

                    // When the target control is the referenced element itself, that visual is
                    // used directly.
                    if (ev.EventSetPropertyActionInfo.ControlName == topLevelCanvasNode.Name.ToString())
                    {
                        visual = this._referencedElement;
                    }
                    else
                    {
                        PanelEventHelpers helpers = new PanelEventHelpers();
                        var includingPanel = helpers.FindFrontPanelCanvas(_referencedElement);
                        var canvasNode = (XamlElement)DesignerNodeHelpers.GetModelForVisual(includingPanel);
                        // Otherwise the first descendant of the enclosing front panel canvas whose
                        // XamlName equals ControlName is chosen, searched depth first; the canvas
                        // itself wins if its own name matches.
                        var childModel = canvasNode.GetDescendantsDepthFirst(null).OfType<FrameworkElementModel>().FirstOrDefault(x => x.XamlName == ev.EventSetPropertyActionInfo.ControlName);
                        if (string.CompareOrdinal(ev.EventSetPropertyActionInfo.ControlName, canvasNode.Name.ToString()) == 0)
                        {
                            childModel = (FrameworkElementModel)canvasNode;
                        }

                        if (childModel != null)
                        {
                            // The visual is obtained from the active designer and then unwrapped
                            // from its proxy to the real element.
                            var designer = DesignerEditControl.GetActiveDesigner(childModel.Host);
                            visual = designer.TryGetVisualForModel(childModel);
                            visual = childModel.ProxiedObjectFromReference(visual) as FrameworkElement;
                        }
                    }

                    // If no visual is found, the conversion check is skipped and the dialog
                    // accepts the value.
                    if (visual != null)
                    {
                        // Rejects a constant whose text cannot be converted for the named property
                        // on that visual.
                        if (!ev.PanelEventHelpers.CanConvertString(visual, ev.EventSetPropertyActionInfo.PropertyName, ev.EventSetPropertyActionInfo.PropertyValue))
                        {
                            NIMessageBox.Show((string)Resources["PropertyValueConversionError"], (string)Resources["ErrorBoxTitle"], MessageBoxButton.OK);
                            return;
                        }
                    }
                }
            }
            else if (ev.EventActionType != EventInfoActionType.RunAnimation)
            {
                // Every other action type is treated as a script and checked. NoError closes the
                // dialog and ScriptError shows the message; any other result leaves the dialog
                // open without a message.
                String errorMessage = "";
                ScriptErrors errors = FrontPanelRunTimeSupport.CheckScript(ev.EventScriptActionInfo, out errorMessage);
                switch (errors)
                {
                    case ScriptErrors.ScriptError:
                        NIMessageBox.Show(errorMessage, (string)Resources["ScriptErrorBoxTitle"], MessageBoxButton.OK);
                        break;
                    case ScriptErrors.NoError:
                        DialogOK = true;
                        Close();
                        break;
                }

                // Returning here keeps the shared close below from running for the script branch.
                return;
            }

            // Reached by RunAnimation with a name, or by SetPropertyValue after all its checks
            // pass.
            DialogOK = true;
            Close();
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            DialogOK = false;
            Close();
        }

        /// <summary>
        ///  Gets the event info that is data bound to all editors.
        /// </summary>
        /// <returns></returns>
        public EventInfo GetNewEventInfo()
        {
            // Returns the editor's own EventInfo instance, reflecting the editor's state at the
            // time of the call.
            EventInfo info = _eventInfoProps.EventInfo;
            return info;
        }
    }

    /// <summary>
    /// Maps true to Collapsed and false to Visible; ConvertBack maps Collapsed to true and any
    /// other value to false.
    /// </summary>
    public class EventToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a bool, or the unboxing cast throws.
            bool isHidden = (bool)value;
            if (isHidden)
                return Visibility.Collapsed;
            return Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Visibility visibility = (Visibility)value;
            if (visibility == Visibility.Collapsed)
                return true;
            return false;
        }
    }
}
