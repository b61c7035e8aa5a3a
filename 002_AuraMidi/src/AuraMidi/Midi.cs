namespace AuraMidi
{
	public class Midi
	{
		public unsafe string[] getMidiDevices()
		{
			int i;
			// The count is read once, so names are fetched only for devices present at that
			// moment.
			int j = Module.getNumDevs();
			string[] items = new string[j];
			for (i = 0; i < j; i++)
			{
				sbyte* ptr = Module.getDevName(i);
				items[i] = new string(ptr);
			}
			return items;
		}
	}
}
