/*
 * Runs the licence flow where the licence is refused and checks what gets logged, then checks the
 * date rules LicenseManager applies to expiry strings.
 */
using System;
using System.Linq;
using Xunit;

public class LicenceTests
{
    [Fact]
    public void RefusedLicenceStartsNoServerAndLogsWhy()
    {
        // Only lines logged after this count are checked, since the list is shared across tests.
        int start = AppState.output_message_list.Count;

        AppState.CheckLicense();

        string[] log = AppState.output_message_list.Skip(start).ToArray();
        Assert.Equal("認証送信", log.First());
        Assert.Contains("Status更新", log);
        Assert.Equal(ResourceStrings.GetNetworkServerCouldNotStarted() + ": " + new LicenseException().Message, log.Last());
        Assert.DoesNotContain(ResourceStrings.GetServerThreadStarted(), log);
    }

    [Fact]
    public void CertificateExpiryRules()
    {
        LicenseManager license_manager = new LicenseManager();
        Func<int, string> day = days => DateTime.Now.AddDays(days).ToString("yyyy-MM-dd");

        Assert.True(license_manager.IsCurrentlyValid(day(1)));
        Assert.False(license_manager.IsCurrentlyValid(day(-1)));
        // A slash-separated date is rejected even far in the future, so only the dash format
        // counts.
        Assert.False(license_manager.IsCurrentlyValid("2099/01/01"));
        Assert.True(license_manager.HasThreeDaysRemaining(day(4)));
        Assert.False(license_manager.HasThreeDaysRemaining(day(2)));
    }
}
