/*
 * Stand-in for the Windows kernel32 and user32 entry points that the customization library
 * (AcCui) calls through P/Invoke: kernel32 GetModuleHandle, GetProcAddress and
 * GetPrivateProfileString; user32 GetKeyState, MapVirtualKey, GetKeyNameText and
 * GetKeyboardLayoutName. Mono binds the library's "kernel32.dll" and "user32.dll" imports to
 * this shared library through AcCui.dll.config.
 *
 * The library declares every string parameter as ANSI (the default or CharSet.Ansi, and
 * CharSet.Auto, which Mono treats as ANSI on Linux), so strings arrive as UTF-8 char arrays.
 * Mono finds each entry point under its plain name before it tries the "A" suffix.
 *
 * Modules are the objects the dynamic linker has loaded into the process; a module handle is
 * the linker's handle for that object. The keyboard is a US keyboard layout with no key held.
 */
#define _GNU_SOURCE
#include <ctype.h>
#include <dlfcn.h>
#include <link.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define EXPORT __attribute__((visibility("default")))

/* ---------------------------------------------------------------- kernel32: modules */

/* Handle of an already loaded object named name, or NULL. The reference dlopen adds is
   dropped again at once: a module handle does not keep its module loaded. */
static void *loaded_module(const char *name)
{
	void *handle = dlopen(name, RTLD_LAZY | RTLD_NOLOAD);
	if (handle != NULL)
		dlclose(handle);
	return handle;
}

/* A null name is the program itself. Otherwise the name is tried as given, then a Windows
   module name "x.dll" (or "x", which stands for "x.dll") as "x.so" and "libx.so". */
EXPORT void *GetModuleHandle(const char *lpModuleName)
{
	if (lpModuleName == NULL)
		return loaded_module(NULL);

	void *handle = loaded_module(lpModuleName);
	if (handle != NULL)
		return handle;

	size_t len = strlen(lpModuleName);
	const char *dot = strrchr(lpModuleName, '.');
	if (dot != NULL && strchr(dot, '/') == NULL) {
		if (strcasecmp(dot, ".dll") != 0)
			return NULL;
		len = (size_t)(dot - lpModuleName);
	}
	char *soname = malloc(len + 8);
	if (soname == NULL)
		return NULL;
	snprintf(soname, len + 8, "%.*s.so", (int)len, lpModuleName);
	handle = loaded_module(soname);
	if (handle == NULL && strchr(lpModuleName, '/') == NULL) {
		snprintf(soname, len + 8, "lib%.*s.so", (int)len, lpModuleName);
		handle = loaded_module(soname);
	}
	free(soname);
	return handle;
}


/* The address of procedure lpProcName when module hModule itself exports it (a null handle is
   the program), else NULL. dlsym also searches the module's dependencies, so the object that
   defines the symbol found must be the module. */
EXPORT void *GetProcAddress(void *hModule, const char *lpProcName)
{
	void *module = hModule != NULL ? hModule : loaded_module(NULL);
	if (module == NULL || lpProcName == NULL)
		return NULL;

	struct link_map *moduleMap = NULL;
	if (dlinfo(module, RTLD_DI_LINKMAP, &moduleMap) != 0)
		return NULL;

	dlerror();
	void *address = dlsym(module, lpProcName);
	if (address == NULL)
		return NULL;

	Dl_info info;
	struct link_map *definingMap = NULL;
	if (dladdr1(address, &info, (void **)&definingMap, RTLD_DL_LINKMAP) == 0 || definingMap != moduleMap)
		return NULL;
	return address;
}

/* ---------------------------------------------------------------- kernel32: profile files */

static char *trim(char *text)
{
	while (isspace((unsigned char)*text))
		text++;
	size_t len = strlen(text);
	while (len > 0 && isspace((unsigned char)text[len - 1]))
		text[--len] = '\0';
	return text;
}

/* Copies text into a buffer of size chars, cut to fit, and returns the chars copied. */
static long copy_out(const char *text, char *buffer, int size)
{
	if (buffer == NULL || size <= 0)
		return 0;
	size_t len = strlen(text);
	if (len > (size_t)size - 1)
		len = (size_t)size - 1;
	memcpy(buffer, text, len);
	buffer[len] = '\0';
	return (long)len;
}

/* Reads value key of [section] from the .ini file at path (names compared without case; one
   pair of quotes around a value removed); the default when the file, section or key is
   missing. Only the named-key form is covered, the one the library calls. */
EXPORT long GetPrivateProfileString(const char *section, const char *key, const char *defValue,
                                    char *value, int size, const char *filePath)
{
	const char *fallback = defValue != NULL ? defValue : "";
	FILE *file = (section != NULL && key != NULL && filePath != NULL) ? fopen(filePath, "r") : NULL;
	if (file == NULL)
		return copy_out(fallback, value, size);

	char line[4096];
	int inSection = 0;
	long result = -1;
	while (result < 0 && fgets(line, sizeof line, file) != NULL) {
		char *text = trim(line);
		if (*text == '[') {
			char *end = strchr(text, ']');
			if (end != NULL)
				*end = '\0';
			inSection = strcasecmp(trim(text + 1), section) == 0;
			continue;
		}
		char *equals = strchr(text, '=');
		if (!inSection || *text == ';' || equals == NULL)
			continue;
		*equals = '\0';
		if (strcasecmp(trim(text), key) != 0)
			continue;
		char *found = trim(equals + 1);
		size_t len = strlen(found);
		if (len >= 2 && (found[0] == '"' || found[0] == '\'') && found[len - 1] == found[0]) {
			found[len - 1] = '\0';
			found++;
		}
		result = copy_out(found, value, size);
	}
	fclose(file);
	return result >= 0 ? result : copy_out(fallback, value, size);
}


/* ---------------------------------------------------------------- user32: keyboard */

/* No key is held down and no toggle key is on. */
EXPORT unsigned short GetKeyState(int nVirtKey)
{
	(void)nVirtKey;
	return 0;
}

/* Scan code of each virtual-key code on a US keyboard (0: the layout has no such key). The
   navigation keys and the numeric keypad share scan codes; the extended prefix is not part of
   the value, as Windows gives it. */
static const unsigned char vk_to_scan[256] = {
	[0x03] = 0x46,                  /* VK_CANCEL (Ctrl+Break) */
	[0x08] = 0x0E, [0x09] = 0x0F,   /* VK_BACK, VK_TAB */
	[0x0C] = 0x4C, [0x0D] = 0x1C,   /* VK_CLEAR, VK_RETURN */
	[0x10] = 0x2A, [0x11] = 0x1D, [0x12] = 0x38,    /* VK_SHIFT, VK_CONTROL, VK_MENU */
	[0x13] = 0x45, [0x14] = 0x3A,   /* VK_PAUSE, VK_CAPITAL */
	[0x1B] = 0x01, [0x20] = 0x39,   /* VK_ESCAPE, VK_SPACE */
	[0x21] = 0x49, [0x22] = 0x51, [0x23] = 0x4F, [0x24] = 0x47,     /* PRIOR, NEXT, END, HOME */
	[0x25] = 0x4B, [0x26] = 0x48, [0x27] = 0x4D, [0x28] = 0x50,     /* LEFT, UP, RIGHT, DOWN */
	[0x2C] = 0x54, [0x2D] = 0x52, [0x2E] = 0x53,    /* VK_SNAPSHOT, VK_INSERT, VK_DELETE */
	['0'] = 0x0B, ['1'] = 0x02, ['2'] = 0x03, ['3'] = 0x04, ['4'] = 0x05,
	['5'] = 0x06, ['6'] = 0x07, ['7'] = 0x08, ['8'] = 0x09, ['9'] = 0x0A,
	['A'] = 0x1E, ['B'] = 0x30, ['C'] = 0x2E, ['D'] = 0x20, ['E'] = 0x12, ['F'] = 0x21,
	['G'] = 0x22, ['H'] = 0x23, ['I'] = 0x17, ['J'] = 0x24, ['K'] = 0x25, ['L'] = 0x26,
	['M'] = 0x32, ['N'] = 0x31, ['O'] = 0x18, ['P'] = 0x19, ['Q'] = 0x10, ['R'] = 0x13,
	['S'] = 0x1F, ['T'] = 0x14, ['U'] = 0x16, ['V'] = 0x2F, ['W'] = 0x11, ['X'] = 0x2D,
	['Y'] = 0x15, ['Z'] = 0x2C,
	[0x5B] = 0x5B, [0x5C] = 0x5C, [0x5D] = 0x5D,    /* VK_LWIN, VK_RWIN, VK_APPS */
	[0x60] = 0x52, [0x61] = 0x4F, [0x62] = 0x50, [0x63] = 0x51, [0x64] = 0x4B,  /* NUMPAD0-4 */
	[0x65] = 0x4C, [0x66] = 0x4D, [0x67] = 0x47, [0x68] = 0x48, [0x69] = 0x49,  /* NUMPAD5-9 */
	[0x6A] = 0x37, [0x6B] = 0x4E, [0x6D] = 0x4A,    /* VK_MULTIPLY, VK_ADD, VK_SUBTRACT */
	[0x6E] = 0x53, [0x6F] = 0x35,   /* VK_DECIMAL, VK_DIVIDE */
	[0x70] = 0x3B, [0x71] = 0x3C, [0x72] = 0x3D, [0x73] = 0x3E, [0x74] = 0x3F, [0x75] = 0x40,
	[0x76] = 0x41, [0x77] = 0x42, [0x78] = 0x43, [0x79] = 0x44, [0x7A] = 0x57, [0x7B] = 0x58,
	[0x7C] = 0x64, [0x7D] = 0x65, [0x7E] = 0x66, [0x7F] = 0x67, [0x80] = 0x68, [0x81] = 0x69,
	[0x82] = 0x6A, [0x83] = 0x6B, [0x84] = 0x6C, [0x85] = 0x6D, [0x86] = 0x6E, [0x87] = 0x76,
	[0x90] = 0x45, [0x91] = 0x46,   /* VK_NUMLOCK, VK_SCROLL */
	[0xA0] = 0x2A, [0xA1] = 0x36, [0xA2] = 0x1D, [0xA3] = 0x1D, [0xA4] = 0x38, [0xA5] = 0x38,
	[0xBA] = 0x27, [0xBB] = 0x0D, [0xBC] = 0x33, [0xBD] = 0x0C, [0xBE] = 0x34, [0xBF] = 0x35,
	[0xC0] = 0x29,                  /* VK_OEM_1 ; = , - . / and VK_OEM_3 ` */
	[0xDB] = 0x1A, [0xDC] = 0x2B, [0xDD] = 0x1B, [0xDE] = 0x28,    /* VK_OEM_4 [ 5 \ 6 ] 7 ' */
	[0xE2] = 0x56,                  /* VK_OEM_102 */
};

#define MAPVK_VK_TO_VSC 0

/* Translates a virtual-key code to its scan code (map type 0, the one the library uses); any
   other map type has no translation here and gives 0. */
EXPORT unsigned int MapVirtualKey(unsigned int uCode, unsigned int uMapType)
{
	if (uMapType != MAPVK_VK_TO_VSC || uCode > 0xFF)
		return 0;
	return vk_to_scan[uCode];
}


/* Names of the keys that have one on a US keyboard. */
static const char *const key_names[0x80] = {
	[0x01] = "Esc", [0x0E] = "Backspace", [0x0F] = "Tab", [0x1C] = "Enter", [0x1D] = "Ctrl",
	[0x2A] = "Shift", [0x36] = "Right Shift", [0x37] = "Num *", [0x38] = "Alt", [0x39] = "Space",
	[0x3A] = "Caps Lock",
	[0x3B] = "F1", [0x3C] = "F2", [0x3D] = "F3", [0x3E] = "F4", [0x3F] = "F5",
	[0x40] = "F6", [0x41] = "F7", [0x42] = "F8", [0x43] = "F9", [0x44] = "F10",
	[0x45] = "Pause", [0x46] = "Scroll Lock",
	[0x47] = "Num 7", [0x48] = "Num 8", [0x49] = "Num 9", [0x4A] = "Num -",
	[0x4B] = "Num 4", [0x4C] = "Num 5", [0x4D] = "Num 6", [0x4E] = "Num +",
	[0x4F] = "Num 1", [0x50] = "Num 2", [0x51] = "Num 3", [0x52] = "Num 0", [0x53] = "Num Del",
	[0x54] = "Sys Req", [0x57] = "F11", [0x58] = "F12",
	[0x64] = "F13", [0x65] = "F14", [0x66] = "F15", [0x67] = "F16", [0x68] = "F17",
	[0x69] = "F18", [0x6A] = "F19", [0x6B] = "F20", [0x6C] = "F21", [0x6D] = "F22",
	[0x6E] = "F23", [0x76] = "F24",
};

/* Names of the keys sent with the extended prefix. */
static const char *const key_names_ext[0x80] = {
	[0x1C] = "Num Enter", [0x1D] = "Right Ctrl", [0x35] = "Num /", [0x37] = "Prnt Scrn",
	[0x38] = "Right Alt", [0x45] = "Num Lock", [0x46] = "Break",
	[0x47] = "Home", [0x48] = "Up", [0x49] = "Page Up", [0x4B] = "Left", [0x4D] = "Right",
	[0x4F] = "End", [0x50] = "Down", [0x51] = "Page Down", [0x52] = "Insert", [0x53] = "Delete",
	[0x5B] = "Left Windows", [0x5C] = "Right Windows", [0x5D] = "Application",
};

/* The character that a key without a name types (unshifted; letters as capitals). */
static const char key_chars[] =
	/* 0x00 */ "\0\0" "1234567890-=" "\0\0" "QWERTYUIOP[]" "\0\0" "ASDFGHJKL;'`" "\0" "\\"
	/* 0x2C */ "ZXCVBNM,./";

/* Writes the name of the key whose scan code is in bits 16-23 of lParam (bit 24: the extended
   prefix) into lpString, cut to nSize chars with the terminator, and returns the chars
   written; 0 when the key has no name. */
EXPORT int GetKeyNameText(intptr_t lParam, char *lpString, int nSize)
{
	unsigned int scan = (unsigned int)(lParam >> 16) & 0xFF;
	int extended = (int)(lParam >> 24) & 1;
	char typed[2] = { 0, 0 };
	const char *name = NULL;

	if (scan < 0x80)
		name = extended ? key_names_ext[scan] : key_names[scan];
	if (name == NULL && !extended && scan < sizeof key_chars - 1 && key_chars[scan] != '\0') {
		typed[0] = key_chars[scan];
		name = typed;
	}
	if (name == NULL && !extended && scan == 0x56) {
		typed[0] = '\\';
		name = typed;
	}
	if (name == NULL) {
		if (lpString != NULL && nSize > 0)
			lpString[0] = '\0';
		return 0;
	}
	return (int)copy_out(name, lpString, nSize);
}


/* The US keyboard layout. The buffer holds KL_NAMELENGTH (9) chars. */
EXPORT int GetKeyboardLayoutName(char *pwszKLID)
{
	if (pwszKLID == NULL)
		return 0;
	memcpy(pwszKLID, "00000409", 9);
	return 1;
}

