using System;
using System.IO;
using Comet3.Objects;
using Comet3.Services;
using Instrument;

namespace Comet3.Tests.Shell;

/// <summary>A temporary data folder holding stations made by the program's own StationStorageService.</summary>
internal sealed class DataFolder : IDisposable
{
    public string Root { get; } = Path.Combine(Path.GetTempPath(), "comet3-shell-" + Guid.NewGuid().ToString("N"));

    public DataFolder() => Directory.CreateDirectory(Root);

    public string AddStation(string model, string name, string serial, params string[] retrievals) =>
        AddStation(new DeviceInfo { Model = model, StationName = name, SerialNumber = serial }, retrievals);

    /// <summary>A station that reaches the instrument over TCP on this machine, as New Station makes it.</summary>
    public string AddTcpStation(string model, string name, string serial, int port) =>
        AddStation(new DeviceInfo { Model = model, StationName = name, SerialNumber = serial, PartNumber = "1", Firmware = "1",
            ConnectType = "TCPIP", IpAddress = "127.0.0.1", IpPort = port.ToString(), WaitFirstByte = "3000", WaitNextByte = "100" });

    /// <summary>A TCP station for the stand-in instrument, with the model and serial it reports.</summary>
    public string AddTcpStation(InstrumentServer instrument, string name) =>
        AddTcpStation(instrument.State.Family.Model, name, instrument.State.Serial, instrument.Port);

    public string AddStation(DeviceInfo device, params string[] retrievals)
    {
        string station = new StationStorageService().CreateStation(device, Root);
        foreach (string retrieval in retrievals)
            Directory.CreateDirectory(Path.Combine(station, retrieval));
        return station;
    }

    public void Dispose() => Directory.Delete(Root, true);
}
