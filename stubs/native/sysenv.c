/* Stand-in for sysenv, the eDS settings and language reader: it reads and writes the installation's
 * settings store and language files (store.h). */
#include "store.h"
#include <stdio.h>
#include <string.h>
#include <unistd.h>

/* the settings items by id, in the order of eDSEnvironment.HT_ITEM_NAME */
static const char *const items[] = {
	"HT_ENCRYPTION_STRENGTH", "HT_PROCESS_ENABLE_FLAG", "HT_SYSTEM_DIR", "HT_TEMP_DIR",
	"HT_FIRST_SETUP", "HT_MSN_ENABLE_FLAG", "HT_SCAN_FILES_COMPLETE_FLAG",
	"HT_ENCRYPTION_FOLDER_BANNER", "HT_PRODUCT_VERSION", "HT_PRODUCT_SERIAL_NUM",
	"HT_PROGRESS_PACE_COEFFICIEN", "HT_LOGIN_ALERT_DISPLAY_FLAG", "HT_MSN_VERSION",
	"HT_PSD_FILE_PATH", "HT_EDS_LOADER_RUN", "HT_EDS_SETUP_PSD_CAPACITY_RUN",
	"HT_SETUP_PSD_CAPACITY_STATUS_FLAG", "HT_GDS_BLACKLIST", "HT_PSD_STATUS_CACHE",
	"HT_ENC_WITH_TPM", "HT_EDS_LOADER_STATUS", "HT_PSD_SERIAL_NUM", "HT_ADMIN_OP_REPEAT_TIMES",
	"HT_ALRIRIO_MACHINE_TYPE", "HT_PSD_TIMEOUT", "HT_PSD_LETTER", "HT_PSD_CAPACITY",
	"HT_PSD_USED_SPACE",
};
#define ITEM_COUNT (sizeof items / sizeof items[0])
enum { HT_Success = 0, HT_Error = 1 };

static void lang_path(const char *code, char *path, size_t size)
{
	snprintf(path, size, "%s/lang/eDS_%s.ini", eds_home(), code);
}

static void current_language(char *code, size_t size)
{
	if (store_get("LANGUAGE", code, size) != 0 || !*code)
		snprintf(code, size, "EN");
}

/* language ids: 0 is English */
static const char *language_code(uint32_t id)
{
	return id == 0 ? "EN" : NULL;
}

uint32_t HT_ReadINIFileW(uint32_t item, uint16_t *value, int32_t *length)
{
	char text[4096];
	if (item >= ITEM_COUNT || store_get(items[item], text, sizeof text) != 0)
		return HT_Error;
	uint16_t wide[4096];
	to_utf16(text, wide, 4096);
	int32_t needed = 1;
	while (wide[needed - 1])
		needed++;
	if (needed > *length) {
		*length = needed;
		return HT_Error;
	}
	memcpy(value, wide, needed * sizeof(uint16_t));
	*length = needed;
	return HT_Success;
}

uint32_t HT_WriteINIFileW(uint32_t item, const uint16_t *value)
{
	char text[4096];
	if (item >= ITEM_COUNT)
		return HT_Error;
	to_utf8(value, text, sizeof text);
	return store_set(items[item], text) == 0 ? HT_Success : HT_Error;
}

uint32_t HT_GetPSDDiskFilePathW(uint16_t *path)
{
	char text[4096];
	if (store_get("HT_PSD_FILE_PATH", text, sizeof text) != 0)
		return HT_Error;
	to_utf16(text, path, 256);
	return HT_Success;
}

uint32_t HT_QueryPSDStatusAsStartup(uint32_t *status)
{
	long value = store_get_number("PSD_STARTUP_STATUS", -1);
	if (value < 0)
		return HT_Error;
	*status = (uint32_t)value;
	return HT_Success;
}

uint32_t HT_QueryCCPSDStatus(uint32_t *status)
{
	long value = store_get_number("CCPSD_STATUS", -1);
	if (value < 0)
		return HT_Error;
	*status = (uint32_t)value;
	return HT_Success;
}

/* ANSI: the supervisor password's last use and last change */
uint32_t HT_GetLastSPWLogTime(char *lastUse, char *lastChange)
{
	char use[256], change[256];
	if (store_get("SPW_LAST_USE_TIME", use, sizeof use) != 0
		|| store_get("SPW_LAST_CHANGE_TIME", change, sizeof change) != 0)
		return HT_Error;
	strcpy(lastUse, use);
	strcpy(lastChange, change);
	return HT_Success;
}

void HT_GetUserDefaultLangStringW(uint16_t *code)
{
	char text[16];
	current_language(text, sizeof text);
	to_utf16(text, code, 16);
}

static void read_lang(const char *code, const uint16_t *section, const uint16_t *key, uint32_t length, uint16_t *value)
{
	char path[4096], s[256], k[256], text[8192];
	if (!length)
		return;
	value[0] = 0;
	if (!code)
		return;
	lang_path(code, path, sizeof path);
	to_utf8(section, s, sizeof s);
	to_utf8(key, k, sizeof k);
	if (ini_get(path, s, k, text, sizeof text) == 0)
		to_utf16(text, value, length);
}

void HT_ReadLangINIFileWS(const uint16_t *section, const uint16_t *key, uint32_t length, uint16_t *value)
{
	char code[16];
	current_language(code, sizeof code);
	read_lang(code, section, key, length, value);
}

void HT_ReadLangINIFileEXWS(uint32_t language, const uint16_t *section, const uint16_t *key, uint32_t length, uint16_t *value)
{
	read_lang(language_code(language), section, key, length, value);
}

int32_t HT_IsLangINIFileExistsEX(uint32_t language)
{
	char path[4096];
	if (!language_code(language))
		return 0;
	lang_path(language_code(language), path, sizeof path);
	return access(path, R_OK) == 0;
}

/* the drives that the store lists in USB_FIXED_DISKS are USB hard disks */
int32_t HT_ISUSB_FixHardDisk(uint16_t letter, uint32_t *isUSB)
{
	char list[64];
	*isUSB = store_get("USB_FIXED_DISKS", list, sizeof list) == 0 && letter < 128 && strchr(list, (char)letter) != NULL;
	return HT_Success;
}
