using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// Representation of a binding path between an element and its compiled target. Implicitly convertible to and
    /// from a string -- basically passes through the compiled part.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "This struct does not need to override equality operators.")]
    public struct BindingPath
    {
        /// <summary>
        /// The logical path is the edit-time path, and the compiled path is the run-time path.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "runTime", Justification = "TODO")]
        public BindingPath(string editTimePath, string runTimePath)
            : this()
        {
            LogicalPath = editTimePath;
            CompiledPath = runTimePath;
        }

        /// <summary>
        /// Initializes a new instance of <see cref="BindingPath"/> with a given logical path. The compiled path
        /// will be the same as the logical path.
        /// </summary>
        /// <param name="editTimePath">Path string to use for the logical path</param>
        public BindingPath(string editTimePath)
            : this()
        {
            LogicalPath = editTimePath;
            CompiledPath = editTimePath;
        }

        /// <summary>
        /// Gets or sets the logical path.
        /// </summary>
        public string LogicalPath { get; set; }

        /// <summary>
        /// Gets or sets the compiled path.
        /// </summary>
        public string CompiledPath { get; set; }

        /// <inheritdoc/>
        public override string ToString()
        {
            // The compiled path is shown only when it is set and differs from the logical path,
            // giving "{logical compiled}". Otherwise the result is "{logical}".
            if (!string.IsNullOrEmpty(CompiledPath) && CompiledPath != LogicalPath)
            {
                return string.Format(CultureInfo.CurrentCulture, "{{{0} {1}}}", LogicalPath, CompiledPath);
            }
            return string.Format(CultureInfo.CurrentCulture, "{{{0}}}", LogicalPath);
        }
    }
}
