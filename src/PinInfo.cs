/*
 * Serializable data record of two integers and six strings. Every field starts at 0 or an empty
 * string, so none is null on creation.
 */
using System;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace TextMagic
{
    [Serializable]
    public class PinInfo
    {
        public int Id = 0;
        public String PinYin = "";
        public String NoTone = "";
        public String WithTone = "";
        public int Tone = 0;
        public String ShengMu = "";
        public String YunMu = "";
        public String Zi = "";
    }
}
