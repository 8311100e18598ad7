/*
 * Answers a JSON tracking query. When transfer_company_name equals the configured company name,
 * the delivery numbered order_number is looked up, and its mapped status and track history are
 * serialized. Otherwise code and msg describe the failure. Each branch writes the same object, so
 * the reply carries data, code and msg on success and failure alike.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Entity;
using Symevik.Core;
using Symevik.Common;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Symevik.WebSite.tools
{
    public class get_delivery_info : PageBase
    {
        private string transfer_company_name = SYMEVIKRequest.GetString("transfer_company_name");
        private string order_number = SYMEVIKRequest.GetString("order_number");
        private string type = SYMEVIKRequest.GetString("type");

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // data is created up front so a failure reply still holds a data object. code and
                // msg stay empty strings until a branch sets them.
                Json_Delivery_Info json_info = new Json_Delivery_Info { data = new Json_Delivery_Detail_Info(),code = "",msg = "" };
                if (transfer_company_name == config.CompanyName)
                {
                    DeliveryInfo deliver = DeliveryCenter.GetDeliveryByDeliveryNo(order_number);
                    if (deliver != null)
                    {
                        json_info.code = "0";
                        json_info.msg = "success";
                        // Internal status 0 maps to 1 in the reply, 99 maps to 5, and any other
                        // value maps to 2.
                        switch (deliver.StatusId)
                        {
                            case 0:
                                json_info.data.status = "1";
                                break;
                            case 99:
                                json_info.data.status = "5";
                                break;
                            default:
                                json_info.data.status = "2";
                                break;
                        }
                        // mailNo carries the delivery's OrderNo, not the number that was queried.
                        json_info.data.mailNo = deliver.OrderNo;
                        json_info.data.expSpellName = "";
                        json_info.data.expSpellNmber = "";
                        // Track rows are requested in ascending TackId order.
                        IList<TrackInfo> tklist = DeliveryCenter.GetTrack(0, "[DeliverId] = " + deliver.DeliveryId, "ORDER BY [TackId] ASC");
                        List<Json_Track_Info> track_list = new List<Json_Track_Info>();
                        foreach (TrackInfo track in tklist)
                        {
                            track_list.Add(new Json_Track_Info { content = track.Message, time = track.ActionTime });
                        }
                        // Both expspellinfo and result_list point to the same list, so the reply
                        // repeats the track entries under two names.
                        json_info.data.expspellinfo = json_info.data.result_list = track_list;
                    }
                    else
                    {
                        // Code 2 with nonumber means the company matched but no delivery has that
                        // number. Code 1 with nocompany below means the company name did not
                        // match.
                        json_info.code = "2";
                        json_info.msg = "nonumber";
                    }
                }
                else
                {
                    json_info.code = "1";
                    json_info.msg = "nocompany";
                }
                Response.Write(JsonConvert.SerializeObject(json_info));
            }
        }
    }
}
