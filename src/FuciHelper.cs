/*
 * Loads FuciInfo records from numbered data files and indexes each file's records by their Ci
 * string. FuciHelper creates one FuciBlock per file. Each block decodes its file through
 * DocumentHelper and builds its own Hashtable, and Find asks the blocks in order. Set XBase.Path
 * and FileHead before Initialize_Items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.IO;

namespace TextMagic
{
    public class CixingInfo
    {
        public String SuoXie = "";
        public String MingCheng = "";
    }

    public class FuciInfo
    {
        public int Grade = 0;
        public String Ci = "";
        public String LeiXing = "";
    }

	public class FuciBlock
	{
		private String _filename_item = "";
        public String filename_item
        {
            get { return _filename_item; }
            set { _filename_item = value; }
        }

        public List<FuciInfo> Items = new List<FuciInfo>();

		public Hashtable hash_ci = new Hashtable();
		
	    public void Initialize_Items()
        {
            // A block that already has items is not reloaded.
            if (Items.Count > 0) return;
            if (!File.Exists(filename_item))
            {
                throw new Exception("NOT FOUND " + filename_item);
            }

            try
            {
                Items = JsonConvert.DeserializeObject<List<FuciInfo>>(DocumentHelper.Load(filename_item)); foreach (FuciInfo item in Items)
                {
                    // The first record with a given Ci wins. Later duplicates stay in Items but
                    // are not indexed.
                    if (hash_ci[item.Ci] == null)
                    {
                        hash_ci.Add(item.Ci, item);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }

    public static class FuciHelper
    {
        public static string FileHead = "";
        private static int block_count = 1;

        private static List<FuciBlock> blocks = new List<FuciBlock>();

        public static void Initialize_Items()
        {
            // Each call appends new blocks to the list.
            for( int i = 0; i < block_count; i++ )
            {
                FuciBlock fb = new FuciBlock();
                // Numbers are two digits starting at 01, so with the single block the file is
                // Path()+FileHead+"01.jsonx".
                fb.filename_item = XBase.Path()+FileHead+String.Format("{0:D2}", (i+1)) + ".jsonx";
                fb.Initialize_Items();
                blocks.Add( fb );
            }
        }

		/// <summary>
		/// Returns the record from the first block whose index holds qs, or null when no block
		/// does.
		/// </summary>
		public static FuciInfo Find( String qs )
		{
			foreach( FuciBlock fb in blocks )
			{
				if( fb.hash_ci[qs] != null ) 
				{
					return (FuciInfo)fb.hash_ci[qs];
				}
			}
			return null;
		}			

    }

}
