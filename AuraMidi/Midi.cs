namespace AuraMidi
{
	public class Midi
	{
		public unsafe string[] getMidiDevices()
		{
			int i;
			// The count is read once, so names are fetched only for devices present at that
			// moment.
			int count = Module.getNumDevs();
			string[] items = new string[count];
			for (i = 0; i < count; i++)
			{
				sbyte* ptr = Module.getDevName(i);
				items[i] = new string((char*)ptr);
			}
			return items;
		}

		/// <summary>
		/// Converts an .fme image file into the unit's format; both names are passed as wide strings.
		/// </summary>
		public unsafe int convertFME(string inFile, string outFile)
		{
			fixed (char* pIn = inFile, pOut = outFile)
			{
				return Module.convertFile((sbyte*)pIn, (sbyte*)pOut, 0);
			}
		}

		/// <summary>
		/// Writes a converted image file into the given slot of the unit on the given MIDI port.
		/// </summary>
		public unsafe int writeFile(string file, int position, int port)
		{
			fixed (char* pFile = file)
			{
				return Module.writeMidi((sbyte*)pFile, position, port);
			}
		}
	}
}
