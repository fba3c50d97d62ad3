using System.Windows.Forms;
using Xunit;

namespace LFEncoder.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void StartsSignsInConnectsAndHostsTheEncoderWindow()
        {
            TestHost.Start();
            Assert.Equal("Demo Company", TestHost.Main.mcompanyinfo.company_name);
            Assert.False(string.IsNullOrEmpty(TestHost.Main.token));
            // The write password is always 8 characters.
            Assert.Equal(8, TestHost.Main.WritePassw.Length);
            Assert.True(TestHost.Main.reader.IsOpen);
            Assert.True(TestHost.Ui(() => TestHost.Lf.Parent != null && !TestHost.Lf.TopLevel && TestHost.Lf.Visible));
            Button ro = TestHost.Field<Button>("button_cet5577toreadonly");
            Assert.Contains("Demo Company", TestHost.Ui(() => ro.Text));
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            TestHost.Start();
            string token = TestHost.Main.token;
            // The refusal dialog is closed while the login runs; a failed login keeps the earlier
            // token.
            Assert.False(TestHost.UiClosingDialogs(() => TestHost.Main.Login(TestHost.Email, "wrong")));
            Assert.Equal(token, TestHost.Main.token);
        }
    }
}
