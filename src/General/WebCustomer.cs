using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace rental.General
{
    /// <summary>
    /// Customers who registered themselves on the web page set under 系統設定 (setting
    /// "webcustomer_link"). GetData fetches the next registration waiting at that address, as a
    /// JSON object of Customer fields (cus_name, cus_tel, ...) with the registration's _auto_id;
    /// SaveCustomer tells the page which customer it became, so it is not handed out again.
    /// </summary>
    public static class WebCustomer
    {
        private static string GetLink()
        {
            return Common.GetSetting("webcustomer_link", "").Trim();
        }

        /// <summary>
        /// The next registration's fields, or an empty list when no address is set, nothing is
        /// waiting or the page cannot be reached.
        /// </summary>
        public static Dictionary<string, string> GetData()
        {
            Dictionary<string, string> _Result = new Dictionary<string, string>();
            string _Link = GetLink();
            if (string.IsNullOrEmpty(_Link)) return _Result;
            try
            {
                using (WebClient _Client = new WebClient())
                {
                    _Client.Encoding = Encoding.UTF8;
                    _Client.QueryString.Add("action", "get");
                    string _Text = _Client.DownloadString(_Link);
                    if (!string.IsNullOrWhiteSpace(_Text))
                    {
                        Dictionary<string, object> _Data = JsonConvert.DeserializeObject<Dictionary<string, object>>(_Text);
                        if (_Data != null)
                        {
                            foreach (var _Item in _Data)
                            {
                                _Result[_Item.Key] = _Item.Value == null ? "" : _Item.Value.ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                _Result.Clear();
            }
            return _Result;
        }

        /// <summary>
        /// Marks the registration pWebAutoID as taken by customer pCustomerAutoID. Returns false
        /// when no address is set or the page refuses.
        /// </summary>
        public static bool SaveCustomer(long pWebAutoID, long pCustomerAutoID)
        {
            string _Link = GetLink();
            if (string.IsNullOrEmpty(_Link)) return false;
            try
            {
                using (WebClient _Client = new WebClient())
                {
                    NameValueCollection _Values = new NameValueCollection();
                    _Values.Add("action", "save");
                    _Values.Add("_auto_id", pWebAutoID.ToString());
                    _Values.Add("cus_auto_id", pCustomerAutoID.ToString());
                    _Client.UploadValues(_Link, "POST", _Values);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
