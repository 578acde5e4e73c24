namespace Garletor.Web.Delivery.ServicesCore.ClaimStore
{
    /// <summary>
    /// URIs of the claims the web layer puts into the claim store. Each is an absolute URI of the
    /// scheme "adf", so new Uri(...) takes it as it is.
    /// </summary>
    public static class WebClaims
    {
        public const string SESSION_ID = "adf:session:id";
        public const string TRACKING_ID = "adf:tracking:id";
        public const string SESSION_ATTRIBUTES = "adf:session:attributes";
        public const string REQUEST_URI = "adf:request:uri";
        public const string REQUEST_FULL_URL = "adf:request:full_url";
        public const string REQUEST_HEADERS = "adf:request:headers";
        public const string REQUEST_PARAMETERS = "adf:request:parameters";
        public const string REQUEST_COOKIES = "adf:request:cookies";
        public const string SERVER_VARIABLES = "adf:server:variables";
        public const string USER_ID_PROPERTY = "adf:user:id";
    }
}
