using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.TextCode.Text
{
    /// <summary>
    /// Represents the Probe Manager.
    /// </summary>
    public abstract class TextCodeProbeManager
    {
        /// <summary>
        /// Creates a <see cref="TextCodeProbe"/>.
        /// </summary>
        /// <param name="content">Content to which the probe should be applied.</param>
        /// <param name="expression">The expression for the probe.</param>
        public abstract TextCodeProbe CreateProbe(Content content, string expression);

        /// <summary>
        /// Gets the probes for the given expression.
        /// </summary>
        /// <param name="content">Content to which the probe should be applied.</param>
        /// <param name="expression">The expression for the probe.</param>
        /// <returns>The probes whose expression equals the given expression.</returns>
        public IEnumerable<TextCodeProbe> GetProbesForExpression(Content content, string expression)
        {
            // Null content yields an empty sequence, which lets SetProbe's duplicate check run
            // without a null test of its own.
            if (content == null)
            {
                return Enumerable.Empty<TextCodeProbe>();
            }

            // Equality is decided by each language's ExpressionsAreEqual override. Differences
            // such as case or whitespace count only if that override says so.
            return GetProbes(content)
                .Where(probe => ExpressionsAreEqual(@expression, probe.Expression))
                .ToSafeEnumerable();
        }

        /// <summary>
        /// Determines whether the two given expressions are equal.
        /// </summary>
        /// <param name="expression1">The first expression</param>
        /// <param name="expression2">The second expression</param>
        /// <returns>True if the expressions are equal, false otherwise</returns>
        public abstract bool ExpressionsAreEqual(string expression1, string expression2);

        /// <summary>
        /// Gets the probes for an object.
        /// </summary>
        /// <param name="content">Content object representing the text displayed in the editor.</param>
        /// <returns>The probes of the object.</returns>
        public IEnumerable<TextCodeProbe> GetProbes(Content content)
        {
            // Content must be non-null. GetProbesForExpression guards this path.
            return content.GetProbes<TextCodeProbe>();
        }

        /// <summary>
        ///  Sets the probe on the object
        /// </summary>
        /// <param name="expression">The expression for the probe.</param>
        /// <param name="content">Content object representing the text displayed in the editor.</param>
        public void SetProbe(string expression, Content content)
        {
            // Null content, or a null, empty or whitespace-only expression, is ignored without
            // error.
            if (content == null || string.IsNullOrWhiteSpace(@expression))
            {
                return;
            }

            // Only add the probe if it doesn't already exist 
            if (!GetProbesForExpression(content, expression).Any())
            {
                // Check-then-add: a probe is created only when none with an equal expression
                // exists, so repeated calls add one probe. A null from CreateProbe adds nothing.
                TextCodeProbe newProbe = CreateProbe(content, expression);

                if (newProbe != null)
                {
                    content.AddProbe(newProbe);
                }
            }
        }

        /// <summary>
        ///  Clears the probe on the object.
        /// </summary>
        /// <param name="probe">The probe to clear.</param>
        public void ClearProbe(Probe probe)
        {
            // Runs as one named transaction on the probe's transaction manager.
            probe.TransactionManager.Transact("Delete Probe", () => probe.Delete());
        }

        /// <summary> Verifies that the specified <paramref name="content"/> can be debugged.  </summary>
        /// <param name="content">The content object to verify</param> 
        /// <returns>True if the object can be debugged, false if otherwise. </returns>
        private static bool CanDebug(Content content)
        {
            // Any TextCodeNode is debuggable, and a TextCodeDefinition only when
            // IsDebuggableDocument is true. Other content, including null, is not.
            var node = content as TextCodeNode;
            if (node != null)
            {
                return true;
            }

            var def = content as TextCodeDefinition;
            return (def != null && def.IsDebuggableDocument);
        }

        /// <summary>
        /// Gets the probe manager specific to the given object.
        /// </summary>
        /// <param name="content">Content object representing the text displayed in the editor.</param>
        /// <returns>The <see cref="TextCodeProbeManager" /> specific for the object</returns>
        public static TextCodeProbeManager GetManager(Content content)
        {
            TextCodeProbeManager manager = null;

            // Check if the content is one of those displayed by an editor for debugging
            if(!CanDebug(content))
            {
                return null;
            }

            var languageProvider = content as ITextCodeLanguageProvider;
            if (languageProvider != null && languageProvider.Host != null)
            {
                // Get this object's debugger engine
                Lazy<TextCodeProbeManager,INamedLanguageService> lazy = languageProvider.Host
                    .GetExports<TextCodeProbeManager, INamedLanguageService>()
                    .FirstOrDefault(m => m.Metadata.LanguageIdentifier == languageProvider.LanguageIdentifier);
                manager = lazy == null ? null : lazy.Value;
            }

            return manager;
        }
    }
}
