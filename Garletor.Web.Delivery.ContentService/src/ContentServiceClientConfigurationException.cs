/*
 * Exception with a fixed message saying the content service client is not configured; its
 * constructor takes no arguments.
 */
using System;

namespace Garletor.Web.Delivery.ContentService
{
    public class ContentServiceClientConfigurationException : Exception
    {
        public ContentServiceClientConfigurationException() :
            base("The content service client has not been configured correctly. Please use the Configuration property to set the configuration details.")
        { }
    }
}
