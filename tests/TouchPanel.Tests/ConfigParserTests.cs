/*
 * Writes touch configuration text to a temporary file and checks what ConfigParser builds from it:
 * the module, its pages keyed by page number and the objects on each page with their fields. A
 * missing end marker or a missing file gives a null TouchConfig. A malformed value leaves only its
 * own field at the default while the rest is still read. Parallel test runs are turned off for the
 * whole assembly, because these tests and the others share process-wide singletons, files and
 * environment variables.
 */
using System;
using System.IO;
using ExecutionEngine;
using MGConfig;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TouchPanel.Tests
{
    public class ConfigParserTests
    {
        /// <summary>
        /// One module with two pages. The first page holds a signal label and a value setter. The
        /// second is empty, so its missing background and object list can be checked.
        /// </summary>
        const string Cfg = @"[TOUCH CONFIG]
SaveInSd=true
[TOUCH MODULE]
PanelName=Panel
ScreenSize=800,480
PanelTabbedPages=true
[PAGE]
PageNumber=0
PageName=Home
PageBackImg=back.png
[OBJECT]
ObjectType=Touch_SignalLabel
Position=20,60
Size=160,30
ForeColor=-16777216
SourceSignal=1,12,0
OnText=Light ON
OffText=Light OFF
FlashOn=true
[END OBJECT]
[OBJECT]
ObjectType=Touch_ValueSet
AdjTarget=31,0,1
SetType=1
SignalData=10,35,0,C
[END OBJECT]
[END PAGE]
[PAGE]
PageNumber=1
PageName=Settings
[END PAGE]
[END TOUCH MODULE]
[END TOUCH CONFIG]
";

        static string Write(string text)
        {
            // GetTempFileName creates an empty file under a unique name, so each parse reads its
            // own copy of the text.
            string file = Path.GetTempFileName();
            File.WriteAllText(file, text);
            return file;
        }

        [Fact]
        public void ReadsModulePagesAndObjects()
        {
            MGTouchConfig config = new ConfigParser(Write(Cfg)).TouchConfig;

            Assert.True(config.SaveInSD);
            MGTouchModule module = config.DicModules["Panel"];
            // ScreenSize=800,480 reads back as 815 by 540, so the parser adds 15 to the width and
            // 60 to the height it is given.
            Assert.Equal(815, module.ScreenResolutionX);
            Assert.Equal(540, module.ScreenResolutionY);
            Assert.True(module.TabPage);
            // The keys come back in page order 0, 1, with the same numbers as the PageNumber
            // lines.
            Assert.Equal(new[] { 0, 1 }, module.DicPages.Keys);
            MGPage home = module.DicPages[0];
            Assert.Equal("Home", home.PageName);
            Assert.Equal("back.png", home.PageBackImg);
            Assert.Equal(2, home.LstObjects.Count);

            MGObject label = home.LstObjects[0];
            Assert.Equal("Touch_SignalLabel", label.ObjectType);
            Assert.Equal(20, label.PositionX);
            Assert.Equal(30, label.SizeY);
            Assert.Equal(-16777216, label.ForeColor);
            Assert.Equal("1,12,0", label.SourceSignal);
            Assert.Equal("Light ON", label.OnText);
            Assert.True(label.FlashOn);
            Assert.False(label.FlashOff);
            // DataHolder tells a missing image or target from a given one by String.Empty (page backgrounds too).
            Assert.Equal(String.Empty, label.ImagePath);
            Assert.Equal(String.Empty, label.TargetSignal);

            MGObject valueSet = home.LstObjects[1];
            Assert.Equal("31,0,1", valueSet.AdjustTarget);
            // SetType=1 maps onto the currentTemp member of the setting type enum.
            Assert.Equal((int)Constants.C_AnalinkSettingType.currentTemp, valueSet.AdjustType);
            Assert.Equal("10,35,0,C", valueSet.SignalData);
            Assert.Empty(module.DicPages[1].LstObjects);
            Assert.Equal(String.Empty, module.DicPages[1].PageBackImg);
        }

        [Fact]
        public void WithoutItsEndMarkerOrFileThereIsNoConfig()
        {
            // Removing only the closing marker of the whole config is enough to give null, even
            // though every inner section is still closed.
            Assert.Null(new ConfigParser(Write(Cfg.Replace("[END TOUCH CONFIG]", ""))).TouchConfig);
            Assert.Null(new ConfigParser(Path.Combine(Path.GetTempPath(), "missing-touch.cfg")).TouchConfig);
        }

        [Fact]
        public void ABadValueIsSkippedAndTheRestIsRead()
        {
            // The semicolon makes Position unreadable, and the second equals sign makes OnText
            // unreadable. Both fall back to defaults, while Size and OffText in the same object
            // are still read.
            string cfg = Cfg.Replace("Position=20,60", "Position=20;60").Replace("OnText=Light ON", "OnText=a=b");
            MGObject label = new ConfigParser(Write(cfg)).TouchConfig.DicModules["Panel"].DicPages[0].LstObjects[0];

            Assert.Equal(0, label.PositionX);
            Assert.Equal(String.Empty, label.OnText);
            Assert.Equal(160, label.SizeX);
            Assert.Equal("Light OFF", label.OffText);
        }
    }
}
