/*
 * Checks exception reporting. ReportException must write the product id and exception text to the
 * file named by REPORT_FILE and log a sent notice, and the error dialog must show the exception
 * followed by the names of loaded assemblies.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class ErrorReportTests
{
    [Fact]
    public void ReportReachesTheServerWithProductIdAndException()
    {
        // A fresh GUID makes the message unique, so Contains finds this run's report in a shared
        // file.
        string marker = Guid.NewGuid().ToString();

        ReportSender.ReportException(new InvalidOperationException(marker));

        string reports = File.ReadAllText(Environment.GetEnvironmentVariable("REPORT_FILE"));
        Assert.Contains("product_id: " + ReportSender.ReadRegistryValue() + "\nSystem.InvalidOperationException: " + marker, reports);
        Assert.Equal("例外情報を送信しました", AppState.output_message_list.Last());
    }

    [Fact]
    public void DialogShowsTheExceptionAndLoadedAssemblies()
    {
        using (ErrorDialog dialog = new ErrorDialog())
        {
            dialog.BuildErrorReport(new InvalidOperationException("broken"));

            string report = dialog.Controls.OfType<TextBox>().Single().Text;
            Assert.StartsWith("System.InvalidOperationException: broken", report);
            Assert.Contains("print_revolution", report);
            Assert.Contains("mscorlib", report);
        }
    }
}
