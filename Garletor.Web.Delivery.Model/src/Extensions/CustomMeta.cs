/*
 * Maps a content-delivery custom metadata entry to a NameValuePair type id and a boxed value.
 * There are overloads for two CustomMeta types that expose the same DateValue, FloatValue and
 * StringValue members. GetTypeId and GetValue check the fields in the same order, so the type id
 * always matches the value returned. A date wins over a float, and a float wins over a string.
 */
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.Model.Meta;

namespace Garletor.Web.Delivery.Model.Extensions
{
    [IgnoreTypeLoading]
    static class CustomMeta
    {
        public static int GetTypeId(this Tridion.ContentDelivery.CustomMeta customMeta)
        {
            // If both DateValue and FloatValue are set, the result is TYPE_DATE. If neither is
            // set, the result is TYPE_STRING, even when StringValue is null.
            if (customMeta.DateValue.HasValue)
                return NameValuePair.TYPE_DATE;
            if (customMeta.FloatValue.HasValue)
                return NameValuePair.TYPE_FLOAT;
            return NameValuePair.TYPE_STRING;
        }

        public static object GetValue(this Tridion.ContentDelivery.CustomMeta customMeta)
        {
            if (customMeta.DateValue.HasValue)
                return customMeta.DateValue.Value;
            if (customMeta.FloatValue.HasValue)
                return customMeta.FloatValue.Value;
            // Reached only when neither nullable field has a value, so this can return null.
            return customMeta.StringValue;
        }

        public static int GetTypeId(this ContentService.CustomMeta customMeta)
        {
            if (customMeta.DateValue.HasValue)
                return NameValuePair.TYPE_DATE;
            if (customMeta.FloatValue.HasValue)
                return NameValuePair.TYPE_FLOAT;
            return NameValuePair.TYPE_STRING;
        }

        public static object GetValue(this ContentService.CustomMeta customMeta)
        {
            if (customMeta.DateValue.HasValue)
                return customMeta.DateValue.Value;
            if (customMeta.FloatValue.HasValue)
                return customMeta.FloatValue.Value;
            return customMeta.StringValue;
        }
    }
}
