/*
 * Holds character content as a string and turns it into a byte stream in a chosen charset. Without
 * a charset it uses UTF-8. String and GetString return the stored content unchanged.
 */
using System;
using System.Text;
using Garletor.Web.Delivery.Model.Data;
using System.IO;

namespace Garletor.Web.Delivery.Model.Impl
{
    [Serializable]
    internal class CharacterDataStringImpl : ICharacterData
    {

        internal CharacterDataStringImpl() 
        {
        }

        /// <summary>
        /// Leaves CharsetName null, so InputStream encodes as UTF-8.
        /// </summary>
        public CharacterDataStringImpl(int publicationId, int id, string characterContent) : this(publicationId, id, characterContent, null) { }

        public CharacterDataStringImpl(int publicationId, int id, string characterContent, string charsetName) 
        {
            PublicationId = publicationId;
            Id = id;
            Content = characterContent;
            CharsetName = charsetName;
        }

        protected string Content { get; set; }

        public int Id { get; protected set; }

        public int PublicationId { get; protected set; }

        public Stream InputStream 
        {
            get 
            {
                return GetInputStream(CharsetName);
            }
        }

        /// <summary>
        /// A null or empty encoding name selects UTF-8. Null Content is encoded as an empty string,
        /// which gives an empty stream.
        /// </summary>
        public Stream GetInputStream(string encoding) 
        {
            if (string.IsNullOrEmpty(encoding)) 
            {
                return new MemoryStream(Encoding.UTF8.GetBytes(Content == null ? "" : Content));
            } else 
            {
                // Normalizes the dash after UTF by first removing any dash and then adding one.
                // For example, "UTF-8" becomes "UTF8" and then "UTF-8", and "UTF8" also ends up as
                // "UTF-8".
                encoding = encoding.Replace("UTF-", "UTF").Replace("UTF", "UTF-");
                // Encoding.GetEncoding throws if the normalized name is not a known encoding.
                return new MemoryStream(Encoding.GetEncoding(encoding).GetBytes(Content == null ? "" : Content));
            }
        }

        public string String 
        {
            get 
            {
                return Content;
            }
        }

        public string GetString(string encoding) 
        {
            return Content;
        }

        public string CharsetName { get; protected set; }
    }
}
