using System.Collections.Generic;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.Restricted.TextCode.Common.Internal;
using System.Linq;

namespace NationalInstruments.TextCode.Text
{
    /// <summary>
    /// Base class for managing probes on TextCodeNodes.
    /// </summary>
    public abstract class TextCodeProbeManager
    {
        #region Create probe

        /// <summary>
        /// Creates a new TextCode probe for the given expression.
        /// </summary>
        /// <param name="content">The content to create the probe for.</param>
        /// <param name="expression">The expression the probe is tracking.</param>
        /// <returns>The created probe.</returns>
        public abstract TextCodeProbe CreateProbe(Content content, string expression);

        /// <summary>
        /// Determines whether two expressions are equal.
        /// </summary>
        /// <param name="expression1">First expression.</param>
        /// <param name="expression2">Second expression.</param>
        /// <returns>True, if expressions are equal.</returns>
        public abstract bool ExpressionsAreEqual(string expression1, string expression2);
        #endregion

        #region Get probes

        /// <summary>
        /// Gets all the probes with the given expression on the given content.
        /// </summary>
        /// <param name="content">The content to get probes from.</param>
        /// <param name="expression">The expression of the probes that will be returned.</param>
        /// <returns>An enumeration containing the probes for the matching expression, if any exist.</returns>
        public IEnumerable<TextCodeProbe> GetProbesForExpression(Content content, string expression)
        {
            if (content == null)
            {
                return Enumerable.Empty<TextCodeProbe>();
            }
            // Matching uses the language-defined ExpressionsAreEqual rather than string equality.
            // The requested expression is passed first and the probe's expression second.
            return GetProbes(content).Where(probe => ExpressionsAreEqual(expression, probe.Expression)).ToSafeEnumerable();
        }

        /// <summary>
        /// Gets all the probes in the named content.
        /// </summary>
        /// <param name="content">The content to get probes from.</param>
        /// <returns>An enumeration containing the probes, if any exist.</returns>
        public IEnumerable<TextCodeProbe> GetProbes(Content content)
        {
            // Content must not be null here; GetProbesForExpression checks for null before
            // calling.
            return content.GetProbes<TextCodeProbe>();
        }
        #endregion

        #region Set / Clear probes

        /// <summary>
        /// Sets a probe on the given content with the given expression.
        /// </summary>
        /// <param name="content">The content to add the probe to.</param>
        /// <param name="expression">The expression of the probe Name to add.</param>
        public void SetProbe(string expression, Content content)
        {
            // Null content, or an expression that is null, empty or whitespace, is ignored.
            if (content == null || string.IsNullOrWhiteSpace(expression))
            {
                return;
            }

            // At most one probe is kept per equal expression on a content. A second SetProbe with
            // an equal expression adds nothing.
            if (!GetProbesForExpression(content, expression).Any())
            {
                // An implementation may return null from CreateProbe, and then nothing is added.
                var probe = CreateProbe(content, expression);
                if (probe != null)
                {
                    content.AddProbe(probe);
                }
            }
        }

        /// <summary>
        /// Deletes a probe.
        /// </summary>
        /// <param name="probe">Deletes the given probe.</param>
        public void ClearProbe(Probe probe)
        {
            // The deletion runs inside a user transaction named "Delete Probe".
            probe.TransactionManager.Transact("Delete Probe", TransactionPurpose.User, () =>
            {
                probe.Delete();
            });
        }

        #endregion

        #region Gets the manager for the given content

        /// <summary>
        /// Determines whether the given content can be debugged.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <returns>True if the content can be debugged; otherwise false.</returns>
        private static bool CanDebug(Content content)
        {
            // Every TextCodeNode can be debugged. A TextCodeDefinition can be debugged only when
            // IsDebuggableDocument is true, and any other content cannot.
            if (content is TextCodeNode)
            {
                return true;
            }
            var def = content as TextCodeDefinition;
            return def != null && def.IsDebuggableDocument;
        }

        /// <summary>
        /// Gets the Probe Manager for the given content.
        /// </summary>
        /// <param name="content">The content for which to retrieve the Probe Manager.</param>
        /// <returns>Probe Manager for the the given content.</returns>
        public static TextCodeProbeManager GetManager(Content content)
        {
            // Content that cannot be debugged never gets a probe manager, whatever exports exist.
            if(!CanDebug(content))
            {
                return null;
            }
            TextCodeProbeManager manager = null;
            var languageProvider = content as ITextCodeLanguageProvider;
            if (languageProvider != null && languageProvider.Host != null)
            {
                // The export is chosen by comparing its metadata LanguageIdentifier with the
                // content's identifier, and the first match wins. With no match, or no host, the
                // result is null.
                var instance = languageProvider.Host.GetExports<TextCodeProbeManager, INamedLanguageService>()
                    .FirstOrDefault(m => {
                        return m.Metadata.LanguageIdentifier == languageProvider.LanguageIdentifier;
                    });
                manager = instance == null ? null : instance.Value;
            }
            return manager;
        }

        #endregion
    }
}
