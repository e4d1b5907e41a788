namespace NationalInstruments.Restricted.Comparison.CompareEngine.ThirdParty
{
    /// <summary>
    /// An individual piece of output from a diff operation.
    /// </summary>
    public class Diff
    {
        /// <summary>
        /// Get or set the operation that this diff represents.
        /// </summary>
        public Operation Operation { get; set; }

        /// <summary>
        /// Get or set the text that this diff represents.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Construct a new Diff with the given operation and text.
        /// </summary>
        /// <param name="operation">The operation of the diff.</param>
        /// <param name="text">The text of the diff output.</param>
        public Diff(Operation operation, string text)
        {
            Operation = operation;
            Text = text;
        }

        /// <summary>
        /// Return a readable represenation of the diff.
        /// </summary>
        /// <returns>The diff in a human-readable form</returns>
        public override string ToString()
        {
            // Newlines are shown as ¶ so the output stays on one line, and the stored Text is
            // unchanged. Example: Text "a\nb" prints as Diff(<operation>,"a¶b").
            var textCleaned = Text.Replace('\n', '¶');
            return "Diff(" + Operation + ",\"" + textCleaned + "\")";
        }

        /// <summary>
        /// Determines if two objects are equal. They are considered equal if they are both diffs and have the same operation and text.
        /// </summary>
        /// <param name="obj">The object to compare to.</param>
        /// <returns>True if the objects are equal, false otherwise.</returns>
        public override bool Equals(object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }

            // If parameter cannot be cast to Diff return false.
            if (!(obj is Diff other))
            {
                return false;
            }

            // Return true if the field match:
            return (other.Operation == Operation) && (other.Text == Text);
        }

        /// <summary>
        /// Determines if a diff and obj are equal.They are considered equal if they have the same operation and text.
        /// </summary>
        public bool Equals(Diff otherDiff)
        {
            // Return true if the field match:
            return otherDiff != null && ((otherDiff.Operation == Operation) && (otherDiff.Text == Text));
        }

        /// <summary>
        /// Hashing function.
        /// </summary>
        /// <returns>The hashed diff</returns>
        public override int GetHashCode()
        {
            // Diffs that are Equal have the same Text and Operation, so they always get equal
            // hashes, as Equals requires.
            return Text.GetHashCode() ^ Operation.GetHashCode();
        }
    }
}
