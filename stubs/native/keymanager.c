/* Stand-in for the eDS key manager: passwords are checked against the store's SUPERVISOR_PASSWORD,
 * and a cipher is "HTKM:" followed by the 8 hex digits of the FNV-1a hash of its password's UTF-8. */
#include "store.h"
#include <stdio.h>
#include <string.h>

enum { HT_Success = 0, HT_Error = 1, HTKM_SupervisorKey = 1, HTKM_PasswordNotMatch = 0x2003 };

uint32_t HTKM_CheckPassword(const uint16_t *password, uint32_t length, uint32_t key)
{
	char typed[256], stored[256];
	if (key != HTKM_SupervisorKey || store_get("SUPERVISOR_PASSWORD", stored, sizeof stored) != 0)
		return HT_Error;
	to_utf8(password, typed, sizeof typed);
	return strcmp(typed, stored) == 0 && length == strlen(stored) ? HT_Success : HTKM_PasswordNotMatch;
}

uint32_t HTKM_CheckCipherPassword(const uint16_t *password, const uint16_t *cipher)
{
	char typed[256], given[64], made[16];
	uint32_t hash = 2166136261u;
	to_utf8(password, typed, sizeof typed);
	to_utf8(cipher, given, sizeof given);
	for (const char *p = typed; *p; p++)
		hash = (hash ^ (unsigned char)*p) * 16777619u;
	snprintf(made, sizeof made, "HTKM:%08x", hash);
	return strcmp(made, given) == 0 ? HT_Success : HTKM_PasswordNotMatch;
}
