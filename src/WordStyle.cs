/*
 * Declares the WordStyle enumeration, which numbers sixteen values from Undefined at zero through
 * ShiJianCi at fifteen, with no gaps.
 */
namespace TextMagic
{
    public enum WordStyle
    {
        Undefined  = 0, CiYu = 1,
        ChengYu = 2,
        MingCi = 3,
        DongCi = 4,
        FuCi = 5,
        XingRongCi = 6,
        ZhuCi = 7,
        TanCi = 8,
        NiShengCi = 9, ShuCi = 10,
        DaiCi = 11,
        LianCi = 12,
        JieCi = 13,
        WeiZhiCi = 14,
        ShiJianCi = 15,
    }
}
