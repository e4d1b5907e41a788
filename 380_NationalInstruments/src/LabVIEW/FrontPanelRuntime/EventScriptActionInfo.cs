using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.LabVIEW.FrontPanelRuntime
{
    /// <summary>
    /// The event action information for the case where the action is taken by running a script.
    /// </summary>
    public class EventScriptActionInfo : INotifyPropertyChanged, IEquatable<EventScriptActionInfo>
    {
        #region Constructors

        /// <summary>
        /// Create an EventScriptActionInfo instance
        /// </summary>
        public EventScriptActionInfo()
        {
        }

        /// <summary>
        /// Copy an EventScriptActionInfo instance
        /// </summary>
        /// <param name="orig"></param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "orig", Justification = "TODO")]
        public EventScriptActionInfo(EventScriptActionInfo orig)
        {
            // The helpers and canvas are only stored here; nothing else in this class uses them.
            this.PanelEventHelpers = orig.PanelEventHelpers;
            this.TopLevelCanvas = orig.TopLevelCanvas;
            // The original's script is already escaped, so it is copied without passing through
            // XamlEscapeChars in the setter.
            this._script = orig._script;
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Determine equality with another EventScriptActionInfo instance
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(EventScriptActionInfo other)
        {
            if (null == other)
            {
                return false;
            }

            // Only the stored, escaped scripts are compared. The canvas and helpers play no part
            // in equality.
            if (this.Script != other.Script)
            {
                return false;
            }

            return true;
        }
        #endregion

        #region Properties

        /// <summary>
        ///  Eventhandlers.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
#pragma warning disable 67
        public event PropertyChangedEventHandler PropertyChanged;
#pragma warning restore 67

        /// <summary>
        /// Gets or sets the PanelEventHelpers field. This property stores information about the panel the script is in.
        /// </summary>
        public IPanelEventHelpers PanelEventHelpers { get; set; }

        /// <summary>
        /// Gets or sets the TopLevelCanvas.
        /// </summary>
        public Canvas TopLevelCanvas
        {
            set
            {
                if (value != this._topLevelCanvas)
                {
                    this._topLevelCanvas = value;
                }
            }

            get
            {
                return this._topLevelCanvas;
            }
        }

        /// <summary>
        /// Gets or sets the script to run.
        /// </summary>
        public string Script
        {
            get
            {
                return this._script;
            }

            set
            {
                // The script is stored and returned in escaped form, and the change check compares
                // the escaped forms.
                string escapedScript = FrontPanelRunTimeSupport.XamlEscapeChars(value);

                if (this._script != escapedScript)
                {
                    this._script = escapedScript;
                    this.NotifyPropertyChanged("Script");
                }
            }
        }
        #endregion

        #region Private helper methods

        /// <summary>
        /// Helper to notify that a property was changed.
        /// </summary>
        /// <param name="propname"></param>
        private void NotifyPropertyChanged(string propname)
        {
            if (null != this.PropertyChanged)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propname));
            }
        }
        #endregion

        #region Private attributes
        /// <summary>
        /// A field to save data on where the target Canvas of the immediate child of the canvas being displayed.
        /// </summary>
        private Canvas _topLevelCanvas;

        /// <summary>
        /// The script to run if the event occurs
        /// </summary>
        private string _script;
        #endregion
    }
}
