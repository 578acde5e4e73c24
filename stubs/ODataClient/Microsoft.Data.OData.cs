// Stand-in for ODataLib 5 (namespace Microsoft.Data.OData), which no registry serves for net48: only what 014's
// CustomODataV2ResponseMessage reads — an OData v2 Atom payload read entry by entry, each completed entry's
// m:properties as typed name/value pairs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Microsoft.Data.OData
{
    public interface IODataResponseMessage
    {
        IEnumerable<KeyValuePair<string, string>> Headers { get; }

        int StatusCode { get; set; }

        string GetHeader(string headerName);

        void SetHeader(string headerName, string headerValue);

        Stream GetStream();
    }

    public enum ODataVersion
    {
        V1,
        V2,
        V3,
    }

    public sealed class ODataMessageReaderSettings
    {
        public ODataVersion MaxProtocolVersion { get; set; } = ODataVersion.V3;

        public bool EnableAtomMetadataReading { get; set; }
    }

    public enum ODataReaderState
    {
        Start,
        FeedStart,
        FeedEnd,
        EntryStart,
        EntryEnd,
        NavigationLinkStart,
        NavigationLinkEnd,
        Completed,
    }

    public abstract class ODataItem
    {
    }

    public sealed class ODataEntry : ODataItem
    {
        public string Id { get; set; }

        public string TypeName { get; set; }

        public IEnumerable<ODataProperty> Properties { get; set; }
    }

    public sealed class ODataFeed : ODataItem
    {
        public string Id { get; set; }
    }

    public sealed class ODataNavigationLink : ODataItem
    {
        public string Name { get; set; }

        public Uri Url { get; set; }
    }

    public sealed class ODataProperty
    {
        public string Name { get; set; }

        /// <summary>Primitive values typed by m:type (string when untyped); a complex value as ODataComplexValue.</summary>
        public object Value { get; set; }
    }

    public sealed class ODataComplexValue
    {
        public string TypeName { get; set; }

        public IEnumerable<ODataProperty> Properties { get; set; }
    }

    public class ODataException : InvalidOperationException
    {
        public ODataException(string message) : base(message)
        {
        }

        public ODataException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>Reads a response message's Atom payload.</summary>
    public sealed class ODataMessageReader : IDisposable
    {
        private readonly IODataResponseMessage _message;

        /// <summary>
        /// This stub ignores the settings argument. ODataLib 5 applies settings such as
        /// MaxProtocolVersion when it reads.
        /// </summary>
        public ODataMessageReader(IODataResponseMessage responseMessage, ODataMessageReaderSettings settings)
        {
            _message = responseMessage ?? throw new ArgumentNullException(nameof(responseMessage));
        }

        public ODataReader CreateODataEntryReader()
        {
            string contentType = _message.GetHeader("Content-Type") ?? string.Empty;
            if (contentType.Length > 0 && contentType.IndexOf("xml", StringComparison.OrdinalIgnoreCase) < 0)
            {
                throw new ODataException("The content type '" + contentType + "' is not an Atom payload.");
            }
            XDocument document;
            try
            {
                // This stub loads the whole payload into an XDocument before the first Read call,
                // and a stream that is not valid XML fails here. ODataLib 5's reader instead reads
                // the stream as Read advances.
                document = XDocument.Load(_message.GetStream());
            }
            catch (XmlException e)
            {
                throw new ODataException("The payload is not valid XML.", e);
            }
            return new ODataReader(document.Root);
        }

        public void Dispose()
        {
        }
    }

    /// <summary>Walks the payload: FeedStart/End around a feed, EntryStart/End around each entry (inline entries of
    /// expanded links inside their parent's NavigationLinkStart/End), then Completed.</summary>
    public sealed class ODataReader
    {
        internal static readonly XNamespace Atom = "http://www.w3.org/2005/Atom";
        internal static readonly XNamespace Metadata = "http://schemas.microsoft.com/ado/2007/08/dataservices/metadata";
        internal static readonly XNamespace Data = "http://schemas.microsoft.com/ado/2007/08/dataservices";

        private readonly List<KeyValuePair<ODataReaderState, ODataItem>> _events = new List<KeyValuePair<ODataReaderState, ODataItem>>();
        private int _position = -1;

        internal ODataReader(XElement root)
        {
            if (root == null) throw new ODataException("The payload is empty.");
            // This stub accepts a feed root and reports FeedStart/FeedEnd around its entries, even
            // though it is reached through CreateODataEntryReader. ODataLib 5's entry reader
            // expects a single entry as the payload.
            if (root.Name == Atom + "feed") Feed(root);
            else if (root.Name == Atom + "entry") Entry(root);
            else throw new ODataException("Expected an Atom entry or feed, found '" + root.Name + "'.");
        }

        public ODataReaderState State => _position < 0 ? ODataReaderState.Start
            : _position >= _events.Count ? ODataReaderState.Completed : _events[_position].Key;

        public ODataItem Item => _position >= 0 && _position < _events.Count ? _events[_position].Value : null;

        public bool Read()
        {
            if (_position >= _events.Count) return false;
            _position++;
            return _position < _events.Count;
        }

        private void Feed(XElement feed)
        {
            var item = new ODataFeed { Id = (string)feed.Element(Atom + "id") };
            _events.Add(new KeyValuePair<ODataReaderState, ODataItem>(ODataReaderState.FeedStart, item));
            foreach (var entry in feed.Elements(Atom + "entry")) Entry(entry);
            _events.Add(new KeyValuePair<ODataReaderState, ODataItem>(ODataReaderState.FeedEnd, item));
        }

        private void Entry(XElement entry)
        {
            var properties = entry.Element(Atom + "content")?.Element(Metadata + "properties") ?? entry.Element(Metadata + "properties");
            var item = new ODataEntry
            {
                Id = (string)entry.Element(Atom + "id"),
                TypeName = (string)entry.Elements(Atom + "category").FirstOrDefault()?.Attribute("term"),
                Properties = properties == null ? new List<ODataProperty>() : ReadProperties(properties),
            };
            _events.Add(new KeyValuePair<ODataReaderState, ODataItem>(ODataReaderState.EntryStart, item));
            foreach (var link in entry.Elements(Atom + "link"))
            {
                var inline = link.Element(Metadata + "inline");
                if (inline == null) continue;
                string rel = (string)link.Attribute("rel") ?? string.Empty;
                var navigation = new ODataNavigationLink
                {
                    Name = rel.Substring(rel.LastIndexOf('/') + 1),
                    Url = link.Attribute("href") == null ? null : new Uri((string)link.Attribute("href"), UriKind.RelativeOrAbsolute),
                };
                _events.Add(new KeyValuePair<ODataReaderState, ODataItem>(ODataReaderState.NavigationLinkStart, navigation));
                foreach (var child in inline.Elements())
                {
                    if (child.Name == Atom + "feed") Feed(child);
                    else if (child.Name == Atom + "entry") Entry(child);
                }
                _events.Add(new KeyValuePair<ODataReaderState, ODataItem>(ODataReaderState.NavigationLinkEnd, navigation));
            }
            _events.Add(new KeyValuePair<ODataReaderState, ODataItem>(ODataReaderState.EntryEnd, item));
        }

        private static List<ODataProperty> ReadProperties(XElement container)
        {
            return container.Elements().Where(e => e.Name.Namespace == Data)
                .Select(e => new ODataProperty { Name = e.Name.LocalName, Value = ReadValue(e) }).ToList();
        }

        private static object ReadValue(XElement e)
        {
            if ((string)e.Attribute(Metadata + "null") == "true") return null;
            string type = (string)e.Attribute(Metadata + "type");
            if (e.HasElements && (type == null || !type.StartsWith("Edm.", StringComparison.Ordinal)))
            {
                return new ODataComplexValue { TypeName = type, Properties = ReadProperties(e) };
            }
            string text = e.Value;
            var ic = CultureInfo.InvariantCulture;
            switch (type)
            {
                case "Edm.Int32": return int.Parse(text, ic);
                case "Edm.Int16": return short.Parse(text, ic);
                case "Edm.Int64": return long.Parse(text, ic);
                case "Edm.Byte": return byte.Parse(text, ic);
                case "Edm.SByte": return sbyte.Parse(text, ic);
                case "Edm.Boolean": return XmlConvert.ToBoolean(text);
                case "Edm.Double": return XmlConvert.ToDouble(text);
                case "Edm.Single": return XmlConvert.ToSingle(text);
                case "Edm.Decimal": return decimal.Parse(text, ic);
                case "Edm.Guid": return Guid.Parse(text);
                case "Edm.DateTime": return DateTime.Parse(text, ic, DateTimeStyles.RoundtripKind);
                case "Edm.DateTimeOffset": return DateTimeOffset.Parse(text, ic);
                case "Edm.Time": return XmlConvert.ToTimeSpan(text);
                case "Edm.Binary": return Convert.FromBase64String(text);
                default: return text;
            }
        }
    }
}
