using NationalInstruments.Core;
using System.Threading.Tasks;

namespace NationalInstruments.ContextualHelp
{
    #region ShowMessageBoxActivity class
    /// <summary>
    /// Schedules showing a message box on the UI thread
    /// </summary>
    internal sealed class ShowMessageBoxActivity : ScheduledActivity
    {
        #region Private Members
        private string _text;

        private string _title;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="title"></param>
        public ShowMessageBoxActivity(string text, string title)
            : base(
                ActivityResourceAffinities.UIThread,
                AsyncTaskPriorityToken.WorkerNormal,
                "Showing Message Box")
        {
            // Text and title are stored as given and passed unchanged to the message box when the
            // activity runs.
            _text = text;
            _title = title;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Always returns true.
        /// </summary>
        /// <returns></returns>
        public override bool IsValid()
        {
            // The activity is never discarded as stale, so a scheduled message box is always
            // shown.
            return true;
        }
        #endregion

        #region Protected Members
        /// <summary>
        /// Show the message box on Ui thread
        /// </summary>
        /// <returns></returns>
        protected override Task<bool> OnDoWorkAsync()
        {
            // Runs under the Ui affinity set in the constructor, so the box is shown on the UI
            // thread and this call returns once it is dismissed.
            NIMessageBox.Show(_text, _title);
            // Reports success whatever the user chose in the box.
            return AsyncHelpers.TrueCompletedTask;
        }
        #endregion
    }
    #endregion
}
