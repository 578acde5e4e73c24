using System;
using Garletor.Web.Delivery.Core;

namespace Garletor.Web.Delivery.ADF.Processing
{
    /// <summary>
    /// Class to process internal HTTP headers.
    /// </summary>
    internal sealed class HTTPHeaderProcessor
    {
        /// <summary>
        /// Signed header layout is content, "&amp;", "digest", "_", digest. For example "abc" with
        /// digest "XY=" becomes "abc&amp;digest_XY=". The separator and splitter pairs must stay
        /// equal.
        /// </summary>
        private static readonly string DIGEST_SEPARATOR = "_";
        private static readonly string HEADER_SEPARATOR = "&";
        private static readonly string DIGEST = "digest";
        private static readonly char HEADER_SPLITTER = '&';
        private static readonly char DIGEST_SPLITTER = '_';

        /// <summary>
        /// Initializes a new instance of the <see cref="HTTPHeaderProcessor"/> class.
        /// </summary>
        public HTTPHeaderProcessor()
        {
            // A null key means headers are neither signed nor checked; see IsProcessorEnabled.
            _digestKey = AmbientDataConfig.Instance.DigestKey;

            if (this._digestKey == null)
            {
                Logger.Debug("The DigestKey was not configured, so no digest will be added to the headers and cookies and they won't be validated!");
            }

            _gracePeriodEndDate = AmbientDataConfig.Instance.GracePeriodEndDate;
        }

        /// <summary>
        /// Creates a valid HTTP header with the digest
        /// </summary>
        /// <param name="content">The content, which should be protected</param>
        /// <returns>The HTTP header with the digest</returns>
        public string CreateValidHttpHeader(string content)
        {
            string headerValue = null;

            // Without a key, or with null content, the content is returned as is. If digest
            // calculation throws, the result is null.
            if ((this._digestKey != null) && (content != null))
            {
                try
                {
                    // Only the part before the first "&" is signed. For example "a&digest_x"
                    // becomes "a", so an already signed value is not signed twice.
                    content = CleanContent(content);
                    
                    string digest = Crypto.CalcDigest(this._digestKey, content, CryptoAlgorithm.Hmacsha1);

                    headerValue = this.AppendDigestToHeader(content, digest);
                }
                catch (Exception ex)
                {
                    Logger.Error("An error occurred while calculating digest!", ex);
                }
            }
            else
            {
                headerValue = content;
            }

            return headerValue;
        }

        public string CleanContent(string content)
        {
            string[] splittedHeader = content.Split(HEADER_SPLITTER);
            if (splittedHeader != null && splittedHeader.Length > 0)
            {
                content = splittedHeader[0];
            }

            return content;
        }

        /// <summary>
        /// Validates the HTTP header. 
        /// </summary>
        /// <param name="header">The header.</param>
        /// <returns><c>true</c> if the HTTP header was generated with this module and
        /// contains a valid digest; otherwise <c>false</c></returns>
        public bool ValidateHttpHeader(string header)
        {
            // The header must not be null, because this split runs outside the try block.
            string[] splittedHeader = header.Split(HEADER_SPLITTER);

            bool retVal = false;
            // Read once, since every read of the property writes a log line.
            bool validationActive = IsValidationActive;

            try
            {
                // Only the second "&" segment is checked for the digest; any further segments are
                // ignored.
                if (splittedHeader != null && splittedHeader.Length > 1 && splittedHeader[1] != null &&
                    splittedHeader[1].StartsWith(DIGEST))
                {
                    string digestToValidate = null;
                    string[] digest = splittedHeader[1].Split(DIGEST_SPLITTER);
                    // The segment must split into exactly "digest" and one value. A further "_"
                    // gives more parts and fails.
                    if (digest != null && digest.Length == 2 && DIGEST.Equals(digest[0]))
                    {
                        digestToValidate = digest[1];
                    }
                    else if (validationActive)
                    {
                        Logger.Warn(string.Format("The header value {0} doesn't contain the digest!", header));
                    }

                    if (digestToValidate != null && splittedHeader[0] != null)
                    {
                        string tempDigest = Crypto.CalcDigest(_digestKey, splittedHeader[0], CryptoAlgorithm.Hmacsha1);
                        // "=" padding is removed on both sides, so values that differ only in
                        // padding still match.
                        if (tempDigest != null && tempDigest.Replace("=", "").Equals(digestToValidate.Replace("=", "")))
                        {
                            // The result does not depend on the grace period; the grace period
                            // only suppresses the warnings.
                            retVal = true;
                        }
                        else if (validationActive)
                        {
                            Logger.Warn(string.Format("The header value {0} doesn't contain a valid digest!", header));
                        }
                    }
                    else if (validationActive)
                    {
                        Logger.Warn(string.Format("The header value {0} is not valid!", header));
                    }
                }
                else if (validationActive)
                {
                    Logger.Warn(string.Format("The header value {0} doesn't contain the digest!", header));
                }
            }
            catch (Exception ex)
            {
                Logger.Error("An error occurred while calculating digest!", ex);
            }

            return retVal;
        }

        /// <summary>
        /// Determines whether the validation is active. Validation is not active if the grace period end date is reached.
        /// </summary>
        /// <value><c>true</c> if the validation is active; otherwise, <c>false</c>.</value>
        public bool IsValidationActive
        {
            get
            {
                // A null end date means validation is always active. Otherwise it becomes active
                // once local time reaches the end date.
                if ((_gracePeriodEndDate != null) && (DateTime.Now < _gracePeriodEndDate))
                {
                    Logger.Debug("The HTTP header validation is in the grace period!");
                    return false;
                }

                Logger.Debug("The HTTP header validation is active!");
                return true;
            }
        }

        /// <summary>
        /// Determines if the header processor is enabled. If there is no digest key, the header will not be validated.
        /// </summary>
        /// <value><c>true</c> if the header processor is enabled; otherwise, <c>false</c>.</value>
        public bool IsProcessorEnabled
        {
            get { return _digestKey != null; }
        }

        private string AppendDigestToHeader(string content, string digest)
        {
            return content + HEADER_SEPARATOR + DIGEST + DIGEST_SEPARATOR + digest;
        }

        private string _digestKey;
        private DateTime? _gracePeriodEndDate;
    }
}
