/* Stand-in for Windows' shell32 ShellExecute: starts the file (a program directly, anything else
 * through xdg-open), returning 42 when it started and 2 when the file is not there. */
#include "store.h"
#include <stdlib.h>
#include <string.h>
#include <sys/wait.h>
#include <unistd.h>

static void slashes(char *path)
{
	for (; *path; path++)
		if (*path == '\\')
			*path = '/';
}

intptr_t ShellExecute(void *hwnd, const uint16_t *operation, const uint16_t *file, const uint16_t *parameters,
	const uint16_t *directory, int32_t show)
{
	char path[4096], arguments[4096], folder[4096], *argv[64];
	int argc = 0;
	pid_t child;
	to_utf8(file, path, sizeof path);
	to_utf8(parameters, arguments, sizeof arguments);
	to_utf8(directory, folder, sizeof folder);
	slashes(path);
	slashes(folder);
	if (access(path, F_OK) != 0)
		return 2;
	argv[argc++] = path;
	for (char *word = strtok(arguments, " "); word && argc < 63; word = strtok(NULL, " "))
		argv[argc++] = word;
	argv[argc] = NULL;
	child = fork();
	if (child < 0)
		return 0;
	if (child == 0) {
		if (fork() == 0) {
			if (*folder)
				chdir(folder);
			if (access(path, X_OK) == 0)
				execv(path, argv);
			execlp("xdg-open", "xdg-open", path, (char *)NULL);
			_exit(127);
		}
		_exit(0);
	}
	waitpid(child, NULL, 0);
	return 42;
}
