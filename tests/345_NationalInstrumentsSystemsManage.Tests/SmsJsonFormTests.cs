/*
 * Checks, without any bus, that the SMS function requests write their arguments as expected and
 * that the matching Args parsers read them back. It also checks that results keep every field
 * through FunctionResult and GetSpecificResult, and which exceptions malformed input raises.
 * Device and AssertJson are the shared helpers, and Arguments feeds the parsers raw text.
 */
using System;
using System.Linq;
using NationalInstruments.SystemApi;
using Newtonsoft.Json.Linq;
using Xunit;

namespace NationalInstruments.SystemsManagement.Sms.Tests
{
    /// <summary>The SMS module's requests, arguments and results through their JSON forms, and the rules they read by.</summary>
    public class SmsJsonFormTests
    {
        /// <summary>
        /// A minimal resource: a bag holding only the alias under DriverUserAlias0, with the URI
        /// 'daq//' plus the alias. For example, Device("Dev1") has 'daq//Dev1'.
        /// </summary>
        private static PropertyBagWithResourceUri Device(string alias)
        {
            var bag = new PropertyBag();
            bag.SetProperty(AttributeTag.DriverUserAlias0, new SysProperty(alias));
            return new PropertyBagWithResourceUri(bag, "daq//" + alias);
        }

        /// <summary>
        /// Compares by structure, so key order and formatting don't matter, and Json.NET's parser
        /// accepts the unquoted keys and single quotes of the expected text. The actual text is the
        /// failure message.
        /// </summary>
        private static void AssertJson(string expected, string actual) => Assert.True(JToken.DeepEquals(JToken.Parse(expected), JToken.Parse(actual)), actual);

        [Fact]
        public void FunctionArgumentsRoundTripThroughTheirJsonForm()
        {
            var create = new CreateResourceFunctionRequest(Device("Dev1"), true);
            Assert.Equal("norvolin.create_resource", create.Name);
            var created = JArray.Parse(create.Arguments.SerializedArgs);
            // The arguments are a one-element array holding an object with __kwarg__ true;
            // validate_only follows the constructor's second argument.
            Assert.Equal(("daq//Dev1", true, true), ((string)created[0]["resource_uri"], (bool)created[0]["validate_only"], (bool)created[0]["__kwarg__"]));
            var createArgs = CreateResourceFunctionArgs.GetSpecificFunctionArgs(create.Arguments);
            Assert.True(createArgs.ValidateOnly);
            // The parser rebuilds the property bag, so the alias set by Device reads back.
            Assert.Equal("Dev1", createArgs.Resources.Single().Bag.GetProperty(AttributeTag.DriverUserAlias0).Value);

            // Both resources come back in the order they were given.
            var saved = SaveResourcesFunctionArgs.GetSpecificFunctionArgs(new SaveResourcesFunctionRequest(new[] { Device("Dev1"), Device("Dev2") }).Arguments);
            Assert.Equal(new[] { "daq//Dev1", "daq//Dev2" }, saved.Resources.Select(each => each.ResourceUri));

            var populate = new PopulateOrRefreshFunctionRequest(new[] { new ResourceTags("daq//Dev1", new[] { AttributeTag.SerialNumber }), new ResourceTags("daq//Dev2", null) });
            // Tags travel as the enum's numbers, and a null tag list goes as an empty array.
            AssertJson($"[{{resource_tags:[{{resource_uri:'daq//Dev1',tags:[{(int)AttributeTag.SerialNumber}]}},{{resource_uri:'daq//Dev2',tags:[]}}],__kwarg__:true}}]", populate.Arguments.SerializedArgs);
            var tags = PopulateOrRefreshFunctionArgs.GetSpecificFunctionArgs(populate.Arguments).ResourceTags.ToArray();
            Assert.Equal(new[] { AttributeTag.SerialNumber }, tags[0].TagsToPopulate);
            // So the null list given for Dev2 reads back empty, not null.
            Assert.Empty(tags[1].TagsToPopulate);

            // Modes travel as their numbers.
            var delete = new DeleteResourceFunctionRequest("daq//Dev1", DeleteMode.DeleteDependenciesAndDependents);
            AssertJson("[{resource_uri:'daq//Dev1',mode:3,__kwarg__:true}]", delete.Arguments.SerializedArgs);
            Assert.Equal(DeleteMode.DeleteDependenciesAndDependents, DeleteResourceFunctionArgs.GetSpecificFunctionArgs(delete.Arguments).Mode);
            // Reset, self-test and self-calibration are checked only through their parsers, not
            // their JSON text.
            Assert.Equal(ResetMode.ClearSoftwareSettings, ResetResourceFunctionArgs.GetSpecificFunctionArgs(new ResetResourceFunctionRequest("daq//Dev1", ResetMode.ClearSoftwareSettings).Arguments).Mode);
            var selfTest = SelfTestResourceFunctionArgs.GetSpecificFunctionArgs(new SelfTestResourceFunctionRequest("daq//Dev1", SelfTestMode.Intermediate).Arguments);
            Assert.Equal(("daq//Dev1", SelfTestMode.Intermediate), (selfTest.ResourceUri, selfTest.Mode));
            // Self-calibration needs only the resource URI.
            Assert.Equal("daq//Dev1", SelfCalibrateResourceFunctionArgs.GetSpecificFunctionArgs(new SelfCalibrateResourceFunctionRequest("daq//Dev1").Arguments).ResourceUri);

            // Functions without parameters still send one object holding only __kwarg__.
            AssertJson("[{__kwarg__:true}]", new GetResourcesFunctionRequest().Arguments.SerializedArgs);
            AssertJson("[{__kwarg__:true}]", new RestartFunctionRequest().Arguments.SerializedArgs);
        }

        [Fact]
        public void FunctionResultsRoundTripThroughTheirJsonForm()
        {
            var properties = Device("Dev1").Bag;
            // Every field gets a distinct value, so a field dropped or swapped on the way would
            // show in the tuple below.
            var detail = new SaveResourceDetail("daq//Dev1", "daq//Dev3", "item//a", "item//b", ErrorCode.SuccessWithWarning, "Renamed.", new[] { "item//c" }, 2, properties);
            // Each result is wrapped in a FunctionResult and read back through the type's
            // GetSpecificResult.
            var save = SaveResourcesFunctionResult.GetSpecificResult(new FunctionResult(new SaveResourcesFunctionResult(ErrorCode.Success, true, 0, true, new[] { detail })));
            Assert.True(save.RequiresRestart);
            var read = save.ResourceDetails.Single();
            Assert.Equal(("daq//Dev1", "daq//Dev3", "item//a", "item//b", ErrorCode.SuccessWithWarning, "Renamed.", 2),
                (read.OriginalResourceUri, read.UpdatedResourceUri, read.SourceItemUri, read.DestinationItemUri, read.Status, read.DetailedResult, read.PossibleCreateNewModes));
            Assert.Equal(new[] { "item//c" }, read.PossibleDestinationItemUris);
            Assert.Equal("Dev1", read.Properties.GetProperty(AttributeTag.DriverUserAlias0).Value);

            var create = CreateResourceFunctionResult.GetSpecificResult(new FunctionResult(new CreateResourceFunctionResult(ErrorCode.Success, true, 0, new[] { Device("Dev2") }, "Created.")));
            Assert.Equal(("Created.", "daq//Dev2"), (create.DetailedResult, create.Resources.Single().ResourceUri));
            var delete = DeleteResourceFunctionResult.GetSpecificResult(new FunctionResult(new DeleteResourceFunctionResult(ErrorCode.Success, true, 0, true, "Deleted.")));
            Assert.Equal((true, "Deleted."), (delete.DependentResourcesDeleted, delete.DetailedResult));
            // A failing result keeps the status, success flag and return code it was built with.
            var reset = ResetResourceFunctionResult.GetSpecificResult(new FunctionResult(new ResetResourceFunctionResult(ErrorCode.Fail, false, 1, false, "Busy.")));
            Assert.Equal((ErrorCode.Fail, false, 1, false, "Busy."), (reset.StatusCode, reset.Success, reset.ReturnCode, reset.DependentResourcesDeleted, reset.DetailedResult));
            Assert.Equal("Passed.", SelfTestResourceFunctionResult.GetSpecificResult(new FunctionResult(new SelfTestResourceFunctionResult(ErrorCode.Success, true, 0, "Passed."))).DetailedResult);
            Assert.Equal("Done.", SelfCalibrateResourceFunctionResult.GetSpecificResult(new FunctionResult(new SelfCalibrateResourceFunctionResult(ErrorCode.Success, true, 0, "Done."))).DetailedResult);

            // No resources go as an empty list; no return data at all reads as nothing.
            AssertJson("{resources:[],status_code:0}", new GetResourcesFunctionResult(ErrorCode.Success, true, 0, null).SerializedReturnData);
            Assert.Equal("daq//Dev1", PopulateOrRefreshFunctionResult.GetSpecificResult(new FunctionResult(new PopulateOrRefreshFunctionResult(ErrorCode.Success, true, 0, new[] { Device("Dev1") }))).Resources.Single().ResourceUri);
            Assert.Empty(GetResourcesFunctionResult.GetSpecificResult(new FunctionResult(null, ErrorCode.Success, true, 0)).Resources);
            var nothing = SaveResourcesFunctionResult.GetSpecificResult(new FunctionResult(null, ErrorCode.Success, true, 0));
            Assert.Equal((false, 0), (nothing.RequiresRestart, nothing.ResourceDetails.Count()));
        }

        [Fact]
        public void MalformedDataIsRefused()
        {
            // Return data of another shape (a minion without the module answers a string) is a format error.
            foreach (var data in new[] { "\"'norvolin.get_props' is not available.\"", "true" })
            {
                // The cause is kept as the InnerException, a SystemsManagementException whose own
                // code is SystemsManagementException.
                var error = Assert.Throws<FormatException>(() => GetResourcesFunctionResult.GetSpecificResult(new FunctionResult(data, ErrorCode.Success, true, 0)));
                Assert.Equal(ErrorCode.SystemsManagementException, ((SystemsManagementException)error.InnerException).ErrorCode);
            }

            // An array where an object is expected is refused the same way.
            Assert.Throws<FormatException>(() => DeleteResourceFunctionResult.GetSpecificResult(new FunctionResult("[1]", ErrorCode.Success, true, 0)));

            // No arguments: the resource operations refuse them as invalid input, self-calibration and self-test as a format error.
            var empty = new Arguments("[]");
            Assert.Equal(ErrorCode.SmsInvalidInputArgument, Assert.Throws<SystemsManagementException>(() => DeleteResourceFunctionArgs.GetSpecificFunctionArgs(empty)).ErrorCode);
            Assert.Equal(ErrorCode.SmsInvalidInputArgument, Assert.Throws<SystemsManagementException>(() => SaveResourcesFunctionArgs.GetSpecificFunctionArgs(empty)).ErrorCode);
            Assert.Throws<FormatException>(() => SelfTestResourceFunctionArgs.GetSpecificFunctionArgs(empty));
            // Text cut off mid-object fails to parse and gives a format error as well.
            Assert.Throws<FormatException>(() => SelfCalibrateResourceFunctionArgs.GetSpecificFunctionArgs(new Arguments("[{resource_uri:")));
        }

        /// <summary>
        /// Hands the parsers raw argument text, including text no request would write.
        /// </summary>
        private sealed class Arguments : IFunctionArgs
        {
            public Arguments(string serializedArgs) => SerializedArgs = serializedArgs;

            public string SerializedArgs { get; }
        }
    }
}
