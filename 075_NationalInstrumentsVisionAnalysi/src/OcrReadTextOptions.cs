/*
 * Wraps the read-time OCR settings of an OcrSession as properties. Each property first calls
 * ThrowIfDisposed on the session, then makes a native get or set call on the session's _session
 * handle and passes the status to Utilities.ThrowError. The valid-character list is the one
 * setting kept in managed code: a collection wrapper created once per instance over a list built
 * here.
 */
namespace NationalInstruments.Vision.Analysis
{
    public sealed class OcrReadTextOptions
    {
        /// <summary>
        /// Backing list created in the constructor and handed to the OcrValidCharactersCollection
        /// wrapper; this class never reads it again itself.
        /// </summary>
        private System.Collections.ObjectModel.Collection<OcrValidCharactersForPosition> _validCharsCollection;
        private OcrValidCharactersCollection _validChars;
        private OcrSession _session;

        /// <summary>
        /// The list has to exist before the wrapper is built, because the wrapper receives it as a
        /// constructor argument.
        /// </summary>
        internal OcrReadTextOptions(OcrSession session)
        {
            _session = session;
            _validCharsCollection = new System.Collections.ObjectModel.Collection<OcrValidCharactersForPosition>();
            _validChars = new OcrValidCharactersCollection(_session, _validCharsCollection);
        }

        /// <summary>
        /// The disposal check comes first, so no native call is made through a disposed session.
        /// The int result is cast to OcrReadResolution with no range check.
        /// </summary>
        public OcrReadResolution ReadResolution
        {
            get
            {
                _session.ThrowIfDisposed();
                int resolution;
                Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrGetReadResolution(_session._session, out resolution));
                return (OcrReadResolution) resolution;
            }
            set
            {
                _session.ThrowIfDisposed();
                Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrSetReadResolution(_session._session, (int) value));
            }
        }

        public int AspectRatio
        {
            get
            {
                _session.ThrowIfDisposed();
                int aspectRatio = 0;
                Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrGetAspectRatio(_session._session, out aspectRatio));
                return aspectRatio;
            }
            set
            {
                _session.ThrowIfDisposed();
                Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrSetAspectRatio(_session._session, value));
            }
        }

        /// <summary>
        /// Ints pass through unchanged in both directions, as in AspectRatio, so any value set is
        /// sent to niocrSetAcceptanceLevel as is.
        /// </summary>
        public int AcceptanceLevel
        {
            get
            {
                _session.ThrowIfDisposed();
                int acceptanceLevel = 0;
                Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrGetAcceptanceLevel(_session._session, out acceptanceLevel));
                return acceptanceLevel;
            }
            set
            {
                _session.ThrowIfDisposed();
                Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrSetAcceptanceLevel(_session._session, value));
            }
        }

        /// <summary>
        /// Same pattern as ReadResolution: the native int is cast to OcrReadStrategy, and the
        /// setter sends the enum's underlying int.
        /// </summary>
        public OcrReadStrategy ReadStrategy
        {
            get
            {
                _session.ThrowIfDisposed();
                int readStrategy;
                Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrGetReadStrategy(_session._session, out readStrategy));
                return (OcrReadStrategy) readStrategy;
            }
            set
            {
                _session.ThrowIfDisposed();
                Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrSetReadStrategy(_session._session, (int) value));
            }
        }

        public char SubstitutionCharacter
        {
            get
            {
                _session.ThrowIfDisposed();
                byte substitutionChar = 0;
                Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrGetSubstitutionCharacter(_session._session, out substitutionChar));
                return (char) substitutionChar;
            }
            set
            {
                _session.ThrowIfDisposed();
                Vision.Internal.Utilities.ThrowError(Internal.VisionDll.niocrSetSubstitutionCharacter(_session._session, (byte) value));
            }
        }

        /// <summary>
        /// Returns the same wrapper each time, without a disposal check or a native call.
        /// </summary>
        public OcrValidCharactersCollection ValidCharacters
        {
            get
            {
                return _validChars;
            }
        }

        /// <summary>
        /// Returns a string that represents the current OcrReadTextOptions.
        /// </summary>
        /// <returns>A string that represents the current OcrReadTextOptions.</returns>
        public override string ToString()
        {
            // Reads ReadStrategy, so this string also goes through the disposal check and a native
            // call.
            return "OcrReadTextOptions: " + "ReadStrategy=" + System.Convert.ToString(ReadStrategy);
        }
    }
}
