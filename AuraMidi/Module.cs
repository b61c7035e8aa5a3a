/*
 * Declares the AuraMidi.dll exports that Midi wraps: device count, device names, file conversion
 * and writing a file to a slot on a port. Midi pins its strings as UTF-16 chars and passes them as
 * sbyte pointers.
 */
using System.Runtime.InteropServices;
using System.Security;

internal class Module
{
	[DllImport("AuraMidi.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode, EntryPoint="?writeMidi@@YAHPA_WH1@Z", ExactSpelling=false, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int writeMidi(sbyte* file, int position, int port);

	[DllImport("AuraMidi.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode, EntryPoint="?convertFile@@YAHPA_W0H@Z", ExactSpelling=false, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int convertFile(sbyte* inFile, sbyte* outFile, int flags);

	/// <summary>
	/// Midi reads the returned pointer as a null-terminated UTF-16 string.
	/// </summary>
	[DllImport("AuraMidi.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode, EntryPoint="?getDevName@@YAPA_WH@Z", ExactSpelling=false, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe sbyte* getDevName(int index);

	/// <summary>
	/// The count sizes Midi's name array, and indices 0 to count-1 are passed to getDevName.
	/// </summary>
	[DllImport("AuraMidi.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode, EntryPoint="?getNumDevs@@YAHXZ", ExactSpelling=false, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int getNumDevs();
}
