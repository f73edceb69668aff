/* Stand-in for the eDS installation: the settings store and the language files that the product's
 * native libraries read. Shared by the stand-in libraries in this folder.
 * The installation is the folder $EDS_HOME (else the folder "eds" beside the library); the store
 * is its file eds.ini, one NAME=value a line; a value starting with "~" has the installation
 * folder in place of the "~". Language files are lang/eDS_<code>.ini in the installation. */
#ifndef EDS_STORE_H
#define EDS_STORE_H
#include <stddef.h>
#include <stdint.h>

const char *eds_home(void);
/* 0 and the value when the store holds name; -1 otherwise */
int store_get(const char *name, char *value, size_t size);
long store_get_number(const char *name, long fallback);
/* 0 when written */
int store_set(const char *name, const char *value);
/* appends a line to ran.log in the installation: what a stand-in was asked to do */
void eds_record(const char *what, const char *detail);
/* the value of key in [section] of an INI file, "" when absent; 0 when found */
int ini_get(const char *path, const char *section, const char *key, char *value, size_t size);
/* UTF-16 <-> UTF-8; the UTF-16 result holds at most size - 1 characters and a terminating 0 */
void to_utf16(const char *in, uint16_t *out, size_t size);
void to_utf8(const uint16_t *in, char *out, size_t size);
#endif
