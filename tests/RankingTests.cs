/*
 * Each test places table entries in PlayerPrefs under "HS_" keys or puts a finished match on "Post
 * Game Info", runs the ranking's Start through Host, then reads back what the screen shows. The
 * constructor builds the rows and labels that ranking looks up; Guardar, Resultado and Partida
 * prepare input, while Linha, Tela and Rotulos turn the screen into strings to compare. Dispose
 * removes the PlayerPrefs file after each test.
 */
using System;
using System.IO;
using TMPro;
using UnityEngine;
using Xunit;

/// <summary>
/// The scene and PlayerPrefs are static, so every test lives in this one class, which xunit runs
/// one test at a time: each builds a new scene and points PlayerPrefs at its own file.
/// </summary>
public class RankingTests : IDisposable
{
    /// <summary>
    /// GetTempFileName creates an empty file, so setting PlayerPrefs.path to it loads no keys at
    /// all.
    /// </summary>
    readonly string arquivo = Path.GetTempFileName();
    readonly ranking tela;

    public RankingTests()
    {
        // Setting path reloads the stored values from the file, which drops whatever the previous
        // test wrote.
        PlayerPrefs.path = arquivo;
        // The scene list is static, so without this GameObject.Find would return the earlier
        // test's "1 lugar" row, which comes first in creation order.
        Host.NewScene();
        for (int a = 1; a <= 5; a++)
        {
            Transform lugar = new GameObject(a + " lugar").transform;
            for (int c = 0; c < 3; c++)
            {
                // SetParent appends, so children 0, 1 and 2 are the name, score and time texts
                // that Linha reads in that order.
                new GameObject("Texto").AddComponent<TMP_Text>().transform.SetParent(lugar);
            }
        }
        tela = new GameObject("Ranking").AddComponent<ranking>();
        tela.textoCategoria = new GameObject("Texto Categoria").AddComponent<TMP_Text>();
        tela.textoDificuldade = new GameObject("Texto Dificuldade").AddComponent<TMP_Text>();
        tela.categoriaEscolhida = "All Categories";
    }

    public void Dispose() => File.Delete(arquivo);

    static void Guardar(int categoria, int dificuldade, int lugar, string nome, int score, int rounds, float tempo)
    {
        // The indexes are zero-based: Guardar(1, 1, 0, ...) writes "HS_1_1_0_Nome",
        // "HS_1_1_0_Score", "HS_1_1_0_NumeroRounds" and "HS_1_1_0_Tempo".
        string chave = "HS_" + categoria + "_" + dificuldade + "_" + lugar + "_";
        PlayerPrefs.SetString(chave + "Nome", nome);
        PlayerPrefs.SetInt(chave + "Score", score);
        PlayerPrefs.SetInt(chave + "NumeroRounds", rounds);
        PlayerPrefs.SetFloat(chave + "Tempo", tempo);
    }

    static ClassePlayer Resultado(string nome, int score, int rounds, float tempo) =>
        new ClassePlayer { nomePlayer = nome, pontuacaoPlayer = score, numeroRounds = rounds, tempoPlayer = tempo };

    /// <summary>
    /// The match object and postGameRanking are set before Host.Start, so both are in place when
    /// Start runs.
    /// </summary>
    void Partida(string categoria, string modo, int dificuldade, params ClassePlayer[] resultados)
    {
        postGameInfo info = new GameObject("Post Game Info").AddComponent<postGameInfo>();
        info.categoria = categoria;
        info.modoDeJogo = modo;
        info.dificuldade = dificuldade;
        info.playersResutados.AddRange(resultados);
        tela.postGameRanking = true;
        Host.Start(tela);
    }

    static string Linha(int lugar)
    {
        Transform linha = GameObject.Find(lugar + " lugar").transform;
        return string.Join("|", linha.GetChild(0).GetComponent<TMP_Text>().text, linha.GetChild(1).GetComponent<TMP_Text>().text, linha.GetChild(2).GetComponent<TMP_Text>().text);
    }

    /// <summary>
    /// An untouched place renders as "|0/0|0s": empty name, score 0 of 0 rounds, time 0.
    /// </summary>
    static string Tela() => Linha(1) + " " + Linha(2) + " " + Linha(3) + " " + Linha(4) + " " + Linha(5);

    string Rotulos() => tela.textoCategoria.text + "/" + tela.textoDificuldade.text;

    [Fact]
    public void StartMostraATabelaGuardada()
    {
        Guardar(1, 1, 0, "Ana", 7, 10, 45.6f);
        tela.indexCategoria = 1;
        tela.indexDificuldade = 1;
        tela.categoriaEscolhida = "Animals";

        Host.Start(tela);

        Assert.Equal("Animals/Intermediate", Rotulos());
        // The stored time 45.6 shows as "46s", so seconds are rounded, and level index 1 shows as
        // "Intermediate".
        Assert.Equal("Ana|7/10|46s |0/0|0s |0/0|0s |0/0|0s |0/0|0s", Tela());
    }

    [Fact]
    public void StartDepoisDaPartidaInsereEDesenhaOsResultados()
    {
        // Caio ties the empty places' score 0 and takes the first of them, as their time is 0.
        Partida("Fruits", "Classic", 2, Resultado("Ana", 7, 10, 45.5f), Resultado("Bia", 9, 10, 70.2f), Resultado("Caio", 0, 10, 12));

        Assert.Equal("Fruits/Intermediate", Rotulos());
        // Bia's 70.2 seconds renders as "1:10" and Ana's 45.5 as "46s".
        Assert.Equal("Bia|9/10|1:10 Ana|7/10|46s Caio|0/10|12s |0/0|0s |0/0|0s", Tela());
        Assert.Equal("Bia", PlayerPrefs.GetString("HS_2_1_0_Nome", ""));
    }

    [Fact]
    public void ChangeCategoriaDesenhaOutroTema()
    {
        Guardar(2, 0, 0, "Ana", 7, 10, 30);
        Host.Start(tela);

        tela.ChangeCategoria("Fruits");

        Assert.Equal("Fruits/Basic", Rotulos());
        Assert.Equal("Ana|7/10|30s", Linha(1));
    }

    [Fact]
    public void ChangeDificuldadeDesenhaOutroNivelSemRounds()
    {
        Guardar(0, 3, 0, "Ana", 12, 20, 30);
        Host.Start(tela);

        tela.ChangeDificuldade(4);

        Assert.Equal("All Categories/Progressive", Rotulos());
        // On level index 3 (Progressive) the score shows without "/rounds".
        Assert.Equal("Ana|12|30s", Linha(1));
    }

    [Fact]
    public void ClearRankEsvaziaSoATabelaAtual()
    {
        Guardar(0, 0, 0, "Ana", 7, 10, 30);
        Guardar(1, 0, 0, "Bia", 5, 10, 20);
        Host.Start(tela);

        tela.ClearRank();

        Assert.Equal("|0/0|0s", Linha(1));
        tela.ChangeCategoria("Animals");
        Assert.Equal("Bia|5/10|20s", Linha(1));
    }

    [Fact]
    public void InsercaoSegueScoreEDepoisTempo()
    {
        Guardar(4, 0, 0, "A", 100, 10, 50);
        Guardar(4, 0, 1, "B", 60, 10, 20);
        Guardar(4, 0, 2, "C", 40, 10, 30);
        Guardar(4, 0, 3, "D", 20, 10, 10);

        // N1 climbs above B; N2 pushes D off the fifth place and passes B on time; N3 ties C but
        // is slower, so it stays out.
        Partida("Moods", "Classic", 1, Resultado("N1", 70, 10, 30), Resultado("N2", 60, 10, 10), Resultado("N3", 40, 10, 35));

        Assert.Equal("A|100/10|50s N1|70/10|30s N2|60/10|10s B|60/10|20s C|40/10|30s", Tela());
    }

    [Theory]
    [InlineData("Survival")]
    [InlineData("Survival Multi")]
    public void ModosSurvivalVaoParaProgressive(string modo)
    {
        Partida("Sports", modo, 1, Resultado("Ana", 12, 20, 30));

        Assert.Equal("Sports/Progressive", Rotulos());
        Assert.Equal("Ana|12|30s", Linha(1));
        // Sports is topic index 10, and a Survival match at level 1 is stored under level index 3.
        Assert.Equal(12, PlayerPrefs.GetInt("HS_10_3_0_Score", 0));
    }

    [Fact]
    public void TempoAte60EmSegundosDepoisEmMinutos()
    {
        Guardar(0, 0, 0, "Ana", 7, 10, 59.6f);
        Guardar(0, 0, 1, "Bia", 6, 10, 60.4f);
        Host.Start(tela);

        // 59.6 shows as "60s" but 60.4 as "1:00", so the switch to minutes is decided on the
        // unrounded time.
        Assert.Equal("Ana|7/10|60s Bia|6/10|1:00", Linha(1) + " " + Linha(2));
    }

    [Fact]
    public void TemaOuNivelNaoListadoMantemOIndice()
    {
        Guardar(0, 1, 0, "Ana", 7, 10, 30);
        Host.Start(tela);
        tela.ChangeDificuldade(2);

        tela.ChangeCategoria("Planets");
        tela.ChangeDificuldade(9);

        // The label takes the unknown topic name, but the table still comes from topic 0, level 1.
        Assert.Equal("Planets/Intermediate", Rotulos());
        Assert.Equal("Ana|7/10|30s", Linha(1));
    }
}
