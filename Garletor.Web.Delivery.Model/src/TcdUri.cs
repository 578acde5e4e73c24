using System;
using System.Linq;
using System.Text;

namespace Garletor.Web.Delivery.Model
{
    /// <summary>
    /// Represents the TCD URI.
    /// </summary>
    [Serializable]
    public class TcdUri
    {
        #region Constructors
        public TcdUri() { }

        public TcdUri(TcmUri uri) : this(uri, null) { }

        public TcdUri(TcmUri uri, string variantId)
            : this(uri.PublicationId, uri.ItemType, uri.ItemId, variantId)
        {
        }

        public TcdUri(int publicationId, long itemType, long itemId)
            : this(publicationId, itemType, itemId, null)
        {
        }

        public TcdUri(int publicationId, long itemType, long[] itemIds)
            : this(publicationId, itemType, itemIds, null)
        {
        }

        public TcdUri(int publicationId, long itemType, long itemId, string variantId)
            : this(publicationId, itemType, new[] { itemId }, variantId)
        {
        }

        /// <summary>
        /// A variant id is trimmed only when it is non-empty, so null and "" are stored unchanged.
        /// </summary>
        public TcdUri(int publicationId, long itemType, long[] itemIds, string variantId)
        {
            PublicationId = publicationId;
            ItemIds = itemIds;
            ItemType = itemType;
            VariantId = string.IsNullOrEmpty(variantId) ? variantId : variantId.Trim();
        }

        /// <summary>
        /// Throws ArgumentNullException for null input and FormatException for any malformed text.
        /// </summary>
        public TcdUri(string uri)
        {
            Parse(uri);
        }
        #endregion

        #region Static Methods
        /// <summary>
        /// All-zero ids, matching the test in IsNullUri.
        /// </summary>
        public static TcdUri CreateNull()
        {
            return new TcdUri(0, 0, 0);
        }
        #endregion

        #region Instance Methods and Fields
        public bool IsNullUri
        {
            get { return ItemId == 0 && ItemType == 0 && PublicationId == 0; }
        }

        /// <summary>
        /// Parse the TCD URI. 
        /// Expected format: 
        /// tcd:pub[id]/type[id,...]
        /// </summary>
        /// <param name="uri"></param>
        private void Parse(string uri)
        {
            // This check sits outside the try block, so a null input surfaces as
            // ArgumentNullException and is not rewrapped as a format error.
            if (uri == null)
            {
                throw new ArgumentNullException("TcdUri cannot be null");
            }
            try
            {
                // Every bracket, slash and comma acts as a separator. For example,
                // "tcd:pub[5]/T[12,13]" splits into tcd:pub, 5, T, 12, 13, which gives publication
                // 5 and ids 12 and 13.
                var parts = uri.Split(new[] { '/', ',', ']', '[' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 3)
                {
                    throw new FormatException("Uri does not contain enough Ids");
                }
                if (parts[0] != "tcd:pub")
                {
                    throw new FormatException("Invalid TcdUri format : " + uri);
                }

                int publicationId;
                if (!int.TryParse(parts[1], out publicationId))
                {
                    throw new FormatException("Unable to parse Publication Id in Uri : " + uri);
                }
                PublicationId = publicationId;
                int offset = 3;
                var itemType = ItemTypes.MapType(parts[2]);
                // With a variant segment the parts are tcd:pub, the publication id, the variant
                // marker, the variant id, the type and then the ids, so the ids start at index 5
                // instead of 3.
                if (itemType == ItemTypes.VARIANT_ID)
                {
                    VariantId = parts[3];
                    ItemType = ItemTypes.MapType(parts[4]);
                    offset = 5;
                }
                else
                {
                    ItemType = itemType;
                }

                // A well-formed URI with no ids left yields an empty array. ItemId would then
                // throw.
                ItemIds = new long[parts.Length - offset];
                var j = offset;
                var i = 0;
                while (j < parts.Length)
                {
                    ItemIds[i] = long.Parse(parts[j]);
                    j = j + 1;
                    i = i + 1;
                }
            }
            catch (Exception)
            {
                throw new FormatException("Invalid TcdUri Format : " + uri);
            }
        }

        public int PublicationId { get; set; }
        public long ItemType { get; set; }
        public long[] ItemIds { get; set; }
        /// <summary>
        /// Always the first id. It requires ItemIds to be set and non-empty; the parameterless
        /// constructor leaves it null.
        /// </summary>
        public long ItemId { get { return ItemIds[0]; } }
        public string VariantId { get; set; }

        public bool HasVariantId { get { return !string.IsNullOrEmpty(VariantId); } }
        #endregion

        #region Overrides
        /// <summary>
        /// Return String representation of this TCM URI.
        /// </summary>
        /// <returns>String version of this URI.</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendFormat("tcd:pub[{0}]",PublicationId);
            if (HasVariantId)
            {
                // The variant segment is written before the type segment, the same order Parse
                // expects, so ToString output parses back.
                sb.AppendFormat("/{0}[{1}]", ItemTypes.MapType(ItemTypes.VARIANT_ID), VariantId);
            }
            sb.AppendFormat("/{0}[{1}]", ItemTypes.MapType(ItemType),
                string.Join(",", ItemIds.Select(x => x)));
            return sb.ToString();
        }
        #endregion

        #region Object class overrides
        /// <summary>
        /// Return a Hash Code for this Uri.
        /// </summary>
        /// <returns>Hash Code</returns>
        public override int GetHashCode()
        {
            // Hashing the canonical string keeps hash codes consistent with ==, which also
            // compares strings.
            return ToString().GetHashCode();
        }

        private static bool IsNull(Object o)
        {
            return o == null;
        }

        ///<summary>
        /// Test for Equality.
        ///</summary>
        ///<param name="obj">Object to test against.</param>
        ///<returns>true if passed in object is a TcmUri and all three base IDs are identical, false otherwise.</returns>
        public override bool Equals(object obj)
        {
            // Delegates to the TcdUri == operator, so any object that is not a TcdUri compares as
            // if it were null.
            return (this == (obj as TcdUri));
        }

        ///<summary>
        /// Test for Equality.
        ///</summary>
        ///<param name="objA">Object to test against.</param>
        ///<param name="objB">Object to test against.</param>
        ///<returns>true if passed in objects are TcmUris and all three base IDs are identical, false otherwise.</returns>
        public static bool Equals(Object objA, Object objB)
        {
            if (!IsNull(objA))
            {
                return objA.Equals(objB);
            }
            return (IsNull(objB));
        }

        /// <summary>
        /// Test for equality.
        /// </summary>
        /// <param name="objA">TcmUri object</param>
        /// <param name="objB">TcmUri string representation</param>
        /// <returns>True if the TcmUri objects equal</returns>
        public static bool operator ==(TcdUri objA, string objB)
        {
            if (IsNull(objA) && IsNull(objB))
            {
                return true;
            }
            if (!IsNull(objA) && objB != null)
            {
                // The string is parsed first, so a malformed string throws FormatException instead
                // of returning false.
                return (objA == new TcdUri(objB));
            }
            return false;
        }

        /// <summary>
        /// Test for equality.
        /// </summary>
        /// <param name="objA">TcmUri object</param>
        /// <param name="objB">TcmUri against to</param>
        /// <returns>True if the TcmUri objects equal</returns>
        public static bool operator ==(TcdUri objA, TcdUri objB)
        {
            if (IsNull(objA) || IsNull(objB))
            {
                return (IsNull(objA) && (IsNull(objB)));
            }
            // Equality is textual, so the id order and the variant id both matter: ids 1,2 differ
            // from ids 2,1.
            return (objA.ToString() == objB.ToString());
        }

        /// <summary>
        /// Provides an implicit conversion to a TCM URI String. (assumes the URI is valid TCM URI).
        /// </summary>
        /// <param name="uri">TCM URI</param>
        /// <returns>string representation of TCM URI</returns>
        static public implicit operator string(TcdUri uri)
        {
            // The cast selects the TcdUri overload of ==, because a plain null would match the
            // string overload too.
            if (uri == (TcdUri)null) return null;
            return uri.ToString();
        }

        /// <summary>
        /// Test for inequality.
        /// </summary>
        /// <param name="objA">TcmUri object</param>
        /// <param name="objB">TcmUri string representation</param>
        /// <returns>True if the TcmUri objects do not equal</returns>
        public static bool operator !=(TcdUri objA, string objB)
        {
            if (!IsNull(objA) && (!IsNull(objB)))
            {
                // Like ==, this parses the string, so malformed input throws FormatException.
                return (objA != new TcdUri(objB));
            }
            // Two nulls are not unequal; one null against a non-null value is unequal.
            return (!IsNull(objA) || !IsNull(objB));
        }

        /// <summary>
        /// Test for inequality.
        /// </summary>
        /// <param name="objA">TcmUri object</param>
        /// <param name="objB">TcmUri against to</param>
        /// <returns>True if the TcmUri objects do not equal</returns>
        public static bool operator !=(TcdUri objA, TcdUri objB)
        {
            if (!IsNull(objA) && (!IsNull(objB)))
            {
                return (objA.ToString() != objB.ToString());
            }
            return (!IsNull(objA) || !IsNull(objB));
        }

        /// <summary>
        /// Default Clone method, makes a shallow copy.
        /// </summary>
        /// <returns>a Shallow copy of this TcdUri.</returns>
        public object Clone()
        {
            // Leave the top level class as a shallow copy.
            return MemberwiseClone();
        }
        #endregion
    }
}
