using System;
using System.Linq;
using System.Text;

namespace UnityWP8Plugin
{
	public class WP8
	{
		public static string LastError = "";
		
		public static string GetDeviceName {
			get{ return "GetDeviceName: Not Windows Phone";
			}
		}
		
		public static string GetCurrentAppId {
			get{ return "GetCurrentAppId: Not Windows Phone";
			}
		}
		
		
		/// Removes the dashes from a GUID string if they exist and makes
		/// the string lower case.  Allows us to compare GUIDs that have
		/// different formats.
		public static string CleanGuidString (string str)
		{
			StringBuilder clean = new StringBuilder ();
			// A null str throws here, so IsGuidEqual throws if either argument is null.
			for (int i = 0; i < str.Length; ++i) {
				char c = char.ToLower (str [i]);
				// Keeps only ASCII letters and digits, so braces and spaces are dropped as well as
				// dashes, e.g. "{AB-12}" becomes "ab12".
				if ((c >= 'a' && c <= 'z') || (c >= '0' && c <= '9')) {
					clean.Append (c);
				}
			}
			return clean.ToString ();
		}
		
		public static bool IsGuidEqual (string guid1, string guid2)
		{
			return CleanGuidString (guid1) == CleanGuidString (guid2);
		}
		
		public static string GetMyInstalledAppList ()
		{
			return "GetMyInstalledAppList: Not Windows Phone";
		}
			
		public static bool IsApplicationInstalled(string ProductId)
		{
			// Off the phone every app reports as not installed, and the Start methods always
			// return false without launching anything.
			return false;
		}
		
		public static bool StartApplicationIfInstalled(string ProductId)
		{
			return false;
		}

		public static bool StartApplicationByUri(string uriToLaunch)
		{
			return false;
		}
		

	}

}
