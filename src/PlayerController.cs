/*
 * Runs the player: Start restores or resets the run, and each fixed step checks the ground, times
 * out slides and syncs the buttons and animator. Score, lives and gameOv are static, so they
 * survive scene loads between the play, "morreu" and "gameOver" scenes, where DeathScreen and
 * GameOver read them.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour {

    public Text txtPontos;
    public static int pontuacao;
    /// <summary>
    /// Starts true so the first Start begins a fresh run; gameOver() sets it again.
    /// </summary>
    public static bool gameOv = true;
    public static int vida;
    public GameObject coracao1;
    public GameObject coracao2;
    public GameObject coracao3;
    public BoxCollider2D jogador;
    public AudioSource somJump;
    public AudioSource somSlide;
    public Button btnJump;
    public Button btnSlide;
    public Animator Anime;
    public Rigidbody2D PlayerRigidbody;
    public int ForceJump;
    public Transform GroundCheck;
    public bool grounded;
    public LayerMask whatIsGround;
    public bool slide;
    public float slideTemp;
    public float timeTemp;
    public Transform colisor;

    // Use this for initialization
    void Start () {
        // After a non-final death the score is taken back from PlayerPrefs, which OnTriggerEnter2D
        // saved before leaving.
        if (!gameOv)
        {
            pontuacao = PlayerPrefs.GetInt("pontuacao");
        }else
        {
            vida = 3;
            pontuacao = 0;
            gameOv = false;
        }
            
        if (vida == 3)
        {
            coracao1.SetActive(true);
            coracao2.SetActive(true);
            coracao3.SetActive(true);
        }else if (vida == 2)
        {
            coracao1.SetActive(true);
            coracao2.SetActive(true);
            coracao3.SetActive(false);
        }else if (vida == 1)
        {
            coracao1.SetActive(true);
            coracao2.SetActive(false);
            coracao3.SetActive(false);
        }

    }

	void FixedUpdate () {
        Debug.Log(vida);
        
       txtPontos.text = pontuacao.ToString();
        // Grounded when any collider on whatIsGround lies within 0.2 units of GroundCheck.
        grounded = Physics2D.OverlapCircle(GroundCheck.position, 0.2f, whatIsGround);
        
        if (slide)
        {
            timeTemp += Time.deltaTime;
            // Ends the slide after slideTemp seconds by undoing abaixar's shifts exactly; the two
            // must mirror each other or the collider drifts with every slide.
            if (timeTemp >= slideTemp)
            {
                colisor.position = new Vector3 (colisor.position.x + 0.3f, colisor.position.y + 0.2f, colisor.position.z);
                jogador.offset = new Vector2(jogador.offset.x, jogador.offset.y - 1);
                slide = false;
            }
        }

        // Both buttons are disabled in the air, so neither a jump nor a slide can start mid-jump
        // through the UI.
        if (!grounded)
        {
            btnJump.interactable = false;
            btnSlide.interactable = false;
        }else
        {
            btnJump.interactable = true;
            btnSlide.interactable = true;
        }
        Anime.SetBool("jump", !grounded);
        Anime.SetBool("slide", slide);

    }

    public void pular()
    {
        PlayerRigidbody.AddForce(new Vector2(0, ForceJump));
        somJump.Play();
    }

    public void abaixar()
    {
        // The guard keeps a second press from shifting the collider twice.
        if (!slide)
        {
            jogador.offset = new Vector2(jogador.offset.x, jogador.offset.y + 1);
            colisor.position = new Vector3(colisor.position.x - 0.3f, colisor.position.y - 0.2f, colisor.position.z);
            somSlide.Play();
            timeTemp = 0;
            slide = true;
            
        }
    }

    /// <summary>
    /// Fires on any trigger entry. Lives are checked before the decrement: vida 3 or 2 loads
    /// "morreu" and leaves 2 or 1, and vida 1 loads "gameOver" and leaves 0.
    /// </summary>
    void OnTriggerEnter2D()
    {
        PlayerPrefs.SetInt("pontuacao", pontuacao);
        if (pontuacao > PlayerPrefs.GetInt("recorde")) {
            PlayerPrefs.SetInt("recorde", pontuacao);
        }
        if (vida >= 2)
        {
            morrer();
        }
        else {
            gameOver();
        }
        vida = vida - 1;

    }

    public void morrer()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("morreu");
    }

    public void gameOver()
    {
        gameOv = true;
        GoogleMobileAdsPlugin.ShowInterstitial();
        UnityEngine.SceneManagement.SceneManager.LoadScene("gameOver");
    }
}
