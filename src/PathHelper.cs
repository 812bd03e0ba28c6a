/*
 * Wraps the Win32 GetShortPathName call so a path can be handed to external tools in its short
 * form.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace BCSM_GUI
{
    public class PathHelper 
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern int GetShortPathName(
        [MarshalAs(UnmanagedType.LPTStr)]string path,
        [MarshalAs(UnmanagedType.LPTStr)]StringBuilder shortPath, int shortPathLength);

        public static string GetShortPathName(string path)
        {
            StringBuilder shortPath = new StringBuilder(500);
            // A zero return means failure, and error 2 is the Win32 file-not-found code, because a
            // short name can only be built for a path that exists. The 500-character buffer caps
            // the result length.
            if (GetShortPathName(path, shortPath, shortPath.Capacity) == 0)
            {
                // Handle this error
                if (Marshal.GetLastWin32Error() == 0x2)
                    throw new Exception("Since the file/folder doesn't exist yet, the system can't generate short name.");
                else
                    throw new Exception("GetShortPathName Win32 error is " + Marshal.GetLastWin32Error());
            }
            string shortPathString = shortPath.ToString();
            Console.WriteLine(shortPathString);
            return shortPathString;
        }
    }
}
