/*
 * Names the integers 0, 1 and 2 as prompt, yes and no.
 */
#pragma warning disable 1591

namespace Access
{
    public enum AcCloseSave
    {
        
        acSavePrompt = 0,
        
        acSaveYes = 1,
        
        acSaveNo = 2,
    }
}
#pragma warning restore 1591
