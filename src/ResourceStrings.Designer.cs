[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
internal class ResourceStrings
{
    private static global::System.Resources.ResourceManager resourceMan;

    private static global::System.Globalization.CultureInfo resourceCulture;

    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal ResourceStrings()
    {
    }

    /// <summary>
    ///   このクラスが使用するキャッシュされた ResourceManager インスタンスを返します。
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Resources.ResourceManager GetResourceManager()
    {
        if (object.ReferenceEquals(resourceMan, null))
        {
            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lordeto製_taldaren_連携.Properties.Resources", typeof(ResourceStrings).Assembly);
            resourceMan = temp;
        }
        return resourceMan;
    }

    /// <summary>
    ///   リソースの参照に使用するカルチャを返します。
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Globalization.CultureInfo GetResourceCulture()
    {
        return resourceCulture;
    }

    /// <summary>
    ///   リソースの参照に使用するカルチャを設定します。
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static void SetResourceCulture(global::System.Globalization.CultureInfo value)
    {
        resourceCulture = value;
    }

    /// <summary>
    ///   bpac_d_not_installed のローカライズされた文字列を検索します。
    /// </summary>
    internal static string GetBpacDNotInstalled()
    {
        return GetResourceManager().GetString("bpac_d_not_installed", resourceCulture);
    }

    /// <summary>
    ///   error のローカライズされた文字列を検索します。
    /// </summary>
    internal static string GetError()
    {
        return GetResourceManager().GetString("error", resourceCulture);
    }

    /// <summary>
    ///   IP_ADDRESS_MAC_ADDRESS_points_ID のローカライズされた文字列を検索します。
    /// </summary>
    internal static string GetIpAddressMacAddressPointsId()
    {
        return GetResourceManager().GetString("IP_ADDRESS_MAC_ADDRESS_points_ID", resourceCulture);
    }

    /// <summary>
    ///   network_server_could_not_started のローカライズされた文字列を検索します。
    /// </summary>
    internal static string GetNetworkServerCouldNotStarted()
    {
        return GetResourceManager().GetString("network_server_could_not_started", resourceCulture);
    }

    /// <summary>
    ///   send_data のローカライズされた文字列を検索します。
    /// </summary>
    internal static string GetSendData()
    {
        return GetResourceManager().GetString("send_data", resourceCulture);
    }

    /// <summary>
    ///   server_del_is_invalid のローカライズされた文字列を検索します。
    /// </summary>
    internal static string GetServerDelIsInvalid()
    {
        return GetResourceManager().GetString("server_del_is_invalid", resourceCulture);
    }

    /// <summary>
    ///   server_file_is_not_detected のローカライズされた文字列を検索します。
    /// </summary>
    internal static string GetServerFileIsNotDetected()
    {
        return GetResourceManager().GetString("server_file_is_not_detected", resourceCulture);
    }

    /// <summary>
    ///   server_thread_started のローカライズされた文字列を検索します。
    /// </summary>
    internal static string GetServerThreadStarted()
    {
        return GetResourceManager().GetString("server_thread_started", resourceCulture);
    }

    internal static string GetStringResource09()
    {
        return GetResourceManager().GetString("string_resource_09", resourceCulture);
    }

    internal static string GetStringResource10()
    {
        return GetResourceManager().GetString("string_resource_10", resourceCulture);
    }

    internal static string GetStringResource11()
    {
        return GetResourceManager().GetString("string_resource_11", resourceCulture);
    }

    internal static string GetStringResource12()
    {
        return GetResourceManager().GetString("string_resource_12", resourceCulture);
    }

    internal static string GetStringResource13()
    {
        return GetResourceManager().GetString("string_resource_13", resourceCulture);
    }

    /// <summary>
    ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
    /// </summary>
    internal static System.Drawing.Bitmap GetIcon1()
    {
        object obj = GetResourceManager().GetObject("Icon_1", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    /// <summary>
    ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
    /// </summary>
    internal static System.Drawing.Bitmap GetIcon2()
    {
        object obj = GetResourceManager().GetObject("Icon_2", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    /// <summary>
    ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
    /// </summary>
    internal static System.Drawing.Bitmap GetIcon3()
    {
        object obj = GetResourceManager().GetObject("Icon_3", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    /// <summary>
    ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
    /// </summary>
    internal static System.Drawing.Bitmap GetIcon4()
    {
        object obj = GetResourceManager().GetObject("Icon_4", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    /// <summary>
    ///   under_bar_str のローカライズされた文字列を検索します。
    /// </summary>
    internal static string GetUnderBarStr()
    {
        return GetResourceManager().GetString("under_bar_str", resourceCulture);
    }
}
