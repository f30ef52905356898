/// <summary>
/// Parameterless exception type whose every instance carries the same fixed HResult value.
/// </summary>
public sealed class LicenseException : System.Exception
{
	public LicenseException()
	{
		HResult = -2147019873;
	}
}
