// Part of the remote-services stand-in; replaces the content service's ambient data actions
// (POST /client/v4/content.svc/RequestStartActionImport and RequestEndActionImport). It takes the claim store
// the site sends, adds its own session claims (a visit counter and the session start time) and answers the
// merged claim store as {"value":["<claim-store JSON>"]}.
using System;
using System.Globalization;
using Newtonsoft.Json.Linq;

namespace StubServices
{
    public class AmbientActions : IStubService
    {
        private const string Prefix = "/client/v4/content.svc/";
        public const string VisitCountClaim = "taf:claim:ambientdata:visitcount";
        public const string SessionStartedClaim = "taf:claim:ambientdata:sessionstarted";

        public bool Handle(StubRequest request)
        {
            if (request.Method != "POST" || !request.PathStartsWith(Prefix)) return false;
            string action = request.Path.Substring(Prefix.Length).TrimEnd('/');
            bool start = action == "RequestStartActionImport";
            if (!start && action != "RequestEndActionImport") return false;
            if (!request.RequireToken()) return true;

            var body = request.BodyJson as JObject;
            string claimStoreJson = (string)body?["ClaimStore"];
            if (claimStoreJson == null)
            {
                request.WriteError(400, "400", "Missing parameter ClaimStore.");
                return true;
            }

            JObject store;
            try { store = JObject.Parse(claimStoreJson); }
            catch (Exception ex)
            {
                request.WriteError(400, "400", "ClaimStore is not a JSON object: " + ex.Message);
                return true;
            }
            var claims = Section<JObject>(store, "claimValues");
            Section<JArray>(store, "readOnly");
            Section<JArray>(store, "immutable");
            var scopes = Section<JObject>(store, "adHocClaimScopes");

            if (start)
            {
                bool newSession = string.Equals((string)body["NewSession"], "True", StringComparison.OrdinalIgnoreCase);
                int visits = claims[VisitCountClaim]?.Type == JTokenType.Integer ? (int)claims[VisitCountClaim] : 0;
                claims[VisitCountClaim] = visits + 1;
                if (newSession || claims[SessionStartedClaim] == null)
                {
                    claims[SessionStartedClaim] = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);
                }
                scopes[VisitCountClaim] = "SESSION";
                scopes[SessionStartedClaim] = "SESSION";
            }

            request.WriteV4Strings(store.ToString(Newtonsoft.Json.Formatting.None));
            return true;
        }

        private static T Section<T>(JObject store, string name) where T : JToken, new()
        {
            if (!(store[name] is T section))
            {
                section = new T();
                store[name] = section;
            }
            return section;
        }
    }
}
