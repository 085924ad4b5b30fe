using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Lives are static, so every VidasScript shares one count; Start resets it to 3 on scene load.
/// </summary>
public class VidasScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        cantidadVidas = 3;
        moriste = false;
    }

    public static int cantidadVidas = 3;
    private void OnCollisionEnter2D(Collision2D other) {
        if(other.gameObject.tag == "Enemy" && !bleeding) {
            audioSource.clip = sonidoDolor;
            audioSource.Play();
            cantidadVidas--;
            bleeding = true; // Se activa la flag bleeding
            bleedTimer = bleedCD; // Se vuelve a poner el valor de bleedCD
            Debug.Log("Te quedan " + cantidadVidas);
            // Only exactly zero sets moriste; while invulnerable, hits are ignored, so the count
            // cannot skip past zero.
            if (cantidadVidas == 0) {
                moriste = true;
            }
        }
    }

    public static bool moriste;

    private void OnTriggerEnter2D(Collider2D other) {
        // Bullets use triggers rather than collisions, so they need their own handler with the
        // same rules.
        if(other.gameObject.tag == "Bullet" && !bleeding) {
            audioSource.clip = sonidoDolor;
            audioSource.Play();
            cantidadVidas--;
            bleeding = true; // Se activa la flag bleeding
            bleedTimer = bleedCD; // Se vuelve a poner el valor de bleedCD
            Debug.Log("Te quedan " + cantidadVidas);
            if (cantidadVidas == 0) {
                moriste = true;
            }
        }
    }

    private bool bleeding;
    private float bleedCD = 1f;
    private float bleedTimer;

    public AudioSource audioSource;
    public AudioClip sonidoDolor;

    private void FixedUpdate() {
        if(bleeding) {
            if(bleedTimer > 0) {
                // Time.deltaTime inside FixedUpdate gives the fixed step, so the one second of
                // invulnerability matches real time.
                bleedTimer -= Time.deltaTime;
            }
            else {
                bleeding = false;
            }
        }
    }
}
