/*
 * One rule for a device's command table: at firmwareVersion, or at every later version when
 * allFuture is set, add or remove command with commandClass.
 */
using System;

namespace Peldevel.Gallery.Devices
{
	public class FirmwareCommandInfo
	{
		public int  firmwareVersion;
		public AuraCommand command;
		public bool add;
		public bool allFuture;
		public Type commandClass;

		public FirmwareCommandInfo(int firmwareVersion, AuraCommand command, Type commandClass, bool add, bool allFuture)
		{
			this.firmwareVersion = firmwareVersion;
			this.command = command;
			this.add = add;
			this.allFuture = allFuture;
			this.commandClass = commandClass;
		}
	}
}
