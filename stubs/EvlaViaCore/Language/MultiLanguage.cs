// Stand-in for the maker's EvlaViaCore.Language.MultiLanguage: the translations of the Language table.
using System;
using System.Collections.Generic;
using System.Data;
using EvlaViaCore.Database;

namespace EvlaViaCore.Language
{
    public static class MultiLanguage
    {
        public static Dictionary<string, string> LanguageCollection = new Dictionary<string, string>();

        /// <summary>
        /// Raised with the key and the text in use when a text has no translation yet.
        /// </summary>
        public static event Action<KeyValuePair<string, string>> OnMissingLanguage = _Item => { };

        private static string CurrentCode = "zh";

        public static string GetCurrentCode()
        {
            return CurrentCode;
        }

        public static void LoadLanguage(DBController pController)
        {
            LanguageCollection.Clear();
            DataTable table = pController.Fill(string.Format("select LNG_Key, LNG_String1 from Language where LNG_Code = '{0}'", CurrentCode.Replace("'", "''")));
            if (table == null) return;
            foreach (DataRow row in table.Rows)
            {
                LanguageCollection[row["LNG_Key"].ToString()] = row["LNG_String1"].ToString();
            }
        }
    }
}
