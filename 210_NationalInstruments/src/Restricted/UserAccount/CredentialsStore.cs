using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using NationalInstruments.UserAccount;

namespace NationalInstruments.Restricted.UserAccount
{
    /// <summary>
    /// Represents the credentials store type, it is mapped to an XML file on disk and multiple products can share one file.
    /// </summary>
    /// <example>
    /// This example shows how to persist a user name by using a credentials store.
    /// <code language="C#">
    /// public class UserCredentials : ICredentials
    /// {
    /// string _userName;
    ///
    /// [PersistentCredentialAttribute(CredentialVisibility.Visible, CredentialCategory.Public)]
    /// public string UserName
    /// {
    /// get { return _userName; }
    /// set { _userName = value; }
    /// }
    /// }
    /// </code>
    /// </example>
    [XmlRoot(ElementName = "Root")]
    public class CredentialsStore : IXmlSerializable
    {
        /// <summary>
        /// Load a credentials store from a configuration file.
        /// </summary>
        /// <param name="fromFilePath">The configuration file to load from.</param>
        /// <returns>The CredentialsStore instance.</returns>
        public static CredentialsStore Load(string fromFilePath)
        {
            // A missing file is treated as an empty store, so callers that add and save will
            // create it.
            if (!File.Exists(fromFilePath))
            {
                return new CredentialsStore();
            }
            // A file that cannot be opened or parsed is logged and replaced by an empty store; a
            // later Save then overwrites the unreadable file with only the newly added section.
            try
            {
                var serializer = new XmlSerializer(typeof(CredentialsStore));
                // FileShare.ReadWrite lets the read succeed while another process holds the file
                // open for writing.
                using (var reader = File.Open(fromFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    var storage = (CredentialsStore)serializer.Deserialize(reader);
                    // The stream is closed here on success; the using block also closes it if
                    // deserialization throws.
                    reader.Close();

                    return storage;
                }
            }
            catch (IOException ex)
            {
                Logger.LogException("Couldn't load credential store from the configuration file.", ex);
                return new CredentialsStore();
            }
            catch (InvalidOperationException ex)
            {
                Logger.LogException("Couldn't load credential store from the configuration file.", ex);
                return new CredentialsStore();
            }
        }

        /// <summary>
        /// Load an client's credentials from a configuration file.
        /// </summary>
        /// <param name="credentialsFilePath">The configuration file to load from.</param>
        /// <param name="clientName">The client whose credentials will be loaded.</param>
        /// <param name="credentials">The ICredentials instance to load the credentials from the configuration file.</param>
        public static void LoadCredential(string credentialsFilePath, string clientName, ICredentials credentials)
        {
            // Nothing is read when the file is missing or there is no target object, so the
            // credentials keep their current values.
            if (!File.Exists(credentialsFilePath) || credentials == null)
            {
                return;
            }

            // Ensure all the user account processes are locked to avoid multiple process access error.
            CredentialsStore store = null;
            // The shared mutex covers only the file read; decrypting and copying values into the
            // credentials happens after release, on the in-memory copy.
            Lock();
            try
            {
                store = Load(credentialsFilePath);
            }
            finally
            {
                Unlock();
            }

            // A client with no section in the file leaves the credentials untouched.
            store.Get(clientName, credentials);
        }

        /// <summary>
        /// Serialize a client's credentials into a configuration file.
        /// </summary>
        /// <param name="credentialsFilePath">The configuration file path to load from.</param>
        /// <param name="clientName">The client whose credentials will be loaded.</param>
        /// <param name="credentials">The ICredentials instance of the client.</param>
        public static void Serialization(string credentialsFilePath, string clientName, ICredentials credentials)
        {
            if (credentials == null)
            {
                return;
            }

            // Load, modify and Save run under one cross-process lock so two products cannot
            // interleave and lose each other's sections.
            Lock();
            try
            {
                var store = Load(credentialsFilePath);
                store.Add(clientName, credentials);
                store.Save(credentialsFilePath);
            }
            finally
            {
                Unlock();
            }
        }

        /// <summary>
        /// Clear the persistent data of a client associated with the credentials.
        /// </summary>
        /// <param name="credentialsFilePath">The configuration file path to load from.</param>
        /// <param name="clientName">The client whose credentials will be loaded.</param>
        /// <param name="credentials">The ICredentials instance to clear.</param>
        public static void Clear(string credentialsFilePath, string clientName, ICredentials credentials)
        {
            if (credentials == null)
            {
                return;
            }

            // Same load-modify-save sequence as Serialization, held under the lock for the same
            // reason.
            Lock();
            try
            {
                var store = Load(credentialsFilePath);
                store.Clear(clientName, credentials);
                store.Save(credentialsFilePath);
            }
            finally
            {
                Unlock();
            }
        }

        /// <summary>
        /// Get the Xml schema.
        /// </summary>
        /// <returns>XmlSchema</returns>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Read from XmlReader.
        /// </summary>
        /// <param name="reader">An XmlReader instance.</param>
        public void ReadXml(XmlReader reader)
        {
            if (reader.IsEmptyElement)
            {
                return;
            }

            // Step past the Root start tag onto the first Client element; each Deserialize call
            // consumes one whole Client element.
            reader.Read();
            // Replaces whatever the constructor created, so the result holds only what the file
            // contains.
            _clientSections = new List<SectionObject>();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                var xmlSerializer = new XmlSerializer(typeof(SectionObject));
                var obj = (SectionObject)xmlSerializer.Deserialize(reader);
                _clientSections.Add(obj);
            }

            // Consume the Root end tag so the outer serializer finds the reader where it expects.
            reader.ReadEndElement();
        }

        /// <summary>
        /// Write the data to the XmlWriter.
        /// </summary>
        /// <param name="writer">An XmlWriter instance.</param>
        public void WriteXml(XmlWriter writer)
        {
            // An empty store writes only an empty Root element, which ReadXml accepts through the
            // IsEmptyElement check.
            if (_clientSections == null || _clientSections.Count == 0)
            {
                return;
            }

            foreach (SectionObject client in _clientSections)
            {
                new XmlSerializer(client.GetType()).Serialize(writer, client);
            }
        }

        /// <summary>
        /// Lock up the credentials file to avoid different processes accessing it at the same time.
        /// </summary>
        public static void Lock()
        {
            // The mutex is created once per process and named, so every process using the same
            // name waits on the same kernel object.
            if (_fileLock == null)
            {
                _fileLock = new Mutex(false, DefaultFileLockName);
            }

            // An abandoned mutex means another holder exited without releasing; WaitOne still
            // grants ownership, so the exception is swallowed and work continues.
            try
            {
                _fileLock.WaitOne();
            }
            catch (AbandonedMutexException)
            {
            }
        }

        /// <summary>
        /// Release the credentials file lock.
        /// </summary>
        public static void Unlock()
        {
            // Must be called on the same thread that called Lock, because a mutex is owned by its
            // thread.
            _fileLock?.ReleaseMutex();
        }

        /// <summary>
        /// Save the current credential store data into the XML(configuration) file.
        /// </summary>
        /// <param name="toFilePath">The file path of the XML file (configuration file).</param>
        public void Save(string toFilePath)
        {
            Stream stream = null;

            try
            {
                // FileMode.Create truncates the existing file, so the store must already hold
                // every section that should survive.
                stream = GetFileStream(toFilePath, FileMode.Create, FileAccess.Write, FileShare.Read);
            }
            catch (UnauthorizedAccessException ex)
            {
                Logger.LogException("Couldn't save credential store to the configuration file.", ex);
            }

            // A failure to open (access denied, or three IO failures in GetFileStream) skips the
            // save silently apart from the log.
            if (stream == null)
            {
                return;
            }

            using (XmlWriter writer = new XmlTextWriter(stream, Encoding.UTF8))
            {
                var serializer = new XmlSerializer(typeof(CredentialsStore));
                serializer.Serialize(writer, this);
            }
        }

        protected CredentialsStore()
        {
            _clientSections = new List<SectionObject>();
        }

        /// <summary>
        /// The default entropy value for all UserAccount users.
        /// </summary>
        private readonly byte[] _additonalEntropyForProtectedData = new byte[]
        {
            0x00,
            0x00,
            0x00,
            0x00,
            0x00,
            0x00,
            0x00,
            0x00
        };

        /// <summary>
        /// The default lock name between this process and other user account processes.
        /// </summary>
        private const string DefaultFileLockName = "Default_Local_Credentials_File_Lock_Name_165FDF0B_8E4A_4203_A4A6_984D39418B28";

        private List<SectionObject> _clientSections;

        /// <summary>
        /// Lock mechanism to prevent multiple instances of credentials files being accessed for multiprocessing.
        /// </summary>
        private static Mutex _fileLock;

        /// <summary>
        /// Writes every property marked with PersistentCredentialAttribute into the named section,
        /// encrypting those marked Encrypted.
        /// </summary>
        protected void Add(string section, ICredentials credentials)
        {
            if (credentials == null)
            {
                return;
            }

            foreach (var info in credentials.GetType().GetProperties())
            {
                var attribute = info.GetCustomAttribute<PersistentCredentialAttribute>();

                if (attribute == null)
                {
                    continue;
                }

                var encrypted = attribute.Visibility == CredentialVisibility.Encrypted;
                var pubicCategory = attribute.Category == CredentialCategory.Public;
                // A null property is stored as an empty string rather than skipped, so it
                // overwrites any earlier value.
                var value = info.GetValue(credentials) == null
                    ? string.Empty
                    : credentials.Serialize(info.Name, info.GetValue(credentials));
                Add(section, info.Name, value, pubicCategory, encrypted);
            }
        }

        /// <summary>
        /// Fills the credentials' marked properties from the named section; missing or empty stored
        /// values leave the property as it was.
        /// </summary>
        protected void Get(string section, ICredentials credentials)
        {
            if (credentials == null)
            {
                return;
            }

            var sectionObj = _clientSections.Find(element => element.SectionName == section);
            if (sectionObj == null)
            {
                return;
            }

            foreach (var info in credentials.GetType().GetProperties())
            {
                var attribute = info.GetCustomAttribute<PersistentCredentialAttribute>();
                if (attribute == null)
                {
                    continue;
                }

                var encrypted = attribute.Visibility == CredentialVisibility.Encrypted;
                var pubicCategory = attribute.Category == CredentialCategory.Public;
                var value = sectionObj.GetValue(info.Name, pubicCategory);
                if (encrypted)
                {
                    // Decryption failure yields an empty string, so the property is then left
                    // unchanged rather than set.
                    value = UnprotectData(value);
                }

                if (!string.IsNullOrEmpty(value))
                {
                    info.SetValue(credentials, credentials.Deserialize(info.Name, info.PropertyType, value));
                }
            }
        }

        /// <summary>
        /// Blanks each marked property that exists in the section; keys are kept, only their values
        /// become empty.
        /// </summary>
        protected void Clear(string section, ICredentials credentials)
        {
            if (credentials == null)
            {
                return;
            }

            var sectionObj = _clientSections.Find(element => element.SectionName == section);
            if (sectionObj == null)
            {
                return;
            }

            foreach (var info in credentials.GetType().GetProperties())
            {
                var attribute = info.GetCustomAttribute<PersistentCredentialAttribute>();
                if (attribute == null)
                {
                    continue;
                }

                var encrypted = attribute.Visibility == CredentialVisibility.Encrypted;
                var pubicCategory = attribute.Category == CredentialCategory.Public;
                var value = sectionObj.GetValue(info.Name, pubicCategory);
                if (encrypted)
                {
                    value = UnprotectData(value);
                }

                // Null means the key was never stored; empty values are still rewritten as empty.
                if (value != null)
                {
                    // Empty values bypass encryption in ProtectData, so cleared entries are stored
                    // as plain empty strings.
                    Add(section, info.Name, string.Empty, pubicCategory, encrypted);
                }
            }
        }

        private void Add(string section, string key, string value, bool publicCategory, bool encrypted)
        {
            var sectionObj = _clientSections.Find(client => client.SectionName == section);
            if (sectionObj == null)
            {
                sectionObj = new SectionObject { SectionName = section };
                _clientSections.Add(sectionObj);
            }

            // Encryption happens on write only; the in-memory section holds the Base64 ciphertext,
            // not the clear value.
            sectionObj.Insert(key, encrypted ? ProtectData(value) : value, publicCategory);
        }

        private string ProtectData(string toProtectValue)
        {
            // Empty and null pass through unencrypted so that cleared values stay recognisable as
            // empty.
            if (string.IsNullOrEmpty(toProtectValue))
            {
                return toProtectValue;
            }

            var data = Encoding.UTF8.GetBytes(toProtectValue);
            // CurrentUser scope means only the same Windows user account can decrypt; the entropy
            // must match on Unprotect or decryption fails.
            var cipherText = ProtectedData.Protect(data, _additonalEntropyForProtectedData, DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(cipherText);
        }

        private string UnprotectData(string toUnprotectValue)
        {
            if (string.IsNullOrEmpty(toUnprotectValue))
            {
                return toUnprotectValue;
            }

            try
            {
                byte[] clearData =
                    ProtectedData.Unprotect(Convert.FromBase64String(toUnprotectValue), _additonalEntropyForProtectedData,
                        DataProtectionScope.CurrentUser);
                return Encoding.UTF8.GetString(clearData);
            }
            catch (FormatException ex)
            {
                Logger.LogException("Format of credential store data is incorrect.", ex);
                return string.Empty;
            }
            catch (CryptographicException ex)
            {
                Logger.LogException("A cryptographic exception was thrown when trying to decrypt credential store data.", ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Tries to open the file up to three times, waiting 10 ms and then 100 ms between tries;
        /// IO errors such as a sharing conflict trigger a retry, other exceptions propagate.
        /// </summary>
        private FileStream GetFileStream(string filePath, FileMode mode, FileAccess access, FileShare share)
        {
            FileStream stream = null;
            var retryCount = 0;
            const int MaxTries = 3;
            while (stream == null)
            {
                try
                {
                    stream = File.Open(filePath, mode, access, share);
                }
                catch (IOException ex)
                {
                    // The third failure gives up and returns null without a further sleep.
                    if (++retryCount >= MaxTries)
                    {
                        Logger.LogException("Couldn't open file stream.", ex);
                        return null;
                    }
                }

                if (stream == null)
                {
                    Thread.Sleep((int)Math.Pow(10, retryCount));
                }
            }

            return stream;
        }
    }
} // namespace NationalInstruments.Restricted.UserAccount
