using System;
using System.Globalization;
using System.Text;

namespace Garletor.Web.Delivery.Model
{
    /// <summary>
    /// Represents the TCM URI: "tcm:publicationId-itemId[-itemType[-version]]".
    /// </summary>
    [Serializable]
    public class TcmUri
    {
        #region Constructors
        /// <summary>
        /// The null URI tcm:0-0-0 (all parts 0); used when the parts are filled in one by one.
        /// </summary>
        public TcmUri() { }

        public TcmUri(int publicationId, int itemId, int itemType, int version)
        {
            PublicationId = publicationId;
            ItemId = itemId;
            ItemType = itemType;
            Version = version;
        }

        /// <summary>
        /// Throws ArgumentNullException for null input and FormatException for any malformed text.
        /// A missing item type means a component (16), a missing version 0.
        /// </summary>
        public TcmUri(string uri)
        {
            Parse(uri);
        }
        #endregion

        #region Static Methods
        /// <summary>
        /// False, with a null result, when the text is null or malformed.
        /// </summary>
        public static bool TryParse(string uri, out TcmUri tcmUri)
        {
            tcmUri = FromString(uri);
            return tcmUri != null;
        }

        /// <summary>
        /// Null when the text is null or malformed.
        /// </summary>
        public static TcmUri FromString(string uri)
        {
            if (uri == null)
            {
                return null;
            }
            try
            {
                return new TcmUri(uri);
            }
            catch (FormatException)
            {
                return null;
            }
        }
        #endregion

        #region Instance Methods and Fields
        public int PublicationId { get; set; }
        public int ItemId { get; set; }
        public int ItemType { get; set; }
        public int Version { get; set; }

        public bool IsNullUri
        {
            get { return ItemId == 0 && ItemType == 0 && PublicationId == 0; }
        }

        /// <summary>
        /// Parse the TCM URI.
        /// Expected format:
        /// tcm:pub-item[-type[-version]]
        /// </summary>
        private void Parse(string uri)
        {
            if (uri == null)
            {
                throw new ArgumentNullException("TcmUri cannot be null");
            }
            // Only digits are accepted in each part, so signs, blanks and empty parts (as in
            // "tcm:5--3") are format errors.
            string[] parts = uri.StartsWith("tcm:", StringComparison.Ordinal) ? uri.Substring(4).Split('-') : new string[0];
            if (parts.Length < 2 || parts.Length > 4)
            {
                throw new FormatException("Invalid TcmUri format : " + uri);
            }
            var ids = new int[] { 0, 0, ItemTypes.COMPONENT, 0 };
            for (int i = 0; i < parts.Length; i++)
            {
                if (!int.TryParse(parts[i], NumberStyles.None, CultureInfo.InvariantCulture, out ids[i]))
                {
                    throw new FormatException("Invalid TcmUri format : " + uri);
                }
            }
            PublicationId = ids[0];
            ItemId = ids[1];
            ItemType = ids[2];
            Version = ids[3];
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Return String representation of this TCM URI. A component without a version is written
        /// in its short form "tcm:5-123"; the version is written only when it is above 0.
        /// </summary>
        /// <returns>String version of this URI.</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendFormat(CultureInfo.InvariantCulture, "tcm:{0}-{1}", PublicationId, ItemId);
            if (ItemType != ItemTypes.COMPONENT || Version > 0)
            {
                sb.AppendFormat(CultureInfo.InvariantCulture, "-{0}", ItemType);
            }
            if (Version > 0)
            {
                sb.AppendFormat(CultureInfo.InvariantCulture, "-{0}", Version);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Provides an implicit (and so also explicit) conversion to a TCM URI String.
        /// </summary>
        /// <param name="uri">TCM URI</param>
        /// <returns>string representation of TCM URI, null for null</returns>
        static public implicit operator string(TcmUri uri)
        {
            if (ReferenceEquals(uri, null)) return null;
            return uri.ToString();
        }
        #endregion
    }
}
