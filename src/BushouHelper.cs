/*
 * Loads a list of BushouInfo records from one data file into a shared static list and answers
 * lookups by scanning that list in order. Set XBase.Path and FileHead before Initialize, and run
 * Initialize before Find; otherwise Find sees an empty list.
 */
using System;
using System.Collections.Generic;
using System.IO;


namespace TextMagic
{
    [Serializable]
    public class BushouInfo
    {
        public int Id = 0;
        public int BiHua = 0;
        public String BuShou = "";
        public String Default = "";
        public String Zi = "";
    }

    public static class BushouHelper
    {
        public static String FileHead = "";
        public static String file_name_item = "";
        public static List<BushouInfo> Items = new List<BushouInfo>();

        public static void Initialize()
        {
            // No separator is added between the parts. With Path() "C:/w" and FileHead "/d/b" the
            // file is "C:/w/d/b.jsonx", so FileHead must carry its own leading slash.
            file_name_item = XBase.Path() + FileHead + ".jsonx";
            if (File.Exists(file_name_item))
            {
                try
                {
                    Items = Newtonsoft.Json.JsonConvert.DeserializeObject<List<BushouInfo>>(DocumentHelper.Load(file_name_item));
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                throw new Exception("CAN NOT FOUND FILE " + file_name_item);
            }
        }

        public static String Find(String zi)
        {
            // Returns the whole Zi of the first entry whose Zi contains the argument, or the
            // argument itself when none does. An empty argument matches the first entry.
            foreach (BushouInfo bi in Items)
            {
                if (bi.Zi.Contains(zi))
                {
                    return bi.Zi;
                }
            }
            return zi;
        }
    }
}
