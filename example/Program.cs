/*
 * Plays the engine's part for the ranking screen: builds the scene that ranking looks up, sets
 * the inspector fields, puts a finished match on "Post Game Info" when the arguments give one
 * (topic, mode, level, then name;score;rounds;time for each player), calls Start once, then
 * sends each typed line to a button: "categoria <topic>", "dificuldade <1 to 4>" or "clear".
 * After Start and after each command it prints the two labels and the five rows.
 */
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;

// Each row "1 lugar" to "5 lugar" holds three texts: name, score and time.
for (int a = 1; a <= 5; a++)
{
    Transform lugar = new GameObject(a + " lugar").transform;
    for (int c = 0; c < 3; c++)
    {
        Texto("Texto", lugar);
    }
}

ranking tela = new GameObject("Ranking").AddComponent<ranking>();
tela.textoCategoria = Texto("Texto Categoria");
tela.textoDificuldade = Texto("Texto Dificuldade");
tela.categoriaEscolhida = "All Categories";

if (args.Length > 0)
{
    postGameInfo info = new GameObject("Post Game Info").AddComponent<postGameInfo>();
    info.categoria = args[0];
    info.modoDeJogo = args[1];
    info.dificuldade = int.Parse(args[2]);
    foreach (string resultado in args.Skip(3))
    {
        string[] campos = resultado.Split(';');
        info.playersResutados.Add(new ClassePlayer { nomePlayer = campos[0], pontuacaoPlayer = int.Parse(campos[1]), numeroRounds = int.Parse(campos[2]), tempoPlayer = float.Parse(campos[3], CultureInfo.InvariantCulture) });
    }
    tela.postGameRanking = true;
}

Host.Start(tela);
Mostrar();

string linha;
while ((linha = Console.ReadLine()) != null)
{
    string[] partes = linha.Split(' ', 2);
    switch (partes[0])
    {
        case "categoria":
            tela.ChangeCategoria(partes[1]);
            break;
        case "dificuldade":
            tela.ChangeDificuldade(int.Parse(partes[1]));
            break;
        case "clear":
            tela.ClearRank();
            break;
        default:
            continue;
    }
    Mostrar();
}

TMP_Text Texto(string nome, Transform pai = null)
{
    GameObject objeto = new GameObject(nome);
    if (pai != null)
    {
        objeto.transform.SetParent(pai);
    }
    return objeto.AddComponent<TMP_Text>();
}

void Mostrar()
{
    Console.WriteLine(tela.textoCategoria.text + " - " + tela.textoDificuldade.text);
    for (int a = 1; a <= 5; a++)
    {
        Transform lugar = GameObject.Find(a + " lugar").transform;
        Console.WriteLine(a + ". " + string.Join(" | ", Enumerable.Range(0, 3).Select(c => lugar.GetChild(c).GetComponent<TMP_Text>().text)));
    }
}
