namespace Tridion.ContentDelivery.DynamicContent
{
    using System;
    using Garletor.Web.Delivery.Model.Data;

    /// <summary>
    /// Provides interface to Component Object
    /// </summary>
    public sealed class CharacterData : IDisposable
    {
        private readonly ICharacterData _characterData;

        internal CharacterData(ICharacterData characterData)
        {
            _characterData = characterData;
        }

        /// <summary>
        /// Gets the Component ID of the CharacterData
        /// </summary>
        public int Id
        {
            get
            {
                return _characterData.Id;
            }
        }

        /// <summary>
        /// Gets the Publication Id of the CharacterData.
        /// </summary>
        public int PublicationId
        {
            get
            {
                return _characterData.PublicationId;
            }
        }


        /// <summary>
        /// Gets the character set name for this encoding as given in the Component Template
        /// </summary>
        public string CharsetName
        {
            get
            {
                return _characterData.CharsetName;
            }
        }

        /// <summary>
        /// Gets the character data in form of String
        /// </summary>        
        public string String
        {
            get
            {
                try
                {
                    // Failures become IOException with the inner exception kept.
                    return _characterData.String;
                }
                catch (Exception exception)
                {
                    throw new System.IO.IOException("Exception while trying to retrieve the character data " + exception.Message, exception);
                }
            }
        }

        /// <summary>
        /// Gets the character data as String for the specified encoding
        /// </summary>
        /// <param name="encoding">Character set name </param>
        /// <returns>Character data as String instance</returns>
        public string GetString(string encoding)
        {
            try
            {
                // The encoding name is passed through; an unknown name surfaces as IOException.
                return _characterData.GetString(encoding);
            }
            catch (Exception exception)
            {
                throw new System.IO.IOException("Exception while trying to retrieve the character data " + exception.Message, exception);
            }
        }

        /// <summary>
        /// Gets character data as a Stream.
        /// </summary>
        public System.IO.Stream InputStream
        {
            get
            {
                try
                {
                    // Stream access failures become IOException like String.
                    return _characterData.InputStream;
                }
                catch (Exception exception)
                {
                    throw new System.IO.IOException("Exception while trying to retrieve the character data " + exception.Message, exception);
                }
            }
        }

        /// <summary>
        /// Get character data as input stream
        /// </summary>
        /// <param name="encoding">name of encoding</param>
        /// <returns>character data stream</returns>
        public System.IO.Stream GetInputStream(string encoding)
        {
            try
            {
                // Same wrapping as GetString, for the stream form.
                return _characterData.GetInputStream(encoding);
            }
            catch (Exception exception)
            {
                throw new System.IO.IOException("Exception while trying to retrieve the character data " + exception.Message, exception);
            }
        }

        /// <inheritdoc />
        public void Dispose()
        {
        }
    }
}
