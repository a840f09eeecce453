using UnityEngine;
using UnityEngine.UI;

public class GameOver : MonoBehaviour {
    public Text txtPontos;
    public Text txtRecorde;
	// Use this for initialization
	void Start () {
        // PlayerController writes both keys on collision. Missing keys read as 0.
        txtPontos.text = PlayerPrefs.GetInt("pontuacao").ToString();
        txtRecorde.text = PlayerPrefs.GetInt("recorde").ToString();
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
