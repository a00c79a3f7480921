namespace Comet3.Objects
{
    /// <summary>The remote-control flavour a station's model offers on the Remote Control tab.</summary>
    public enum RemoteControlType
    {
        None,
        VNC,
        GUI,
        LCD,
        BCLCD
    }
}
