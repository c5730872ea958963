// Stand-in for the Windows shell and DWM calls that read the system accent colour. Those calls
// exist only on Windows; here every call reports failure, so ThemeColors keeps its base colour.
internal static class NativeMethods
{
	internal struct SHGetSettings_Data
	{
		public uint DwAccentColor;
		public uint DwKey1;
	}

	internal static int SHGetSetSettings_GetAccentColor(out bool successful)
	{
		successful = false;
		return -1;
	}

	internal static int SHGetSettings_GetData(out SHGetSettings_Data data)
	{
		data = new SHGetSettings_Data();
		return -1;
	}
}
