/*
 * Scrolls this renderer's texture horizontally at a constant velocidade per second, without
 * moveOffset's score-based speed-up.
 */
using UnityEngine;

public class moveOffset1 : MonoBehaviour {

    private Material materialAtual;
    public float velocidade;
    private float offset;

	// Use this for initialization
	void Start () {
        materialAtual = GetComponent<Renderer>().material;
    }
	
	void FixedUpdate () {

        offset += velocidade * Time.deltaTime;
        materialAtual.SetTextureOffset("_MainTex", new Vector2(offset, 0));


    }
}
