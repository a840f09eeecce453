// The engine's part, done here in place of Unity: it builds each scene's objects in code, runs fixed
// steps and passes the player's typed touches and hits to the scripts.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Opens the start scene, then reads commands until input ends and prints the scene's state line
// after each accepted one. Cenas.Abrir points Engine.loader at Montar, so any scene load is
// rebuilt through Montar on the next Engine.Step, whether it comes from this loop or from a script
// calling SceneManager.LoadScene. Montar keeps the built components in Cenas' static fields, which
// Tela and the command branches read.
Cenas.Abrir("inicio");
Console.WriteLine(Cenas.Tela());
string linha;
while ((linha = Console.ReadLine()) != null)
{
    var comando = linha.Trim();
    // Read before the command runs: after jogar the scene stays inicio until the step below
    // applies the load.
    var jogo = Engine.scene == "jogo";
    // jogar inside the game falls through to the number test and prints ?; pular and abaixar with
    // their button off still step and print.
    if (comando == "jogar" && !jogo) SceneManager.LoadScene("jogo");
    else if (comando == "pular" && jogo) { if (Cenas.jogador.btnJump.interactable) Cenas.jogador.pular(); }
    else if (comando == "abaixar" && jogo) { if (Cenas.jogador.btnSlide.interactable) Cenas.jogador.abaixar(); }
    else if (comando == "bater" && jogo) Cenas.jogador.gameObject.SendMessage("OnTriggerEnter2D");
    else if (int.TryParse(comando, out int passos) && passos >= 0) for (int i = 0; i < passos; i++) Engine.Step();
    else { Console.WriteLine("?"); continue; }
    // Each accepted command adds one step, so 3 runs four steps and 0 runs one; a negative number
    // or unknown word runs none and prints no state.
    Engine.Step();
    Console.WriteLine(Cenas.Tela());
}

public static class Cenas
{
    public static PlayerController jogador;
    public static SpawnController spawn;
    public static moveOffset chao;
    public static moveOffset1 fundo;
    public static DeathScreen morte;
    public static GameOver fim;

    public static void Abrir(string nome)
    {
        Engine.loader = Montar;
        SceneManager.LoadScene(nome);
        // This step destroys the old objects, builds the new scene and runs its first Start,
        // FixedUpdate and Update, so the scene is live when Abrir returns.
        Engine.Step();
    }

    /// <summary>
    /// An unknown name builds nothing, so Tela prints just the name.
    /// </summary>
    static void Montar(string nome)
    {
        switch (nome)
        {
            case "inicio":
                Objeto("propaganda").AddComponent<propaganda>();
                break;
            case "jogo":
                jogador = Objeto("jogador").AddComponent<PlayerController>();
                jogador.jogador = jogador.gameObject.AddComponent<BoxCollider2D>();
                jogador.PlayerRigidbody = jogador.gameObject.AddComponent<Rigidbody2D>();
                jogador.Anime = jogador.gameObject.AddComponent<Animator>();
                jogador.somJump = Objeto("jump").AddComponent<AudioSource>();
                jogador.somSlide = Objeto("slide").AddComponent<AudioSource>();
                jogador.txtPontos = Texto("txtPontos");
                jogador.coracao1 = Objeto("coracao1");
                jogador.coracao2 = Objeto("coracao2");
                jogador.coracao3 = Objeto("coracao3");
                jogador.btnJump = Objeto("btnJump").AddComponent<Button>();
                jogador.btnSlide = Objeto("btnSlide").AddComponent<Button>();
                jogador.GroundCheck = Objeto("GroundCheck", 0, -1).transform;
                jogador.colisor = Objeto("colisor").transform;
                // Bit 8 (256) is the floor's layer set below. GroundCheck at y −1 lies on the
                // floor box's top edge (centre −1.5, half height 0.5), so a ground test there with
                // this mask finds the floor.
                jogador.whatIsGround = 1 << 8;
                jogador.ForceJump = 400;
                jogador.slideTemp = 0.8f;
                var chaoObjeto = Objeto("chao", 0, -1.5f);
                chaoObjeto.layer = 8;
                chaoObjeto.AddComponent<BoxCollider2D>().size = new Vector2(20, 1);
                chaoObjeto.AddComponent<Renderer>();
                chao = chaoObjeto.AddComponent<moveOffset>();
                chao.velocidade = 0.5f;
                var fundoObjeto = Objeto("fundo");
                fundoObjeto.AddComponent<Renderer>();
                fundo = fundoObjeto.AddComponent<moveOffset1>();
                fundo.velocidade = 0.1f;
                // Copies that leave x 10 and move 5 × 0.02 = 0.1 per step pass limite −10 after
                // about 200 steps.
                spawn = Objeto("spawn", 10).AddComponent<SpawnController>();
                spawn.rateSpawn = 2;
                spawn.baixo = Obstaculo("baixo", -0.5f);
                spawn.cima = Obstaculo("cima", 1.5f);
                break;
            case "morreu":
                morte = Objeto("morreu").AddComponent<DeathScreen>();
                morte.txtPontos = Texto("txtPontos");
                morte.btnJogarNovamente = Objeto("btnJogarNovamente").AddComponent<Button>();
                morte.coracao1 = Objeto("coracao1");
                morte.coracao2 = Objeto("coracao2");
                morte.coracao3 = Objeto("coracao3");
                break;
            case "gameOver":
                fim = Objeto("gameOver").AddComponent<GameOver>();
                fim.txtPontos = Texto("txtPontos");
                fim.txtRecorde = Texto("txtRecorde");
                Objeto("propaganda").AddComponent<propaganda>();
                break;
        }
    }

    public static string Tela()
    {
        switch (Engine.scene)
        {
            case "jogo":
                // Invariant keeps a dot in the F2 offsets under any culture; obstacles are counted
                // by the (Clone) suffix that Instantiate gives copies.
                return FormattableString.Invariant($"jogo pontos={jogador.txtPontos.text} coracoes={Coracoes(jogador.coracao1, jogador.coracao2, jogador.coracao3)} botoes={jogador.btnJump.interactable} slide={jogador.Anime.GetBool("slide")} obstaculos={Engine.objects.Count(o => o.name.EndsWith("(Clone)"))} chao={Offset(chao):F2} fundo={Offset(fundo):F2}");
            case "morreu":
                return $"morreu pontos={morte.txtPontos.text} coracoes={Coracoes(morte.coracao1, morte.coracao2, morte.coracao3)}";
            case "gameOver":
                return $"gameOver pontos={fim.txtPontos.text} recorde={fim.txtRecorde.text}";
        }
        return Engine.scene;
    }

    static GameObject Objeto(string nome, float x = 0, float y = 0)
    {
        var objeto = new GameObject(nome);
        objeto.transform.position = new Vector3(x, y);
        return objeto;
    }

    static Text Texto(string nome) => Objeto(nome).AddComponent<Text>();

    static GameObject Obstaculo(string nome, float y)
    {
        var obstaculo = Objeto(nome, 0, y);
        // Inactive because Engine.Step skips inactive objects, so the template itself is never
        // moved or scored.
        obstaculo.SetActive(false);
        var move = obstaculo.AddComponent<moveObstaculo>();
        move.velocidade = 5;
        move.limite = -10;
        return obstaculo;
    }

    static int Coracoes(params GameObject[] coracoes) => coracoes.Count(c => c.activeSelf);

    /// <summary>
    /// Reads the x offset of the _MainTex texture on the object's Renderer, which is 0 until a
    /// script sets one.
    /// </summary>
    public static float Offset(Component c) => c.GetComponent<Renderer>().material.GetTextureOffset("_MainTex").x;
}
