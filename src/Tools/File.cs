/*
 * Derives a directory path from a backslash-separated file path.
 */
using System;

namespace QuasaRix.Tools {

	public class File {
		/// <summary>
		/// Example: C:\app\x.exe gives C:\app; a name with no backslash gives an empty string.
		/// </summary>
		static public string getFileDirectory(string pathWithFileName ) {
			String s = "";
			String[] p = pathWithFileName.Split('\\');
            for (int i = 0; i < p.Length - 1; i++) {
				s += p[i] + (p.Length - i == 2 ? "" : @"\");	
			}
			return s;
		}		
	}
}
