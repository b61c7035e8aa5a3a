/*
 * Process-wide table, reached through getMap, of per-device lists of FirmwareCommandInfo rules
 * keyed by device name; callers fill it with addFirmwareSpecificCommand, then processMap reads the
 * device's firmware version and applies each matching rule, in the order added, to a supplied
 * command dictionary.
 */
using System;
using System.Collections;

namespace Peldevel.Gallery.Devices
{
	public class FirmwareCommandMap
	{
		private Hashtable firmwareSpecificCommands;

		public void initHashtable()
		{
			firmwareSpecificCommands = new Hashtable();
		}

		/// <summary>
		/// The first rule for a name creates its list; later rules append to that same list, which
		/// is then put back under the same key.
		/// </summary>
		private void addFirmwareSpecificCommand(string deviceName, FirmwareCommandInfo fci)
		{
			if(firmwareSpecificCommands[deviceName] == null)
			{
				ArrayList list = new ArrayList();
				list.Add(fci);
				firmwareSpecificCommands.Add(deviceName,list);
				return;
			}
			ArrayList existinglist = (ArrayList)firmwareSpecificCommands[deviceName];
			existinglist.Add(fci);
			firmwareSpecificCommands.Remove(deviceName);
			firmwareSpecificCommands.Add(deviceName,existinglist);
		}
		
		public void addFirmwareSpecificCommand(string deviceName, int firmwareVersion, AuraCommand command, Type commandClass, bool add, bool allFuture)
		{
			addFirmwareSpecificCommand(deviceName,new FirmwareCommandInfo(firmwareVersion, command, commandClass, add, allFuture));
		}

		private FirmwareCommandMap()
		{
			initHashtable();
		}
		
		static FirmwareCommandMap fcm;

		public static FirmwareCommandMap getMap()
		{
			if(fcm == null)
			{
				fcm = new FirmwareCommandMap();
			}
			return fcm;
		}

		public void processMap(AuraDeviceD device, IDictionary supportedCommands)
		{
			if(firmwareSpecificCommands == null)
			{
				throw new Exception("The firmware table has not been initialized");
			}

			// The lookup uses DeviceName exactly, so a device with no rules returns before any
			// version query.
			ArrayList array = (ArrayList)firmwareSpecificCommands[device.DeviceName];
			if(array == null)
			{
				return;
			}

			//Let's find the version
			ulong version;
			if(device.hasCommand(AuraCommand.GetVersion))
			{
				version = (ulong)device.createCommand(AuraCommand.GetVersion).execute();
			}
			else
			{
				throw new Exception("The version cannot be detected");
			}

			for(int i=0;i < array.Count; i++)
			{
				// The ulong version is narrowed to int before it is compared with each rule's
				// firmwareVersion.
				processCommand(device,(FirmwareCommandInfo)array[i],(int)version,supportedCommands);
			}
		}

		public void processCommand(AuraDeviceD device, FirmwareCommandInfo fci, int firmwareVersion, IDictionary supportedCommands)
		{
			bool proceed = false;
			// For example, a rule at version 5 applies to device version 7 only with allFuture
			// set, and to device version 5 either way.
			if(fci.allFuture && (fci.firmwareVersion < firmwareVersion))
			{
				proceed = true;
			}
			else if(fci.firmwareVersion == firmwareVersion)
			{
				proceed = true;
			}
			if(proceed == true)
			{
				if(fci.add == true)
				{
					// Adding skips a command the device already has, and removing skips one it
					// lacks.
					if(!device.hasCommand(fci.command))
					{
						supportedCommands.Add(fci.command,fci.commandClass);
					}					
				}				
				else
				{
					if(device.hasCommand(fci.command))
					{
						supportedCommands.Remove(fci.command);
					}
				}
			}
		}
	}
}
