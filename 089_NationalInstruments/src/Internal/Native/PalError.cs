/*
 * Looks up error message text for native status codes in an XML error table embedded as an
 * assembly resource, loaded once into a static document. ErrorCheck and GetErrorMessage both call
 * Initialize first, so the first lookup triggers the load and later calls reuse the cached
 * document. Negative statuses become exceptions carrying the looked-up text.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;

namespace NationalInstruments.Internal.Native
{
    internal class PalError
    {
        private static XmlDocument _xmlDocument;

        private PalError()
        {
        }

        public static void Initialize()
        {
            if (_xmlDocument == null)
            {
                XmlDocument xmlDocument = new XmlDocument();
                // With no resolver, loading does not fetch external DTDs or entities referenced by
                // the resource.
                xmlDocument.XmlResolver = null;

                FileLoadException fileLoadException = null;
                FileNotFoundException fileNotFoundException = null;
                XmlException xmlException = null;
                Stream fileStream = null;
                try
                {
                    fileStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("NIPlatformServices-en-us-errors.txt");
                    xmlDocument.Load(fileStream);
                    // The cache is set only after Load succeeds, so a failed load leaves it null
                    // and the next Initialize tries again.
                    _xmlDocument = xmlDocument;
                }
                catch (FileLoadException e)
                {
                    fileLoadException = e;
                    // The new exception keeps the caught exception's message and inner exception,
                    // but not the caught exception itself.
                    throw new InvalidOperationException(fileLoadException.Message, fileLoadException.InnerException);
                }
                catch (FileNotFoundException e)
                {
                    fileNotFoundException = e;
                    throw new InvalidOperationException(fileNotFoundException.Message, fileNotFoundException.InnerException);
                }
                catch (XmlException e)
                {
                    xmlException = e;
                    throw new InvalidOperationException(xmlException.Message, xmlException.InnerException);
                }
                finally
                {
                    // The stream is disposed on success and failure alike; the document has
                    // already read it.
                    if (fileStream != null)
                    {
                        fileStream.Dispose();
                    }
                }
            }
        }

        public static void ErrorCheck(ref Int32 status)
        {
            // Zero and positive statuses return without throwing.
            if (status < 0)
            {
                Initialize();
                string errorMessageString = GetErrorMessage(status);

                // Only -50175 becomes an OverflowException; every other negative code becomes an
                // InvalidOperationException.
                if (status == -50175)
                {
                    throw new OverflowException(errorMessageString);
                }
                else
                {
                    throw new InvalidOperationException(errorMessageString);
                }
            }
        }

        public static string GetErrorMessage(Int32 errorCode)
        {
            Initialize();
            // Stays empty when no entry matches, so the thrown exception's message can be empty.
            String errorMessageString = String.Empty;
            if (_xmlDocument != null)
            {
                // For -50175, the query is //nierror[@code='-50175'], which matches the first such
                // element anywhere in the document.
                string node = String.Concat("//nierror[@code='",
                                             errorCode.ToString(CultureInfo.InvariantCulture),
                                             "']");

                XmlNode errorMessageNode = _xmlDocument.SelectSingleNode(node);
                if (errorMessageNode != null)
                {
                    errorMessageString = errorMessageNode.InnerText;
                }
            }
            return errorMessageString;
        }
    }
}
