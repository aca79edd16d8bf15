using System;

namespace VeldeTro
{
    static class cscCPLD
    {
        public static int cpld_download(string fileName) { return -1; }
    }
}
