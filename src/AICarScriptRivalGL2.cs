using UnityEngine;

/// <summary>
/// Rival car 2: drives as AICarScriptRivalGL1. The race boards look each rival up by its own class.
/// </summary>
[System.Serializable]
public class AICarScriptRivalGL2 : AICarScriptRivalGL1
{
}
