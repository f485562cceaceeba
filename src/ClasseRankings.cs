using System;
using System.Linq;

/// <summary>
/// All stored tables, indexed categorias[topic].dificuldades[level].players[place]: 11 topics of 4
/// levels of 5 places, the shape every loop in ranking assumes. Each place starts empty (empty
/// name, zeros), as a missing key reads.
/// </summary>
[Serializable]
public class ClasseRankings
{
    public ClasseCategoria[] categorias = Enumerable.Range(0, 11).Select(c => new ClasseCategoria()).ToArray();
}

[Serializable]
public class ClasseCategoria
{
    public ClasseDificuldade[] dificuldades = Enumerable.Range(0, 4).Select(d => new ClasseDificuldade()).ToArray();
}

[Serializable]
public class ClasseDificuldade
{
    public ClassePlayer[] players = Enumerable.Range(0, 5).Select(p => new ClassePlayer()).ToArray();
}

/// <summary>
/// One table place, and also one match result in postGameInfo.playersResutados, since ranking
/// reads both by the same four fields.
/// </summary>
[Serializable]
public class ClassePlayer
{
    public string nomePlayer = "";
    public int pontuacaoPlayer;
    public int numeroRounds;
    public float tempoPlayer;
}
