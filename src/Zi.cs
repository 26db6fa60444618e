/*
 * Serializable records for character data: a ZiInfo holds one character's fields and a ShiYi list
 * of YinInfo readings, each of which carries a Cizu list of CizuInfo word entries.
 */
namespace TextMagic
{
    using System;
    using System.Security.Policy;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Newtonsoft.Json;


    [Serializable]
    public class ZiInfo
    {
        public int Id = 0;
        public int JiBie = 0;
        public int BiHua = 0;
        public string Zi = "";
        public string Unicode = "";
        public string WuBi = "";
        public string BuShou = "";
        public string DuYin = "";
        public string PinYin = "";
        public string BiShun = "";
        
        /// <summary>
        /// One entry per reading, each with its own word list.
        /// </summary>
        public List<YinInfo> ShiYi = new List<YinInfo>();
    }

    [Serializable]
    public class YinInfo
    {
        public string Zi = "";
        public string FanTi = "";
        public string YiTi = "";
        public string PinYin = "";
        public string LeiXing = "";
        public string ShuoMing = "";
        public string CiBiao = "";
        public List<CizuInfo> Cizu = new List<CizuInfo>();
    }
    
    [Serializable]
    public class CizuInfo
    {
        public string Ci = "";
        public string PinYin = "";
        public string JieShi = "";
    }
    
}
