namespace NationalInstruments.ContextualHelp
{
    // Written new (no part declares it): an info tip with a title and a text of its own and no help id, which 318's
    // VisualDefinitionDocumentCommands (and later parts' commands) set on a visual through InfoTipFramework.

    /// <summary>An info tip that shows a given title and text.</summary>
    public class CustomInfoTipProvider : InfoTipProvider
    {
        private readonly string _text;

        /// <summary>Initializes a new instance of the <see cref="CustomInfoTipProvider"/> class.</summary>
        /// <param name="title">The title.</param>
        /// <param name="text">The text shown under the title.</param>
        public CustomInfoTipProvider(string title, string text)
            : base(title, null, InfoTipBehavior.AlwaysShow)
        {
            _text = text;
        }

        /// <summary>Initializes a new instance of the <see cref="CustomInfoTipProvider"/> class whose tip links to help.</summary>
        /// <param name="title">The title.</param>
        /// <param name="text">The text shown under the title.</param>
        /// <param name="helpLink">The help the tip links to (its help id), or null for none.</param>
        public CustomInfoTipProvider(string title, string text, string helpLink)
            : base(title, null, helpLink == null ? null : new System.Func<string>(() => helpLink), InfoTipBehavior.AlwaysShow)
        {
            _text = text;
        }

        /// <inheritdoc />
        public override string Description => _text;
    }
}
