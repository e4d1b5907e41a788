/*
 * Runs the licence-compliance and feedback-upload clients against a shared fixture that records
 * their uploads, resetting it before each test. The compliance test runs a whole session in
 * isolation through RunIsolated, then checks the one record it posts and the licence info it reads
 * back. The feedback tests post an archive built from a field dictionary and a list of attachment
 * paths, and check the zip's entries, the failure when two file names clash, and that the
 * temporary folder is gone afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Licensing;
using NationalInstruments.Restricted.UsageDataLogging;
using Xunit;

namespace NationalInstruments.UsageDataLogging.Tests
{
    /// <summary>
    /// The licence-compliance record and module usage, and the user's feedback upload.
    /// </summary>
    [Collection(UsageDataCollectionGroup.Name)]
    public class LicenseComplianceAndFeedbackTests
    {
        private readonly UsageDataCollectionFixture _collection;

        public LicenseComplianceAndFeedbackTests(UsageDataCollectionFixture collection)
        {
            _collection = collection;
            // Reset comes first in every test because the fixture is shared by the whole
            // collection and would otherwise still hold earlier uploads.
            _collection.Reset();
        }

        [Fact]
        public void UnlicensedProduct_ComplianceRecordSaysNoSerial_WithTheAccounts_AndModulesAreLoggedOnceWhileStarted()
        {
            // The session runs isolated, and its values come back through the fixture's Result, by
            // key.
            var results = _collection.RunIsolated(ComplianceSession);

            // The client name loses the characters the record can't hold; its identifier is made from its letters and digits.
            var upload = Assert.Single(_collection.Uploads);
            Assert.Equal("/udc/compliance", upload.Path);
            // "Lab<VIEW>&Co" becomes "Lab VIEW  Co": each of <, > and & turns into a space, which
            // is why two spaces stand before Co.
            Assert.Equal("Lab VIEW  Co", upload.ClientId);
            // The refused activation is recorded as NoSerial, followed by the account name; each
            // entry ends in a semicolon, and the account given twice appears once.
            Assert.Equal("NoSerial;alice;", results["loaded"]);
            var lines = upload.Text.Split('\n').Select(line => line.Split('\t')).ToArray();
            // Field 2 of each module-usage line is percent-escaped, and once unescaped it is a
            // JSON.V1 payload. Mod appears once although it was logged three times, once before
            // Initialize; Other carries its extra 7 as OtherInfo; Late, logged after Dispose, is
            // absent.
            var modules = lines.Where(fields => fields[0] == "NG_LICENSED_MODULE_USAGE").Select(fields => Uri.UnescapeDataString(fields[2])).ToArray();
            Assert.Equal(new[]
            {
                "JSON.V1::{\"ModuleName\":\"Mod\",\"ModuleVersion\":\"1.0\"}",
                "JSON.V1::{\"ModuleName\":\"Other\",\"ModuleVersion\":\"2\",\"OtherInfo\":7}",
            }, modules);
            var client = Assert.Single(lines, fields => fields[0] == "Lab VIEW  Co");
            // The client line holds the name, the version, the identifier, and the licence info
            // with each semicolon escaped as %3B.
            Assert.Equal(new[] { "Lab VIEW  Co", "9.0", "[HLePOfJY", "NoSerial%3Balice%3B" }, client);
        }

        private static void ComplianceSession()
        {
            // The licence check refused: the storage says so, and the compliance record must too.
            var storage = new LicenseActivationStorage();
            storage.OnFailedProductActivation();
            storage.FinishProductActivation();

            var compliance = new NativeLicenseCompliance();
            compliance.LogModuleUsage("Mod", "1.0");
            compliance.Initialize(storage, "Lab<VIEW>&Co", "9.0");
            compliance.UpdateUserAccountInfo("alice");
            compliance.UpdateUserAccountInfo("alice");
            compliance.LogModuleUsage("Mod", "1.0");
            compliance.LogModuleUsage("Mod", "1.0");
            compliance.LogModuleUsage("Other", "2", 7);
            compliance.Dispose();
            compliance.LogModuleUsage("Late", "1");
            UsageDataCollectionFixture.Result("loaded", compliance.LoadLicenseInfo("Lab VIEW  Co", "9.0", "[HLePOfJY"));
        }

        [Fact]
        public void UploadFeedback_ZipsTheFeedbackXmlWithTheAttachmentsThatExist_AndPostsIt()
        {
            var directory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "udc-feedback-" + Guid.NewGuid().ToString("N"))).FullName;
            var attached = Path.Combine(directory, "log.txt");
            File.WriteAllText(attached, "attached text");
            var uploader = new FeedbackUploader();
            uploader.Initialize("TestClient");

            uploader.UploadFeedback(new Dictionary<string, string> { { "Comment", "It works" } }, new[] { attached, Path.Combine(directory, "missing.txt") });

            Assert.True(uploader.IsEnabled);
            var upload = Assert.Single(_collection.Uploads);
            Assert.Equal("/udc/feedback", upload.Path);
            Assert.Equal("TestClient", upload.ClientId);
            // The posted body is read as a zip archive: an XML entry whose name starts with
            // FeedBackFile, holding one element per dictionary key, plus the existing attachment,
            // two entries in all.
            using (var archive = new ZipArchive(new MemoryStream(upload.Body)))
            {
                var xmlEntry = Assert.Single(archive.Entries, entry => entry.Name.StartsWith("FeedBackFile", StringComparison.Ordinal));
                XElement feedback;
                using (var stream = xmlEntry.Open())
                {
                    feedback = XElement.Load(stream);
                }
                Assert.Equal("It works", feedback.Element("Comment").Value);
                // Both files are named (by file name only), but only the one that exists travels.
                Assert.Equal(new[] { "log.txt", "missing.txt" }, feedback.Elements("AttachedFileName").Select(element => element.Value));
                using (var reader = new StreamReader(Assert.Single(archive.Entries, entry => entry.Name == "log.txt").Open()))
                {
                    Assert.Equal("attached text", reader.ReadToEnd());
                }
                Assert.Equal(2, archive.Entries.Count);
            }
            // The temporary folder is removed after the upload.
            Assert.False(Directory.Exists(Path.Combine(Path.GetTempPath(), "NIFeedbackTemp")));
        }

        [Fact]
        public void UploadFeedback_TwoAttachmentsWithOneFileName_FailsToTheCaller_AndLeavesNoCopies()
        {
            var directory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "udc-feedback-" + Guid.NewGuid().ToString("N"))).FullName;
            var first = Path.Combine(directory, "log.txt");
            // A second file of the same name sits in a subfolder, so both attachments map to one
            // name inside the archive.
            var second = Path.Combine(Directory.CreateDirectory(Path.Combine(directory, "other")).FullName, "log.txt");
            File.WriteAllText(first, "first");
            File.WriteAllText(second, "second");
            var uploader = new FeedbackUploader();
            uploader.Initialize("TestClient");

            // The clash reaches the caller as an IOException; nothing is posted, and the temporary
            // folder is removed all the same.
            Assert.Throws<IOException>(() => uploader.UploadFeedback(new Dictionary<string, string> { { "Comment", "Twice" } }, new[] { first, second }));

            Assert.Empty(_collection.Uploads);
            Assert.False(Directory.Exists(Path.Combine(Path.GetTempPath(), "NIFeedbackTemp")));
        }
    }
}
