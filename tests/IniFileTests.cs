/*
 * Tests IniFile by writing values and reading them back through a second instance made on the same
 * path. xUnit creates the class anew for each test and disposes it afterwards, so every test gets
 * its own empty folder, and that folder is deleted with its file when the test ends.
 */
using System;
using System.IO;
using Xunit;

namespace DragonChat.Tests
{
    public class IniFileTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, which are fit for a folder name.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public IniFileTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void SettingsWrittenAreReadBackFromTheSameFile()
        {
            // Built the way Client and Setup build it: StartupPath + @"\DragonChat.ini".
            IniFile ini = new IniFile(folder + @"\DragonChat.ini");
            // The file does not exist until the first value is written.
            Assert.False(ini.FileExist());
            ini.WriteValue("Settings", "Email", "a@b");
            ini.WriteValue("Settings", "Nickname", "bob");
            ini.WriteValue("5f1c", "Ownerkey", "secret");
            // A second write to the same key replaces the value, so "c@d" is read back.
            ini.WriteValue("Settings", "Email", "c@d");
            Assert.True(ini.FileExist());
            Assert.True(File.Exists(Path.Combine(folder, "DragonChat.ini")));

            // A fresh instance shows that the values were read from the file on disk.
            IniFile again = new IniFile(folder + @"\DragonChat.ini");
            Assert.Equal("c@d", again.GetString("Settings", "Email", string.Empty));
            // Section and key names are matched without regard to case.
            Assert.Equal("bob", again.GetString("settings", "NICKNAME", string.Empty));
            Assert.Equal("secret", again.GetString("5f1c", "Ownerkey", string.Empty));
            // The key exists only in another section, so the default is returned.
            Assert.Equal("none", again.GetString("Settings", "Ownerkey", "none"));
            Assert.Equal(string.Empty, again.GetString("Missing", "Email", string.Empty));
        }

        [Fact]
        public void NumbersFallBackToTheirDefault()
        {
            IniFile ini = new IniFile(folder + @"\DragonChat.ini");
            ini.WriteValue("Settings", "FontSize", "14.5");
            ini.WriteValue("Settings", "Count", "7");
            ini.WriteValue("Settings", "Bad", "big");
            Assert.Equal(14.5, ini.GetDouble("Settings", "FontSize", 12.5));
            Assert.Equal(12.5, ini.GetDouble("Settings", "Bad", 12.5));
            Assert.Equal(12.5, ini.GetDouble("Settings", "None", 12.5));
            Assert.Equal(7, ini.GetInt("Settings", "Count", 3));
            // "14.5" is not an integer, so GetInt returns the default instead of cutting off the
            // fraction.
            Assert.Equal(3, ini.GetInt("Settings", "FontSize", 3));
            Assert.Equal(3, ini.GetInt("Settings", "None", 3));
        }
    }
}
