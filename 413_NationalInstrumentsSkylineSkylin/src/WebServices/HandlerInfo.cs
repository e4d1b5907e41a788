/*
 * Bundles what is needed to run one handler method found by reflection. It holds one input
 * generator per method parameter, the named string and binary output generators, the function that
 * turns the method's return value into an HttpResponse, and the authentication setting. The output
 * sequences are copied into arrays once, here, so callers can read Length and enumerate them many
 * times.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace NationalInstruments.Skyline.SkylineUtilities.WebServices
{
    internal sealed class HandlerInfo
    {
        public HandlerInfo(
            MethodInfo method,
            GenerateInput[] inputs,
            IEnumerable<HandlerOutputInfo<string>> outputs,
            IEnumerable<HandlerOutputInfo<byte[]>> binaryOutputs,
            System.Func<object, HttpResponse> response,
            HandlerAuth auth)
        {
            Auth = auth;

            Inputs = inputs;
            Method = method;
            Outputs = outputs.ToArray();
            // A null binary output sequence becomes an empty array, so callers can test Length
            // without a null check.
            BinaryOutputs = binaryOutputs?.ToArray() ?? System.Array.Empty<HandlerOutputInfo<byte[]>>();
            Response = response;
        }

        /// <summary>
        /// Builds one method argument from the request and its ID; HttpHandler calls Inputs[i] to
        /// fill argument i.
        /// </summary>
        public delegate object GenerateInput(IHttpRequest request, string requestId);

        public HandlerAuth Auth { get; }

        public HandlerOutputInfo<byte[]>[] BinaryOutputs { get; }

        public GenerateInput[] Inputs { get; }

        public MethodInfo Method { get; }

        public HandlerOutputInfo<string>[] Outputs { get; }

        public System.Func<object, HttpResponse> Response { get; }
    }
}
