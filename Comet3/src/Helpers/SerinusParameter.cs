using System.Collections.Generic;

namespace Comet3.Helpers;

/// <summary>
/// One Serinus parameter: its protocol index, name, description and value labels. Values is null
/// when the parameter has no labels; IsBitField marks the status word (parameter 83).
/// </summary>
internal sealed record SerinusParameter(int Index, string Name, string Description, IReadOnlyDictionary<int, string>? Values, bool IsBitField);
