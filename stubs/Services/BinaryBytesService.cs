// Replaces the content service's binary download: GET /client/v2/content.svc/binaries/<pub>/<id>/<variant>
// (the BinaryContentPath the content service hands out, see ContentPath) returns the bytes of the variant's
// file under data/ with its MIME type. A bearer token is required.
using System;
using System.IO;

namespace StubServices
{
    public class BinaryBytesService : IStubService
    {
        private const string Prefix = "/client/v2/content.svc/binaries/";

        /// <summary>The absolute download URL of a binary variant ("default" for the default variant).</summary>
        public static string ContentPath(StubRequest request, int publicationId, int binaryId, string variantId) =>
            request.BaseUrl + Prefix + publicationId + "/" + binaryId + "/" +
            Uri.EscapeDataString(DataSet.IsDefaultVariant(variantId) ? "default" : variantId);

        public bool Handle(StubRequest request)
        {
            var parts = request.SegmentsAfter(Prefix);
            if (parts == null) return false;
            if (!request.RequireToken()) return true;
            if (parts.Length < 2 || !int.TryParse(parts[0], out int pub) || !int.TryParse(parts[1], out int id))
            {
                request.WriteError(400, "BadRequest", "Expected binaries/<publication>/<binary>/<variant>.");
                return true;
            }
            string variantId = parts.Length > 2 ? Uri.UnescapeDataString(parts[2]) : null;
            var binary = DataSet.Binary(pub, id);
            var variant = DataSet.BinaryVariant(binary, variantId);
            if (variant == null)
            {
                request.WriteError(404, "NotFound", "No binary tcm:" + pub + "-" + id + " variant '" + (variantId ?? "default") + "'.");
                return true;
            }
            byte[] bytes;
            try { bytes = DataSet.ReadBytes((string)variant["file"]); }
            catch (IOException ex)
            {
                request.WriteError(404, "NotFound", "Binary file missing: " + ex.Message);
                return true;
            }
            request.WriteBytes((string)binary["mimeType"] ?? "application/octet-stream", bytes);
            return true;
        }
    }
}
