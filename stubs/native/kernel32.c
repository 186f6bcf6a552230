/* Stand-in for the one call into Windows' kernel32.dll that ServoShared makes (ToolExcel's SetLastError, before it
 * looks for Excel's window): Mono takes kernel32 as its own and has no SetLastError.  ServoShared.dll.config, copied
 * beside ServoShared.dll, points kernel32.dll here.  The error is kept per thread, as Windows keeps it. */
static __thread int LastError;

void SetLastError(int ErrCode)
{
	LastError = ErrCode;
}
