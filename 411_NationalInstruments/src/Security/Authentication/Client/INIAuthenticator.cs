using System.Net.Http;
using System.Security.Authentication;

namespace NationalInstruments.Security.Authentication.Client
{
}
