/*
 * Runs the game scripts through Cenas and Engine.Step and checks scoring, jumping, sliding, hits,
 * scene changes, scrolling, spawning and ads. Results are read from the scripts' fields,
 * PlayerPrefs and the ad plug-in. Jogo sets the static lives, game-over flag and saved score to
 * known values and opens the game scene, which already runs one step, so each test counts its
 * steps from there.
 */
using UnityEngine;
using Xunit;

// One class, so the tests run one at a time: the scripts keep static state.
public class JogoTests
{
    static PlayerController Jogo(int vida = 3, int pontuacao = 0)
    {
        PlayerController.gameOv = false;
        PlayerController.vida = vida;
        PlayerPrefs.SetInt("pontuacao", pontuacao);
        Cenas.Abrir("jogo");
        return Cenas.jogador;
    }

    [Fact]
    public void CorrendoOTextoMostraAPontuacao()
    {
        var jogador = Jogo();
        PlayerController.pontuacao = 9;
        Engine.Step();
        Assert.Equal("9", jogador.txtPontos.text);
    }

    [Fact]
    public void PularEmpurraParaCimaEDesligaOsBotoesNoAr()
    {
        var jogador = Jogo();
        jogador.pular();
        Assert.Equal(0, jogador.PlayerRigidbody.velocity.x);
        // ForceJump 400 × deltaTime 0.02 gives a vertical velocity of 8; the buttons stay on until
        // a step runs.
        Assert.Equal(jogador.ForceJump * Time.deltaTime, jogador.PlayerRigidbody.velocity.y);
        Assert.True(jogador.somJump.isPlaying);
        Assert.True(jogador.btnJump.interactable);
        // At y 5 the check point is far above the floor's top edge at −1, so the next step sees
        // the player in the air.
        jogador.GroundCheck.position = new Vector3(0, 5);
        Engine.Step();
        Assert.False(jogador.btnJump.interactable);
        Assert.False(jogador.btnSlide.interactable);
        Assert.True(jogador.Anime.GetBool("jump"));
    }

    [Fact]
    public void AbaixarUmaVezAteOFimDoSlideTemp()
    {
        var jogador = Jogo();
        jogador.abaixar();
        // The second call during the slide is expected to change nothing: the offset and collider
        // position below match a single call.
        jogador.abaixar();
        Assert.Equal(1, jogador.jogador.offset.y);
        Assert.Equal(new Vector3(-0.3f, -0.2f), jogador.colisor.position);
        Assert.True(jogador.somSlide.isPlaying);
        Engine.Step();
        Assert.True(jogador.Anime.GetBool("slide"));
        // With the step above, these make 42 steps of 0.02 s, or 0.84 s, just past slideTemp 0.8.
        for (int i = 0; i < 41; i++) Engine.Step();
        Assert.Equal(0, jogador.jogador.offset.y);
        Assert.Equal(new Vector3(0, 0), jogador.colisor.position);
        Assert.False(jogador.Anime.GetBool("slide"));
    }

    [Fact]
    public void BaterSalvaOsPontosEPerdeUmaVidaOuOJogo()
    {
        PlayerPrefs.SetInt("recorde", 5);
        // Losing one of two lives goes to morreu and saves the score 3, leaving the higher record
        // 5 as it was.
        Jogo(vida: 2, pontuacao: 3).gameObject.SendMessage("OnTriggerEnter2D");
        Engine.Step();
        Assert.Equal("morreu", Engine.scene);
        Assert.Equal(1, PlayerController.vida);
        Assert.Equal(3, PlayerPrefs.GetInt("pontuacao"));
        Assert.Equal(5, PlayerPrefs.GetInt("recorde"));

        Cenas.Abrir("inicio");
        // On the last life, a score of 8 above the record 5 is expected to become the new record
        // and lead to gameOver.
        Jogo(vida: 1, pontuacao: 8).gameObject.SendMessage("OnTriggerEnter2D");
        Assert.False(GoogleMobileAdsPlugin.interstitialRequested);
        Engine.Step();
        Assert.Equal("gameOver", Engine.scene);
        Assert.Equal(8, PlayerPrefs.GetInt("recorde"));
    }

    [Fact]
    public void NovoJogoDepoisDoGameOverEContinuacaoDepoisDeMorrer()
    {
        Jogo(vida: 1, pontuacao: 6).gameObject.SendMessage("OnTriggerEnter2D");
        Engine.Step();
        Cenas.Abrir("jogo");
        // A new game after game over starts with three lives and zero points; continuing after the
        // death below keeps the 4 points and shows two hearts.
        Assert.Equal(3, PlayerController.vida);
        Assert.StartsWith("jogo pontos=0 coracoes=3 ", Cenas.Tela());

        PlayerController.pontuacao = 4;
        Cenas.jogador.gameObject.SendMessage("OnTriggerEnter2D");
        Engine.Step();
        Cenas.Abrir("jogo");
        Assert.StartsWith("jogo pontos=4 coracoes=2 ", Cenas.Tela());
    }

    [Fact]
    public void SpawnCriaUmObstaculoNaAlturaDoPrefab()
    {
        Jogo();
        int passos = 1;
        GameObject copia;
        while ((copia = Engine.objects.Find(o => o.name.EndsWith("(Clone)"))) == null)
        {
            Engine.Step();
            passos++;
        }
        // The first copy is expected near rateSpawn 2 / 0.02 = 100 steps, counting the step inside
        // Jogo, checked to one decimal place.
        Assert.Equal(Cenas.spawn.rateSpawn, passos * Time.deltaTime, 1);
        var prefab = copia.name == "baixo(Clone)" ? Cenas.spawn.baixo : Cenas.spawn.cima;
        Assert.Equal(Cenas.spawn.transform.position.x, copia.transform.position.x);
        Assert.Equal(prefab.transform.position.y, copia.transform.position.y);
    }

    [Fact]
    public void ObstaculoAndaParaAEsquerdaEPontuaUmaVezAoPassarDoLimite()
    {
        Jogo(pontuacao: 2);
        var copia = Object.Instantiate(Cenas.spawn.baixo);
        var move = copia.GetComponent<moveObstaculo>();
        // The copy starts 1.5 moves of 0.1 before limite −10, at −9.85. One step leaves it at
        // −9.95 with no point. The next passes −10.05, scores and destroys it, and the third step
        // shows it scores only once.
        copia.transform.position = new Vector3(move.limite + 1.5f * move.velocidade * Time.deltaTime, 0);
        Engine.Step();
        Assert.Equal(move.limite + 0.5f * move.velocidade * Time.deltaTime, copia.transform.position.x, 4);
        Assert.Equal(2, PlayerController.pontuacao);
        Engine.Step();
        Engine.Step();
        Assert.Equal(3, PlayerController.pontuacao);
        Assert.DoesNotContain(copia, Engine.objects);
    }

    [Fact]
    public void OChaoAceleraComAPontuacaoEOFundoNao()
    {
        Jogo();
        float Passo(int pontuacao)
        {
            PlayerController.pontuacao = pontuacao;
            var antes = Cenas.Offset(Cenas.chao);
            Engine.Step();
            return Cenas.Offset(Cenas.chao) - antes;
        }
        Assert.Equal(Cenas.chao.velocidade * Time.deltaTime, Passo(0), 4);
        // Both expected boosts fit 0.034 per point: 5 × 0.034 = 0.17 and 100 × 0.034 = 3.4.
        Assert.Equal((Cenas.chao.velocidade + 0.17f) * Time.deltaTime, Passo(5), 4);
        Assert.Equal((Cenas.chao.velocidade + 3.4f) * Time.deltaTime, Passo(100), 4);
        // After four steps, one from Jogo and three from Passo, the background has moved 4 × 0.1 ×
        // 0.02 = 0.008, whatever the score.
        Assert.Equal(4 * Cenas.fundo.velocidade * Time.deltaTime, Cenas.Offset(Cenas.fundo), 4);
    }

    [Fact]
    public void TelasDeMorteEDeGameOverMostramOQueFoiSalvo()
    {
        PlayerPrefs.SetInt("pontuacao", 4);
        PlayerPrefs.SetInt("recorde", 9);
        PlayerController.vida = 2;
        Cenas.Abrir("morreu");
        Assert.Equal("morreu pontos=4 coracoes=2", Cenas.Tela());
        PlayerController.vida = 1;
        Cenas.Abrir("morreu");
        Assert.Equal("morreu pontos=4 coracoes=1", Cenas.Tela());
        Cenas.Abrir("gameOver");
        Assert.Equal("gameOver pontos=4 recorde=9", Cenas.Tela());
    }

    [Fact]
    public void PropagandaSoNoInicioENoGameOver()
    {
        foreach (var cena in new[] { "jogo", "inicio", "gameOver" })
        {
            // The ad plug-in's fields are static, so they are reset before each scene.
            GoogleMobileAdsPlugin.bannerId = null;
            GoogleMobileAdsPlugin.bannerHidden = false;
            GoogleMobileAdsPlugin.interstitialRequested = false;
            Cenas.Abrir(cena);
            // Added in every scene, including jogo, where Montar adds none, so the checks below
            // also cover what the script does in the game scene.
            new GameObject("propaganda").AddComponent<propaganda>();
            Engine.Step();
            Assert.Equal(cena != "jogo", GoogleMobileAdsPlugin.interstitialRequested);
            Assert.Equal(cena == "jogo" ? null : "YOUR_BANNER_AD_UNIT_ID", GoogleMobileAdsPlugin.bannerId);
            Assert.Equal(cena != "jogo", GoogleMobileAdsPlugin.bannerHidden);
        }
    }
}
