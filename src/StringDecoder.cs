// Stand-in: the program's own strings are hidden behind their ids and are not decoded here.
// Each id is given back as its own digits; ErrorDialog.resx is keyed by them.
internal static class StringDecoder
{
	public static string DecodeString(int id)
	{
		return id.ToString();
	}
}
