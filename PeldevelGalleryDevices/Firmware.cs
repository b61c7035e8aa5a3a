/*
 * Read-only pair of a firmware version number and its image bytes; the array reference is stored
 * as passed, so later changes to the caller's array show through Data.
 */
using System;

namespace Peldevel.Gallery.Devices
{
	public class Firmware
	{
		#region Member Variables
		private byte[] data;
		private ulong version;
		#endregion
		
		#region Accessor Methods
		public byte[] Data
		{
			get
			{
				return data;
			}	
		}		
		public ulong Version
		{
			get
			{
				return version;
			}	
		}		
		#endregion
		
		#region Constructors
		/// <summary>
		///    Accepts the firmware version and the firmware data
		/// </summary>
		public Firmware(ulong _version, byte[] _data)
		{
			version=_version;
			data=_data;
		}	
		#endregion
	}
}
