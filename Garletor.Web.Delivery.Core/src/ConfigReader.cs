using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Garletor.Web.Delivery.Core
{
    public class ConfigReader
    {
        private XDocument _doc;

        public ConfigReader(string xmlDocumentUri)
        {
            try
            {
                _doc = XDocument.Load(xmlDocumentUri);
            }
            catch (Exception)
            {
                // The original exception is not kept as the inner exception, so only the path is
                // reported.
                throw new ConfigurationException("Failed to load configuration file: " + xmlDocumentUri);
            }
        }

        public IEnumerable<XElement> GetElements(string path)
        {
            return GetElements(path, null);
        }

        public IEnumerable<XElement> GetElements(string path, Func<IEnumerable<XElement>, IEnumerable<XElement>> expression)
        {
            return GetElements(path, expression, null);
        }

        public T GetElements<T>(string path, Func<IEnumerable<XElement>, T> expression, T defaultValue)
        {
            try
            {
                // The literal "path" is never empty, so this branch never runs and an empty path
                // goes to the loop.
                if (string.IsNullOrEmpty("path"))
                {
                    return default(T);
                }

                var xpath = path.Split(new[] { '/' });
                IEnumerable<XElement> queryResult = null;
                for (int i = 0; i < xpath.Length; i++)
                {
                    if (string.IsNullOrEmpty(xpath[i]))
                    {
                        continue;
                    }

                    // Each segment searches all descendants, not only children, so "a/b" also
                    // matches b nested deeper under a.
                    queryResult = queryResult == null ? _doc.Descendants(xpath[i]) : queryResult.Descendants(xpath[i]);
                }

                if (queryResult != null)
                {
                    if (expression != null)
                    {
                        return expression(queryResult);
                    }
                    // With no expression, T must be assignable from IEnumerable<XElement>, or the
                    // cast throws and the default is returned.
                    return (T)(object)queryResult;
                }
            }
            catch
            {
                Logger.Debug(string.Format("Unable to find configuration value at path {0}.", path));
            }

            // Also returned when every segment is empty, for example "/", because queryResult
            // stays null.
            return defaultValue;
        }

        public string GetStringValue(string path, string defaultValue)
        {
            // Only the first matching element is used, and its Value joins all descendant text.
            return GetElements(path, x => x.FirstOrDefault() == null ? defaultValue : x.FirstOrDefault().Value, defaultValue);
        }

        public string GetStringValueOfAttribute(string path, string attributeName, string defaultValue)
        {
            return GetElements(path, x => GetAttributeValue(x.FirstOrDefault(), attributeName, defaultValue), defaultValue);
        }

        /// <summary>
        /// Interrogate a collection of xml elements on a certain path (x/y/z) and see if a certain attribute with a certain value exists
        /// </summary>
        /// <param name="path">The xpath(ish) to the element collection</param>
        /// <param name="attributeName">The name of the attribute on each of those elements to check</param>
        /// <param name="attributeValue">The value of the specified attribute we're looking for</param>
        /// <returns>True if an element exists irt your demands, false otherwise</returns>
        public bool ElementExistsAndContainsAttribute(string path, string attributeName, string attributeValue)
        {
            if (GetElements(path, x => x.Where(y => (string)y.Attribute(attributeName) == attributeValue).Select(z => z).FirstOrDefault(), null) == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Interrogate a collection of xml elements on a certain path (x/y/z) and see if a certain attribute with a certain value exists
        /// </summary>
        /// <param name="path">The xpath(ish) to the element collection</param>
        /// <param name="attributeName">The name of the attribute on each of those elements to check</param>
        /// <param name="attributeValue">The value of the specified attribute we're looking for</param>
        /// <returns>True if an element exists irt your demands, false otherwise</returns>
        public bool ElementExistsAndContainsAttribute(string path, string attributeName, bool attributeValue)
        {
            // Elements without the attribute are skipped; an invalid value throws, so GetElements
            // logs it and returns null, giving false.
            if (GetElements(path, x => x.Where(y => (bool?)y.Attribute(attributeName) == attributeValue).Select(z => z).FirstOrDefault(), null) == null)
            {
                return false;
            }
            return true;
        }

        public string GetAttributeValue(XElement e, string attribName, string defaultValue = "")
        {
            if (e == null)
            {
                return defaultValue;
            }

            try
            {
                // A missing attribute gives defaultValue; an empty attribute gives the empty
                // string.
                return (string)e.Attribute(attribName) ?? defaultValue;
            }
            catch
            {
                Logger.Debug(string.Format("Unable to find configuration value for attribute {0} on element {1}.", attribName, e.Name));
            }

            return defaultValue;
        }

        public bool GetAttributeValue(XElement e, string attribName, bool defaultValue)
        {
            if (e == null)
            {
                return defaultValue;
            }

            try
            {
                // Accepts "true", "false", "1" and "0"; a missing or invalid attribute throws and
                // the default is returned.
                return (bool)e.Attribute(attribName);
            }
            catch
            {
                Logger.Debug(string.Format("Unable to find configuration value for attribute {0} on element {1}.", attribName, e.Name));
            }

            return defaultValue;
        }
    }
}
