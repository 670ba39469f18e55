/*
 * One fixed segment table maps market ids to segment codes and kinds of asset, and from it come
 * strings for the client side: a JavaScript array literal of login codes, and a comma-separated
 * list of segments that are allowed, filtered by kind and optionally carrying the MCXSX_FO
 * instrument list.
 */
using System.Collections.Generic;
using System.Web;

namespace FT.TradingBL
{
    public class User
    {
        public string LoginAllowed;
        public string ExchangesAllowed;
        public List<string> LstMCXSXFIMInstruments;
    }

    public class CommonMethods
    {
        // market id, segment code, kind (0 cash, 1 derivative, 2 currency, 3 commodity)
        private static readonly string[,] arrSegments = { { "1", "NSE_CM", "0" }, { "2", "NSE_FO", "1" }, { "3", "BSE_CM", "0" },
            { "5", "MCX_FO", "3" }, { "13", "NSE_CD", "2" }, { "14", "MCXSX_FO", "2" } };

        /// <summary>
        /// Returns the text after the first item of the form tag=value, or empty if none matches;
        /// for the tag Token, the items MktId=1 and Token=22 give 22.
        /// </summary>
        public static string FindValue(string[] arrItems, string strTag)
        {
            foreach (string strItem in arrItems)
            {
                if (strItem.StartsWith(strTag + "="))
                {
                    return strItem.Substring(strTag.Length + 1);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// A linear search on the first column; 13 gives NSE_CD, and an unknown id gives an empty
        /// string.
        /// </summary>
        public static string ConvertToMappedSegmentId(string strMktId)
        {
            for (int i = 0; i < arrSegments.GetLength(0); i++)
            {
                if (arrSegments[i, 0] == strMktId)
                {
                    return arrSegments[i, 1];
                }
            }
            return string.Empty;
        }

        public static string ReturnLoginAllowedArray(string strLoginAllowed)
        {
            // Encoding first keeps quotes or backslashes in codes from breaking the literal;
            // NSE_CM,BSE_CM becomes ['NSE_CM','BSE_CM'].
            string strCodes = HttpUtility.JavaScriptStringEncode(strLoginAllowed);
            return strCodes.Length == 0 ? "[]" : "['" + strCodes.Replace(",", "','") + "']";
        }

        public static string AllowedExchInst(bool blnCash, bool blnDerivative, bool blnCurrency, bool blnCommodity, string strExchanges,
            List<string> lstFIMInstruments, bool blnFIMInstruments, bool blnOption)
        {
            bool[] arrKindAllowed = { blnCash, blnDerivative, blnCurrency, blnCommodity };
            // Commas at both ends let the search below match whole codes only, including the first
            // and last.
            string strList = "," + strExchanges + ",";
            List<string> lstAllowed = new List<string>();
            for (int i = 0; i < arrSegments.GetLength(0); i++)
            {
                // With NSE_FO,MCX_FO and only derivatives allowed, NSE_FO (kind 1) is kept and
                // MCX_FO (kind 3) is dropped.
                if (strList.IndexOf("," + arrSegments[i, 1] + ",") != -1 && arrKindAllowed[int.Parse(arrSegments[i, 2])])
                {
                    string strSegment = arrSegments[i, 1];
                    if (strSegment == "MCXSX_FO" && blnFIMInstruments && lstFIMInstruments != null)
                    {
                        // Example: MCXSX_FO with instruments A and B becomes MCXSX_FO:A|B.
                        strSegment += ":" + string.Join("|", lstFIMInstruments.ToArray());
                    }
                    lstAllowed.Add(strSegment);
                }
            }
            return string.Join(",", lstAllowed.ToArray());
        }

        public static string AllowedExchInstForOE(bool blnCash, bool blnDerivative, bool blnCurrency, bool blnCommodity, string strLoginAllowed,
            List<string> lstFIMInstruments, bool blnFIMInstruments)
        {
            return AllowedExchInst(blnCash, blnDerivative, blnCurrency, blnCommodity, strLoginAllowed, lstFIMInstruments, blnFIMInstruments, false);
        }
    }
}
