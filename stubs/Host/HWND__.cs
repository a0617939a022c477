// Stand-in for the Win32 window handle type HWND__ (a window is reached only through its handle).
internal struct HWND__
{
}
