/*
 * A retrieve profile says which items it supports and builds the command text for each one. The
 * extension asks any profile whether a command goes without its terminator.
 */
using Comet3.Objects;
using Comet3.Helpers;
namespace Comet3.RetrieveData;

public interface IRetrieveProfile
{
    bool SupportsItem(RetrieveItem item);
    string BuildCommand(RetrieveRequest request, RetrieveItem item);
}

/// <summary>
/// A profile that sends some commands without their terminator.
/// </summary>
public interface IUnterminatedCommandProfile : IRetrieveProfile
{
    bool SendWithoutTerminator(RetrieveItem item, string command);
}

public static class RetrieveProfileExtensions
{
    /// <summary>
    /// Gives false unless the profile implements `IUnterminatedCommandProfile` and agrees.
    /// </summary>
    public static bool SendWithoutTerminator(this IRetrieveProfile profile, RetrieveItem item, string command) =>
        profile is IUnterminatedCommandProfile unterminated && unterminated.SendWithoutTerminator(item, command);
}
