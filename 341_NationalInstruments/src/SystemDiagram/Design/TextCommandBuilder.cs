using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Builds commands related to text editing of system models.
    /// </summary>
    public sealed class TextCommandBuilder : ValueCommandBuilder<string, TextCommandBuilder>
    {
        /// <inheritdoc/>
        protected override string UIType => "textBox";

        /// <inheritdoc/>
        protected override Type ExpectedCommandParameterType => typeof(TextCommandParameter);

        #region WithText functions
        /// <summary>
        /// Changes the <see cref="ICommandInfo.GetValue"/> function used by the current command to 
        /// return the specified <paramref name="text"/> as the <see cref="string"/> representation of the command value.
        /// </summary>
        /// <param name="text">The text to apply to the generated text command.</param>
        /// <returns>This instance of the <see cref="TextCommandBuilder"/>.</returns>
        public TextCommandBuilder WithText(string text)
        {
            // The value is fixed when this is called, and the true flag reports it as always
            // found, whatever the command's content holds.
            return WithCustomGetValue(_ => (true, text));
        }
        #endregion

        #region WithContentValueValidator functions
        /// <summary>
        /// Changes the <see cref="ICommandInfo.ContentValueValidator"/> function used by the current command to 
        /// treat null or empty strings as not found.
        /// </summary>
        /// <returns>This instance of the <see cref="TextCommandBuilder"/>.</returns>
        public TextCommandBuilder WithNullOrEmptyStringAsNotFound()
        {
            // Both null and empty text count as not found, so a blank label is treated like a
            // missing value.
            return WithContentValueValidator(v => !string.IsNullOrEmpty(v));
        }
        #endregion

        #region WithFontWeight functions
        /// <summary>
        /// Changes the <see cref="ICommandInfo.ParameterUpdateAction"/> function used by the current command to 
        /// apply the specified <paramref name="fontWeight"/> to the text command parameter.
        /// </summary>
        /// <param name="fontWeight">The font weight to apply to the command.</param>
        /// <returns>This instance of the <see cref="TextCommandBuilder"/>.</returns>
        public TextCommandBuilder WithFontWeight(System.Windows.FontWeight fontWeight)
        {
            // The first argument goes unused; only the parameter is changed.
            return WithParameterUpdateAction((_, p) =>
            {
                // Any other parameter type is left as it is and raises no error.
                if (p is TextCommandParameter parameter)
                {
                    parameter.FontWeight = fontWeight;
                }
            });
        }
        #endregion

        /// <inheritdoc/>
        protected override TextCommandBuilder AsDerived() => this;
    }
}
