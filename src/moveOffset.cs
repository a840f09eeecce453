/*
 * Scrolls this renderer's texture sideways, faster as the shared score grows. Each fixed step adds
 * velocidade plus a score-based bonus, times the step length, to a running offset and writes it to
 * the material's main texture. The bonus rises by 0.17 every 5 points, so it equals 0.17 times
 * pontuacao/5 (integer division), capped at 20 steps from 100 points on.
 */
using UnityEngine;

public class moveOffset : MonoBehaviour {

    /// <summary>
    /// Taken from Renderer.material, which gives this object its own material instance, so
    /// scrolling here does not move other objects that share the asset.
    /// </summary>
    private Material materialAtual;
    public float velocidade;
    /// <summary>
    /// Running total in texture units. Each step only adds to it, so a higher bonus changes the
    /// scroll rate, not the current position.
    /// </summary>
    private float offset;

	// Use this for initialization
	void Start () {
        // Start must run before FixedUpdate uses the material; Unity calls it first on enabled
        // objects.
        materialAtual = GetComponent<Renderer>().material;

    }

    void FixedUpdate() {

        // Scores below 5, including any negative value, scroll at the base velocidade.
        if (PlayerController.pontuacao < 5)
            {
                offset += velocidade * Time.deltaTime;
                // Only the x offset moves and y stays 0, so the texture scrolls horizontally.
                materialAtual.SetTextureOffset("_MainTex", new Vector2(offset, 0));
            }
            else if (PlayerController.pontuacao >= 5 && PlayerController.pontuacao < 10)
            {
                // Band 5–9 adds 0.17. With velocidade 0.5 and a 0.02 s step: (0.5 + 0.17) × 0.02 =
                // 0.0134 per step.
                offset += (velocidade + 0.17f) * Time.deltaTime;
                materialAtual.SetTextureOffset("_MainTex", new Vector2(offset, 0));
            }
            else if (PlayerController.pontuacao >= 10 && PlayerController.pontuacao < 15)
            {
                offset += (velocidade + 0.34f) * Time.deltaTime;
                materialAtual.SetTextureOffset("_MainTex", new Vector2(offset, 0));
            }
            else if (PlayerController.pontuacao >= 15 && PlayerController.pontuacao < 20)
            {
                offset += (velocidade + 0.51f) * Time.deltaTime;
                materialAtual.SetTextureOffset("_MainTex", new Vector2(offset, 0));
            }
            else if (PlayerController.pontuacao >= 20 && PlayerController.pontuacao < 25)
            {
                // The bands follow 0.17 × band index; 20–24 is band 4, so 4 × 0.17 = 0.68.
                offset += (velocidade + 0.68f) * Time.deltaTime;
                materialAtual.SetTextureOffset("_MainTex", new Vector2(offset, 0));
            }
            else if (PlayerController.pontuacao >= 25 && PlayerController.pontuacao < 30)
            {
                offset += (velocidade + 0.85f) * Time.deltaTime;
                materialAtual.SetTextureOffset("_MainTex", new Vector2(offset, 0));
            }
            else if (PlayerController.pontuacao >= 30 && PlayerController.pontuacao < 35)
            {
                // 30–34 is band 6, giving 1.02.
                offset += (velocidade + 1.02f) * Time.deltaTime;
                materialAtual.SetTextureOffset("_MainTex", new Vector2(offset, 0));
            }
            else if (PlayerController.pontuacao >= 35 && PlayerController.pontuacao < 40)
            {
                // A score of 37 lands here: band 7 gives a bonus of 1.19, and with velocidade 0.5
                // and a 0.02 s step the offset grows by 1.69 × 0.02 = 0.0338.
                offset += (velocidade + 1.19f) * Time.deltaTime;
                materialAtual.SetTextureOffset("_MainTex", new Vector2(offset, 0));
            }
            else if (PlayerController.pontuacao >= 40 && PlayerController.pontuacao < 45)
            {
                offset += (velocidade + 1.36f) * Time.deltaTime;
                materialAtual.SetTextureOffset("_MainTex", new Vector2(offset, 0));
            }
            else if (PlayerController.pontuacao >= 45 && PlayerController.pontuacao < 50)
            {
                offset += (velocidade + 1.53f) * Time.deltaTime;
                materialAtual.SetTextureOffset("_MainTex", new Vector2(offset, 0));
            }
            else if (PlayerController.pontuacao >= 50 && PlayerController.pontuacao < 55)
            {
                // From 50 points the bonus alone is 1.70, ten steps of 0.17.
                offset += (velocidade + 1.70f) * Time.deltaTime;
                materialAtual.SetTextureOffset("_MainTex", new Vector2(offset, 0));
            }
            else if (PlayerController.pontuacao >= 55 && PlayerController.pontuacao < 60)
            {
                offset += (velocidade + 1.87f) * Time.deltaTime;
                materialAtual.SetTextureOffset("_MainTex", new Vector2(offset, 0));
            }
            else if (PlayerController.pontuacao >= 60 && PlayerController.pontuacao < 65)
            {
                offset += (velocidade + 2.04f) * Time.deltaTime;
                materialAtual.SetTextureOffset("_MainTex", new Vector2(offset, 0));
            }
            else if (PlayerController.pontuacao >= 65 && PlayerController.pontuacao < 70)
            {
                offset += (velocidade + 2.21f) * Time.deltaTime;
                materialAtual.SetTextureOffset("_MainTex", new Vector2(offset, 0));
            }
            else if (PlayerController.pontuacao >= 70 && PlayerController.pontuacao < 75)
            {
                offset += (velocidade + 2.38f) * Time.deltaTime;
                materialAtual.SetTextureOffset("_MainTex", new Vector2(offset, 0));
            }
            else if (PlayerController.pontuacao >= 75 && PlayerController.pontuacao < 80)
            {
                offset += (velocidade + 2.55f) * Time.deltaTime;
                materialAtual.SetTextureOffset("_MainTex", new Vector2(offset, 0));
            }
            else if (PlayerController.pontuacao >= 80 && PlayerController.pontuacao < 85)
            {
                offset += (velocidade + 2.72f) * Time.deltaTime;
                materialAtual.SetTextureOffset("_MainTex", new Vector2(offset, 0));
            }
            else if (PlayerController.pontuacao >= 85 && PlayerController.pontuacao < 90)
            {
                offset += (velocidade + 2.89f) * Time.deltaTime;
                materialAtual.SetTextureOffset("_MainTex", new Vector2(offset, 0));
            }
            else if (PlayerController.pontuacao >= 90 && PlayerController.pontuacao < 95)
            {
                offset += (velocidade + 3.06f) * Time.deltaTime;
                materialAtual.SetTextureOffset("_MainTex", new Vector2(offset, 0));
            }
            else if (PlayerController.pontuacao >= 95 && PlayerController.pontuacao < 100)
            {
                // The last bounded band, 95–99, is band 19: 19 × 0.17 = 3.23.
                offset += (velocidade + 3.23f) * Time.deltaTime;
                materialAtual.SetTextureOffset("_MainTex", new Vector2(offset, 0));
            }
            else if (PlayerController.pontuacao >= 100)
            {
                // From 100 upward the bonus stays at 3.40, so the scroll rate stops rising however
                // large the score gets.
                offset += (velocidade + 3.40f) * Time.deltaTime;
                materialAtual.SetTextureOffset("_MainTex", new Vector2(offset, 0));
            }
        

    }
}
