/* Stand-in for FingerprintLibrary, the fingerprint reader (a device, not rebuilt): the device flags
 * are the store's FP_DEVICE_STATUS, and a verification reports, from its own thread, the outcome
 * that the store's FP_VERIFY_RESULT names (0: success, with the stored passwords; else that
 * failure code). The passwords given to the reader are kept in the store. */
#include "store.h"
#include <pthread.h>
#include <string.h>
#include <unistd.h>

typedef void (*verify_success)(const char *suPassword, const char *defPassword);
typedef void (*verify_failed)(int32_t code);

static volatile int aborted;
static verify_success on_success;
static verify_failed on_failed;

int32_t HTFP_GetFPDeviceStatus(void)
{
	return (int32_t)store_get_number("FP_DEVICE_STATUS", 0);
}

static void *verify(void *unused)
{
	char su[256] = "", def[256] = "";
	for (int i = 0; i < 20 && !aborted; i++)
		usleep(10000);
	if (aborted)
		return NULL;
	long result = store_get_number("FP_VERIFY_RESULT", 0);
	if (result == 0) {
		store_get("FP_SUPWD", su, sizeof su);
		store_get("FP_DEFPWD", def, sizeof def);
		on_success(su, def);
	} else {
		on_failed((int32_t)result);
	}
	return NULL;
}

int32_t HTFP_Verify(verify_success success, verify_failed failed)
{
	pthread_t thread;
	on_success = success;
	on_failed = failed;
	aborted = 0;
	if (pthread_create(&thread, NULL, verify, NULL) != 0)
		return 1;
	pthread_detach(thread);
	return 0;
}

int32_t HTFP_AbortToVerify(void)
{
	aborted = 1;
	return 0;
}

int32_t HTFP_SetSuPwd(const char *password)
{
	return store_set("FP_SUPWD", password) == 0 ? 0 : 1;
}

int32_t HTFP_SetDefPwd(const char *password)
{
	return store_set("FP_DEFPWD", password) == 0 ? 0 : 1;
}

/* the reader's supervisor password is still the installation's */
int32_t HTFP_IsSuPwdOK(void)
{
	char reader[256], supervisor[256];
	return store_get("FP_SUPWD", reader, sizeof reader) == 0
		&& store_get("SUPERVISOR_PASSWORD", supervisor, sizeof supervisor) == 0
		&& strcmp(reader, supervisor) == 0;
}
