/*
 * Shows the death screen: as many heart objects as the lives left in PlayerController.vida, and
 * the score PlayerPrefs held under "pontuacao" when the player was hit.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeathScreen : MonoBehaviour {
    public Text txtPontos;
    public Button btnJogarNovamente;
    public GameObject coracao1;
    public GameObject coracao2;
    public GameObject coracao3;
    public static bool vidaExtra;


    // Use this for initialization
    void Start () {
        // vida is read after the collision's decrement; values outside 1 to 3 leave all hearts as
        // placed in the scene.
        if (PlayerController.vida == 3)
        {
            coracao1.SetActive(true);
            coracao2.SetActive(true);
            coracao3.SetActive(true);
        }
        else if (PlayerController.vida == 2)
        {
            coracao1.SetActive(true);
            coracao2.SetActive(true);
            coracao3.SetActive(false);
        }
        else if (PlayerController.vida == 1)
        {
            coracao1.SetActive(true);
            coracao2.SetActive(false);
            coracao3.SetActive(false);
        }
        txtPontos.text = PlayerPrefs.GetInt("pontuacao").ToString();
    }
	

	// Update is called once per frame
	void Update () {
		
	}
}
