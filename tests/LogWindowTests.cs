/*
 * Checks that the log window shows lines logged before it opens and after; DoEvents runs the
 * posted fired event. Tests run one at a time because they share the static log.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LogWindowTests
{
    [Fact]
    public void LinesLoggedBeforeAndAfterOpeningShowInTheBox()
    {
        AppState.AddOutputMessage("logged before");
        using (MainForm form = new MainForm())
        {
            form.Show();
            AppState.WriteLog("logged after");
            Application.DoEvents();
            string[] lines = form.Controls.OfType<TextBox>().Single().Lines;
            Assert.Equal(new[] { "logged before", "logged after" }, lines.Skip(lines.Length - 2));
        }
    }
}
