// Replaces the UGC community service (OData v2 at /ugc/<target>/, one store per discovery target): the entity sets
// Comments (GET with $filter/$orderby/$skip/$top/$expand=User; POST; PUT and DELETE by key), Ratings (GET, POST),
// ItemStats (computed from the comments and ratings held), and the operations CommentScoreIncrement and
// CommentScoreDecrement (?commentId=). Kept in memory, seeded from data/ugc.json; every request needs a token.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StubServices
{
    public class UgcService : IStubService
    {
        private const string Prefix = "/ugc/";
        private static readonly object Sync = new object();
        private static List<JObject> _comments, _ratings, _users;
        private static long _lastCommentId, _lastRatingId;
        private static readonly Regex JsonDate = new Regex(@"^/Date\((-?\d+)([+-]\d+)?\)/$");

        public bool Handle(StubRequest request)
        {
            var segments = request.SegmentsAfter(Prefix);
            if (segments == null || segments.Length == 0) return false;
            string target = Uri.UnescapeDataString(segments[0]);
            if (!DataSet.Get("discovery")["ugcCommunityServiceTargets"].Any(t => (string)t["Name"] == target)) return false;
            if (!request.RequireToken()) return true;
            if (segments.Length != 2)
            {
                request.WriteError(404, "NotFound", "No UGC resource at " + request.Path);
                return true;
            }
            var call = OData.ParseCall(segments[1]);
            lock (Sync)
            {
                Seed();
                switch (call.Name)
                {
                    case "Comments": Comments(request, target, call); break;
                    case "Ratings": Ratings(request, target, call); break;
                    case "ItemStats": ItemStats(request, target); break;
                    case "CommentScoreIncrement": Vote(request, target, 1); break;
                    case "CommentScoreDecrement": Vote(request, target, -1); break;
                    default: request.WriteError(404, "NotFound", "Unknown UGC resource '" + call.Name + "'."); break;
                }
            }
            return true;
        }

        private static void Seed()
        {
            if (_comments != null) return;
            _users = DataSet.Items("ugc", "users").Select(u => (JObject)u.DeepClone()).ToList();
            _comments = DataSet.Items("ugc", "comments").Select(c => (JObject)c.DeepClone()).ToList();
            _ratings = DataSet.Items("ugc", "ratings").Select(r => (JObject)r.DeepClone()).ToList();
            foreach (var r in _ratings) r["Id"] = (string)r["Id"];
            _lastCommentId = _comments.Max(c => (long)c["Id"]);
            _lastRatingId = _ratings.Max(r => long.Parse((string)r["Id"], CultureInfo.InvariantCulture));
        }

        private static void Comments(StubRequest request, string target, ODataCall call)
        {
            var held = _comments.Where(c => (string)c["Target"] == target);
            JObject comment = call.HasParentheses ? held.FirstOrDefault(c => (string)c["Id"] == call.Key) : null;
            if (call.HasParentheses && comment == null)
            {
                request.WriteError(404, "NotFound", "No comment with id " + call.Key + ".");
                return;
            }
            switch (request.Method)
            {
                case "GET":
                    var served = Strip(OData.ApplyQuery(call.HasParentheses ? new[] { Served(comment) } : held.Select(Served), request, UserOf, true));
                    if (call.HasParentheses) request.WriteV2Entity(served[0]);
                    else request.WriteV2Collection(served);
                    return;
                case "POST":
                    if (call.HasParentheses) break;
                    var posted = Entity(request);
                    comment = new JObject { ["Target"] = target, ["Id"] = ++_lastCommentId };
                    foreach (var name in new[] { "ItemPublicationId", "ItemId", "ItemType", "Content", "Moderator", "Score", "Status" })
                        comment[name] = posted[name] ?? JValue.CreateNull();
                    foreach (var name in new[] { "CreationDate", "LastModifiedDate", "ModeratedDate" })
                        comment[name] = Date(posted[name], name != "ModeratedDate");
                    comment["UserId"] = User(posted["User"]);
                    _comments.Add(comment);
                    Created(request, comment);
                    return;
                // PUT takes the same path as MERGE: only the Content and Status that are sent
                // overwrite the held comment, and the other fields stay. Under OData v2, by
                // contrast, a PUT replaces the whole entity.
                case "PUT":
                case "MERGE":
                    if (!call.HasParentheses) break;
                    var edit = Entity(request);
                    foreach (var name in new[] { "Content", "Status" }) if (edit[name] != null) comment[name] = edit[name];
                    comment["LastModifiedDate"] = Date(edit["LastModifiedDate"], true);
                    request.WriteStatus(204);
                    return;
                case "DELETE":
                    if (!call.HasParentheses) break;
                    _comments.Remove(comment);
                    request.WriteStatus(204);
                    return;
            }
            request.WriteError(405, "MethodNotAllowed", request.Method + " is not allowed on " + call + ".");
        }

        private static void Ratings(StubRequest request, string target, ODataCall call)
        {
            if (request.Method == "GET")
            {
                var held = _ratings.Where(r => (string)r["Target"] == target && (!call.HasParentheses || (string)r["Id"] == call.Key));
                request.WriteV2Collection(Strip(OData.ApplyQuery(held.Select(Served), request, UserOf, true)));
                return;
            }
            if (request.Method != "POST" || call.HasParentheses)
            {
                request.WriteError(405, "MethodNotAllowed", request.Method + " is not allowed on " + call + ".");
                return;
            }
            var posted = Entity(request);
            var rating = new JObject
            {
                ["Target"] = target,
                ["Id"] = (++_lastRatingId).ToString(CultureInfo.InvariantCulture),
                ["ItemPublicationId"] = posted["ItemPublicationId"], ["ItemId"] = posted["ItemId"], ["ItemType"] = posted["ItemType"],
                ["RatingValue"] = (string)posted["RatingValue"],
                ["CreationDate"] = Date(posted["CreationDate"], true), ["LastModifiedDate"] = Date(posted["LastModifiedDate"], true),
                ["UserId"] = User(posted["User"])
            };
            _ratings.Add(rating);
            Created(request, rating);
        }

        /// <summary>One statistic per item that has comments or ratings: counts, average rating and latest dates.</summary>
        private static void ItemStats(StubRequest request, string target)
        {
            var items = _comments.Concat(_ratings).Where(o => (string)o["Target"] == target)
                .Select(o => new { Pub = (int)o["ItemPublicationId"], Id = (int)o["ItemId"], Type = (int)o["ItemType"] }).Distinct();
            var stats = items.Select(i =>
            {
                Func<JObject, bool> on = o => (string)o["Target"] == target && (int)o["ItemPublicationId"] == i.Pub && (int)o["ItemId"] == i.Id && (int)o["ItemType"] == i.Type;
                var comments = _comments.Where(on).ToList();
                var ratings = _ratings.Where(on).ToList();
                return new JObject
                {
                    ["Id"] = i.Id, ["PublicationId"] = i.Pub, ["Type"] = i.Type,
                    ["AverageRating"] = ratings.Count == 0 ? null : (double?)ratings.Average(r => double.Parse((string)r["RatingValue"], CultureInfo.InvariantCulture)),
                    ["NumberOfRatings"] = ratings.Count,
                    ["LastRatedDate"] = ratings.Select(r => r["CreationDate"]).OrderBy(d => d, Comparer<JToken>.Create(OData.Compare)).LastOrDefault(),
                    ["NumberOfComments"] = comments.Count,
                    ["LastCommentedDate"] = comments.Select(c => c["CreationDate"]).OrderBy(d => d, Comparer<JToken>.Create(OData.Compare)).LastOrDefault()
                };
            });
            request.WriteV2Collection(OData.ApplyQuery(stats, request));
        }

        private static void Vote(StubRequest request, string target, int step)
        {
            if (!request.Query.TryGetValue("commentId", out var id) || !long.TryParse(id, out _))
            {
                request.WriteError(400, "BadRequest", "commentId is required.");
                return;
            }
            var comment = _comments.FirstOrDefault(c => (string)c["Target"] == target && (string)c["Id"] == id);
            if (comment == null)
            {
                request.WriteError(404, "NotFound", "No comment with id " + id + ".");
                return;
            }
            comment["Score"] = ((int?)comment["Score"] ?? 0) + step;
            request.WriteV2Entity(new JObject { [step > 0 ? "CommentScoreIncrement" : "CommentScoreDecrement"] = comment["Score"] });
        }

        /// <summary>The entity under "d" of a request body (names may be unquoted; dates kept as text).</summary>
        private static JObject Entity(StubRequest request)
        {
            JToken root;
            try
            {
                using (var reader = new JsonTextReader(new StringReader(request.Body)) { DateParseHandling = DateParseHandling.None })
                    root = JToken.ReadFrom(reader);
            }
            catch (JsonException ex)
            {
                throw new FormatException("Unreadable entity: " + ex.Message);
            }
            return (root?["d"] ?? root) as JObject ?? throw new FormatException("The body holds no entity.");
        }

        /// <summary>A date sent as "/Date(ms of local time[±offset minutes])/" (or ISO text) as a UTC date; an absent one is null, or now when required.</summary>
        private static JToken Date(JToken value, bool required = false)
        {
            string text = (string)value;
            if (string.IsNullOrEmpty(text)) return required ? new JValue(DateTime.UtcNow) : JValue.CreateNull();
            var match = JsonDate.Match(text);
            if (!match.Success)
                return new JValue(DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal));
            long ms = long.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
            int offset = match.Groups[2].Success ? int.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture) : 0;
            return new JValue(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(ms).AddMinutes(-offset));
        }

        /// <summary>Records the sent user (new, or its non-null fields updated) and returns its id.</summary>
        private static string User(JToken sent)
        {
            string id = (string)sent?["Id"];
            if (id == null) return null;
            var user = _users.FirstOrDefault(u => (string)u["Id"] == id);
            if (user == null) _users.Add(user = new JObject { ["Id"] = id, ["Name"] = null, ["EmailAddress"] = null, ["ExternalId"] = null });
            foreach (var name in new[] { "Name", "EmailAddress", "ExternalId" })
                if (sent[name] != null && sent[name].Type != JTokenType.Null) user[name] = sent[name];
            return id;
        }

        private static JToken UserOf(JObject item, string navigation) =>
            navigation == "User" ? _users.FirstOrDefault(u => (string)u["Id"] == (string)item["UserId"]) : null;

        /// <summary>The entity as served: the store's fields without the target (UserId stays for $expand; Strip drops it).</summary>
        private static JObject Served(JObject stored)
        {
            var copy = (JObject)stored.DeepClone();
            copy.Remove("Target");
            return copy;
        }

        private static List<JObject> Strip(List<JObject> served)
        {
            foreach (var item in served) item.Remove("UserId");
            return served;
        }

        /// <summary>201 with the new entity in v2 verbose JSON.</summary>
        private static void Created(StubRequest request, JObject stored)
        {
            request.WriteV2Entity(Strip(new List<JObject> { Served(stored) })[0], 201);
        }
    }
}
