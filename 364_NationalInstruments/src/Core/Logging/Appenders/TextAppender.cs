using System;

namespace NationalInstruments.Core.Logging.Appenders
{
    /// <summary>
    /// Provides a special base type for appenders intended to output text, allowing easier ways
    /// to customizing the formatting of text.
    /// </summary>
    public abstract class TextAppender : IAppender
    {
        /// <summary>
        /// Never null after construction: the constructor sets a default and the setter rejects
        /// null, so subclasses call it without checking.
        /// </summary>
        private Func<LoggingEventArgs, string> _formatterBacking;

        /// <summary>
        /// Provides basic initialization for a log appender by setting up the default formatter.
        /// </summary>
        protected TextAppender()
        {
            // The default renders each event with LoggingEventArgs.ToString, the timestamped line
            // form.
            Formatter = e => e.ToString();
        }

        /// <summary>
        /// Gets or sets the text formatter that appenders of this type use.
        /// </summary>
        public Func<LoggingEventArgs, string> Formatter
        {
            get
            {
                return _formatterBacking;
            }

            set
            {
                Verifier.VerifyArgumentIsNotNull(value, "value");
                _formatterBacking = value;
            }
        }

        /// <summary>
        /// Handles an event for when a line of text was appended and formats it to something
        /// suitable for the log. Subtypes are expected to override this method.
        /// </summary>
        /// <param name="sender">The object that is attempting to append the line.</param>
        /// <param name="e">Contains arguments used to describe the logging event.</param>
        public abstract void LineAppended(object sender, LineAppendedEventArgs e);
    }
}
