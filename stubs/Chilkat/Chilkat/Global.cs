// Stand-in for the Chilkat library's Global object: the licence check. It holds no licence, so
// UnlockBundle always refuses; callers see the refusal in LastErrorText.
namespace Chilkat
{
    public class Global
    {
        public string LastErrorText { get; private set; } = "";

        /// <summary>0: not unlocked.</summary>
        public int UnlockStatus { get; private set; }

        public bool UnlockBundle(string unlockCode)
        {
            LastErrorText = "UnlockBundle: no licence is held here; the unlock code is refused.";
            return false;
        }
    }
}
