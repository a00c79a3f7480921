using System.Globalization;
using Xunit;

namespace Comet3.Tests.Language;

public class ChineseResourcesTests
{
    // After the restart Main sets CurrentUICulture from the saved language. The zh-Hans satellite
    // then gives the program's strings and the forms' texts; a key it leaves out (the English
    // button, named in its own language) falls back to the neutral text.
    [Fact]
    public void ChineseCultureReadsTheSatelliteAndFallsBackToEnglish()
    {
        var previous = Thread.CurrentThread.CurrentUICulture;
        Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-Hans");
        try
        {
            Assert.Equal("需要重启", Properties.Resources.Restart_Caption);
            using var options = new Options("");
            Assert.Equal("选项", options.Text);
            Assert.Equal("语言", options.Controls.Find("label2", true).Single().Text);
            Assert.Equal("English", options.Controls.Find("radioButtonEnglish", true).Single().Text);
        }
        finally
        {
            Thread.CurrentThread.CurrentUICulture = previous;
        }
    }
}
