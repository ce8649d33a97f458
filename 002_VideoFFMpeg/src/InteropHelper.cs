/*
 * Makes a directory visible to native library loading. On Windows the directory goes to
 * SetDllDirectory; on Unix and macOS it is appended to LD_LIBRARY_PATH.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace VideoFFMpeg
{
	public class InteropHelper
	{
		public const string LD_LIBRARY_PATH = "LD_LIBRARY_PATH";

		[DllImport("kernel32", SetLastError = true)]
		private static extern bool SetDllDirectory(string lpPathName);


		public static void RegisterLibrariesSearchPath(string path)
		{
			switch (Environment.OSVersion.Platform)
			{
				case PlatformID.Win32S:
				case PlatformID.Win32Windows:
				case PlatformID.Win32NT:
					SetDllDirectory(path);
					break;
				case PlatformID.Unix:
				case PlatformID.MacOSX:
					var currValue = Environment.GetEnvironmentVariable(LD_LIBRARY_PATH);
					// Appends only when the variable already has a value that lacks the path. An
					// unset or blank variable is left as it is. The substring test also skips a
					// path that merely occurs inside another entry.
					if (!string.IsNullOrWhiteSpace(currValue) && !currValue.Contains(path))
					{
						var newValue = currValue + Path.PathSeparator + path;
						Environment.SetEnvironmentVariable(LD_LIBRARY_PATH, newValue);
					}
					break;
			}
		}
	}
}
