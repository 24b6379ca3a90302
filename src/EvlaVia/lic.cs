using System;
using System.Linq;
using rental;
using EvlaViaCore.General;

namespace EvlaVia
{
/// <summary>
/// Licence and trial state for this machine, keyed by the drive number in HD. Dispose clears this
/// machine's logged-in flag.
/// </summary>
public class lic:IDisposable
{
    public static bool UnlockFloorPlanCount=false;
    public static lic Licence = null;

    System.Random _Rand = new Random();
    public string HD = "";
    public string SerialNo = "";
    public string Company = "";
    public string AppName = "";
    public int UserCount = 3;
    public DateTime StartDate = new DateTime(2000, 1, 1);
    public int ExpiryDays = 90;
    public bool Logged = true;

    /// <summary>
    /// Any exception here is swallowed, leaving later fields at their defaults.
    /// </summary>
    public  lic(bool pLogged = true)
    {
        try
        {
            Logged = pLogged;
            try
            {
                HD = memdb.main.GetHardDriveNumber("C");
            }
            catch (Exception)
            {
                // When the drive number cannot be read, this fixed value becomes the key for
                // serial and logged-in settings.
                HD = "HD746298831029";
            }
            SerialNo = rental.Common.GetSetting("serial_" + HD, "").Replace("-", "");
            Company = rental.Common.GetSetting("company", "");
            if (rental.Common.GetSetting("lic_user", "") != "")
            {
                // A failed parse sets UserCount to 0, because TryParse always assigns its out
                // argument.
                if (int.TryParse(rental.Common.GetSetting("lic_user", ""), out UserCount))
                {
                }
            }
            AppName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;


            #region Start Date
            // The first run stores today's local date as the trial start.
            if (rental.Common.GetSetting("lic_start", "") == "")
            {
                rental.Common.SetSetting("lic_start", DateTime.Now.Date.ToString("yyyy/MM/dd"));
                this.StartDate = DateTime.Now.Date;
            }
            else
            {
                // A failed parse leaves StartDate at DateTime.MinValue, so the trial reads as
                // expired.
                if (DateTime.TryParse(rental.Common.GetSetting("lic_start", ""), out StartDate))
                {
                }
            }
            #endregion

            AddLoggedUser();
        }
        catch (Exception)
        {
        }
    }

    public void Dispose()
    {
        RemoveLoggedUser();
    }
    #region ===== Code =====

    public bool CheckGUID()
    {
        string strGuid=@"/a2a48a9f214f454caf431aa692f11052";
        return rental.Common.CheckSystemParameter(strGuid);
    }
    public string GetKey()
    {
        if (IsValidKey(this.SerialNo.Replace("-","")))
            return RemoveSalt(this.SerialNo.Replace("-",""));
        else
            return "";
    }

    /// <summary>
    /// 延長日期,需要注意SaveSerial及CheckSerialOK意義
    /// </summary>
    public bool ExpandExpiry(string pKey,int pDays)
    {
        bool blReturn = false;

        if (string.IsNullOrEmpty(this.HD))
            return blReturn;
        if (string.IsNullOrEmpty(pKey))
            return blReturn;
        if (!IsValidKey(pKey.Replace("-","")))
            return blReturn;

        // An extension key is the salted code of "HD-days". Accepting it adds pDays to the
        // existing StartDate and persists the result, so extensions accumulate.
        string strKey = RemoveSalt(pKey.Replace("-",""));
        string strName = string.Format("{0}-{1}",this.HD,pDays);
        if (string.Compare(this.GetSerial(strName), strKey, false) == 0)
        {
            blReturn = true;
            StartDate = StartDate.AddDays(pDays);
            rental.Common.SetSetting("lic_start", StartDate.ToString("yyyy/MM/dd"));
        }

        return blReturn;
    }

    public int GetDaysLeft()
    {
        // Uses the server date. The result is negative once expired. For example, 85 days after
        // the start of a 90-day trial it returns 5.
        DateTime dtExpiry = StartDate.AddDays(ExpiryDays);
        DateTime dtNow = rental.Common.DBController.GetSystemDateTime().Date;
        return dtExpiry.Subtract(dtNow).Days;
    }

    public string GenerateExpandExpiry(int pDays)
    {
        string strName = GetSerial(string.Format("{0}-{1}",this.HD,pDays));
        return AddSalt(strName);
    }

    public bool CheckExpiry(int pOffset = 0)
    {
        // Uses the local clock. With pOffset 7 and expiry 5 days away, today+7 is past expiry, so
        // it returns true.
        DateTime dtExpiry = this.StartDate.AddDays(this.ExpiryDays).Date;
        if (System.DateTime.Now.Date.AddDays(pOffset) > dtExpiry)   //试用期已经到了
        {
            return true;
        }
        return false;
    }

    public bool CheckSerialOK()
    {
        bool blResult = false;
        if (string.IsNullOrEmpty(this.HD))
            return blResult;
        if (string.IsNullOrEmpty(this.SerialNo))
            return blResult;
        if (!IsValidKey(this.SerialNo.Replace("-", "")))
            return blResult;

        string strKey = this.GetKey();
        // The name binds drive id, company, user count and assembly name. Changing any of them
        // makes the stored serial stop matching.
        string strName = string.Format("{0}-{1}-{2}-{3}", HD, Company, UserCount.ToString(), AppName );
        if (string.Compare(this.GetSerial(strName), strKey, false) == 0)
        {
            blResult = true;
        }
        return blResult;
    }
    public bool SaveSerial(string pSerial, string pCompany, int pUserCount)
    {
        bool blResult = false;
        if (string.IsNullOrEmpty(this.HD))
            return blResult;
        if (string.IsNullOrEmpty(pSerial))
            return blResult;
        if (!IsValidKey(pSerial.Replace("-", "")))
            return blResult;

        string strKey = RemoveSalt(pSerial.Replace("-", ""));
        // The serial is saved as typed, dashes included, and only when it matches this company and
        // user count.
        string strName = string.Format("{0}-{1}-{2}-{3}", HD, pCompany,pUserCount.ToString() , AppName );
        if (string.Compare(this.GetSerial(strName), strKey, false) == 0)
        {
            blResult = true;
            rental.Common.SetSetting("serial_" + this.HD, pSerial);
            rental.Common.SetSetting("company", pCompany);
            rental.Common.SetSetting("lic_user", pUserCount.ToString());

            this.SerialNo = pSerial;
            this.Company = pCompany;
            this.UserCount = pUserCount;
        }

        return blResult;
    }

    public string GeneralSerial()
    {
        if (string.IsNullOrEmpty(this.HD))
            return "";

        string strName = string.Format("{0}-{1}-{2}-{3}", HD, Company, UserCount.ToString(), AppName);
        return AddSalt(GetSerial(strName));
    }

    /// <summary>
    /// Maps each of the 16 MD5 bytes to a letter, so the result is 16 letters A–Z, or empty for an
    /// empty name. For example, byte 10 becomes 11, then 18, giving 'S'. Byte 100 becomes 108, and
    /// 108 % 25 = 8 gives 'I'.
    /// </summary>
    private string GetSerial(string pName)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        if (!string.IsNullOrEmpty(pName))
        {
            using(System.IO.MemoryStream ms=new System.IO.MemoryStream())
            {
                // The default StreamWriter encoding is UTF-8 without a BOM, so the hash covers the
                // UTF-8 bytes. Flush and the position reset are both needed before hashing, or
                // ComputeHash reads nothing.
                System.IO.StreamWriter sw=new System.IO.StreamWriter(ms);
                foreach (Char ch in pName.ToCharArray())
                {
                    sw.Write(ch);            
                }
                sw.Flush();
                ms.Position = 0;
                System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();		
				
				byte[] bytes = md5.ComputeHash(ms);                
				foreach (byte bt in bytes)
                {
                    byte value = bt;
                    if (value < 255)
                        value = (byte)(value + 1);
                    Char ch;
                    int intValue = value + 7;
                    if (intValue <= 25)
                    {
                        ch = System.Convert.ToChar(intValue + 65);
                    }
                    else
                    {
                        ch = System.Convert.ToChar(intValue % 25 + 65);
                    }                    
                    sb.Append(ch);
                }
            }
        }
        return sb.ToString();
    }

    /// <summary>
    /// The result is 4 random letters, the key, 4 random letters, then 1 check char. A 16-char key
    /// gives 25 chars.
    /// </summary>
    private string AddSalt(string pKey)
    {
        if (string.IsNullOrEmpty(this.HD))
            return "";
        if (string.IsNullOrEmpty(pKey))
            return "";

        string strKey1 = this.GetRandString(4);
        string strKey2 = this.GetRandString(4);
        string strResult = strKey1 + pKey + strKey2;
        strResult += this.GetHash(strResult).ToString();

        return strResult;
    }
    private string RemoveSalt(string pKey)
    {
        if (string.IsNullOrEmpty(this.HD))
            return "";
        if (string.IsNullOrEmpty(pKey))
            return "";

        // Strips the 4 leading salt chars, plus 5 trailing ones (4 salt and the check char). For
        // example, 25 chars leave 16.
        if (pKey.Length < 9)
            return "";

        string strKey=pKey;
        strKey = strKey.Substring(4);
        strKey = strKey.Substring(0, strKey.Length-5);
               
        return strKey;
    }

    private string GetRandString(int pCount)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
         for (int i = 0; i < pCount; i++)
             sb.Append( (char)this._Rand.Next(65,90) );
        return sb.ToString();
    }
    private char GetHash(string pValue)
    {
       // Sums the char codes. For example, "AB" = 65 + 66 = 131, and 131 % 25 = 6 gives 'G'.
       int intResult=0;
       foreach (char ch in pValue.ToCharArray())
       {
          intResult=intResult+System.Convert.ToInt32(ch);
       }

        if (intResult <= 25)
       {
           return System.Convert.ToChar(intResult+65);
       }
       else
       { 
           return System.Convert.ToChar(intResult%25+65);
       }
    }
    public bool IsValidKey(string pKey)
    {
        if (string.IsNullOrEmpty(pKey))
            return false;
        if(pKey.Length <= 1)
            return false;

        pKey = pKey.Replace("-", "");

        // This only checks that the last char equals the hash of the rest. It does not check that
        // the key matches any licence.
        return pKey[pKey.Length-1]==GetHash(pKey.Substring(0,pKey.Length-1));
    }

    public void AddLoggedUser()
    {
        if (Logged)
        {
            rental.Common.SetSetting("logged_" + HD, "1");
            rental.Common.SetSettingDate("logged_" + HD, DateTime.Now );
        }
    }
    public void RemoveLoggedUser()
    {
        if (Logged)
        {
            rental.Common.SetSetting("logged_" + HD, "0");
            rental.Common.SetSettingDate("logged_" + HD, null );
        }

    }
    public int GetLoggedUserCount()
    {
        // Counts other machines flagged as logged in since the start of today's server date,
        // excluding this drive's own key.
        string sqlGetSetting = string.Format("select count(SET_Value) from [Settings] where SET_Value = '1' and SET_Key like 'logged_%' and set_date >= '{1}' and SET_Key <> 'logged_{0}' ", HD, rental.Common.DBController.GetSystemDateTime().ToString("yyyy/MM/dd"));
        int ct = rental.Common.DBController.ExecuteScalar<int>(sqlGetSetting, 0);
        return ct;
    }

    public static void RemoveExpiryLog()
    {
        // Removes flags with no date or from before today, so a machine that never disposed stops
        // counting the next day.
        string sqlGetSetting = string.Format("delete from [Settings] where SET_Value = '1' and SET_Key like 'logged_%' and (set_date is null or set_date < '{0}') ", rental.Common.DBController.GetSystemDateTime().ToString("yyyy/MM/dd"));
        rental.Common.DBController.ExecuteQuery(sqlGetSetting);
    }

    public bool IsExceedMaxUser()
    {
        return GetLoggedUserCount() + 1 > this.UserCount;//+1是加上要登入使用者
    }



    public bool ClearLogged()
    {
        return rental.Common.DBController.ExecuteQuery("delete from [Settings] where SET_Key like 'logged_%'");
    }

    public bool ClearLicense()
    {
        bool blResult = false;
        blResult = rental.Common.DBController.ExecuteQuery(@"delete from [Settings] 
                                                        where SET_Key = 'lic_start'
                                                        or SET_Key = 'company'
                                                        or SET_Key = 'lic_user'
                                                        or SET_Key like 'serial_%'
                                                        or SET_Key like 'logged_%'
                                                        ");
        return blResult;
    }


    #endregion
    #region ===== web license ======
    public string CheckWebLicense()
    {
        string strMsg = "";
        bool IsCheck = CheckWebLicense(ref strMsg);

        if (IsCheck)
        {
            return "";
        }
        else
        {
            return strMsg;
        }
    }

    /// <summary>
    /// Checked only when setting lic_web is "1". The reply must be "code,message", and only code
    /// "0" passes. An empty reply or one without a comma fails with the message unchanged, and a
    /// request error puts the exception text into the message.
    /// </summary>
    public bool CheckWebLicense(ref string pErrorMessage)
    {
        bool isOK = true;
        string lic_web = rental.Common.GetSetting("lic_web", "0");
        if (lic_web == "1")
        {
            string requestUrl = "";
            string link =string.Format( "http://www.vendor.example/memdb/general/server/checklicense.php?lic={0}&hd={1}&user={2}&comp={3}&app={4}",this.SerialNo,this.HD,this.UserCount,this.Company,this.AppName);
            if (memdb.main.INIFile.ContainsKey("requesturl")) requestUrl = memdb.main.INIFile["requesturl"];
            if (!string.IsNullOrEmpty(requestUrl))
            {
                // The "requesturl" ini value replaces the base of the link.
                link = link.Replace("http://www.vendor.example/memdb/general/server", requestUrl);
            }

            try
            {
                isOK = false;
                using (System.Net.WebClient wc = new System.Net.WebClient())
                {
                    wc.Encoding = System.Text.Encoding.UTF8;
                    string str = wc.DownloadString(link);
                    if (!string.IsNullOrEmpty(str))
                    {
                        if (str.IndexOf(",") >= 0)
                        {
                            string[] substrs = str.Split(",".ToArray());


                            pErrorMessage = substrs[1];
                            if (substrs[0] == "0")
                            {
                                isOK = true;
                            }

                        }

                    }
                }
            }
            catch (Exception ss)
            {
                pErrorMessage = ss.Message;

            }

        }



        return isOK;
        #endregion

    }

    /// <summary>
    /// Order matters. The user limit is checked first, and the trial applies only without a valid
    /// serial. The web check runs only for a valid serial. The 7-day warning still returns true.
    /// All checks use the static Licence rather than this instance.
    /// </summary>
    public bool CheckShowForm()
    {
        bool bl = true;

        if (Licence.IsExceedMaxUser())
        {
            rental.Common.ShowMessage($"已經超越用戶上限: {Licence.UserCount}，請登出其他電腦後再嘗試登入。",EvlaViaCore.General.Message.MessageType.Error);
            bl = false;
        }

        if (bl)
        {
            if (!Licence.CheckSerialOK())
            {
                if (Licence.CheckExpiry())
                {
                    rental.Common.ShowMessage($"試用期已過！請聯絡 Vendor http://www.vendor.example 取得有效 License，以便繼續使用系統。", EvlaViaCore.General.Message.MessageType.Error);
                    bl = false;
                }
                else if (Licence.CheckExpiry(7))
                {
                    rental.Common.ShowMessage($"剩餘試用日數︰{Licence.GetDaysLeft()}\r\n\r\n請聯絡 Vendor http://www.vendor.example 取得有效 License，以便繼續使用系統。", EvlaViaCore.General.Message.MessageType.Error);
                }
            }
            else
            {
                string strMsg = CheckWebLicense();
                if (!string.IsNullOrEmpty(strMsg))
                {
                    rental.Common.ShowMessage($"{strMsg}", EvlaViaCore.General.Message.MessageType.Error);
                    bl = false;
                }
            }
        }

        return bl;
    }
}
}
