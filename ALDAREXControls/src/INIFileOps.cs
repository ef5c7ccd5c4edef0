/*
 * Reads and writes one INI file, DeviceManager.ini in the Windows directory, through the kernel32
 * private-profile functions, and creates that file if it is absent. The existence checks nest:
 * HasEntry calls GetEntryNames, which calls HasSection, which calls GetSectionNames, so a single
 * lookup can read the file several times. Reads whose result may not fit retry with a doubled
 * buffer.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;

namespace ALDAREX.Controls
{
	/// <summary>
	/// read/write INI files
	/// </summary>
	public class INIFileOps
	{
		#region Windows INI File
		[DllImport("kernel32")]
		private static extern int WritePrivateProfileString(string section, string key, string value, string fileName);

		/// <summary>
		/// The int overloads let 0 stand where the API takes a string pointer, which it reads as
		/// null: a null value deletes a key, and a null key deletes a whole section.
		/// </summary>
		[DllImport("kernel32")]
		private static extern int WritePrivateProfileString(string section, string key, int value, string fileName);

		[DllImport("kernel32")]
		private static extern int WritePrivateProfileString(string section, int key, string value, string fileName);

		[DllImport("kernel32")]
		private static extern int GetPrivateProfileString(string section, string key, string defaultValue, StringBuilder result, int size, string fileName);

		[DllImport("kernel32")]
		private static extern int GetPrivateProfileString(string section, int key, string defaultValue, [MarshalAs(UnmanagedType.LPArray)] byte[] result, int size, string fileName);

		[DllImport("kernel32")]
		private static extern int GetPrivateProfileString(int section, string key, string defaultValue, [MarshalAs(UnmanagedType.LPArray)] byte[] result, int size, string fileName);

		#region Kernel32.dll get widows directory
		[DllImport("kernel32", SetLastError=true)]
		static extern unsafe uint GetWindowsDirectory(byte * lpBuffer, uint uSize);
		#endregion
		#endregion

		/// <summary>
		/// GetWindowsDirectory returns the number of characters copied, so only that many bytes are
		/// decoded; for C:\Windows that is 10, giving C:\Windows\DeviceManager.ini.
		/// </summary>
		private static unsafe string GetFileName()
		{
			string strReturnName = String.Empty;
			
			byte[] btArg = new byte[512];
			uint uiLen = 0;
			fixed(byte *pArg = &btArg[0])
			{
				uiLen = GetWindowsDirectory(pArg, 512);
			}
			ASCIIEncoding asciiEnc = new ASCIIEncoding();
			
			string winDirName = asciiEnc.GetString(btArg, 0, (int)uiLen);
			strReturnName = winDirName + Path.DirectorySeparatorChar + "DeviceManager.ini";

			FileInfo fInfo = new FileInfo(strReturnName);
			if(fInfo.Exists == false)
			{
				fInfo.Create().Close();
			}

			return strReturnName;
		}

		
		public static void SetValue(string section, string entry, object value)
		{
			WritePrivateProfileString(section, entry, value.ToString(), INIFileOps.GetFileName());
		}

		/// <summary>
		/// GetPrivateProfileString returns the copied length without the terminator, and maxsize
		/// minus 1 when the value was cut off. With 250, a 300-character value returns 249, so the
		/// buffer doubles to 500 and the full 300 characters come back.
		/// </summary>
		public static object GetValue(string section, string entry)
		{
			int maxsize = 250;

			while (true)
			{
				StringBuilder sb = new StringBuilder(maxsize);
				int size = INIFileOps.GetPrivateProfileString(section, entry, "",  sb, maxsize, INIFileOps.GetFileName());

				if (size < maxsize -1)
				{
					// Length 0 is ambiguous: an entry that is present but empty yields an empty
					// string, and a missing one yields null.
					if (size == 0 && !INIFileOps.HasEntry(section, entry))
						return null;
					else
						return sb.ToString();
				}
				else
				{
					maxsize *= 2;
				}
			}
		}


		public static void RemoveEntry(string section, string entry)
		{
			if (!INIFileOps.HasEntry(section, entry))
				return;

			WritePrivateProfileString(section, entry, 0, INIFileOps.GetFileName());
		}

		/// <summary>
		/// 섹션을 제거한다.
		/// </summary>
		/// <param name="section">섹션명</param>
		public static void RemoveSection(string section)
		{
			if (!INIFileOps.HasSection(section))
				return;
			
			WritePrivateProfileString(section, 0, "",  INIFileOps.GetFileName());
		}

		/// <summary>
		/// 해당 섹션의 항목들을 반환한다.
		/// </summary>
		/// <param name="section">섹션명</param>
		public static string[] GetEntryNames(string section)
		{
			if (!INIFileOps.HasSection(section))
				return null;

			int maxsize = 500;
			while(true)
			{
				byte[] array = new byte[maxsize]; 
				int size = INIFileOps.GetPrivateProfileString(section, 0, "", array, maxsize, INIFileOps.GetFileName());
				
				// List results end with two nulls, the returned size counts all but the last, and
				// a cut-off list returns maxsize minus 2. For keys a and b the buffer holds a,
				// null, b, null, null; size is 4, and dropping one character splits into two
				// names.
				if(size < maxsize - 2)
				{
					string entries = Encoding.ASCII.GetString(array, 0, size - ((size > 0) ? 1 : 0));
					if(entries == "")
						return new string[0];
					return entries.Split( new Char[] {'\0'} );
				}
				else
				{
					maxsize *= 2;
				}
			}
		}

		/// <summary>
		/// 섹션명들을 반환한다.
		/// </summary>
		public static string[] GetSectionNames()
		{
			if(!File.Exists(INIFileOps.GetFileName()))
				return null;
			int maxsize = 500;
			while(true)
			{
				byte[] array = new byte[maxsize]; 
				int size = INIFileOps.GetPrivateProfileString(0, "", "",  array, maxsize, INIFileOps.GetFileName());
				
				if(size < maxsize - 2)
				{
					string entries = Encoding.ASCII.GetString(array, 0, size - ((size > 0) ? 1 : 0));
					if(entries == "")
						return new string[0];
					return entries.Split( new Char[] {'\0'} );
				}
				else
				{
					maxsize *= 2;
				}
			}
		}

		/// <summary>
		/// 섹션이 존재하는지 여부 반환
		/// </summary>
		/// <param name="section">섹션명</param>
		public static bool HasSection(string section)
		{
			string[] sections = INIFileOps.GetSectionNames();
			if(sections == null)
				return false;
			// The comparison is exact and case-sensitive, so a section whose name differs only in
			// case counts as missing.
			return Array.IndexOf(sections, section) >= 0;
		}

		/// <summary>
		/// 해당 엔트리가 존재하는지 여부 반환
		/// </summary>
		/// <param name="section">섹션명</param>
		/// <param name="entry">엔트리명</param>
		public static bool HasEntry(string section, string entry)
		{
			string[] entries = INIFileOps.GetEntryNames(section);
			if(entries == null)
				return false;
			return Array.IndexOf(entries, entry) >= 0;
		}
	}
}
