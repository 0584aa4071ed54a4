using UnityEngine;

/// <summary>
/// Rival car 4: drives as AICarScriptRivalGL1. The race boards look each rival up by its own class.
/// </summary>
[System.Serializable]
public class AICarScriptRivalGL4 : AICarScriptRivalGL1
{
}
