/*
 * Carries the result of the slide action dialog: an encoded action string, or Canceled set when
 * the dialog closes unfinished.
 */
using System;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    public class OnSlideChangeChangedEventArgs : EventArgs
    {
        public OnSlideChangeChangedEventArgs()
        {
        }

        public string Action
        {
            get;
            set;
        }

        public bool Canceled
        {
            get;
            set;
        }
    }

}
