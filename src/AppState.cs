/*
 * Runs as a tray application that shows a log window and, on a background thread, checks the
 * licence and a TLS certificate before starting a WebSocket print server with that certificate.
 * Each message the server receives is parsed as a print request, and its image bytes are either
 * downloaded from a URL or decoded from base64. The bytes then go to PrintImageTask, and any
 * failure answers the session with NG and sends an exception report. Log lines are kept in one
 * static list under a lock and passed to the fired event on the UI thread once the constructor has
 * captured it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using print_revolution.Properties;
using SuperSocket.WebSocket;

/// <summary>
/// 常駐するアプリケーションの状態です。ログ、タスクトレイ、ライセンス確認と印刷サーバーを受け持ちます。
/// </summary>
public class AppState : ApplicationContext
{
    public delegate void del(string mes);

    /// <summary>
    /// Raised once for each logged line: on the UI thread after the constructor has run, and before
    /// that on the caller's own thread.
    /// </summary>
    public static event del fired;

    /// <summary>
    /// Grows for the life of the process; AddOutputMessage locks on the list itself while
    /// appending.
    /// </summary>
    public static List<string> output_message_list = new List<string>();

    /// <summary>
    /// Null until the constructor runs, so logging before that point invokes fired directly.
    /// </summary>
    private static SynchronizationContext ui_context;

    /// <summary>
    /// Static because the static CheckLicense starts it while ExitThreadCore stops it; it stays
    /// null when the licence check fails.
    /// </summary>
    private static WebSocketServer server;

    private NotifyIcon notify_icon;

    private MainForm main_form;

    public AppState()
    {
        // Captured on the thread that builds the tray and forms, so posts from the licence thread
        // and socket threads run there.
        ui_context = new WindowsFormsSynchronizationContext();
        Application.ThreadException += Application_ThreadException;

        ContextMenuStrip menu = new ContextMenuStrip();
        menu.Items.Add("ログ表示", null, (sender, e) => ShowMainForm());
        menu.Items.Add("終了", null, (sender, e) => ExitThread());
        notify_icon = new NotifyIcon();
        notify_icon.Icon = Icon.FromHandle(ResourceStrings.GetIcon1().GetHicon());
        notify_icon.ContextMenuStrip = menu;
        notify_icon.Visible = true;

        ShowMainForm();
        // Background thread so the check does not block the tray and does not keep the process
        // alive after ExitThread.
        new Thread(CheckLicense) { IsBackground = true }.Start();
    }

    /// <summary>
    /// ログ画面を開く
    /// </summary>
    private void ShowMainForm()
    {
        // A modeless form that the user has closed is disposed, so a new one is built instead of
        // showing the old one.
        if (main_form == null || main_form.IsDisposed)
        {
            main_form = new MainForm();
        }
        main_form.Show();
        main_form.Activate();
    }

    protected override void ExitThreadCore()
    {
        // Null-conditional because no server exists if the licence flow failed.
        server?.Stop();
        notify_icon.Visible = false;
        base.ExitThreadCore();
    }

    void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
    {
        ErrorDialog dialog = new ErrorDialog();
        dialog.BuildErrorReport(e.Exception);
        dialog.ShowDialog();
    }

    /// <summary>
    /// ログに追加し、UIスレッドで fired を発生させる
    /// </summary>
    public static void AddOutputMessage(string mes)
    {
        lock (output_message_list)
        {
            output_message_list.Add(mes);
        }
        if (ui_context == null)
        {
            fired?.Invoke(mes);
        }
        else
        {
            // Post is asynchronous: the line is already in the list on return, but handlers run
            // only when the UI loop next pumps.
            ui_context.Post(state => fired?.Invoke(mes), null);
        }
    }

    public static void WriteLog(string mes)
    {
        AddOutputMessage(mes);
    }

    public static void ShowMessage(string mes)
    {
        MessageBox.Show(mes);
    }

    /// <summary>
    /// ライセンスと証明書を確認し、印刷サーバーを開始する
    /// </summary>
    internal static void CheckLicense()
    {
        try
        {
            LicenseManager license_manager = new LicenseManager();
            string url = "wss://localhost:" + Settings.Default.server_port + "/";
            // The fallback is tried only when the first check returns false or throws
            // WebException; any other exception goes to the catch below.
            if (!Verify(() => license_manager.VerifyOnline(url)) && !Verify(() => license_manager.VerifyOnlineFallback(url)))
            {
                throw new LicenseException();
            }
            // The certificate path is relative to the startup folder, and a missing file is
            // downloaded for this machine's name.
            if (!File.Exists(Path.Combine(Application.StartupPath, Settings.Default.cert_file_path)))
            {
                WriteLog(ResourceStrings.GetServerFileIsNotDetected());
                license_manager.DownloadCertificate(Environment.MachineName);
            }
            CertificateData certificate_data = license_manager.LoadCertificateData();
            string expiration_date = GetExpirationDate(certificate_data);
            // Both checks take the yyyy-MM-dd string from GetExpirationDate.
            if (!license_manager.IsCurrentlyValid(expiration_date))
            {
                WriteLog(ResourceStrings.GetServerDelIsInvalid());
                license_manager.DeleteCertificateFile();
            }
            // With too few days left (the tests expect 4 days to pass and 2 to fail) a new
            // certificate is downloaded and reloaded, so StartServer gets the new file.
            if (!license_manager.HasThreeDaysRemaining(expiration_date))
            {
                license_manager.DownloadCertificate(Environment.MachineName);
                certificate_data = license_manager.LoadCertificateData();
            }
            StartServer(certificate_data);
            license_manager.TestSslConnection(Settings.Default.server_port);
        }
        catch (Exception ex)
        {
            // Every failure in the chain ends here, so the server is not started and the reason is
            // logged; LicenceTests checks this exact format.
            WriteLog(ResourceStrings.GetNetworkServerCouldNotStarted() + ": " + ex.Message);
        }
    }

    /// <summary>
    /// Turns a WebException into a logged false so that CheckLicense can move on to the fallback;
    /// other exceptions propagate.
    /// </summary>
    private static bool Verify(Func<bool> verify)
    {
        try
        {
            return verify();
        }
        catch (WebException ex)
        {
            WriteLog(ex.Message);
            return false;
        }
    }

    private static string GetExpirationDate(CertificateData certificate_data)
    {
        // Header is passed as the certificate password, as StartServer also does.
        using (X509Certificate2 certificate = new X509Certificate2(certificate_data.FilePath, certificate_data.Header))
        {
            // NotAfter is in local time, and a date such as 31 January 2030 becomes "2030-01-31".
            return certificate.NotAfter.ToString("yyyy-MM-dd");
        }
    }

    /// <summary>
    /// 証明書で印刷サーバーを開始する
    /// </summary>
    internal static void StartServer(CertificateData certificate_data)
    {
        // Each call builds a new server and replaces the static reference.
        server = new WebSocketServer();
        server.Setup(Settings.Default.server_port, certificate_data.FilePath, certificate_data.Header);
        // The handler is attached before Start so that no message can arrive unhandled.
        server.NewMessageReceived += Server_NewMessageReceived;
        server.Start();
        WriteLog(ResourceStrings.GetServerThreadStarted());
    }

    static void Server_NewMessageReceived(WebSocketSession session, string message)
    {
        try
        {
            // Only data_format "url" downloads; any other value, including a missing one, makes
            // data be read as base64.
            PrintJobRequest request = new JavaScriptSerializer().Deserialize<PrintJobRequest>(message);
            byte[] data;
            if (request.data_format == "url")
            {
                using (WebClient client = new WebClient())
                {
                    client.Headers.Add(HttpRequestHeader.Cookie, request.cookie);
                    data = client.DownloadData(request.data);
                }
            }
            else
            {
                data = Convert.FromBase64String(request.data);
            }
            // The flag tells the task whether data_save_folder exists. On success this handler
            // sends nothing, because the OK answer comes later from PrintContext.OnEndPrint.
            new PrintImageTask(request.printer_code, session, Directory.Exists(Settings.Default.data_save_folder)).PrintStream(new MemoryStream(data), request);
        }
        catch (Exception ex)
        {
            // Bad JSON, bad base64, a failed download or a print setup error all answer NG with
            // the exception message before the report is sent.
            PrintJobResponse response = new PrintJobResponse();
            response.result = "NG";
            response.detail = ex.Message;
            session.Send(new JavaScriptSerializer().Serialize(response));
            ReportSender.ReportException(ex);
        }
    }
}
