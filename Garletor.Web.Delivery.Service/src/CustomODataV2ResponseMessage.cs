using System;
using System.IO;
using Microsoft.Data.OData;
using Garletor.Web.Delivery.Core;

namespace Garletor.Web.Delivery.Service
{
    /// <summary>
    /// This class covers up a problem with the OData service.
    /// </summary>
    class CustomODataV2ResponseMessage : IODataResponseMessage
    {
        private readonly Stream _stream;

        /// <summary>
        /// Downloads the response again, parses it as an OData v2 Atom entry and maps the first
        /// entry's properties onto T through JSON. Returns default(T) when the payload holds no
        /// entry.
        /// </summary>
        public static T ReadEntity<T>(Uri uri)
        {
            var result = IOUtils.ReadStream(HttpUtils.GetStream(uri));

            using (var stream = IOUtils.CreateStreamFromString(result))
            {
                // Reading is limited to protocol V2, and Atom metadata reading is switched on
                // because the payload is Atom.
                var settings = new ODataMessageReaderSettings { 
                  MaxProtocolVersion = ODataVersion.V2, 
                  EnableAtomMetadataReading = true 
                };

                // This is not a nice hack. It does go against the agreed architecture pattern
                // of Garletor.Web.Delivery.Service.
                using (var reader = new ODataMessageReader(new CustomODataV2ResponseMessage(stream), settings))
                {
                    var entryReader = reader.CreateODataEntryReader();

                    while (entryReader.Read())
                    {
                        switch (entryReader.State)
                        {
                            // Only the first completed entry is used. Nested entries also raise
                            // EntryEnd, so with expansions the innermost entry that ends first is
                            // the one returned.
                            case ODataReaderState.EntryEnd:
                                var entry = (ODataEntry)entryReader.Item;

                                var jsonObject = new JsonObject();
                                foreach (var property in entry.Properties)
                                {
                                    // Property values go into the JSON object as they are, so T's
                                    // property names must match the OData property names for
                                    // deserialization to fill them.
                                    jsonObject.Add(property.Name, property.Value);
                                }
                                return Json.Deserialize<T>(jsonObject.ToString());
                        }
                    }
                }

            }
            return default(T);
        }

        public CustomODataV2ResponseMessage(Stream stream)
        {
            _stream = stream;
        }
        /// <summary>
        /// This is quite a nasty hack, but for now eliviates the problem of a different 
        /// content type coming from the Experience Manager.
        /// This method will always return the expected content-type when asked for for it
        /// (which is always) the expected value.
        /// </summary>
        /// <param name="headerName"></param>
        /// <returns></returns>
        public string GetHeader(string headerName)
        {
            // Only the exact name "Content-Type" matches, because the comparison is ordinal and
            // case-sensitive; every other header reads as empty.
            if (headerName.Equals("Content-Type"))
            {
                return "application/atom+xml;charset=UTF-8";
            }
            return String.Empty;
        }

        public Stream GetStream()
        {
            return _stream;
        }

        public System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>> Headers
        {
            // The message is read-only and used only for reading; asking for the header list or
            // the status code throws.
            get { throw new NotSupportedException(); }
        }

        public void SetHeader(string headerName, string headerValue)
        {
            throw new NotSupportedException();
        }

        public int StatusCode
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }
    }
}
