// Stand-in for the code protector's runtime, which the decompiled forms call but which is not part of
// this source: the hidden-string store and the start-up hook. It decodes nothing. Each offset gives a
// placeholder that is stable for that offset, differs between offsets, and holds only letters and
// digits, so every comparison, split, regex and path the forms build from it still runs.
namespace FIwwpEX0E1Zs8kvQZM
{
    internal static class KeLLWChej0iHQaQdoM
    {
        internal static string Fu3OiLD9yi(int n)
        {
            return "S" + n;
        }
    }
}

namespace djXfqVeSp3pZ19bvKM
{
    internal static class SFDSxXuENWF5Oavpne
    {
        // The protector's start-up hook; there is nothing to start.
        internal static void KhPmr5MzAVg5x()
        {
        }
    }
}
