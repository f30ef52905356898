/*
 * Builds and posts error reports. ReportException collects the exception text plus each loaded
 * assembly's name and version. SendReport then URL-encodes that text and the Windows ProductId
 * from the 64-bit registry view into a form body, POSTs it to reportUrl and returns the reply
 * text. ReportException swallows any failure along this path and adds a message to AppState only
 * after a send that did not throw. The MAC helpers list non-empty physical addresses sorted as
 * strings.
 */
using System.Collections.Generic;
using System;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text;
using System.Web;
using Microsoft.Win32;

// PCのIDと例外情報の送信用
internal class ReportSender
{
    private static readonly string reportUrl = @"https://reports.example/managers/exe_program_log/store.json";

    public ReportSender()
    {
    }

    // 最小MACアドレスを取得
    public static string GetFirstMacAddress()
    {
        // Stays empty when no interface reports a hardware address.
        string result = string.Empty;
        var list = GetMacAddresses();
        if (System.Linq.Enumerable.Count(list) > 0)
        {
            result = list[0];
        }

        return result;
    }

    // PCのIDを取得
    public static string ReadRegistryValue()
    {
        var registryKey = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion";
        var PPCId = "ProductId";
        using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
        using (RegistryKey subKey = baseKey.OpenSubKey(registryKey))
        {
            // OpenSubKey returns null for a missing key; this is turned into an exception, which
            // ReportException's catch absorbs.
            if (subKey == null)
            {
                throw new KeyNotFoundException(
                    string.Format("Key Not Found. Key:{0}", registryKey));
            }

            object value = subKey.GetValue(PPCId);
            if (value == null)
            {
                throw new IndexOutOfRangeException(
                    string.Format("Index Not Found. Key:{0}", PPCId));
            }

            return value.ToString();
        }
    }

    //全てのMACアドレスを最小値から順にリストに格納
    public static List<string> GetMacAddresses()
    {
        List<string> list = new List<string>();
        foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
        {
            string address = networkInterface.GetPhysicalAddress().ToString();
            // Skips interfaces that have no hardware address.
            if (address == string.Empty)
            {
                continue;
            }

            list.Add(address);
        }

        //最小値が00000000AAAA(00-00-00-00-AA-AA)
        list.Sort();
        return list;
    }

    public static void ReportException(Exception ex)
    {
        // Any exception while building or sending, including a missing registry value or a network
        // error, is discarded, so reporting never throws to the caller.
        try
        {
            string message = string.Empty;

            message += ex.ToString() + "\r\n";
            message += "--LOADED ASSEMBLIES---\r\n";
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                message = message + assembly.GetName().Name + "\r\n";
                // An assembly with a null Version yields just "  Ver." on its line.
                message = message + "  Ver." + assembly.GetName().Version?.ToString() + "\r\n";
                message += "\r\n";
            }

            SendReport(message);
            AppState.AddOutputMessage("例外情報を送信しました");
        }
        catch (Exception)
        {
        }
    }

    // 例外処理をサーバに送る
    public static string SendReport(string errorMessage)
    {
        GetFirstMacAddress();

        // PostDataの作成
        Encoding encoding = Encoding.GetEncoding("UTF-8");

        // PPC ID
        var productId = HttpUtility.UrlEncode(ReadRegistryValue(), encoding);

        //例外処理
        var postData = string.Concat(
            "exe_program_log[product_id]=", productId,
            "&exe_program_log[error_message]=", HttpUtility.UrlEncode(errorMessage, encoding));
        // ASCII is enough here because URL encoding leaves only ASCII characters in postData.
        byte[] postBytes = Encoding.ASCII.GetBytes(postData);
        //WebRequestの作成。

        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

        // Adds the current local time, formatted yyyyMMdd_HHmmss, as a t query parameter, so the
        // URL differs from one second to the next.
        var request = WebRequest.Create(reportUrl + "?t=" + DateTime.Now.ToString("yyyyMMdd_HHmmss"));

        request.Method = "POST";

        // Together with ContentLength, this must match the bytes written to the request stream
        // below.
        request.ContentType = "application/x-www-form-urlencoded";
        //POST送信するデータの長さを指定

        request.ContentLength = postBytes.Length;

        //リクエストストリームを取得

        using (Stream requestStream = request.GetRequestStream())
        {
            //リクエストストリームにPOST送信するデータを書き込む

            requestStream.Write(postBytes, 0, postBytes.Length);
        }

        //Webサーバーからの応答を受信する

        var responseStream = request.GetResponse().GetResponseStream();

        //受信したデータを処理する

        string responseText = String.Empty;
        // Reads the reply as UTF-8 whatever its headers say; disposing the reader also closes the
        // response stream.
        using (StreamReader reader = new StreamReader(responseStream, encoding))
        {
            responseText = reader.ReadToEnd();
        }

        return responseText;
    }
}
