/// <summary>
/// Mutable holder for two strings, data and printer_code, each null until assigned.
/// </summary>
internal sealed class PrintJobInfo
{
	private string dataValue;

	private string printerCode;

	public PrintJobInfo()
	{
	}

	public string data
	{
		get
		{
			return this.dataValue;
		}
		set
		{
			this.dataValue = value;
		}
	}

	public string printer_code
	{
		get
		{
			return this.printerCode;
		}
		set
		{
			this.printerCode = value;
		}
	}
}
