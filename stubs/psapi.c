/*
 * Stand-in for Windows' psapi.dll, built as libpsapi.so for Mono on Linux. EmptyWorkingSet only
 * reports success: nothing here can trim another process's working set.
 */
int EmptyWorkingSet(void *process)
{
    (void)process;
    return 1;
}
