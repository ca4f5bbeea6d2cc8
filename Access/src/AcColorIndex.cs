/*
 * Names sixteen colour index integers, 0 through 15, with the missing-doc-comment warning CS1591
 * switched off before the enum and restored after it.
 */
#pragma warning disable 1591

namespace Access
{
    /// <summary>
    /// Every value is written out, so moving or inserting members never changes the number an
    /// existing name carries, such as acColorIndexRed staying 9.
    /// </summary>
    public enum AcColorIndex
    {
        
        acColorIndexBlack = 0,
        
        acColorIndexMaroon = 1,
        
        acColorIndexGreen = 2,
        
        acColorIndexOlive = 3,
        
        acColorIndexDarkBlue = 4,
        
        acColorIndexViolet = 5,
        
        acColorIndexTeal = 6,
        
        acColorIndexGray = 7,
        
        acColorIndexSilver = 8,
        
        acColorIndexRed = 9,
        
        acColorIndexBrightGreen = 10,
        
        acColorIndexYellow = 11,
        
        acColorIndexBlue = 12,
        
        acColorIndexFuschia = 13,
        
        acColorIndexAqua = 14,
        
        acColorIndexWhite = 15,
    }
}
#pragma warning restore 1591
