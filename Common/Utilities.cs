using System;
using System.Windows;
using System.Net;
using System.IO.Ports;

namespace Common
{
	public class Utilities
	{
		/// <summary>
		/// Returns true if the current machine has the applicattion E-Hack enabled. That application
		/// adds a reg value under HKLM/SOFTWARE/Peldevel, DevHack = Enabled
		/// </summary>
		/// <returns>true</returns>
		public static bool IsDevHack()
		{
			// Any registry error, such as access denied, is treated as not enabled.
			try
			{
				Microsoft.Win32.RegistryKey ls = Microsoft.Win32.Registry.LocalMachine;
				ls = ls.OpenSubKey(@"SOFTWARE\Peldevel");

				// A missing DevHack value gives null to Compare, which does not equal "enabled",
				// so the method returns false.
				if(ls!=null)
					using(ls)
						return (string.Compare("enabled",((string)ls.GetValue("DevHack")),true) == 0);
			}
			catch(Exception)
			{
			}
			return false;
		}
		/// <summary>
		/// Returns the IP addresses of the current machine, each followed by ", "
		/// </summary>
		/// <returns>the list of addresses</returns>
		public static string GetIP()
		{
			string ipStr="";
			IPHostEntry host = Dns.GetHostEntry( Dns.GetHostName());
			foreach (IPAddress ip in host.AddressList)
			{
				// The list keeps a trailing ", "; with no addresses it is empty.
				ipStr = ipStr + System.Convert.ToString(ip)+", ";
			}
			return ipStr;
		}

	}
}
