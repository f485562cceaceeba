using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The finished match, on the scene object named "Post Game Info" that ranking reads on the
/// after-match screen: the topic name, the game mode ("Survival" and "Survival Multi" go to the
/// Progressive table), the level 1 to 3 and each player's result.
/// </summary>
public class postGameInfo : MonoBehaviour
{
    public string categoria;
    public string modoDeJogo;
    public int dificuldade;
    public List<ClassePlayer> playersResutados = new List<ClassePlayer>();
}
