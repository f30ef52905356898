/// <summary>
/// Certificate file path and the password used to open it.
/// </summary>
internal sealed class CertificateData
{
	public string FilePath;

	public string Header;
}
