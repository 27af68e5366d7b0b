using Util;
using Xunit;

namespace TouchPanel.Tests
{
    /// <summary>
    /// Conf\Touch.ini beside the program (here the TouchPanel.exe the tests load).
    /// </summary>
    public class HandleIniFileTests
    {
        public HandleIniFileTests()
        {
            Directories.Initialize();
            HandleIniFile.GetInstance().DeleteIniFile();
        }

        [Fact]
        public void StoresThePortThenTheConfigKeyAndReadsThemBack()
        {
            HandleIniFile ini = HandleIniFile.GetInstance();
            Assert.False(ini.SearchForIniFile());

            // The search dialog stores the port, the download then the controller's key.
            ini.StoreNewIniFileInfo(true, 5001, 0);
            ini.StoreNewIniFileInfo(false, 0, 0x9ABCDEF0);

            Assert.True(ini.SearchForIniFile());
            Assert.Equal(5001, ini.GetLastPortNumber());
            Assert.Equal(0x9ABCDEF0u, ini.GetLastConfigKey());

            // A new port keeps the key.
            ini.StoreNewIniFileInfo(true, 6001, 0);
            Assert.Equal(6001, ini.GetLastPortNumber());
            Assert.Equal(0x9ABCDEF0u, ini.GetLastConfigKey());

            ini.DeleteIniFile();
            Assert.False(ini.SearchForIniFile());
            Assert.Equal(0, ini.GetLastPortNumber());
            Assert.Equal(0u, ini.GetLastConfigKey());
        }
    }
}
