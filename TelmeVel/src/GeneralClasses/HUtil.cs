/*
 * Collects unrelated helpers that share no state. Each method works only from its arguments, the
 * files it reads or writes and the current culture. The helpers map CLR type names to C# text,
 * move data between JSON, lists, CSV files and DataTables by reflection, and check dates, user
 * rights and numeric strings. Others spell amounts in words with lakh and crore grouping, clean or
 * XML-escape names, and read several key=value configuration files. Each config reader scans its
 * file line by line, matches keys case-insensitively anywhere in the line, and fills a settings
 * object. Read errors are swallowed, so callers get whatever was filled before the failure.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using CyveZo;

namespace TelmeVel.GeneralClasses
{
    /// <summary>
    /// Has no fields, so any instance behaves like any other and calls need no order. Each public
    /// method can be called on its own.
    /// </summary>
    public class HUtil
    {
        public HUtil()
        {

        }
        #region Data Conversion Utilities

        /// <summary>
        /// Returns the C# type keyword text for a CLR short type name, as given by Type.Name (for
        /// example a DataColumn's DataType.Name). The result is meant for building source text, not
        /// for runtime use.
        /// </summary>
        public string ConvertDataType(string Val)
        {
            string rtdata="";
            // Matching is exact and case-sensitive on the short names listed. Any other name, such
            // as "Int16", "Byte" or "Guid", leaves rtdata at "" and the caller gets an empty
            // string.
            switch (Val)
            {

                    case "String":
                            rtdata = "string";
                    break;
                    // Char has no keyword of its own here and is mapped to "string", the same as
                    // String.
                    case "Char":
                         rtdata = "string";
                    break;
                    case "Boolean":
                         rtdata = "bool";
                    break;
                    case "Int32":
                        rtdata = "int";
                    break;
                    case "Int64":
                        rtdata = "Int64";
                    break;
                    case "DateTime":
                        rtdata = "DateTime";
                    break;
                    case "Decimal":
                        rtdata = "decimal";
                    break;
                    case "Double":
                         rtdata = "double";
                    break;
            }
            return rtdata;
        }

        /// <summary>
        /// Builds one comma-terminated C# expression that reads column ColName from a DataRow
        /// variable named b with Field&lt;T&gt;. It is meant to be joined with others into a
        /// generated object initializer or argument list.
        /// </summary>
        public string ConvertToSQLSTR(string ColName, string ColDataType)
        {
            string rtdata = "";
            // Example: ("Age", "Int32") gives Convert.ToInt32(b.Field<int>("Age")), with the
            // trailing comma included. An unlisted type name returns "", so that column simply
            // drops out of the joined text.
            switch (ColDataType)
            {
                case "String":
                    rtdata = "b.Field<string>(\"" + ColName + "\"),";
                    break;
                case "Char":
                    rtdata = "b.Field<string>(\"" + ColName + "\"),";
                    break;
                case "Boolean":
                    rtdata = "Convert.ToBoolean(b.Field<bool>(\"" + ColName + "\")),";
                    break;
                case "Int32":
                    rtdata = "Convert.ToInt32(b.Field<int>(\"" + ColName + "\")),";
                    break;
                case "Int64":
                    rtdata = "Convert.ToInt32(b.Field<Int64>(\"" + ColName + "\")),";
                    break;
                case "DateTime":
                    rtdata = "b.Field<DateTime>(\"" + ColName + "\"),";
                    break;
                case "Decimal":
                    rtdata = "b.Field<decimal>(\"" + ColName + "\"),";
                    break;
                case "Double":
                    rtdata = "b.Field<double>(\"" + ColName + "\"),";
                    break;
            }
            return rtdata;
        }


        #endregion
        #region Custom Serialization / DeSerialization Functions

        /// <summary>
        /// Converts a JSON string into a DataTable using JSON.NET
        /// </summary>
        /// <param name="JSONString">JSON to convert</param>
        /// <returns>DataTable</returns>
        public DataTable JSONToDataTableWithJSONNet(string JSONString)
        {
            DataTable Retdata = new DataTable();
            // Json.NET's DataTable converter expects a JSON array of flat objects: each object
            // becomes a row and its property names become columns. The DataTable created just
            // above is replaced by the result.
            Retdata = (DataTable)JsonConvert.DeserializeObject(JSONString, typeof(DataTable));
            return Retdata;
        }
        public string DataTableToJSONWithJSONNet(DataTable table)
        {
            string JSONString = string.Empty;
            // Json.NET writes the table as a JSON array with one object per row, keyed by column
            // name, so the output can go back through JSONToDataTableWithJSONNet.
            JSONString = JsonConvert.SerializeObject(table);
            return JSONString;
        }
        /// <summary>
        /// Method to write any list as CSV File
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list">List object to be written</param>
        /// <param name="csvCompletePath">csvCompletePath</param>
        /// <param name="IncludeHeaders">True if Header to be included</param>
        /// <param name="HeaderStr">Header string</param>
        public void CreateCSVFromGenericList<T>(List<T> list, string csvCompletePath, bool IncludeHeaders = false, string HeaderStr="")
        {
            // A null or empty list returns before any file work, so an existing file at
            // csvCompletePath is left untouched in that case.
            if (list == null || list.Count == 0) return;

            // The column set comes from the runtime type of the first element, not from T. A list
            // of mixed subclasses is written with the first element's properties only.
            Type t = list[0].GetType();
            string newLine = Environment.NewLine;

          
            // Missing parent folders are created, so callers can pass a path under a folder that
            // does not exist yet.
            if (!Directory.Exists(Path.GetDirectoryName(csvCompletePath)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(csvCompletePath));
            }

            // Removing and recreating the file means each call starts from an empty file. Output
            // from an earlier run is never kept or appended to.
            if (File.Exists(csvCompletePath))
            {
                File.Delete(csvCompletePath);
            }
            if (!File.Exists(csvCompletePath))
            {
                File.Create(csvCompletePath).Dispose();
            }


            using (var sw = new StreamWriter(csvCompletePath))
            {
                // Write Title if 'IncludeHeaders' is true
                var obj = Activator.CreateInstance(t);
                // Activator.CreateInstance needs a public parameterless constructor on the element
                // type, or it throws before any header is written. The instance is used only to
                // read the property list.
                PropertyInfo[] properties = obj.GetType().GetProperties();
     
                string[] headerNames = properties.Select(d => d.Name).ToArray();
                // IncludeHeaders wins over HeaderStr. HeaderStr is used only when IncludeHeaders
                // is false and it is not "", and it is written exactly as given, with no check
                // against the columns.
                if(IncludeHeaders)
                {
                    // The generated header lists every public property by name, without the
                    // attribute filter used for the data rows below.
                    sw.Write(string.Join(",", properties.Select(d => d.Name).ToArray()) + newLine);
                }
                else if(HeaderStr!="")
                {
                    sw.Write(HeaderStr + newLine);
                }
              

                foreach (var item in list)
                {
                    // A property is written if it has no custom attributes at all, or if it has
                    // CsvIgnore with IgnoreField other than "TRUE". Any other attribute excludes
                    // it. Values are joined with bare commas and no quoting, and a null value
                    // becomes an empty field.
                    var line = string.Join(",", properties.Where(x => x.CustomAttributes.Count() == 0 || x.GetCustomAttribute<CsvIgnore>() != null && x.GetCustomAttribute<CsvIgnore>().IgnoreField != "TRUE").Select(d => item.GetType().GetProperty(d.Name).GetValue(item, null)?.ToString() ?? "").ToArray());
                    sw.Write(line + newLine);
                }
                sw.Close();
            }
        }

        #endregion

        #region Validations

        /// <summary>
        /// Returns true when InputDate falls in the financial year starting at FinYrBegDate. With
        /// ValidateOnlyFromDate it needs only to be on or after that start. Time of day is ignored
        /// throughout, because every comparison uses .Date.
        /// </summary>
        public bool ValidateInputDate(SoftwareInfo SftInfo, DateTime InputDate, DateTime FinYrBegDate,bool ValidateOnlyFromDate=false)
        {
            bool ValidDate = false;
            // The last allowed day is one year after the start, less one day. A year starting on
            // the 1st of a month ends on the last day of the previous month one year later.
            DateTime LTDate = FinYrBegDate.AddYears(1);
            LTDate = LTDate.AddDays(-1);
           
            if (!ValidateOnlyFromDate)
            {
                // Both bounds are inclusive, so the first and last days of the year pass.
                if (InputDate.Date <= LTDate.Date && InputDate.Date >= FinYrBegDate.Date)
                {
                    // When LICStatus is false, an in-range date passes only if it falls on day 1,
                    // 2 or 30 of its month. Every other day returns false, because ValidDate is
                    // never set on that path.
                    if (SftInfo.LICStatus == false)
                    {
                        if (InputDate.Date.Day == 1 || InputDate.Date.Day == 2 || InputDate.Date.Day == 30)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        ValidDate = true;
                    }
                }
            }
            else
            {
                // This branch has no upper bound, so any date from the year start onward can pass,
                // subject to the same LICStatus day rule.
                if (InputDate.Date >= FinYrBegDate.Date)
                {
                    if (SftInfo.LICStatus == false)
                    {
                        if (InputDate.Date.Day == 1 || InputDate.Date.Day == 2 || InputDate.Date.Day == 30)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        ValidDate = true;
                    }
                }
            }
            // ValidDate is set to true only on the licensed paths. Unlicensed dates that pass have
            // already returned early, so reaching here with false means the date was rejected.
            return ValidDate;
        }

        /// <summary>
        /// Method to Convert Number value to Words: Indian format
        /// </summary>
        /// <param name="Nvalue">Amt</param>
        /// <returns>string</returns>
        public string TOWORDS(double Nvalue)//convert a number to number string
        {
            // Lookup table from number to word. It covers 1–20 and the multiples of ten up to 90.
            // Index 0 and the other gaps stay null, and C# string concatenation treats null as
            // empty, so a zero digit adds nothing.
            string[] Strarr = new string[100];
            Strarr[1] = "One";
            Strarr[2] = "Two";
            Strarr[3] = "Three";
            Strarr[4] = "Four";
            Strarr[5] = "Five";
            Strarr[6] = "Six";
            Strarr[7] = "Seven";
            Strarr[8] = "Eight";
            Strarr[9] = "Nine";
            Strarr[10] = "Ten";
            Strarr[11] = "Eleven";
            Strarr[12] = "Twelve";
            Strarr[13] = "Thirteen";
            Strarr[14] = "Fourteen";
            Strarr[15] = "Fifteen";
            Strarr[16] = "Sixteen";
            Strarr[17] = "Seventeen";
            Strarr[18] = "Eighteen";
            Strarr[19] = "Ninteen";
            Strarr[20] = "Twenty";
            Strarr[30] = "Thirty";
            Strarr[40] = "Fourty";
            Strarr[50] = "Fifty";
            Strarr[60] = "Sixty";
            Strarr[70] = "Seventy";
            Strarr[80] = "Eighty";
            Strarr[90] = "Ninety";
            // Each variable holds the words for one digit group, filled from the left of the
            // number. Crore holds the hundreds digit with its "and", Thousand a one-digit
            // thousands, ThousandVal a two-digit thousands, LacVal and CroreVal the lakh group,
            // and StrCrore and StrMiliion the crore group. They are joined in a fixed order at the
            // end.
            string Thousand = string.Empty;
            string Crore = string.Empty;
            string PendingBalanceWordsMillion = Nvalue.ToString();
            string ThousandVal = "";
            string LacVal = "";
            string CroreVal = "";
            string StrCrore = "";
            string StrMiliion = "";

            // The digit count picks the switch case. Each pass removes the leading digit or digits
            // of the current group and resets Count to the length left, so the loop steps down
            // through the cases. The number must be a non-negative whole value, because a '.' or
            // '-' reaching Convert.ToInt32 throws FormatException.
            int Count = Nvalue.ToString().Length;
            string FinalWords = string.Empty;

            int Outer = 1;
            // The loop runs until a case sets Outer to 2. That happens only when the pending text
            // is exactly "0" or when the last one or two digits have been spelled.
            while (Outer == 1)
            {
                // Catches an input of 0. It sets Count to 0 so the switch falls to default, and
                // the result is then just " Only." with empty groups.
                if (PendingBalanceWordsMillion == "0")
                {
                    Count = 0;
                    Outer = 2;
                }
                switch (Count)
                {
                    // A single digit left is spelled directly and ends the loop. For 7 the result
                    // is " Seven Only."
                    case 1:
                        {
                            FinalWords = FinalWords + Strarr[Convert.ToInt32(PendingBalanceWordsMillion)];
                            Outer = 2;
                            break;
                        }
                    // For two digits, 20 or less is looked up whole. For example "05" converts to
                    // 5, which gives "Five", and "00" converts to 0, whose null entry gives
                    // nothing.
                    case 2:
                        {
                            if (Convert.ToInt32(PendingBalanceWordsMillion) <= 20)
                            {
                                FinalWords = FinalWords + Strarr[Convert.ToInt32(PendingBalanceWordsMillion)];
                            }
                            else
                            {
                                // Above 20 the tens word and the units word are joined. For 45
                                // that gives "Fourty" and "Five". A units digit of 0, as in 30,
                                // adds nothing after "Thirty ".
                                string First = PendingBalanceWordsMillion.Substring(0, 1) + "0";
                                FinalWords = Strarr[Convert.ToInt32(First)] + " " + FinalWords + Strarr[Convert.ToInt32(PendingBalanceWordsMillion.Substring(1, 1))];
                            }
                            Outer = 2;
                            break;
                        }
                    // Three digits left: the first digit is the hundreds. Count is updated from
                    // the remaining two digits, so the next pass is case 2.
                    case 3:
                        {
                            int First = 0;
                            First = Convert.ToInt32(PendingBalanceWordsMillion.Substring(0, 1));
                            Crore = Strarr[First];
                            PendingBalanceWordsMillion = PendingBalanceWordsMillion.Substring(1, PendingBalanceWordsMillion.Length - 1);
                            Count = PendingBalanceWordsMillion.Length;
                            // Adds " Hundred " only for a non-zero hundreds digit. It adds "and"
                            // only if the last two digits are non-zero. So 300 gives "Three
                            // Hundred ", 305 gives "Three Hundred  and " and then "Five", and 1005
                            // reaches here with a 0 and gets just "and" before "Five".
                            Crore = First > 0 ? Crore + " Hundred " + (Convert.ToInt32(PendingBalanceWordsMillion) <= 0 ? string.Empty : " and ") : (Convert.ToInt32(PendingBalanceWordsMillion) <= 0 ? string.Empty : "and");
                            break;
                        }
                    // Four digits left: one thousands digit. A 0 here, as in 10,500 after its
                    // first pass, adds nothing and the loop moves on to the hundreds.
                    case 4:
                        {
                            int First = 0;
                            First = Convert.ToInt32(PendingBalanceWordsMillion.Substring(0, 1));
                            Thousand = Strarr[First];
                            PendingBalanceWordsMillion = PendingBalanceWordsMillion.Substring(1, PendingBalanceWordsMillion.Length - 1);
                            Count = PendingBalanceWordsMillion.Length;
                            if (First > 0)
                                Thousand = Thousand + " Thousand ";
                            break;
                        }
                    
                    // Five digits left: the first two digits are the thousands, spelled like case
                    // 2. For 12345, "12" gives "Twelve Thousand " and leaves "345" for case 3.
                    case 5:
                        {
                            int First = 0;
                            First = Convert.ToInt32(PendingBalanceWordsMillion.Substring(0, 2));
                            if (First <= 20)
                            {
                                ThousandVal = Strarr[First];
                            }
                            else
                            {
                                string Firststr = PendingBalanceWordsMillion.Substring(0, 1);

                                string Str1 = Firststr + "0";
                                First = Convert.ToInt32(Str1);
                                ThousandVal = Strarr[First];
                                ThousandVal = ThousandVal + " " + Strarr[Convert.ToInt32(PendingBalanceWordsMillion.Substring(1, 1))];
                            }
                            // Removes the two digits just spelled, so Count drops from 5 to 3 and
                            // the next pass handles the hundreds.
                            PendingBalanceWordsMillion = PendingBalanceWordsMillion.Substring(2, PendingBalanceWordsMillion.Length - 2);
                            Count = PendingBalanceWordsMillion.Length;
                            // First is 0 only when both thousands digits are 0, as in 100500. In
                            // that case no " Thousand " is added and ThousandVal stays empty,
                            // because Strarr[0] is null.
                            if (First > 0)
                                ThousandVal = ThousandVal + " Thousand ";


                        }
                        break;

                    // Six digits left: a single lakh digit. For 250000, "2" gives "Two Lakh " and
                    // leaves "50000" for case 5.
                    case 6:
                        {
                            int First = 0;

                            First = Convert.ToInt32(PendingBalanceWordsMillion.Substring(0, 1));
                            LacVal = Strarr[First];
                            PendingBalanceWordsMillion = PendingBalanceWordsMillion.Substring(1, PendingBalanceWordsMillion.Length - 1);
                            Count = PendingBalanceWordsMillion.Length;
                            if (First > 0)
                                LacVal = LacVal + " Lakh ";

                            break;
                        }
                    // Seven digits left: the first two digits are lakhs, spelled into CroreVal.
                    // Despite that name, this group gets the suffix " Lakh ".
                    case 7:
                        {
                            int First = 0;
                            First = Convert.ToInt32(PendingBalanceWordsMillion.Substring(0, 2));
                            if (First <= 20)
                            {
                                CroreVal = Strarr[First];
                            }
                            else
                            {
                                string Firststr = PendingBalanceWordsMillion.Substring(0, 1);

                                string Str1 = Firststr + "0";
                                First = Convert.ToInt32(Str1);
                                CroreVal = Strarr[First];
                                CroreVal = CroreVal + " " + Strarr[Convert.ToInt32(PendingBalanceWordsMillion.Substring(1, 1))];
                            }

                            PendingBalanceWordsMillion = PendingBalanceWordsMillion.Substring(2, PendingBalanceWordsMillion.Length - 2);
                            Count = PendingBalanceWordsMillion.Length;
                            if (First > 0)
                                CroreVal = CroreVal + " Lakh ";
                        }
                        break;
                        
                    // Eight digits left: a single crore digit. For 30000000, "3" gives "Three
                    // Crore " and leaves seven zeros, which then add nothing.
                    case 8:
                        {
                            int First = 0;
                            First = Convert.ToInt32(PendingBalanceWordsMillion.Substring(0, 1));
                            StrCrore = Strarr[First];
                            PendingBalanceWordsMillion = PendingBalanceWordsMillion.Substring(1, PendingBalanceWordsMillion.Length - 1);
                            Count = PendingBalanceWordsMillion.Length;

                            if (First > 0)
                                StrCrore = StrCrore + " Crore ";
                        }
                        break;
                    // Nine digits left: the first two digits are crores, spelled into StrMiliion
                    // with " Crore ". This is the largest group handled, so inputs of up to nine
                    // digits are covered.
                    case 9:
                        {
                            int First = 0;

                            First = Convert.ToInt32(PendingBalanceWordsMillion.Substring(0, 2));
                            if (First <= 20)
                            {
                                StrMiliion = Strarr[First];
                            }
                            else
                            {
                                string Firststr = PendingBalanceWordsMillion.Substring(0, 1);

                                string Str1 = Firststr + "0";
                                First = Convert.ToInt32(Str1);
                                StrMiliion = Strarr[First];
                                StrMiliion = StrMiliion + " " + Strarr[Convert.ToInt32(PendingBalanceWordsMillion.Substring(1, 1))];
                            }

                            PendingBalanceWordsMillion = PendingBalanceWordsMillion.Substring(2, PendingBalanceWordsMillion.Length - 2);
                            Count = PendingBalanceWordsMillion.Length;
                            if (First > 0)
                                StrMiliion = StrMiliion + " Crore ";
                        }
                        break;
                    // Reached for Count 0 after the zero check, which has already set Outer to 2
                    // and so ends the loop.
                    default:
                        {
                            break;
                        }


                }

            }

            // Groups are joined from largest to smallest. Tracing 12345 gives "Twelve Thousand " +
            // "Three Hundred  and " + " " + "Fourty Five" + " Only.", with the doubled spaces kept
            // as produced.
            return StrMiliion + StrCrore + CroreVal + LacVal + ThousandVal + Thousand + Crore + " " + FinalWords + " Only.";
        }
        /// <summary>
        /// Method to uppercase text and replace apostrophes with backticks
        /// </summary>
        /// <param name="FullName">Input Text</param>
        /// <returns></returns>
        public string Removecomma(string FullName)
        {
            // Each character is upper-cased on its own and any apostrophe becomes a backtick, so
            // "o'neil" gives "O`NEIL". The input must not be null, since null is not equal to ""
            // and FullName.Length would then throw.
            char Fullname;
            string guname = string.Empty;
            if (FullName != "")
            {
                for (int i = 0; i <= FullName.Length - 1; i++)
                {
                    // Upper-casing uses the current culture, and each character is converted
                    // separately through a one-character string.
                    Fullname = Convert.ToChar(FullName.Substring(i, 1).ToUpper());

                    if (Fullname.ToString() != "'")
                    {
                        guname = guname + Convert.ToString(Fullname);
                    }
                    else
                    {
                        guname = guname + "`";
                    }
                }
            }
            return guname;
        }

        /// <summary>
        /// Method to Strip special chars
        /// </summary>
        /// <param name="FullName">FullName</param>
        public string Listname(string FullName)
        {
            // Keeps only letters and digits, upper-cased, and drops everything else, including
            // spaces and punctuation. So "a-b.c 1" gives "ABC1", and "" gives "".
            char Fullname;
            string guname = string.Empty;
            if (FullName != "")
            {
                for (int i = 0; i <= FullName.Length - 1; i++)
                {
                    Fullname = Convert.ToChar(FullName.Substring(i, 1).ToUpper());
                    // char.IsLetterOrDigit already rejects '-', '.', '+', ',' and '*', so the
                    // letter-or-digit test alone decides what is kept.
                    if ((char.IsLetterOrDigit(Fullname) && Fullname.ToString() != "-" && Fullname.ToString() != "."
                    && Fullname.ToString() != "+" && Fullname.ToString() != "," && Fullname.ToString() != "*"))
                    {
                        guname = guname + Convert.ToString(Fullname);
                    }
                }
            }
            return guname;
        }
        /// <summary>
        /// Validate Rights
        /// </summary>
        /// <param name="UserRight"></param>
        /// <param name="Action"></param>
        /// <returns>bool</returns>
        public bool ValidateRights(string UserRight, string Action)
        {
            // Rights are compared case-sensitively against upper-case codes, while Action is
            // upper-cased before its checks. Any right code not listed, including null, gives
            // false.
            bool rtvalue;

            // FULLRIGHTS and ADDMODIFY allow every action, including UPDATE and DELETE.
            if (UserRight == "FULLRIGHTS" || UserRight == "ADDMODIFY")
            {
                rtvalue = true;
            }
            else if (UserRight == "ADDVIEW" && Action.ToUpper() != "UPDATE" && Action.ToUpper() != "DELETE")
            {
                // ADDVIEW allows any action except UPDATE and DELETE, in any letter case. For
                // example "insert" passes and "Delete" fails.
                rtvalue = true;
            }
            else
            {
                rtvalue = false;
            }
            return (rtvalue);
        }
        #endregion

        #region Config Files

        /// <summary>
        /// Reads Version.INI from the folder prefix Path. Path is joined by plain concatenation, so
        /// it must end with a separator. Fields not found keep their value from
        /// default(VersionInfo).
        /// </summary>
        public VersionInfo ReadVersionFile(string Path)
        {
            VersionInfo VerInfo = default(VersionInfo);

            try
            {
                string sPath = string.Empty;
                // No separator is added, so "C:\\App" would look for "C:\\AppVersion.INI". Callers
                // must pass the trailing backslash themselves.
                sPath = Path + "Version.INI";

                // A missing file is not an error: the default value is returned as is.
                if (File.Exists(sPath))
                {
                    using (StreamReader sr = File.OpenText(sPath))
                    {
                        string s = "";
                         // Every line is checked against every key. When a key appears on several
                         // lines, the last line read sets the field.
                         while ((s = sr.ReadLine()) != null)
                        {
                            // The line is upper-cased before the value is taken from it, so values
                            // from this file come back upper-case, unlike the other readers, which
                            // keep the original text.
                            s = s.ToUpper();
                            // The key is found anywhere in the line, not only before the '='. A
                            // line whose value contains VERSION also sets Version.
                            if ((s.IndexOf("VERSION") != -1))
                            {
                                // Finds the first '=' and takes everything after it. A matching
                                // line with no '=' makes Substring throw at i == s.Length, and the
                                // catch below then ends the whole read.
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        // Example: "VERSION=ABC" has '=' at index 7. Substring(8,
                                        // 11 - 1 - 7) gives "ABC", and "VERSION=" gives "".
                                        VerInfo.Version = s.Substring(i + 1, s.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if ((s.IndexOf("RELEASEDATE") != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        VerInfo.ReleaseDate = s.Substring(i + 1, s.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if ((s.IndexOf("UPDATEURL") != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        VerInfo.UpdateUrl = s.Substring(i + 1, s.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception excpt)
            {

            }
            // Holds the fields set before any exception, because the catch discards the error and
            // falls through to here.
            return VerInfo;
        }

        /// <summary>
        /// Reads Application.Config from the folder prefix Path into a new ApplicationConfig. Keys
        /// are matched case-insensitively, and values keep their original case from the unmodified
        /// line.
        /// </summary>
        public ApplicationConfig ReadApplicationConf(string Path)
        {
            ApplicationConfig AppConfInfo = new ApplicationConfig();
            try
            {
                string sPath = string.Empty;
                // As with the version file, Path must already end with a directory separator.
                sPath = Path + "Application.Config";

                if (File.Exists(sPath))
                {
                    using (StreamReader sr = File.OpenText(sPath))
                    {
                        string s = "";
                        while ((s = sr.ReadLine()) != null)
                        {
                            // ss keeps the original line for extracting values, while s is
                            // upper-cased only for key matching and finding the '='.
                            string ss = s;
                            s = s.ToUpper();
                            // Example: "ApplicationName=Demo" becomes "APPLICATIONNAME=DEMO". The
                            // '=' is at index 15, so ss.Substring(16, 20 - 1 - 15) returns "Demo"
                            // with its case kept.
                            if ((s.IndexOf("ApplicationName".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {

                                        // The index and length come from the upper-cased s but are
                                        // applied to ss. This relies on upper-casing keeping the
                                        // line length unchanged.
                                        AppConfInfo.ApplicationName = ss.Substring(i + 1, s.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if ((s.IndexOf("CompanyDomain".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {

                                        AppConfInfo.CompanyDomain = ss.Substring(i + 1, ss.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if ((s.IndexOf("SupportEmail".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        AppConfInfo.SupportEmail = ss.Substring(i + 1, s.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if ((s.IndexOf("EmailSenderHost".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        AppConfInfo.EmailSenderHost = ss.Substring(i + 1, s.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if ((s.IndexOf("EmailSenderPort".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        AppConfInfo.EmailSenderPort = ss.Substring(i + 1, s.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if ((s.IndexOf("EmailSenderEnableSSl".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        AppConfInfo.EmailSenderEnableSSl = ss.Substring(i + 1, s.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if (s.IndexOf("EmailSenderId".ToUpper()) != -1)
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        AppConfInfo.EmailSenderId = ss.Substring(i + 1, s.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if (s.IndexOf("EmailSenderPwd".ToUpper()) != -1)
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        // An empty password value is ignored, so an earlier
                                        // non-empty EmailSenderPwd line, or the object's initial
                                        // value, is kept. Every other key is overwritten even by
                                        // an empty value.
                                        if (ss.Substring(i + 1, s.Length - 1 - i) != "")
                                        {
                                            AppConfInfo.EmailSenderPwd = ss.Substring(i + 1, s.Length - 1 - i);
                                        }
                                        break;
                                    }
                                }
                            }
                            if ((s.IndexOf("TransactionSMSUrl".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        AppConfInfo.TransactionSMSUrl = ss.Substring(i + 1, s.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if ((s.IndexOf("DisplayLogo".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        AppConfInfo.DisplayLogo = ss.Substring(i + 1, s.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if ((s.IndexOf("LicFileURL".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        AppConfInfo.LicFileURL = ss.Substring(i + 1, ss.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if (s.IndexOf("UpdateURL".ToUpper()) != -1)
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        AppConfInfo.UpdateURL = ss.Substring(i + 1, ss.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            // Matched as a substring like the other keys, so any line containing
                            // COUNTRY, in its key or its value, sets Country.
                            if (s.IndexOf("Country".ToUpper()) != -1)
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        AppConfInfo.Country = ss.Substring(i + 1, ss.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if (s.IndexOf("VASUrl".ToUpper()) != -1)
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        AppConfInfo.VASUrl = ss.Substring(i + 1, ss.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception excpt)
            {
            }
            // Returns the object even when the file is missing or reading failed partway. Unset
            // properties keep whatever ApplicationConfig initialises them to.
            return AppConfInfo;
        }


        /// <summary>
        /// Reads SMSSettings.Config from the folder prefix Path into a new SMSConfig. It uses the
        /// same scan as ReadApplicationConf: every line is tested against every key, and the last
        /// matching line wins.
        /// </summary>
        public SMSConfig ReadSMSSettingsConf(string Path)
        {
            SMSConfig SMSSettingsConfInfo = new SMSConfig();
            try
            {
                string sPath = string.Empty;
                // Path is concatenated directly, so it needs its trailing separator.
                sPath = Path + "SMSSettings.Config";

                if (File.Exists(sPath))
                {
                    using (StreamReader sr = File.OpenText(sPath))
                    {
                        string s = "";
                        while ((s = sr.ReadLine()) != null)
                        {
                            string ss = s;
                            s = s.ToUpper();
                            // The SenderUrl key fills the Url property. File key names and
                            // property names need not match.
                            if ((s.IndexOf("SenderUrl".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        SMSSettingsConfInfo.Url = ss.Substring(i + 1, s.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if ((s.IndexOf("TransactionSalesSMSContent".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        SMSSettingsConfInfo.TransactionSalesSMSContent = ss.Substring(i + 1, ss.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if ((s.IndexOf("TransactionReceiptSMSContent".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        SMSSettingsConfInfo.TransactionReceiptSMSContent = ss.Substring(i + 1, s.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if ((s.IndexOf("TransactionPaymentSMSContent".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        SMSSettingsConfInfo.TransactionPaymentSMSContent = ss.Substring(i + 1, s.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if ((s.IndexOf("TransactionDeliveryNoteSMSContent".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        SMSSettingsConfInfo.TransactionDeliveryNoteSMSContent = ss.Substring(i + 1, s.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if ((s.IndexOf("TransactionGRNSMSContent".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        SMSSettingsConfInfo.TransactionGRNSMSContent = ss.Substring(i + 1, s.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if ((s.IndexOf("RemindersContentOutstandingAlert".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        SMSSettingsConfInfo.RemindersContentOutstandingAlert = ss.Substring(i + 1, s.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if ((s.IndexOf("RemindersContentBillDue".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        // As with the email password, an empty BillDue value is
                                        // skipped, so any earlier value stays.
                                        if (ss.Substring(i + 1, s.Length - 1 - i) != "")
                                        {
                                            SMSSettingsConfInfo.RemindersContentBillDue = ss.Substring(i + 1, s.Length - 1 - i);
                                        }
                                        break;
                                    }
                                }
                            }
                            // GREETINGSBIRTHDAY is a prefix of GREETINGSBIRTHDAYMONTH. The second
                            // test stops a Month line from also overwriting GreetingsBirthday.
                            if ((s.IndexOf("GreetingsBirthday".ToUpper()) != -1) && (s.IndexOf("GreetingsBirthdayMonth".ToUpper()) == -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        SMSSettingsConfInfo.GreetingsBirthday = ss.Substring(i + 1, s.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            // Needs no exclusion: a plain GreetingsBirthday line does not contain
                            // the longer key.
                            if ((s.IndexOf("GreetingsBirthdayMonth".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        SMSSettingsConfInfo.GreetingsBirthdayMonth = ss.Substring(i + 1, s.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            // The same prefix guard as for birthdays, so a
                            // GreetingsAnniversaryMonth line fills only GreetingsAnniversaryMonth.
                            if ((s.IndexOf("GreetingsAnniversary".ToUpper()) != -1) && (s.IndexOf("GreetingsAnniversaryMonth".ToUpper()) == -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        SMSSettingsConfInfo.GreetingsAnniversary = ss.Substring(i + 1, ss.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if ((s.IndexOf("GreetingsAnniversaryMonth".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        SMSSettingsConfInfo.GreetingsAnniversaryMonth = ss.Substring(i + 1, ss.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if ((s.IndexOf("Offers1".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        SMSSettingsConfInfo.Offers1 = ss.Substring(i + 1, ss.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if ((s.IndexOf("Offers2".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        SMSSettingsConfInfo.Offers2 = ss.Substring(i + 1, ss.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if ((s.IndexOf("Offers3".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        SMSSettingsConfInfo.Offers3 = ss.Substring(i + 1, ss.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if ((s.IndexOf("Offers4".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        SMSSettingsConfInfo.Offers4 = ss.Substring(i + 1, ss.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception excpt)
            {
            }
            // Returned whether or not the file existed or was fully read.
            return SMSSettingsConfInfo;
        }
        /// <summary>
        /// Reads CloudAccessLicense.Config from the folder prefix Path into a new
        /// CloudAccessConfig, using the same key=value scan as the other readers. Values keep their
        /// original case.
        /// </summary>
        public CloudAccessConfig ReadCloudAccessConf(string Path, SoftwareInfo _SftInfo, CurrentUser _UserInfo)
        {
            CloudAccessConfig CldAccConfInfo = new CloudAccessConfig();
            try
            {
                string sPath = string.Empty;
                // Path must end with a separator, because the file name is appended directly.
                sPath = Path + "CloudAccessLicense.Config";
                if (File.Exists(sPath))
                {
                    using (StreamReader sr = File.OpenText(sPath))
                    {
                        string s = "";
                        while ((s = sr.ReadLine()) != null)
                        {
                            string ss = s;
                            s = s.ToUpper();
                            // Each key is tested with IndexOf on the upper-cased line. A line can
                            // therefore set more than one field if its text contains several key
                            // names.
                            if ((s.IndexOf("CloudUserName".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {

                                        CldAccConfInfo.CloudUserName = ss.Substring(i + 1, s.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if ((s.IndexOf("HardDiskSerial".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {

                                        CldAccConfInfo.HardDiskSerial = ss.Substring(i + 1, ss.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if ((s.IndexOf("MacAddress".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        CldAccConfInfo.MacAddress = ss.Substring(i + 1, s.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if ((s.IndexOf("LocalMachineName".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        CldAccConfInfo.LocalMachineName = ss.Substring(i + 1, s.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if ((s.IndexOf("ActivationDate".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        CldAccConfInfo.ActivationDate = ss.Substring(i + 1, s.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if ((s.IndexOf("ValidityFrom".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        CldAccConfInfo.ValidityFrom = ss.Substring(i + 1, s.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if ((s.IndexOf("ValidityTo".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        CldAccConfInfo.ValidityTo = ss.Substring(i + 1, s.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if ((s.IndexOf("LicenseKey".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        CldAccConfInfo.LicenseKey = ss.Substring(i + 1, s.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if ((s.IndexOf("ClientAccessToken".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        CldAccConfInfo.ClientAccessToken = ss.Substring(i + 1, s.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception excpt)
            {
            }
            // A missing file gives an object with only its initial values.
            return CldAccConfInfo;
        }
        /// <summary>
        /// Reads ConsoleAccessLicense.Config from the folder prefix Path into a new
        /// ConsoleAccessConfig. It uses the same line scan and key matching as ReadCloudAccessConf,
        /// plus further keys.
        /// </summary>
        public ConsoleAccessConfig ReadConsoleAccessConf(string Path, SoftwareInfo _SftInfo, CurrentUser _UserInfo)
        {
            ConsoleAccessConfig CoAccConfInfo = new ConsoleAccessConfig();
            try
            {
                string sPath = string.Empty;
                // The file name is appended directly to Path, so the trailing separator is the
                // caller's job.
                sPath = Path + "ConsoleAccessLicense.Config";
                if (File.Exists(sPath))
                {
                    using (StreamReader sr = File.OpenText(sPath))
                    {
                        string s = "";
                        while ((s = sr.ReadLine()) != null)
                        {
                            string ss = s;
                            s = s.ToUpper();
                            // Matching works as in the other readers: a case-insensitive substring
                            // search on each line, the value taken after the first '=', and the
                            // last line wins.
                            if ((s.IndexOf("CloudUserName".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {

                                        CoAccConfInfo.CloudUserName = ss.Substring(i + 1, s.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if ((s.IndexOf("HardDiskSerial".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {

                                        CoAccConfInfo.HardDiskSerial = ss.Substring(i + 1, ss.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if ((s.IndexOf("MacAddress".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        CoAccConfInfo.MacAddress = ss.Substring(i + 1, s.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if ((s.IndexOf("LocalMachineName".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        CoAccConfInfo.LocalMachineName = ss.Substring(i + 1, s.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if ((s.IndexOf("ActivationDate".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        CoAccConfInfo.ActivationDate = ss.Substring(i + 1, s.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if ((s.IndexOf("ValidityFrom".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        CoAccConfInfo.ValidityFrom = ss.Substring(i + 1, s.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if ((s.IndexOf("ValidityTo".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        CoAccConfInfo.ValidityTo = ss.Substring(i + 1, s.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if ((s.IndexOf("LicenseKey".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        CoAccConfInfo.LicenseKey = ss.Substring(i + 1, s.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if ((s.IndexOf("ClientAccessToken".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        CoAccConfInfo.ClientAccessToken = ss.Substring(i + 1, s.Length - 1 - i);
                                        break;
                                    }
                                }
                            }

                            if ((s.IndexOf("RegEmailId".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        CoAccConfInfo.ClientAccessToken = ss.Substring(i + 1, s.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if ((s.IndexOf("RegId".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        CoAccConfInfo.ClientAccessToken = ss.Substring(i + 1, s.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                            if ((s.IndexOf("CNSDb".ToUpper()) != -1))
                            {
                                for (int i = 0; i <= s.Length; i++)
                                {
                                    if (s.Substring(i, 1) == "=")
                                    {
                                        CoAccConfInfo.ClientAccessToken = ss.Substring(i + 1, s.Length - 1 - i);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception excpt)
            {
            }
            return CoAccConfInfo;
        }
        #endregion

        #region Error Logger

        public void ErrLogger(string ErrorTxt, string ErrorSource, bool ShowMsg = true)
        {
            string Erlogtime;
           
            Erlogtime = Convert.ToString(DateTime.Now);

            string content = "Date :" + Erlogtime + " || Error Source :" + ErrorSource + " || Error Message :" + ErrorTxt;
        }
        #endregion

        #region Generic List and Datatable Functions
 
        /// <summary>
        /// Builds a DataTable named after T, with one column per public instance property of T in
        /// reflection order and one row per list item. Values are read through T's properties even
        /// when an item is a subclass.
        /// </summary>
        public DataTable ToDataTable<T>(List<T> l_oItems)
        {
            // The table name is the short type name, for example "Customer" for T = Customer.
            DataTable oReturn = new DataTable(typeof(T).Name);
            object[] a_oValues;
            int i;

            //#Get all the properties by using reflection   
            PropertyInfo[] a_oProperties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (PropertyInfo oProperty in a_oProperties)
            {
                // DataColumn cannot use Nullable<T> as its type, so BaseType unwraps it: an int?
                // property becomes an Int32 column.
                oReturn.Columns.Add(oProperty.Name, BaseType(oProperty.PropertyType));
            }

            foreach (var oItem in l_oItems)
            {
                a_oValues = new object[a_oProperties.Length];
                for (i = 0; i < a_oProperties.Length; i++)
                {
                    // The values array is filled in the same order the columns were added, which
                    // Rows.Add requires to line values up with columns.
                    a_oValues[i] = a_oProperties[i].GetValue(oItem, null);
                }

                // Null values from reference or nullable properties go into the row as given. A
                // null list throws on the foreach.
                oReturn.Rows.Add(a_oValues);
            }


            return oReturn;
        }

        /// <summary>
        /// Async version of the list overload. It builds the same columns from T, then awaits each
        /// item of the async sequence and adds one row per item.
        /// </summary>
        public async Task<DataTable> ToDataTable<T>(IAsyncEnumerable<T> l_oItems, [EnumeratorCancellation] CancellationToken ct = default)
        {
            DataTable oReturn = new DataTable(typeof(T).Name);
            object[] a_oValues;
            int i;

            //#Get all the properties by using reflection   
            PropertyInfo[] a_oProperties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (PropertyInfo oProperty in a_oProperties)
            {
                oReturn.Columns.Add(oProperty.Name, BaseType(oProperty.PropertyType));
            }

            // The enumerator is fetched without a cancellation token, so stopping early depends on
            // the sequence itself.
            var sequence = l_oItems.GetAsyncEnumerator();
            // await using disposes the enumerator asynchronously when the loop ends or an
            // exception escapes, releasing whatever the sequence holds open.
            await using (sequence)
            {
                // Each MoveNextAsync is awaited before Current is read. Rows are added in the
                // order the sequence yields them.
                while (await sequence.MoveNextAsync())
                {
                    T oItem = sequence.Current;
                    a_oValues = new object[a_oProperties.Length];
                    for (i = 0; i < a_oProperties.Length; i++)
                    {
                        a_oValues[i] = a_oProperties[i].GetValue(oItem, null);
                    }

                    oReturn.Rows.Add(a_oValues);
                }
            }

            return oReturn;
        }
        /// <summary>
        /// Returns the underlying type for Nullable&lt;T&gt; and the type unchanged otherwise. For
        /// example, DateTime? gives DateTime and string gives string.
        /// </summary>
        private Type BaseType(Type oType)
        {
            // The null check lets a null type pass straight through. Only closed Nullable<> value
            // types are unwrapped.
            if (oType != null && oType.IsValueType && oType.IsGenericType && oType.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                return System.Nullable.GetUnderlyingType(oType);
            }
            return oType;
        }
        #endregion

        #region Structures and Generic Tables Functions

        /// <summary>
        /// Adds one column per public instance field of DataStr's runtime type to the table passed
        /// in, and returns that same table. The caller's table is changed in place, and properties
        /// are not included.
        /// </summary>
        public DataTable GetStructToDataClmn(object DataStr, DataTable StructToTable)
        {
            #region Structure To DataTable [ToFindDataBaseValues]

            foreach (FieldInfo ActVal in DataStr.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                // The column name is the trimmed field name and the type is the field's declared
                // type. A table that already has a column of that name throws
                // DuplicateNameException.
                StructToTable.Columns.Add(ActVal.Name.ToString().Trim(), ActVal.FieldType);
            }
            #endregion
            return StructToTable;
        }

        private string getFldName(FieldInfo Fld)
        {
            string FldNm = Fld.Name.ToString();
            FldNm = "@" + FldNm.Trim();
            return FldNm;
        }

        private string getFldName(PropertyInfo Fld)
        {
            string FldNm = Fld.Name.ToString();
            FldNm = "@" + FldNm.Trim();
            return FldNm;
        }

        /// <summary>
        /// Picks a SqlDbType from the field's full CLR type name, defaulting to NVarChar for
        /// anything not listed.
        /// </summary>
        private SqlDbType getFldType(FieldInfo Fld)
        {
            SqlDbType FldSqlDat = SqlDbType.NVarChar;
            string FldTp = Fld.FieldType.ToString().Trim();

            // Compared against the full type name, so nullable fields such as int? do not match
            // "System.Int32" and fall back to NVarChar.
            if (FldTp == "System.String")
            {
                FldSqlDat = SqlDbType.NVarChar;
            }
            else if (FldTp == "System.Int32")
            {
                FldSqlDat = SqlDbType.Int;
            }
            else if (FldTp == "System.Double")
            {
                // Double fields are mapped to Decimal, not Float.
                FldSqlDat = SqlDbType.Decimal;
            }
            else if (FldTp == "System.Boolean")
            {
                FldSqlDat = SqlDbType.Bit;
            }
            // DateTime, Int64, Decimal and any other unlisted type all come back as NVarChar.
            return FldSqlDat;
        }
        /// <summary>
        /// Returns true if str is exactly one of the current culture's number, currency or percent
        /// symbols, or if every character is a digit.
        /// </summary>
        public Boolean AreAllValidNumericChars(String str)
        {
            Boolean ret = true;

            //Make sure it's not a NaN or an infinity.
            if (str == NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator ||
               str == NumberFormatInfo.CurrentInfo.CurrencyGroupSeparator ||
               str == NumberFormatInfo.CurrentInfo.CurrencySymbol ||
               str == NumberFormatInfo.CurrentInfo.NegativeSign ||
               str == NumberFormatInfo.CurrentInfo.NegativeInfinitySymbol ||
               str == NumberFormatInfo.CurrentInfo.NumberDecimalSeparator ||
               str == NumberFormatInfo.CurrentInfo.NumberGroupSeparator ||
               str == NumberFormatInfo.CurrentInfo.PercentDecimalSeparator ||
               str == NumberFormatInfo.CurrentInfo.PercentGroupSeparator ||
               str == NumberFormatInfo.CurrentInfo.PercentSymbol ||
               str == NumberFormatInfo.CurrentInfo.PerMilleSymbol ||
               str == NumberFormatInfo.CurrentInfo.PositiveInfinitySymbol ||
               str == NumberFormatInfo.CurrentInfo.PositiveSign)
                return ret;

            // Reached only when str is not a lone symbol. An empty string skips the loop and
            // returns true, and a null string throws on Length.
            Int32 size = str.Length;

            for (int i = 0; i < size; i++)
            {
                Char c = str[i];

                // Char.IsDigit accepts any Unicode decimal digit, not only 0–9. One non-digit
                // makes the result false, though the loop still reads to the end.
                ret &= Char.IsDigit(c);
            }

            // So "123" gives true and "12.5" gives false. A lone "." in a culture whose decimal
            // separator is "." gives true through the check above.
            return ret;
        }

        public string Convertxml(string FullName)
        {
            char Fullname;
            string guname = string.Empty;
            // Null or empty input returns an empty string. The output is upper-cased as well as
            // escaped, so "a<b" becomes "A&lt;B".
            if (FullName != "" && FullName != null)
            {
                for (int i = 0; i <= FullName.Length - 1; i++)
                {
                    // Each character is upper-cased with the current culture before it is escaped,
                    // so the output never keeps lower-case letters.
                    Fullname = Convert.ToChar(FullName.Substring(i, 1).ToUpper());
                    // '&' is tested first and replaced per character, so an existing entity such
                    // as "&amp;" is escaped again to "&AMP;AMP;" after upper-casing.
                    if (Fullname.ToString() == "&")
                    {
                        guname = guname + "&amp;";
                    }
                    else if (Fullname.ToString() == "\"")
                    {
                        guname = guname + "&quot;";
                    }
                    else if (Fullname.ToString() == "'")
                    {
                        guname = guname + "&apos;";
                    }
                    else if (Fullname.ToString() == ">")
                    {
                        guname = guname + "&gt;";
                    }
                    else if (Fullname.ToString() == "<")
                    {
                        guname = guname + "&lt;";
                    }
                    else if (Fullname.ToString() == "²")
                    {
                        guname = guname + "&apos;";
                    }
                    else
                    {
                        // Characters other than the five XML specials pass through unchanged apart
                        // from upper-casing, including control characters and non-ASCII letters.
                        guname = guname + Convert.ToString(Fullname);
                    }
                }
            }
            return guname;
        }
        #endregion
    }
}
