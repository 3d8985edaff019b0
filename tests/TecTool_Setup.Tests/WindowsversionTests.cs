/*
 * Checks how getOSInfo maps a version number and caption to a short label, covering Windows 7, 10,
 * 11 and XP, with an empty label for an older NT version.
 */
using System;
using System.Reflection;
using Xunit;

namespace TecTool_Setup.Tests
{
    public class WindowsversionTests
    {
        // WMI does not run under Mono: the test fills the two fields that the WMI query caches.
        [Theory]
        [InlineData("6.1.7601", "Microsoft Windows 7 Professional", "7")]
        [InlineData("10.0.19045", "Microsoft Windows 10 Enterprise", "10 | 11 Enterprise")]
        [InlineData("10.0.22631", "Microsoft Windows 11 Pro", "10 | 11")]
        [InlineData("5.1.2600", "Microsoft Windows XP", "XP")]
        [InlineData("4.0.1381", "Microsoft Windows NT", "")]
        public void getOSInfo_ordnet_Version_und_Caption_zu(string version, string caption, string erwartet)
        {
            // Both fields are private and static, so reflection sets them with a null instance,
            // and they stay set after the test.
            typeof(Windowsversion).GetField("caption", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, caption);
            typeof(Windowsversion).GetField("version", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new Version(version));

            // For example, 10.0.19045 with an Enterprise caption gives "10 | 11 Enterprise", while
            // 10.0.22631 Pro gives plain "10 | 11".
            Assert.Equal(erwartet, Windowsversion.getOSInfo());
        }
    }
}
