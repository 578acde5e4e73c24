// Replaces the discovery service (OData v4 at /discovery.svc/): capabilities, UGC community targets and
// publication mappings from data/discovery.json, with every URI pointing back at this program's base URL
// (taken from the request's host and port). TokenServiceCapabilities needs no token; the rest do.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace StubServices
{
    public class DiscoveryService : IStubService
    {
        private const string Prefix = "/discovery.svc";

        public bool Handle(StubRequest request)
        {
            if (!request.IsService(Prefix)) return false;
            var segments = request.SegmentsAfter(Prefix) ?? new string[0];
            var first = segments.Length > 0 ? OData.ParseCall(segments[0]) : null;

            bool open = first != null && first.Name == "TokenServiceCapabilities";
            if (!open && !request.RequireToken()) return true;
            if (request.Method != "GET")
            {
                request.WriteError(405, "MethodNotAllowed", "The discovery service is read-only.");
                return true;
            }

            if (first == null)
            {
                request.WriteServiceDocument(SetNames());
                return true;
            }

            var entities = Entities(request, first.Name);
            if (entities == null)
            {
                request.WriteError(404, "NotFound", "Unknown entity set '" + first.Name + "'.");
                return true;
            }
            Func<JObject, string, JToken> expand = (item, nav) => Navigation(request, nav);

            request.WriteV4Collection(first.Name, OData.ApplyQuery(entities, request, expand));
            return true;
        }

        private static JObject Data => (JObject)DataSet.Get("discovery");

        private static IEnumerable<string> SetNames() =>
            Data["capabilities"].Select(c => (string)c["set"]).Concat(new[] { "UGCCommunityServiceTargets", "PublicationMappings" }).Distinct();

        /// <summary>The entities of a set as served (URIs made absolute), or null for an unknown set.</summary>
        private static List<JObject> Entities(StubRequest request, string set)
        {
            switch (set)
            {
                case "PublicationMappings":
                    return Data["publicationMappings"].OfType<JObject>().ToList();
                case "UGCCommunityServiceTargets":
                    return Targets(request).ToList();
            }
            var capabilities = Data["capabilities"].OfType<JObject>().Where(c => (string)c["set"] == set).ToList();
            if (capabilities.Count == 0) return null;
            return capabilities.Select(c => new JObject
            {
                ["id"] = c["id"],
                ["LastUpdateTime"] = c["LastUpdateTime"],
                ["URI"] = request.BaseUrl + (string)c["path"],
                ["ExtensionProperties"] = c["ExtensionProperties"] ?? new JArray()
            }).ToList();
        }

        private static IEnumerable<JObject> Targets(StubRequest request) =>
            Data["ugcCommunityServiceTargets"].OfType<JObject>().Select(t => new JObject
            {
                ["Name"] = t["Name"],
                ["URI"] = request.BaseUrl + (string)t["path"]
            });

        private static JToken Navigation(StubRequest request, string nav) =>
            nav == "UGCCommunityServiceTargets" ? new JArray(Targets(request)) : null;
    }
}
