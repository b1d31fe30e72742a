/* Stand-in for the Windows kernel32.dll call GetVolumeInformation, which Mono cannot serve.
   Built with gcc -shared into bin/libkernel32stub.so and mapped with <dllmap> in the .config of
   each assembly that imports it. The volume serial number is the file system id (statvfs f_fsid)
   of the root of the given path; a Windows drive root such as "C:\" stands for "/". */
#include <sys/statvfs.h>
#include <string.h>

int GetVolumeInformation(const char *rootPath, void *volumeName, int volumeNameSize,
	int *volumeSerialNumber, int *maxComponentLength, int *fileSystemFlags,
	void *fileSystemName, int fileSystemNameSize)
{
	char path[4096] = "/";
	struct statvfs st;
	if (rootPath != NULL && rootPath[0] != 0) {
		strncpy(path, rootPath, sizeof(path) - 1);
	}
	if (path[0] != '/') strcpy(path, "/");
	/* a path that is no folder (the caller passes the first three characters of its folder) stands for "/" */
	if (statvfs(path, &st) != 0 && statvfs("/", &st) != 0) return 0;
	*volumeSerialNumber = (int)st.f_fsid;
	*maxComponentLength = (int)st.f_namemax;
	*fileSystemFlags = 0;
	return 1;
}
