/*
 * Keeps five-place high-score tables for 11 topics by 4 levels in PlayerPrefs, mirrors them in the
 * rankings object, and draws one table onto five row objects named "1 lugar" to "5 lugar". Start
 * loads every table. When postGameRanking is set, Start also reads the match results from the
 * "Post Game Info" object, picks the table indices and calls ComputarScore, which writes each
 * result into PlayerPrefs, reloads the cache and redraws. ChangeCategoria and ChangeDificuldade
 * only move indexCategoria or indexDificuldade and redraw from the cache, while ClearRank deletes
 * the current table's keys, reloads and redraws. Every key has the form
 * HS_topic_level_place_Field.
 */
using UnityEngine;
using TMPro;
using System;
using Random = UnityEngine.Random;
/// <summary>
/// The index pair indexCategoria and indexDificuldade is the state every method reads to pick the
/// table it writes, deletes or draws, so both must hold valid values before any of them runs.
/// </summary>
public class ranking : MonoBehaviour
{

    /// <summary>
    /// When true, Start treats the scene as the after-match screen: it fetches the match results,
    /// derives both indices from them and inserts the results before drawing. When false, only the
    /// stored tables are loaded and the inspector's indices are drawn.
    /// </summary>
    public bool postGameRanking;

    /// <summary>
    /// Topic index 0 to 10, matching the eleven topic names in the switches below. It is the first
    /// number in every key and the first index into rankings.categorias.
    /// </summary>
    public int indexCategoria;
    /// <summary>
    /// Level index 0 to 3: indices 0 to 2 are Basic, Intermediate and Advanced, and 3 is
    /// Progressive. Survival matches write to level 3, and it is the only level drawn without a
    /// rounds count.
    /// </summary>
    public int indexDificuldade;

    /// <summary>
    /// In-memory copy of all stored tables, indexed
    /// categorias[topic].dificuldades[level].players[place], with place 0 the best. The loops
    /// assume at least 11, 4 and 5 entries. It is refreshed only by the full reloads in Start,
    /// ComputarScore and ClearRank, and all drawing reads from it, not from PlayerPrefs.
    /// </summary>
    public ClasseRankings rankings = new ClasseRankings();

    /// <summary>
    /// Set in Start from the scene object named Post Game Info when postGameRanking is true.
    /// ComputarScore reads its playersResutados list, so it must not be called before that lookup.
    /// </summary>
    public postGameInfo postGameInfo;

    /// <summary>
    /// Topic name shown in textoCategoria. Start replaces it with the match's topic only on the
    /// after-match screen; otherwise the inspector value is shown.
    /// </summary>
    public string categoriaEscolhida;
    /// <summary>
    /// Only assigned by ChangeDificuldade; Start writes the level label straight from
    /// indexDificuldade instead.
    /// </summary>
    public string dificuldadeEscolhida;

    /// <summary>
    /// Labels above the table for the current topic name and level name.
    /// </summary>
    public TMP_Text textoCategoria;
    public TMP_Text textoDificuldade;

    /// <summary>
    /// Loads the cache first so that ComputarScore compares against stored values, then optionally
    /// inserts the last match, then writes the topic label and draws the table for the current
    /// indices. The level label is set by the same switch that draws, so an index outside 0 to 3
    /// leaves both the label and the rows untouched.
    /// </summary>
    private void Start()
    {
        // Reads all 11 x 4 x 5 = 220 entries, four keys each; for topic 2, level 1, place 0 the
        // name key is HS_2_1_0_Nome.
        for (int categoriasIndex = 0; categoriasIndex < 11; categoriasIndex++)
        {
            for (int dificuldadesIndex = 0; dificuldadesIndex < 4; dificuldadesIndex++)
            {
                for (int playersIndex = 0; playersIndex < 5; playersIndex++)
                {
                    // Missing keys fall back to an empty name and zero score, rounds and time,
                    // which is also how an empty place looks to ComputarScore.
                    rankings.categorias[categoriasIndex].dificuldades[dificuldadesIndex].players[playersIndex].nomePlayer = PlayerPrefs.GetString("HS_" + categoriasIndex + "_" + dificuldadesIndex + "_" + playersIndex + "_" + "Nome", "");
                    rankings.categorias[categoriasIndex].dificuldades[dificuldadesIndex].players[playersIndex].pontuacaoPlayer = PlayerPrefs.GetInt("HS_" + categoriasIndex + "_" + dificuldadesIndex + "_" + playersIndex + "_" + "Score", 0);
                    rankings.categorias[categoriasIndex].dificuldades[dificuldadesIndex].players[playersIndex].numeroRounds = PlayerPrefs.GetInt("HS_" + categoriasIndex + "_" + dificuldadesIndex + "_" + playersIndex + "_" + "NumeroRounds", 0);
                    rankings.categorias[categoriasIndex].dificuldades[dificuldadesIndex].players[playersIndex].tempoPlayer = PlayerPrefs.GetFloat("HS_" + categoriasIndex + "_" + dificuldadesIndex + "_" + playersIndex + "_" + "Tempo", 0);
                }
            }
        }

        if (postGameRanking)
        {
            // Replaces any inspector reference with the component on the object named Post Game
            // Info; the later reads of categoria, modoDeJogo and dificuldade all go through it.
            postGameInfo = GameObject.Find("Post Game Info").GetComponent<postGameInfo>();

            // Maps the topic name to its index. A name not listed falls to default and leaves
            // indexCategoria at its previous value, so the results would go into that table.
            switch (postGameInfo.categoria)
            {
                case "All Categories":
                    indexCategoria = 0;
                    break;
                case "Animals":
                    indexCategoria = 1;
                    break;
                case "Fruits":
                    indexCategoria = 2;
                    break;
                case "Furniture & Appliances":
                    indexCategoria = 3;
                    break;
                case "Moods":
                    indexCategoria = 4;
                    break;
                case "Musical Instruments":
                    indexCategoria = 5;
                    break;
                case "Occupations":
                    indexCategoria = 6;
                    break;
                case "Places in Town":
                    indexCategoria = 7;
                    break;
                case "School Objects":
                    indexCategoria = 8;
                    break;
                case "Seasons":
                    indexCategoria = 9;
                    break;
                case "Sports":
                    indexCategoria = 10;
                    break;
                default:
                    break;
            }

            // Both survival modes share the Progressive table at index 3 whatever the chosen
            // level, so dificuldade is not consulted for them.
            if (postGameInfo.modoDeJogo == "Survival" || postGameInfo.modoDeJogo == "Survival Multi")
            {
                indexDificuldade = 3;
            }
            else
            {
                // Other modes map level 1, 2, 3 to index 0, 1, 2; any other value leaves
                // indexDificuldade as it was.
                switch (postGameInfo.dificuldade)
                {
                    case 1:
                        indexDificuldade = 0;
                        break;
                    case 2:
                        indexDificuldade = 1;
                        break;
                    case 3:
                        indexDificuldade = 2;
                        break;
                    default:
                        break;
                }
            }

            // The label text is copied from the match before ComputarScore runs. Both indices must
            // already be set, because ComputarScore uses them to build its keys and to choose the
            // rows it draws.
            categoriaEscolhida = postGameInfo.categoria;
            ComputarScore();
        }

        // Uses categoriaEscolhida as is, so on the after-match screen it shows the match's topic
        // name even if that name was not mapped to an index.
        textoCategoria.text = categoriaEscolhida;

        // Each case sets the level label and fills five rows. The first three cases are identical
        // apart from the label, and the Progressive case drops the /rounds suffix from the score
        // column.
        switch (indexDificuldade)
        {
            case 0:
                textoDificuldade.text = "Basic";
                // Row a is the scene object named (a + 1) + " lugar", for example "1 lugar" for
                // the best place. Its children 0, 1 and 2 hold the name, score and time texts.
                for (int a = 0; a < 5; a++)
                {
                    GameObject.Find((a + 1) + " lugar").transform.GetChild(0).GetComponent<TMP_Text>().text = rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].nomePlayer;
                    // Score is shown against rounds played; for example, 7 and 10 give "7/10".
                    GameObject.Find((a + 1) + " lugar").transform.GetChild(1).GetComponent<TMP_Text>().text = (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].pontuacaoPlayer).ToString() + "/" + (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].numeroRounds).ToString();
                    // Times up to 60 are rounded to whole seconds: 45.6 gives "46s", and an empty
                    // place with time 0 gives "0s".
                    if (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].tempoPlayer <= 60)
                    {
                        GameObject.Find((a + 1) + " lugar").transform.GetChild(2).GetComponent<TMP_Text>().text = (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].tempoPlayer).ToString("F0") + "s";
                    }
                    else
                    {
                        // Longer times are truncated to whole seconds and split into minutes and
                        // two-digit seconds: 125.7 becomes 125, then 125 / 60 = 2 and 125 % 60 =
                        // 5, shown as "2:05". So 60.4 shows as "1:00", while 59.6 shows as "60s".
                        GameObject.Find((a + 1) + " lugar").transform.GetChild(2).GetComponent<TMP_Text>().text = string.Format("{0}:{1:00}", (int)rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].tempoPlayer / 60, (int)rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].tempoPlayer % 60);
                    }
                }
                break;
            case 1:
                textoDificuldade.text = "Intermediate";
                for (int a = 0; a < 5; a++)
                {
                    GameObject.Find((a + 1) + " lugar").transform.GetChild(0).GetComponent<TMP_Text>().text = rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].nomePlayer;
                    GameObject.Find((a + 1) + " lugar").transform.GetChild(1).GetComponent<TMP_Text>().text = (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].pontuacaoPlayer).ToString() + "/" + (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].numeroRounds).ToString();
                    if (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].tempoPlayer <= 60)
                    {
                        GameObject.Find((a + 1) + " lugar").transform.GetChild(2).GetComponent<TMP_Text>().text = (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].tempoPlayer).ToString("F0") + "s";
                    }
                    else
                    {
                        GameObject.Find((a + 1) + " lugar").transform.GetChild(2).GetComponent<TMP_Text>().text = string.Format("{0}:{1:00}", (int)rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].tempoPlayer / 60, (int)rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].tempoPlayer % 60);
                    }
                }
                break;
            case 2:
                textoDificuldade.text = "Advanced";
                for (int a = 0; a < 5; a++)
                {
                    GameObject.Find((a + 1) + " lugar").transform.GetChild(0).GetComponent<TMP_Text>().text = rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].nomePlayer;
                    GameObject.Find((a + 1) + " lugar").transform.GetChild(1).GetComponent<TMP_Text>().text = (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].pontuacaoPlayer).ToString() + "/" + (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].numeroRounds).ToString();
                    if (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].tempoPlayer <= 60)
                    {
                        GameObject.Find((a + 1) + " lugar").transform.GetChild(2).GetComponent<TMP_Text>().text = (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].tempoPlayer).ToString("F0") + "s";
                    }
                    else
                    {
                        GameObject.Find((a + 1) + " lugar").transform.GetChild(2).GetComponent<TMP_Text>().text = string.Format("{0}:{1:00}", (int)rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].tempoPlayer / 60, (int)rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].tempoPlayer % 60);
                    }
                }
                break;
            case 3:
                textoDificuldade.text = "Progressive";
                for (int a = 0; a < 5; a++)
                {
                    GameObject.Find((a + 1) + " lugar").transform.GetChild(0).GetComponent<TMP_Text>().text = rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].nomePlayer;
                    // Progressive entries show the score alone.
                    GameObject.Find((a + 1) + " lugar").transform.GetChild(1).GetComponent<TMP_Text>().text = (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].pontuacaoPlayer).ToString();
                    if (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].tempoPlayer <= 60)
                    {
                        GameObject.Find((a + 1) + " lugar").transform.GetChild(2).GetComponent<TMP_Text>().text = (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].tempoPlayer).ToString("F0") + "s";
                    }
                    else
                    {
                        GameObject.Find((a + 1) + " lugar").transform.GetChild(2).GetComponent<TMP_Text>().text = string.Format("{0}:{1:00}", (int)rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].tempoPlayer / 60, (int)rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].tempoPlayer % 60);
                    }
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Inserts each entry of postGameInfo.playersResutados into the table at indexCategoria and
    /// indexDificuldade by walking from the fifth place upward and moving the new entry up one
    /// place at a time, writing straight to PlayerPrefs. After each entry it reloads the whole
    /// cache and redraws the rows, so the next entry is compared against a table that already
    /// contains the previous one. Comparisons use the cache, while the entries being pushed down
    /// are read back from PlayerPrefs.
    /// </summary>
    public void ComputarScore()
    {
        // Results are inserted in list order, so when two results tie in score and in a nonzero
        // time, the one listed first stays above.
        for (int a = 0; a < postGameInfo.playersResutados.Count; a++)
        {
            string playerNome = postGameInfo.playersResutados[a].nomePlayer;
            int playerScore = postGameInfo.playersResutados[a].pontuacaoPlayer;
            int playerNumeroRounds = postGameInfo.playersResutados[a].numeroRounds;
            float playerTempo = postGameInfo.playersResutados[a].tempoPlayer;

            // b counts from the bottom: it checks place 4 - b, so b = 0 is the fifth place and b =
            // 4 the first. Example with cached scores 100, 80, 60, 40, 20 and a new 70: b = 0
            // overwrites place 4 (20 is dropped), b = 1 and b = 2 each move the new entry up and
            // push 40 then 60 down one place, and b = 3 fails against 80, giving 100, 80, 70, 60,
            // 40.
            for (int b = 0; b < 5; b++)
            {
                // Equal score: the new entry takes the place only when it was faster or the stored
                // time is 0. This equality test and the greater test below exclude each other, so
                // at most one branch acts per place.
                if (playerScore == rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[4 - b].pontuacaoPlayer)
                {
                    Debug.Log("A pontuacao do jogador [" + playerScore + "] foi igual ao recorde do antigo " + (5 - b) + "º colocado [" + rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[4 - b].pontuacaoPlayer + "]");
                    // A stored time of 0 is what an empty place holds, so even a score of 0 fills
                    // empty places. For example, score 5 against a stored 5 in 40 seconds wins
                    // with 38 seconds and loses with 40.
                    if (playerTempo < rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[4 - b].tempoPlayer || rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[4 - b].tempoPlayer == 0)
                    {
                        Debug.Log("O tempo do jogador [" + playerTempo + "] foi menor do que o recorde do antigo " + (5 - b) + "º colocado [" + rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[4 - b].tempoPlayer + "]");
                        // At the fifth place there is nowhere to push the old entry, so it is
                        // simply overwritten and lost.
                        if (b == 0)
                        {
                            PlayerPrefs.SetString("HS_" + indexCategoria + "_" + indexDificuldade + "_" + (4 - b) + "_" + "Nome", playerNome);
                            PlayerPrefs.SetInt("HS_" + indexCategoria + "_" + indexDificuldade + "_" + (4 - b) + "_" + "Score", playerScore);
                            PlayerPrefs.SetInt("HS_" + indexCategoria + "_" + indexDificuldade + "_" + (4 - b) + "_" + "NumeroRounds", playerNumeroRounds);
                            PlayerPrefs.SetFloat("HS_" + indexCategoria + "_" + indexDificuldade + "_" + (4 - b) + "_" + "Tempo", playerTempo);
                            Debug.Log("Setou " + (5 - b) + "º posicao do score para " + playerScore + " / " + playerNumeroRounds);
                        }
                        else
                        {
                            // Higher places: the entry currently stored at place 4 - b is read
                            // back so it can be moved one place down.
                            string piorPlayerNome = PlayerPrefs.GetString("HS_" + indexCategoria + "_" + indexDificuldade + "_" + (4 - b) + "_" + "Nome", "");
                            int piorPlayerScore = PlayerPrefs.GetInt("HS_" + indexCategoria + "_" + indexDificuldade + "_" + (4 - b) + "_" + "Score", 0);
                            int piorPlayerNumeroRounds = PlayerPrefs.GetInt("HS_" + indexCategoria + "_" + indexDificuldade + "_" + (4 - b) + "_" + "NumeroRounds", 0);
                            float piorPlayerTempo = PlayerPrefs.GetFloat("HS_" + indexCategoria + "_" + indexDificuldade + "_" + (4 - b) + "_" + "Tempo", 0);

                            // The new entry goes to place 4 - b and the displaced one to place 5 -
                            // b, overwriting the copy of the new entry written there by the
                            // previous step. Since this branch needs b of at least 1, 5 - b is
                            // never above 4.
                            PlayerPrefs.SetString("HS_" + indexCategoria + "_" + indexDificuldade + "_" + (4 - b) + "_" + "Nome", playerNome);
                            PlayerPrefs.SetString("HS_" + indexCategoria + "_" + indexDificuldade + "_" + (5 - b) + "_" + "Nome", piorPlayerNome);

                            PlayerPrefs.SetInt("HS_" + indexCategoria + "_" + indexDificuldade + "_" + (4 - b) + "_" + "Score", playerScore);
                            PlayerPrefs.SetInt("HS_" + indexCategoria + "_" + indexDificuldade + "_" + (5 - b) + "_" + "Score", piorPlayerScore);

                            PlayerPrefs.SetInt("HS_" + indexCategoria + "_" + indexDificuldade + "_" + (4 - b) + "_" + "NumeroRounds", playerNumeroRounds);
                            PlayerPrefs.SetInt("HS_" + indexCategoria + "_" + indexDificuldade + "_" + (5 - b) + "_" + "NumeroRounds", piorPlayerNumeroRounds);

                            PlayerPrefs.SetFloat("HS_" + indexCategoria + "_" + indexDificuldade + "_" + (4 - b) + "_" + "Tempo", playerTempo);
                            PlayerPrefs.SetFloat("HS_" + indexCategoria + "_" + indexDificuldade + "_" + (5 - b) + "_" + "Tempo", piorPlayerTempo);

                            Debug.Log("Setou " + (5 - b) + "º posicao do score para " + playerScore + " / " + playerNumeroRounds);
                        }
                    }
                }

                // A strictly higher score always takes the place, with no time check.
                if (playerScore > rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[4 - b].pontuacaoPlayer)
                {
                    Debug.Log("A pontuacao do jogador [" + playerScore + "] foi maior ao recorde do antigo " + (5 - b) + "º colocado [" + rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[4 - b].pontuacaoPlayer + "]");
                    // Same overwrite of the fifth place as in the tie branch.
                    if (b == 0)
                    {
                        PlayerPrefs.SetString("HS_" + indexCategoria + "_" + indexDificuldade + "_" + (4 - b) + "_" + "Nome", playerNome);
                        PlayerPrefs.SetInt("HS_" + indexCategoria + "_" + indexDificuldade + "_" + (4 - b) + "_" + "Score", playerScore);
                        PlayerPrefs.SetInt("HS_" + indexCategoria + "_" + indexDificuldade + "_" + (4 - b) + "_" + "NumeroRounds", playerNumeroRounds);
                        PlayerPrefs.SetFloat("HS_" + indexCategoria + "_" + indexDificuldade + "_" + (4 - b) + "_" + "Tempo", playerTempo);
                        Debug.Log("Setou " + (5 - b) + "º posicao do score para " + playerScore + " / " + playerNumeroRounds);
                    }
                    else
                    {
                        // Same one-place swap as in the tie branch: read the current holder, then
                        // write the new entry above it and the holder below.
                        string piorPlayerNome = PlayerPrefs.GetString("HS_" + indexCategoria + "_" + indexDificuldade + "_" + (4 - b) + "_" + "Nome", "");
                        int piorPlayerScore = PlayerPrefs.GetInt("HS_" + indexCategoria + "_" + indexDificuldade + "_" + (4 - b) + "_" + "Score", 0);
                        int piorPlayerNumeroRounds = PlayerPrefs.GetInt("HS_" + indexCategoria + "_" + indexDificuldade + "_" + (4 - b) + "_" + "NumeroRounds", 0);
                        float piorPlayerTempo = PlayerPrefs.GetFloat("HS_" + indexCategoria + "_" + indexDificuldade + "_" + (4 - b) + "_" + "Tempo", 0);

                        PlayerPrefs.SetString("HS_" + indexCategoria + "_" + indexDificuldade + "_" + (4 - b) + "_" + "Nome", playerNome);
                        PlayerPrefs.SetString("HS_" + indexCategoria + "_" + indexDificuldade + "_" + (5 - b) + "_" + "Nome", piorPlayerNome);

                        PlayerPrefs.SetInt("HS_" + indexCategoria + "_" + indexDificuldade + "_" + (4 - b) + "_" + "Score", playerScore);
                        PlayerPrefs.SetInt("HS_" + indexCategoria + "_" + indexDificuldade + "_" + (5 - b) + "_" + "Score", piorPlayerScore);

                        PlayerPrefs.SetInt("HS_" + indexCategoria + "_" + indexDificuldade + "_" + (4 - b) + "_" + "NumeroRounds", playerNumeroRounds);
                        PlayerPrefs.SetInt("HS_" + indexCategoria + "_" + indexDificuldade + "_" + (5 - b) + "_" + "NumeroRounds", piorPlayerNumeroRounds);

                        PlayerPrefs.SetFloat("HS_" + indexCategoria + "_" + indexDificuldade + "_" + (4 - b) + "_" + "Tempo", playerTempo);
                        PlayerPrefs.SetFloat("HS_" + indexCategoria + "_" + indexDificuldade + "_" + (5 - b) + "_" + "Tempo", piorPlayerTempo);
                        Debug.Log("Setou " + (5 - b) + "º posicao do score para " + playerScore + " / " + playerNumeroRounds);
                    }
                }
            }




            // Reloads the whole cache inside the per-result loop, so the next result's comparisons
            // see this one's writes instead of the scores cached before it.
            for (int categoriasIndex = 0; categoriasIndex < 11; categoriasIndex++)
            {
                for (int dificuldadesIndex = 0; dificuldadesIndex < 4; dificuldadesIndex++)
                {
                    for (int playersIndex = 0; playersIndex < 5; playersIndex++)
                    {
                        rankings.categorias[categoriasIndex].dificuldades[dificuldadesIndex].players[playersIndex].nomePlayer = PlayerPrefs.GetString("HS_" + categoriasIndex + "_" + dificuldadesIndex + "_" + playersIndex + "_" + "Nome", "");
                        rankings.categorias[categoriasIndex].dificuldades[dificuldadesIndex].players[playersIndex].pontuacaoPlayer = PlayerPrefs.GetInt("HS_" + categoriasIndex + "_" + dificuldadesIndex + "_" + playersIndex + "_" + "Score", 0);
                        rankings.categorias[categoriasIndex].dificuldades[dificuldadesIndex].players[playersIndex].numeroRounds = PlayerPrefs.GetInt("HS_" + categoriasIndex + "_" + dificuldadesIndex + "_" + playersIndex + "_" + "NumeroRounds", 0);
                        rankings.categorias[categoriasIndex].dificuldades[dificuldadesIndex].players[playersIndex].tempoPlayer = PlayerPrefs.GetFloat("HS_" + categoriasIndex + "_" + dificuldadesIndex + "_" + playersIndex + "_" + "Tempo", 0);
                    }
                }
            }

            // Redraws with the same row layout as Start: Progressive without rounds, and every
            // other level with score/rounds. The level label is not touched here.
            switch (indexDificuldade)
            {
                case 3:
                    for (int b = 0; b < 5; b++)
                    {
                        GameObject.Find((b + 1) + " lugar").transform.GetChild(0).GetComponent<TMP_Text>().text = rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[b].nomePlayer;
                        GameObject.Find((b + 1) + " lugar").transform.GetChild(1).GetComponent<TMP_Text>().text = (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[b].pontuacaoPlayer).ToString();

                        if (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[b].tempoPlayer <= 60)
                        {
                            GameObject.Find((b + 1) + " lugar").transform.GetChild(2).GetComponent<TMP_Text>().text = (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[b].tempoPlayer).ToString("F0") + "s";
                        }
                        else
                        {
                            GameObject.Find((b + 1) + " lugar").transform.GetChild(2).GetComponent<TMP_Text>().text = string.Format("{0}:{1:00}", (int)rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[b].tempoPlayer / 60, (int)rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[b].tempoPlayer % 60);
                        }
                    }
                    break;
                default:
                    for (int b = 0; b < 5; b++)
                    {
                        GameObject.Find((b + 1) + " lugar").transform.GetChild(0).GetComponent<TMP_Text>().text = rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[b].nomePlayer;
                        GameObject.Find((b + 1) + " lugar").transform.GetChild(1).GetComponent<TMP_Text>().text = (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[b].pontuacaoPlayer).ToString() + "/" + (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[b].numeroRounds).ToString();

                        if(rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[b].tempoPlayer <= 60)
                        {
                            GameObject.Find((b + 1) + " lugar").transform.GetChild(2).GetComponent<TMP_Text>().text = (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[b].tempoPlayer).ToString("F0") + "s";
                        }
                        else
                        {
                            GameObject.Find((b + 1) + " lugar").transform.GetChild(2).GetComponent<TMP_Text>().text = string.Format("{0}:{1:00}", (int)rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[b].tempoPlayer / 60, (int)rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[b].tempoPlayer % 60);
                        }
                    }
                    break;
               
            }

            Debug.Log("end");
        }
    }

    /// <summary>
    /// Empties only the table at the current indices. Its 20 keys are deleted, the full reload then
    /// fills those places with the defaults (empty name, zeros), and the rows are redrawn showing 0
    /// or 0/0 and 0s. Other tables keep their stored values.
    /// </summary>
    public void ClearRank()
    {
        for(int a = 0;a < 5; a++)
        {
            PlayerPrefs.DeleteKey("HS_" + indexCategoria + "_" + indexDificuldade + "_" + a + "_" + "Nome");
            PlayerPrefs.DeleteKey("HS_" + indexCategoria + "_" + indexDificuldade + "_" + a + "_" + "Score");
            PlayerPrefs.DeleteKey("HS_" + indexCategoria + "_" + indexDificuldade + "_" + a + "_" + "NumeroRounds");
            PlayerPrefs.DeleteKey("HS_" + indexCategoria + "_" + indexDificuldade + "_" + a + "_" + "Tempo");
        }

        // The reload is what clears the cache; deleting keys alone would leave the old entries in
        // rankings and on screen.
        for (int categoriasIndex = 0; categoriasIndex < 11; categoriasIndex++)
        {
            for (int dificuldadesIndex = 0; dificuldadesIndex < 4; dificuldadesIndex++)
            {
                for (int playersIndex = 0; playersIndex < 5; playersIndex++)
                {
                    rankings.categorias[categoriasIndex].dificuldades[dificuldadesIndex].players[playersIndex].nomePlayer = PlayerPrefs.GetString("HS_" + categoriasIndex + "_" + dificuldadesIndex + "_" + playersIndex + "_" + "Nome", "");
                    rankings.categorias[categoriasIndex].dificuldades[dificuldadesIndex].players[playersIndex].pontuacaoPlayer = PlayerPrefs.GetInt("HS_" + categoriasIndex + "_" + dificuldadesIndex + "_" + playersIndex + "_" + "Score", 0);
                    rankings.categorias[categoriasIndex].dificuldades[dificuldadesIndex].players[playersIndex].numeroRounds = PlayerPrefs.GetInt("HS_" + categoriasIndex + "_" + dificuldadesIndex + "_" + playersIndex + "_" + "NumeroRounds", 0);
                    rankings.categorias[categoriasIndex].dificuldades[dificuldadesIndex].players[playersIndex].tempoPlayer = PlayerPrefs.GetFloat("HS_" + categoriasIndex + "_" + dificuldadesIndex + "_" + playersIndex + "_" + "Tempo", 0);
                }
            }
        }

        // Level 3 draws the score alone; every other index draws score/rounds.
        switch (indexDificuldade)
        {
            case 3:
                for (int a = 0; a < 5; a++)
                {
                    GameObject.Find((a + 1) + " lugar").transform.GetChild(0).GetComponent<TMP_Text>().text = rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].nomePlayer;
                    GameObject.Find((a + 1) + " lugar").transform.GetChild(1).GetComponent<TMP_Text>().text = (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].pontuacaoPlayer).ToString();
                    if (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].tempoPlayer <= 60)
                    {
                        GameObject.Find((a + 1) + " lugar").transform.GetChild(2).GetComponent<TMP_Text>().text = (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].tempoPlayer).ToString("F0") + "s";
                    }
                    else
                    {
                        GameObject.Find((a + 1) + " lugar").transform.GetChild(2).GetComponent<TMP_Text>().text = string.Format("{0}:{1:00}", (int)rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].tempoPlayer / 60, (int)rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].tempoPlayer % 60);
                    }
                }
                break;
            default:
                for (int a = 0; a < 5; a++)
                {
                    GameObject.Find((a + 1) + " lugar").transform.GetChild(0).GetComponent<TMP_Text>().text = rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].nomePlayer;
                    GameObject.Find((a + 1) + " lugar").transform.GetChild(1).GetComponent<TMP_Text>().text = (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].pontuacaoPlayer).ToString() + "/" + (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].numeroRounds).ToString();
                    if (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].tempoPlayer <= 60)
                    {
                        GameObject.Find((a + 1) + " lugar").transform.GetChild(2).GetComponent<TMP_Text>().text = (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].tempoPlayer).ToString("F0") + "s";
                    }
                    else
                    {
                        GameObject.Find((a + 1) + " lugar").transform.GetChild(2).GetComponent<TMP_Text>().text = string.Format("{0}:{1:00}", (int)rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].tempoPlayer / 60, (int)rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].tempoPlayer % 60);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Switches the shown topic without touching PlayerPrefs. It updates the label and
    /// indexCategoria, then redraws from the cache for the current level, so it relies on Start
    /// having loaded the cache.
    /// </summary>
    public void ChangeCategoria(string cat)
    {
        // The label takes cat even when the name is not mapped below, in which case the rows still
        // show the previous topic's table.
        categoriaEscolhida = cat;
        textoCategoria.text = categoriaEscolhida;

        // Same name-to-index mapping as in Start; the two lists must stay in step with each other
        // and with the 11 topics used by the load loops.
        switch (cat)
        {
            case "All Categories":
                indexCategoria = 0;
                break;
            case "Animals":
                indexCategoria = 1;
                break;
            case "Fruits":
                indexCategoria = 2;
                break;
            case "Furniture & Appliances":
                indexCategoria = 3;
                break;
            case "Moods":
                indexCategoria = 4;
                break;
            case "Musical Instruments":
                indexCategoria = 5;
                break;
            case "Occupations":
                indexCategoria = 6;
                break;
            case "Places in Town":
                indexCategoria = 7;
                break;
            case "School Objects":
                indexCategoria = 8;
                break;
            case "Seasons":
                indexCategoria = 9;
                break;
            case "Sports":
                indexCategoria = 10;
                break;
            default:
                break;
        }
     
        // Only the rows change; the level label keeps its current text.
        switch (indexDificuldade)
        {
            case 3:
                for (int a = 0; a < 5; a++)
                {
                    GameObject.Find((a + 1) + " lugar").transform.GetChild(0).GetComponent<TMP_Text>().text = rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].nomePlayer;
                    GameObject.Find((a + 1) + " lugar").transform.GetChild(1).GetComponent<TMP_Text>().text = (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].pontuacaoPlayer).ToString();
                    if (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].tempoPlayer <= 60)
                    {
                        GameObject.Find((a + 1) + " lugar").transform.GetChild(2).GetComponent<TMP_Text>().text = (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].tempoPlayer).ToString("F0") + "s";
                    }
                    else
                    {
                        GameObject.Find((a + 1) + " lugar").transform.GetChild(2).GetComponent<TMP_Text>().text = string.Format("{0}:{1:00}", (int)rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].tempoPlayer / 60, (int)rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].tempoPlayer % 60);
                    }
                }
                break;
            default:
                for (int a = 0; a < 5; a++)
                {
                    GameObject.Find((a + 1) + " lugar").transform.GetChild(0).GetComponent<TMP_Text>().text = rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].nomePlayer;
                    GameObject.Find((a + 1) + " lugar").transform.GetChild(1).GetComponent<TMP_Text>().text = (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].pontuacaoPlayer).ToString() + "/" + (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].numeroRounds).ToString();
                    if (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].tempoPlayer <= 60)
                    {
                        GameObject.Find((a + 1) + " lugar").transform.GetChild(2).GetComponent<TMP_Text>().text = (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].tempoPlayer).ToString("F0") + "s";
                    }
                    else
                    {
                        GameObject.Find((a + 1) + " lugar").transform.GetChild(2).GetComponent<TMP_Text>().text = string.Format("{0}:{1:00}", (int)rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].tempoPlayer / 60, (int)rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].tempoPlayer % 60);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Switches the shown level. dif counts from 1, so 1 to 4 become indices 0 to 3 with their
    /// labels, then the rows are redrawn from the cache for the current topic.
    /// </summary>
    public void ChangeDificuldade(int dif)
    {
        switch (dif)
        {
            case 1:
                indexDificuldade = 0;
                dificuldadeEscolhida = "Basic";
                break;
            case 2:
                indexDificuldade = 1;
                dificuldadeEscolhida = "Intermediate";
                break;
            case 3:
                indexDificuldade = 2;
                dificuldadeEscolhida = "Advanced";
                break;
            case 4:
                indexDificuldade = 3;
                dificuldadeEscolhida = "Progressive";
                break;
            // Any other dif leaves both the index and dificuldadeEscolhida unchanged, so the label
            // below is rewritten with whatever dificuldadeEscolhida held before.
            default:
                break;
        }

        textoDificuldade.text = dificuldadeEscolhida;

        // Progressive (3) shows the score alone; the three other levels show score/rounds.
        switch (indexDificuldade)
        {
            case 3:
                for (int a = 0; a < 5; a++)
                {
                    GameObject.Find((a + 1) + " lugar").transform.GetChild(0).GetComponent<TMP_Text>().text = rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].nomePlayer;
                    GameObject.Find((a + 1) + " lugar").transform.GetChild(1).GetComponent<TMP_Text>().text = (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].pontuacaoPlayer).ToString();
                    if (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].tempoPlayer <= 60)
                    {
                        GameObject.Find((a + 1) + " lugar").transform.GetChild(2).GetComponent<TMP_Text>().text = (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].tempoPlayer).ToString("F0") + "s";
                    }
                    else
                    {
                        GameObject.Find((a + 1) + " lugar").transform.GetChild(2).GetComponent<TMP_Text>().text = string.Format("{0}:{1:00}", (int)rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].tempoPlayer / 60, (int)rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].tempoPlayer % 60);
                    }
                }
                break;
            default:
                for (int a = 0; a < 5; a++)
                {
                    GameObject.Find((a + 1) + " lugar").transform.GetChild(0).GetComponent<TMP_Text>().text = rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].nomePlayer;
                    GameObject.Find((a + 1) + " lugar").transform.GetChild(1).GetComponent<TMP_Text>().text = (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].pontuacaoPlayer).ToString() + "/" + (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].numeroRounds).ToString();
                    // Same time format as everywhere: whole seconds with "s" up to 60, otherwise
                    // minutes:seconds.
                    if (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].tempoPlayer <= 60)
                    {
                        GameObject.Find((a + 1) + " lugar").transform.GetChild(2).GetComponent<TMP_Text>().text = (rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].tempoPlayer).ToString("F0") + "s";
                    }
                    else
                    {
                        GameObject.Find((a + 1) + " lugar").transform.GetChild(2).GetComponent<TMP_Text>().text = string.Format("{0}:{1:00}", (int)rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].tempoPlayer / 60, (int)rankings.categorias[indexCategoria].dificuldades[indexDificuldade].players[a].tempoPlayer % 60);
                    }
                }
                break;
        }
    }
}
