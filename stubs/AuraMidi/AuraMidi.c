/* Stands in for the native AuraMidi.dll and the MIDI-connected Aura unit behind it. The unit is
 * the one the FTCOMM stand-in simulates: the folder named by AURA_UNIT_DIR (default
 * $XDG_CONFIG_HOME or ~/.config, then Peldevel/AuraUnit). While that folder exists one MIDI
 * device is listed; an image written to slot N lands in slotN.img there. Conversion copies the
 * file. Strings both ways are UTF-16, as the DLL's wide strings on Windows. The linker reads
 * '@' in a symbol as a version, so the functions carry plain names and AuraMidi.dll.config maps
 * the decorated entry points of Module.cs onto them. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

typedef unsigned short wchar16;

static const wchar16 devName[] = u"Aura MIDI 1";

/* UTF-16 file name to an 8-bit path (characters above 0x7F become '?'). */
static void narrow(const wchar16 *in, char *out, size_t size)
{
	size_t i = 0;
	for (; in && in[i] && i + 1 < size; i++)
		out[i] = in[i] < 0x80 ? (char)in[i] : '?';
	out[i] = 0;
}

static void unitDir(char *out, size_t size)
{
	const char *dir = getenv("AURA_UNIT_DIR");
	const char *config = getenv("XDG_CONFIG_HOME");
	if (dir && *dir)
		snprintf(out, size, "%s", dir);
	else if (config && *config)
		snprintf(out, size, "%s/Peldevel/AuraUnit", config);
	else
		snprintf(out, size, "%s/.config/Peldevel/AuraUnit", getenv("HOME") ? getenv("HOME") : ".");
}

static int present(void)
{
	char dir[4096];
	struct stat st;
	unitDir(dir, sizeof dir);
	return stat(dir, &st) == 0 && S_ISDIR(st.st_mode);
}

static int copyFile(const char *from, const char *to)
{
	char buf[4096];
	size_t n;
	int ok = 1;
	FILE *in = fopen(from, "rb"), *out;
	if (!in)
		return 0;
	out = fopen(to, "wb");
	if (!out)
	{
		fclose(in);
		return 0;
	}
	while ((n = fread(buf, 1, sizeof buf, in)) > 0)
		if (fwrite(buf, 1, n, out) != n)
			ok = 0;
	fclose(in);
	if (fclose(out) != 0)
		ok = 0;
	return ok;
}

int getNumDevs(void)
{
	return present() ? 1 : 0;
}

const wchar16 *getDevName(int index)
{
	return index == 0 && present() ? devName : u"";
}

int convertFile(const wchar16 *in, const wchar16 *out, int flags)
{
	char from[4096], to[4096];
	narrow(in, from, sizeof from);
	narrow(out, to, sizeof to);
	return copyFile(from, to);
}

int writeMidi(const wchar16 *file, int position, int port)
{
	char from[4096], dir[4096], to[8192];
	if (port != 0 || position < 0 || !present())
		return 0;
	narrow(file, from, sizeof from);
	unitDir(dir, sizeof dir);
	snprintf(to, sizeof to, "%s/slot%d.img", dir, position);
	return copyFile(from, to);
}
