namespace Garletor.Web.Delivery.ServicesCore.ClaimStore.Cookie
{
    /// <summary>
    /// One claims cookie: its name and the ASCII bytes of its value.
    /// </summary>
    public class ClaimsCookie
    {
        public ClaimsCookie(string name, byte[] value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public byte[] Value { get; private set; }
    }
}
