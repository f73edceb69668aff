/* Stand-in for the eDS installation's settings store and language files (see store.h). */
#define _GNU_SOURCE
#include "store.h"
#include <dlfcn.h>
#include <libgen.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

const char *eds_home(void)
{
	static char home[4096];
	const char *env = getenv("EDS_HOME");
	if (env && *env) {
		snprintf(home, sizeof home, "%s", env);
	} else {
		Dl_info info;
		char lib[4096];
		dladdr((void *)eds_home, &info);
		snprintf(lib, sizeof lib, "%s", info.dli_fname);
		snprintf(home, sizeof home, "%s/eds", dirname(lib));
	}
	return home;
}

static void store_path(char *path, size_t size)
{
	snprintf(path, size, "%s/eds.ini", eds_home());
}

static void trim(char *s)
{
	size_t n = strlen(s);
	while (n && (s[n - 1] == '\n' || s[n - 1] == '\r' || s[n - 1] == ' ' || s[n - 1] == '\t'))
		s[--n] = 0;
}

int store_get(const char *name, char *value, size_t size)
{
	char path[4096], line[4096];
	size_t len = strlen(name);
	int found = -1;
	store_path(path, sizeof path);
	FILE *f = fopen(path, "r");
	if (!f)
		return -1;
	while (found && fgets(line, sizeof line, f)) {
		trim(line);
		if (strncmp(line, name, len) == 0 && line[len] == '=') {
			const char *v = line + len + 1;
			if (v[0] == '~')
				snprintf(value, size, "%s%s", eds_home(), v + 1);
			else
				snprintf(value, size, "%s", v);
			found = 0;
		}
	}
	fclose(f);
	return found;
}

long store_get_number(const char *name, long fallback)
{
	char value[64];
	return store_get(name, value, sizeof value) == 0 ? strtol(value, NULL, 0) : fallback;
}

int store_set(const char *name, const char *value)
{
	char path[4096], temp[4200], line[4096];
	size_t len = strlen(name);
	int written = 0;
	store_path(path, sizeof path);
	snprintf(temp, sizeof temp, "%s.new", path);
	FILE *in = fopen(path, "r");
	FILE *out = fopen(temp, "w");
	if (!out) {
		if (in)
			fclose(in);
		return -1;
	}
	while (in && fgets(line, sizeof line, in)) {
		trim(line);
		if (strncmp(line, name, len) == 0 && line[len] == '=') {
			if (!written)
				fprintf(out, "%s=%s\n", name, value);
			written = 1;
		} else {
			fprintf(out, "%s\n", line);
		}
	}
	if (!written)
		fprintf(out, "%s=%s\n", name, value);
	if (in)
		fclose(in);
	if (fclose(out) != 0)
		return -1;
	return rename(temp, path) == 0 ? 0 : -1;
}

void eds_record(const char *what, const char *detail)
{
	char path[4096];
	snprintf(path, sizeof path, "%s/ran.log", eds_home());
	FILE *f = fopen(path, "a");
	if (f) {
		fprintf(f, "%s %s\n", what, detail ? detail : "");
		fclose(f);
	}
}

int ini_get(const char *path, const char *section, const char *key, char *value, size_t size)
{
	char line[8192];
	int in_section = 0, found = -1;
	size_t klen = strlen(key);
	value[0] = 0;
	FILE *f = fopen(path, "r");
	if (!f)
		return -1;
	while (found && fgets(line, sizeof line, f)) {
		trim(line);
		if (line[0] == '[') {
			char *end = strchr(line, ']');
			if (end)
				*end = 0;
			in_section = strcasecmp(line + 1, section) == 0;
		} else if (in_section && strncasecmp(line, key, klen) == 0 && line[klen] == '=') {
			snprintf(value, size, "%s", line + klen + 1);
			found = 0;
		}
	}
	fclose(f);
	return found;
}

void to_utf16(const char *in, uint16_t *out, size_t size)
{
	const unsigned char *s = (const unsigned char *)in;
	size_t n = 0;
	if (!size)
		return;
	while (*s && n + 1 < size) {
		uint32_t c = *s++;
		if (c >= 0xf0 && s[0] && s[1] && s[2]) {
			c = ((c & 7) << 18) | ((s[0] & 63) << 12) | ((s[1] & 63) << 6) | (s[2] & 63);
			s += 3;
		} else if (c >= 0xe0 && s[0] && s[1]) {
			c = ((c & 15) << 12) | ((s[0] & 63) << 6) | (s[1] & 63);
			s += 2;
		} else if (c >= 0xc0 && s[0]) {
			c = ((c & 31) << 6) | (s[0] & 63);
			s += 1;
		}
		if (c >= 0x10000) {
			if (n + 2 >= size)
				break;
			c -= 0x10000;
			out[n++] = 0xd800 | (c >> 10);
			out[n++] = 0xdc00 | (c & 0x3ff);
		} else {
			out[n++] = (uint16_t)c;
		}
	}
	out[n] = 0;
}

void to_utf8(const uint16_t *in, char *out, size_t size)
{
	size_t n = 0;
	if (!size)
		return;
	for (; in && *in; in++) {
		uint32_t c = *in;
		if (c >= 0xd800 && c < 0xdc00 && in[1] >= 0xdc00 && in[1] < 0xe000) {
			c = 0x10000 + ((c - 0xd800) << 10) + (in[1] - 0xdc00);
			in++;
		}
		if (c < 0x80) {
			if (n + 1 >= size) break;
			out[n++] = (char)c;
		} else if (c < 0x800) {
			if (n + 2 >= size) break;
			out[n++] = (char)(0xc0 | (c >> 6));
			out[n++] = (char)(0x80 | (c & 63));
		} else if (c < 0x10000) {
			if (n + 3 >= size) break;
			out[n++] = (char)(0xe0 | (c >> 12));
			out[n++] = (char)(0x80 | ((c >> 6) & 63));
			out[n++] = (char)(0x80 | (c & 63));
		} else {
			if (n + 4 >= size) break;
			out[n++] = (char)(0xf0 | (c >> 18));
			out[n++] = (char)(0x80 | ((c >> 12) & 63));
			out[n++] = (char)(0x80 | ((c >> 6) & 63));
			out[n++] = (char)(0x80 | (c & 63));
		}
	}
	out[n] = 0;
}
