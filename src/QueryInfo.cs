/*
 * Holds a Weight and three strings. Its constructor takes Keyword third and PinYin fourth, unlike
 * the field order.
 */
namespace TextMagic
{
    public class QueryInfo
    {
        public int Weight = 0;
        public string Zi = "";
        public string PinYin = "";
        public string Keyword = "";
        public QueryInfo( int w, string z, string k, string p )
        {
            Weight = w;
            Zi = z;
            PinYin = p;
            Keyword = k;
        }

    }
}
