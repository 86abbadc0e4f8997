// Stand-in for EasyMobile's native share (a device service, not in this repository): it reports on standard
// output what the phone's share sheet would be given.
using System;

namespace EasyMobile
{
    public static class MobileNativeShare
    {
        public static void ShareText(string text, string subject = "")
        {
            Console.WriteLine("[Share] " + text.Replace("\n", " ") + (string.IsNullOrEmpty(subject) ? "" : " (" + subject + ")"));
        }
    }
}
