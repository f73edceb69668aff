/* Stand-in for ADMIN_CLASS_LIB, the eDS administration library: it keeps the drive's settings in
 * the installation's store (store.h). RegisterToWebSite stands in for the product's registration
 * service: it only records the call. */
#include "store.h"
#include <stdio.h>
#include <sys/stat.h>

/* writes the drive's used space (MB: the size of the drive file, 0 where there is none) */
int32_t RefreshAllPSDInfoToRegistry(void)
{
	char path[4096], used[32];
	struct stat st;
	long megabytes = 0;
	if (store_get("HT_PSD_FILE_PATH", path, sizeof path) == 0 && stat(path, &st) == 0)
		megabytes = (long)(st.st_size / (1024 * 1024));
	snprintf(used, sizeof used, "%ld", megabytes);
	return store_set("HT_PSD_USED_SPACE", used) == 0 ? 0 : 1;
}

int32_t SetPSDTimeOutMins(int32_t minutes)
{
	char value[32];
	snprintf(value, sizeof value, "%d", minutes);
	return store_set("HT_PSD_TIMEOUT", value) == 0 ? 0 : 1;
}

int32_t RegisterToWebSite(void *handle)
{
	eds_record("RegisterToWebSite", NULL);
	return 0;
}
