/*
 * Checks that SaveResponse writes a UserData reply beside the device's Device.XML, under year,
 * month and "day hh-mm-ss" folders, keeping only the CSV rows from the header on without blank
 * lines.
 */
using Comet3.Objects;
using Comet3.RetrieveData;
using Xunit;

namespace Comet3.Tests.Retrieve;

public class RetrieveFileWriterTests
{
    [Fact]
    public void ReplyIsSavedBesideDeviceXmlUnderYearMonthAndDayTime()
    {
        string station = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        var device = new DeviceInfo { Model = "BAM-1020", StationName = "Site", DeviceXmlPath = Path.Combine(station, "Device.XML") };
        try
        {
            string path = RetrieveFileWriter.SaveResponse("unused root", device, RetrieveItem.UserData,
                "2\r\nPrinting...\r\nTime,PM2.5\r\n\r\n2024-03-05 14:00,12\r\n", new DateTime(2024, 3, 5, 14, 7, 9));

            // 2024-03-05 14:07:09 maps to 2024/03/"05 14-07-09", under the folder of DeviceXmlPath
            // and not the root argument.
            Assert.Equal(Path.Combine(station, "2024", "03", "05 14-07-09", "UserData.csv"), path);
            // The "2" and "Printing..." lines before the header and the blank line are gone.
            Assert.Equal(new[] { "Time,PM2.5", "2024-03-05 14:00,12" }, File.ReadAllLines(path));
        }
        finally
        {
            if (Directory.Exists(station)) Directory.Delete(station, true);
        }
    }
}
