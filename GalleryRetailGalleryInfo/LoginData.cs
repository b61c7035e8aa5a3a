/*
 * Serializable holder for a username, password and save flag, with a parameterless constructor
 * leaving all three at defaults.
 */
using System;
namespace Gallery.Retail.GalleryInfo
{
	[Serializable]
	public class LoginData
	{	
		public string username;
		public string password;
		public bool save;
		
		public LoginData()
		{
		}
		
		public LoginData(string username, string password, bool save) {
			this.username = username;
			this.password = password;
			this.save = save;
		}
	}
}
