namespace Garletor.Web.Delivery.ADF.ClaimStore
{
    /// <summary>
    /// Contains the constants for ambient data /claim store.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// AUTH_TYPE
        /// </summary>
        public static readonly string AUTH_TYPE = "AUTH_TYPE";

        /// <summary>
        /// DOCUMENT_ROOT
        /// </summary>
        public static readonly string DOCUMENT_ROOT = "DOCUMENT_ROOT";

        /// <summary>
        /// PATH_TRANSLATED
        /// </summary>
        public static readonly string PATH_TRANSLATED = "PATH_TRANSLATED";

        /// <summary>
        /// REMOTE_ADDR
        /// </summary>
        public static readonly string REMOTE_ADDR = "REMOTE_ADDR";
        
        /// <summary>
        /// REMOTE_HOST
        /// </summary>
        public static readonly string REMOTE_HOST = "REMOTE_HOST";

        /// <summary>
        /// REMOTE_USER
        /// </summary>
        public static readonly string REMOTE_USER = "REMOTE_USER";
        
        /// <summary>
        /// REQUEST_METHOD
        /// </summary>
        public static readonly string REQUEST_METHOD = "REQUEST_METHOD";
        
        /// <summary>
        /// SECURE
        /// </summary>
        public static readonly string SECURE = "SECURE";
        
        /// <summary>
        /// SCRIPT_NAME
        /// </summary>
        public static readonly string SCRIPT_NAME = "SCRIPT_NAME";
        
        /// <summary>
        /// SERVER_NAME
        /// </summary>
        public static readonly string SERVER_NAME = "SERVER_NAME";
        
        /// <summary>
        /// SERVER_PORT
        /// </summary>
        public static readonly string SERVER_PORT = "SERVER_PORT";
        
        /// <summary>
        /// SERVER_PROTOCOL
        /// </summary>
        public static readonly string SERVER_PROTOCOL = "SERVER_PROTOCOL";
        
        /// <summary>
        /// CONTENT_LENGTH
        /// </summary>
        public static readonly string CONTENT_LENGTH = "CONTENT_LENGTH";

        /// <summary>
        /// CONTENT_TYPE
        /// </summary>
        public static readonly string CONTENT_TYPE = "CONTENT_TYPE";
        
        /// <summary>
        /// QUERY_STRING
        /// </summary>
        public static readonly string QUERY_STRING = "QUERY_STRING";
        
        /// <summary>
        /// PATH_INFO
        /// </summary>
        public static readonly string PATH_INFO = "PATH_INFO";
    }
}
