using System.Collections.Generic;

namespace Symevik.Entity
{
    /// <summary>The data part of the get_delivery_info answer: parcel status, number and tracking events.</summary>
    public class Json_Delivery_Detail_Info
    {
        public string status { get; set; }
        public string mailNo { get; set; }
        public string expSpellName { get; set; }
        public string expSpellNmber { get; set; }
        public List<Json_Track_Info> expspellinfo { get; set; }
        public List<Json_Track_Info> result_list { get; set; }
    }
}
