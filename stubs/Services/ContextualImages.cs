// Part of the remote-services stand-in; replaces the contextual image service (an image renderer, which can't be
// had here). Under /cid/ it answers the forwarded path with the source image from the data set, untouched.
using System;
using System.Linq;

namespace StubServices
{
    public class ContextualImages : IStubService
    {
        private const string Prefix = "/cid/";

        public bool Handle(StubRequest request)
        {
            var segments = request.SegmentsAfter(Prefix);
            if (segments == null) return false;
            if (!request.RequireToken()) return true;

            // "<transform>/…/source/site/<path>": the segments before "source" are the transforms; "site" names the origin.
            int source = Array.FindIndex(segments, s => s.Equals("source", StringComparison.OrdinalIgnoreCase));
            var rest = segments.Skip(source + 1).ToList();
            if (source >= 0 && rest.Count > 0 && rest[0].Equals("site", StringComparison.OrdinalIgnoreCase)) rest.RemoveAt(0);
            string sourcePath = "/" + Uri.UnescapeDataString(string.Join("/", rest));

            var match = DataSet.Items("binaries")
                .SelectMany(b => DataSet.Variants(b).Select(v => new { Binary = b, Variant = v }))
                .FirstOrDefault(x => string.Equals((string)x.Variant["urlPath"], sourcePath, StringComparison.OrdinalIgnoreCase));
            if (match == null)
            {
                request.WriteError(404, "404", "No source image at " + sourcePath);
                return true;
            }
            request.WriteBytes((string)match.Binary["mimeType"] ?? "application/octet-stream", DataSet.ReadBytes((string)match.Variant["file"]));
            return true;
        }
    }
}
