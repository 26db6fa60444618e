/*
 * Declares a translation record and a helper whose initializer does nothing and whose FileHead
 * starts empty.
 */
using Newtonsoft.Json;

namespace TextMagic
{
    public class TranslateInfo
    {
        public int Id = 0;
        public string Ci = "";
        public string Taiwan = "";
        public string English = "";
    }

    public static class ChineseHelper
    {
        public static void Initialize_Items()
        {

        }

        public static string FileHead = "";
    }
}
