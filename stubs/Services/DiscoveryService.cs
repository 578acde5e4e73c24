// Replaces the discovery service (OData v4 at /discovery.svc/): capabilities, UGC community targets and
// publication mappings from data/discovery.json, with every URI pointing back at this program's base URL
// (taken from the request's host and port). TokenServiceCapabilities needs no token; the rest do.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;

namespace StubServices
{
    public class DiscoveryService : IStubService
    {
        private const string Prefix = "/discovery.svc";
        private const string Namespace = "Tridion.WebDelivery.Platform";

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
            if (first.Name == "$metadata")
            {
                request.WriteText(Metadata(), "application/xml; charset=utf-8");
                return true;
            }

            var entities = Entities(request, first.Name);
            if (entities == null)
            {
                request.WriteError(404, "NotFound", "Unknown entity set '" + first.Name + "'.");
                return true;
            }
            Func<JObject, string, JToken> expand = (item, nav) => Navigation(request, nav);

            if (first.HasParentheses)
            {
                string key = first.Key ?? first.Parameters.Select(p => p.Value).FirstOrDefault();
                var entity = entities.FirstOrDefault(e => string.Equals((string)(e["id"] ?? e["Id"] ?? e["Name"]), key, StringComparison.Ordinal));
                if (entity == null)
                {
                    request.WriteError(404, "NotFound", "No " + first.Name + " with key '" + key + "'.");
                    return true;
                }
                if (segments.Length > 1)
                {
                    string nav = Uri.UnescapeDataString(segments[1]);
                    var value = Navigation(request, nav);
                    if (value is JArray array)
                        request.WriteV4Collection(first.Name + "('" + key + "')/" + nav, OData.ApplyQuery(array.OfType<JObject>(), request, expand));
                    else if (value is JObject single)
                        request.WriteV4Entity(nav, single);
                    else
                        request.WriteError(404, "NotFound", "No navigation property '" + nav + "'.");
                    return true;
                }
                var expanded = request.Query.TryGetValue("$expand", out var ex) ? OData.Expand(entity, ex, expand) : entity;
                request.WriteV4Entity(first.Name, expanded);
                return true;
            }

            request.WriteV4Collection(first.Name, OData.ApplyQuery(entities, request, expand));
            return true;
        }

        private static JObject Data => (JObject)DataSet.Get("discovery");

        private static IEnumerable<string> SetNames() =>
            Data["capabilities"].Select(c => (string)c["set"]).Concat(new[] { "UGCCommunityServiceTargets", "PublicationMappings", "Environments" }).Distinct();

        /// <summary>The entities of a set as served (URIs made absolute), or null for an unknown set.</summary>
        private static List<JObject> Entities(StubRequest request, string set)
        {
            switch (set)
            {
                case "PublicationMappings":
                    return Data["publicationMappings"].OfType<JObject>().ToList();
                case "UGCCommunityServiceTargets":
                    return Targets(request).ToList();
                case "Environments":
                    return new List<JObject> { (JObject)Data["environment"] };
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

        private static JToken Navigation(StubRequest request, string nav)
        {
            switch (nav)
            {
                case "UGCCommunityServiceTargets":
                    return new JArray(Targets(request));
                case "Environment":
                    return Data["environment"];
                default:
                    return null;
            }
        }

        private static string Metadata()
        {
            var sb = new StringBuilder();
            sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            sb.Append("<edmx:Edmx xmlns:edmx=\"http://docs.oasis-open.org/odata/ns/edmx\" Version=\"4.0\"><edmx:DataServices>");
            sb.Append("<Schema xmlns=\"http://docs.oasis-open.org/odata/ns/edm\" Namespace=\"" + Namespace + "\">");
            sb.Append("<ComplexType Name=\"ContentKeyValuePair\"><Property Name=\"Key\" Type=\"Edm.String\"/><Property Name=\"Value\" Type=\"Edm.String\"/></ComplexType>");
            sb.Append("<EntityType Name=\"Environment\"><Key><PropertyRef Name=\"id\"/></Key><Property Name=\"id\" Type=\"Edm.String\" Nullable=\"false\"/></EntityType>");
            var sets = new List<KeyValuePair<string, string>>();
            foreach (string set in Data["capabilities"].Select(c => (string)c["set"]).Distinct())
            {
                string type = set.Substring(0, set.Length - 3) + "y";
                sets.Add(new KeyValuePair<string, string>(set, type));
                sb.Append("<EntityType Name=\"" + type + "\"><Key><PropertyRef Name=\"id\"/></Key>");
                sb.Append("<Property Name=\"id\" Type=\"Edm.String\" Nullable=\"false\"/><Property Name=\"LastUpdateTime\" Type=\"Edm.Int64\"/>");
                sb.Append("<Property Name=\"URI\" Type=\"Edm.String\"/><Property Name=\"ExtensionProperties\" Type=\"Collection(" + Namespace + ".ContentKeyValuePair)\"/>");
                if (type == "UGCCommunityServiceCapability")
                    sb.Append("<NavigationProperty Name=\"UGCCommunityServiceTargets\" Type=\"Collection(" + Namespace + ".UGCCommunityServiceTarget)\"/>");
                sb.Append("<NavigationProperty Name=\"Environment\" Type=\"" + Namespace + ".Environment\"/></EntityType>");
            }
            sb.Append("<EntityType Name=\"UGCCommunityServiceTarget\"><Key><PropertyRef Name=\"Name\"/></Key><Property Name=\"Name\" Type=\"Edm.String\" Nullable=\"false\"/><Property Name=\"URI\" Type=\"Edm.String\"/></EntityType>");
            sb.Append("<EntityType Name=\"PublicationMapping\"><Key><PropertyRef Name=\"Id\"/></Key><Property Name=\"Id\" Type=\"Edm.String\" Nullable=\"false\"/><Property Name=\"ExtensionProperties\" Type=\"Collection(" + Namespace + ".ContentKeyValuePair)\"/></EntityType>");
            sets.Add(new KeyValuePair<string, string>("UGCCommunityServiceTargets", "UGCCommunityServiceTarget"));
            sets.Add(new KeyValuePair<string, string>("PublicationMappings", "PublicationMapping"));
            sets.Add(new KeyValuePair<string, string>("Environments", "Environment"));
            sb.Append("<EntityContainer Name=\"TridionWebDiscovery\">");
            foreach (var s in sets) sb.Append("<EntitySet Name=\"" + s.Key + "\" EntityType=\"" + Namespace + "." + s.Value + "\"/>");
            sb.Append("</EntityContainer></Schema></edmx:DataServices></edmx:Edmx>");
            return sb.ToString();
        }
    }
}
