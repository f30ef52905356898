/// <summary>
/// Mutable holder for a printer name and copy count, null and zero until set.
/// </summary>
internal sealed class PrinterInfo
{
	private string name;

	private int copies;

	public PrinterInfo()
	{
	}

	public string GetName()
	{
		return this.name;
	}

	public void SetName(string value)
	{
		this.name = value;
	}

	public int GetCopies()
	{
		return this.copies;
	}

	public void SetCopies(int value)
	{
		this.copies = value;
	}
}
