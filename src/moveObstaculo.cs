/*
 * Moves an obstacle left by velocidade × deltaTime each fixed step; once past limite, it adds one
 * point and destroys itself.
 */
using UnityEngine;

public class moveObstaculo : MonoBehaviour {

    public float velocidade;
    public float limite;

	void FixedUpdate () {

        transform.position = new Vector3(transform.position.x - velocidade * Time.deltaTime, transform.position.y, transform.position.z);
        if (transform.position.x < limite)
        {
            PlayerController.pontuacao++;
            Destroy(gameObject);
        }

    }
}
