namespace Symevik.Entity
{
    /// <summary>The JSON answer of tools/get_delivery_info: code ("0" found, "1" unknown company, "2" unknown number), msg and data.</summary>
    public class Json_Delivery_Info
    {
        public string code { get; set; }
        public string msg { get; set; }
        public Json_Delivery_Detail_Info data { get; set; }
    }
}
