namespace Symevik.Entity
{
    /// <summary>One tracking event in the JSON answer of tools/get_delivery_info.</summary>
    public class Json_Track_Info
    {
        public string content { get; set; }
        public string time { get; set; }
    }
}
