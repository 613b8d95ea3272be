/*
 * Stand-in for wlanapi.dll (Windows Native Wifi), for running ExportWlanProfiles under Mono.
 * Exports only the six functions the program calls. One wireless interface whose profiles are
 * the profile XML files (*.xml) in the folder named by the environment variable
 * WLANAPI_PROFILES, in file name order; a profile's name is its first <name> element. Without
 * that folder the WLAN service counts as not running. Strings are UTF-16 (WCHAR) as on Windows.
 */
#include <dirent.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define ERROR_SUCCESS 0
#define ERROR_INVALID_HANDLE 6
#define ERROR_INVALID_PARAMETER 87
#define ERROR_SERVICE_NOT_ACTIVE 1062
#define ERROR_NOT_FOUND 1168

typedef uint16_t WCHAR;
typedef struct { unsigned char b[16]; } GUID;

typedef struct { GUID InterfaceGuid; WCHAR strInterfaceDescription[256]; uint32_t isState; } WLAN_INTERFACE_INFO;
typedef struct { uint32_t dwNumberOfItems; uint32_t dwIndex; WLAN_INTERFACE_INFO InterfaceInfo[1]; } WLAN_INTERFACE_INFO_LIST;
typedef struct { WCHAR strProfileName[256]; uint32_t dwFlags; } WLAN_PROFILE_INFO;
typedef struct { uint32_t dwNumberOfItems; uint32_t dwIndex; WLAN_PROFILE_INFO ProfileInfo[1]; } WLAN_PROFILE_INFO_LIST;

/* An open client handle: the folder it serves. */
typedef struct { uint32_t magic; char folder[4096]; } CLIENT;
#define CLIENT_MAGIC 0x4e414c57

static const GUID interface_guid = { { 0x57, 0x4c, 0x41, 0x4e, 0x53, 0x54, 0x41, 0x4e, 0x44, 0x49, 0x4e, 0x00, 0x00, 0x00, 0x00, 0x01 } };

static CLIENT *client(void *h)
{
	CLIENT *c = h;
	return c && c->magic == CLIENT_MAGIC ? c : NULL;
}

/* UTF-8 to UTF-16 into out (room for max units, NUL included; len + 2 units hold any text). */
static size_t to_utf16(const char *s, size_t len, WCHAR *out, size_t max)
{
	size_t n = 0, i = 0;
	while (i < len && n + 2 < max) {
		unsigned char c = s[i];
		uint32_t cp = c;
		int more = c >= 0xf0 ? 3 : c >= 0xe0 ? 2 : c >= 0xc0 ? 1 : 0;
		if (more)
			cp = c & (0x3f >> more);
		for (i++; more-- > 0 && i < len; i++)
			cp = (cp << 6) | (s[i] & 0x3f);
		if (cp >= 0x10000) {
			out[n++] = 0xd800 + ((cp - 0x10000) >> 10);
			out[n++] = 0xdc00 + ((cp - 0x10000) & 0x3ff);
		} else
			out[n++] = cp;
	}
	out[n] = 0;
	return n;
}

/* Reads a whole file; the caller frees it. */
static char *read_file(const char *folder, const char *file, size_t *len)
{
	char path[8192];
	snprintf(path, sizeof path, "%s/%s", folder, file);
	FILE *f = fopen(path, "rb");
	if (!f)
		return NULL;
	fseek(f, 0, SEEK_END);
	long size = ftell(f);
	fseek(f, 0, SEEK_SET);
	char *text = malloc(size + 1);
	*len = fread(text, 1, size, f);
	text[*len] = 0;
	fclose(f);
	return text;
}

/* The profile name of an XML text: the content of its first <name> element, as UTF-16. */
static int profile_name(const char *xml, WCHAR name[256])
{
	const char *start = strstr(xml, "<name>"), *end;
	if (!start || !(end = strstr(start += 6, "</name>")))
		return 0;
	to_utf16(start, end - start, name, 256);
	return 1;
}

static int is_xml(const char *file)
{
	size_t n = strlen(file);
	return n > 4 && strcmp(file + n - 4, ".xml") == 0;
}

uint32_t WlanOpenHandle(uint32_t dwClientVersion, void *pReserved, uint32_t *pdwNegotiatedVersion, void **phClientHandle)
{
	const char *folder = getenv("WLANAPI_PROFILES");
	DIR *d;
	if (!pdwNegotiatedVersion || !phClientHandle)
		return ERROR_INVALID_PARAMETER;
	if (!folder || !(d = opendir(folder)))
		return ERROR_SERVICE_NOT_ACTIVE;
	closedir(d);
	CLIENT *c = calloc(1, sizeof *c);
	c->magic = CLIENT_MAGIC;
	snprintf(c->folder, sizeof c->folder, "%s", folder);
	*pdwNegotiatedVersion = dwClientVersion;
	*phClientHandle = c;
	return ERROR_SUCCESS;
}

uint32_t WlanCloseHandle(void *hClientHandle, void *pReserved)
{
	CLIENT *c = client(hClientHandle);
	if (!c)
		return ERROR_INVALID_HANDLE;
	c->magic = 0;
	free(c);
	return ERROR_SUCCESS;
}

uint32_t WlanEnumInterfaces(void *hClientHandle, void *pReserved, WLAN_INTERFACE_INFO_LIST **ppInterfaceList)
{
	if (!client(hClientHandle))
		return ERROR_INVALID_HANDLE;
	if (!ppInterfaceList)
		return ERROR_INVALID_PARAMETER;
	WLAN_INTERFACE_INFO_LIST *list = calloc(1, sizeof *list);
	list->dwNumberOfItems = 1;
	list->InterfaceInfo[0].InterfaceGuid = interface_guid;
	const char *description = "WLAN stand-in interface";
	to_utf16(description, strlen(description), list->InterfaceInfo[0].strInterfaceDescription, 256);
	list->InterfaceInfo[0].isState = 1; /* connected */
	*ppInterfaceList = list;
	return ERROR_SUCCESS;
}

uint32_t WlanGetProfileList(void *hClientHandle, const GUID *pInterfaceGuid, void *pReserved, WLAN_PROFILE_INFO_LIST **ppProfileList)
{
	CLIENT *c = client(hClientHandle);
	if (!c)
		return ERROR_INVALID_HANDLE;
	if (!pInterfaceGuid || !ppProfileList)
		return ERROR_INVALID_PARAMETER;
	if (memcmp(pInterfaceGuid, &interface_guid, sizeof interface_guid) != 0)
		return ERROR_NOT_FOUND;
	struct dirent **files;
	int n = scandir(c->folder, &files, NULL, alphasort), i;
	if (n < 0)
		return ERROR_SERVICE_NOT_ACTIVE;
	uint32_t count = 0;
	WLAN_PROFILE_INFO_LIST *list = calloc(1, sizeof *list + (n > 0 ? n - 1 : 0) * sizeof(WLAN_PROFILE_INFO));
	for (i = 0; i < n; i++) {
		size_t len;
		char *xml;
		if (is_xml(files[i]->d_name) && (xml = read_file(c->folder, files[i]->d_name, &len)) != NULL) {
			if (profile_name(xml, list->ProfileInfo[count].strProfileName))
				count++;
			free(xml);
		}
		free(files[i]);
	}
	free(files);
	list->dwNumberOfItems = count;
	*ppProfileList = list;
	return ERROR_SUCCESS;
}

uint32_t WlanGetProfile(void *hClientHandle, const GUID *pInterfaceGuid, const WCHAR *strProfileName, void *pReserved,
	WCHAR **pstrProfileXml, uint32_t *pdwFlags, uint32_t *pdwGrantedAccess)
{
	CLIENT *c = client(hClientHandle);
	if (!c)
		return ERROR_INVALID_HANDLE;
	if (!pInterfaceGuid || !strProfileName || !pstrProfileXml)
		return ERROR_INVALID_PARAMETER;
	if (memcmp(pInterfaceGuid, &interface_guid, sizeof interface_guid) != 0)
		return ERROR_NOT_FOUND;
	DIR *d = opendir(c->folder);
	if (!d)
		return ERROR_SERVICE_NOT_ACTIVE;
	uint32_t result = ERROR_NOT_FOUND;
	struct dirent *e;
	while (result == ERROR_NOT_FOUND && (e = readdir(d)) != NULL) {
		size_t len, i;
		char *xml;
		WCHAR name[256];
		if (!is_xml(e->d_name) || !(xml = read_file(c->folder, e->d_name, &len)))
			continue;
		if (profile_name(xml, name)) {
			for (i = 0; name[i] && name[i] == strProfileName[i]; i++)
				;
			if (name[i] == strProfileName[i]) {
				*pstrProfileXml = malloc((len + 2) * sizeof(WCHAR));
				to_utf16(xml, len, *pstrProfileXml, len + 2);
				if (pdwFlags)
					*pdwFlags = 0;
				if (pdwGrantedAccess)
					*pdwGrantedAccess = 0;
				result = ERROR_SUCCESS;
			}
		}
		free(xml);
	}
	closedir(d);
	return result;
}

void WlanFreeMemory(void *pMemory)
{
	free(pMemory);
}
