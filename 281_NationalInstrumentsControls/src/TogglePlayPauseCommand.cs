using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Command that plays and pauses a <see cref="MediaViewer"/>.
    /// </summary>
    public class TogglePlayPauseCommand : AttachedCommand<MediaViewer>
    {
        /// <summary>
        /// Gets the value indicating whether this instance can execute the specified parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>A value indicating whether this instance can execute the specified parameter.</returns>
        public override bool CanExecute(object parameter)
        {
            // The command is enabled only when the opposite action is possible right now, such as
            // pausing while playing or playing while stopped.
            return (base.CanExecute(parameter)) 
                   && (AttachedObject.IsPlaying ? AttachedObject.CanPause : AttachedObject.CanPlay);
        }
        
        /// <summary>
        /// Occurs when the execute method of a command is invoked.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        public override void Execute(object parameter)
        {
            // With no attached viewer, the command does nothing.
            if (AttachedObject != null)
            {
                if (AttachedObject.IsPlaying)
                {
                    AttachedObject.Pause();
                }
                else
                {
                    AttachedObject.Play();
                }
            }
        }

        ///<summary>
        /// Called when the AttachedObject is changed.
        ///</summary>
        ///<param name="oldObject">The old object.</param>
        ///<param name="newObject">The new object.</param>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Command is owned by parent control.")]
        protected override void OnAttachedObjectChanged(MediaViewer oldObject, MediaViewer newObject)
        {
            if (oldObject != null)
            {
                // Detaches from the old viewer so that viewer's state changes stop refreshing this
                // command.
                oldObject.CurrentStateInvalidated -= OnMediaPlayerStateChanged;
            }
            if (newObject != null)
            {
                // State changes on the viewer change which action is possible, so CanExecute must
                // be re-queried on each one.
                newObject.CurrentStateInvalidated += OnMediaPlayerStateChanged;
            }
            base.OnAttachedObjectChanged(oldObject, newObject);
        }

        private void OnMediaPlayerStateChanged(object sender, RoutedEventArgs e)
        {
            OnCanExecuteChanged();
        }
    }
}
