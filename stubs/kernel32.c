/*
 * Stand-in for the parts of Windows' kernel32.dll that Volume_Controler calls, built as
 * libkernel32.so. Mono maps "kernel32.dll" to the runtime itself, so this library is loaded with
 * LD_PRELOAD and its functions are found among the global symbols.
 *
 * GlobalAddAtom / GlobalDeleteAtom: a table of strings, each new one with its own atom from
 * 0xC000 up. GlobalMemoryStatusEx: total and available physical memory from /proc/meminfo.
 */
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define FIRST_ATOM 0xC000
#define ATOM_COUNT 0x4000

static char *atoms[ATOM_COUNT];
static int counts[ATOM_COUNT];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

unsigned GlobalAddAtom(const char *name)
{
    unsigned atom = 0;
    int free_slot = -1;
    pthread_mutex_lock(&lock);
    for (int i = 0; i < ATOM_COUNT && !atom; i++) {
        if (atoms[i] && strcmp(atoms[i], name) == 0) {
            counts[i]++;
            atom = FIRST_ATOM + i;
        } else if (!atoms[i] && free_slot < 0) {
            free_slot = i;
        }
    }
    if (!atom && free_slot >= 0) {
        atoms[free_slot] = strdup(name);
        counts[free_slot] = 1;
        atom = FIRST_ATOM + free_slot;
    }
    pthread_mutex_unlock(&lock);
    return atom;
}

/* Returns 0 on success, as Windows does. */
unsigned GlobalDeleteAtom(unsigned atom)
{
    unsigned i = atom - FIRST_ATOM;
    if (atom < FIRST_ATOM || i >= ATOM_COUNT)
        return atom;
    pthread_mutex_lock(&lock);
    unsigned result = atoms[i] ? 0 : atom;
    if (atoms[i] && --counts[i] == 0) {
        free(atoms[i]);
        atoms[i] = NULL;
    }
    pthread_mutex_unlock(&lock);
    return result;
}

typedef struct {
    uint32_t dwLength;
    uint32_t dwMemoryLoad;
    uint64_t ullTotalPhys;
    uint64_t ullAvailPhys;
    uint64_t ullTotalPageFile;
    uint64_t ullAvailPageFile;
    uint64_t ullTotalVirtual;
    uint64_t ullAvailVirtual;
    uint64_t ullAvailExtendedVirtual;
} MEMORYSTATUSEX;

int GlobalMemoryStatusEx(MEMORYSTATUSEX *status)
{
    FILE *f = fopen("/proc/meminfo", "r");
    if (!f)
        return 0;
    char line[256];
    unsigned long long kb, total = 0, avail = 0;
    while (fgets(line, sizeof line, f)) {
        if (sscanf(line, "MemTotal: %llu kB", &kb) == 1)
            total = kb * 1024;
        else if (sscanf(line, "MemAvailable: %llu kB", &kb) == 1)
            avail = kb * 1024;
    }
    fclose(f);
    status->ullTotalPhys = total;
    status->ullAvailPhys = avail;
    status->dwMemoryLoad = total ? (uint32_t)(100 - avail * 100 / total) : 0;
    return 1;
}
