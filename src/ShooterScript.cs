using UnityEngine;

/// <summary>
/// Fires one arrow while Space is held, then locks further shots until attackCD seconds have
/// passed.
/// </summary>
public class ShooterScript : MonoBehaviour
{
    public GameObject zonaDisparo;
    public GameObject bulletPrefab;

    private float attackCD = 1f;
    private bool attacking;
    private float attackTimer;

    public AudioSource audioSource;
    public AudioClip sonidoFlecha;

    // Start is called before the first frame update
    void Start()
    {
        attacking = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Space) && !attacking)
        {
            attacking = true; // Se activa la flag de que se esta atacando
            audioSource.clip = sonidoFlecha;
            audioSource.Play();
            // With attackCD 1 and 60 fps the lock lasts about 60 frames; the flag clears on the
            // first frame the timer is at or below zero.
            attackTimer = attackCD; // Se vuelve a poner el valor de attackCD
            GameObject _bullet = Instantiate(bulletPrefab, zonaDisparo.transform.position, zonaDisparo.transform.rotation);
            // The arrow copies direction and scale at spawn time, so later turns of the player do
            // not affect it.
            _bullet.GetComponent<Bullet>().mirandoDerecha = PlayerBeta.mirandoDerecha;
            _bullet.GetComponent<Bullet>().initialScale = transform.localScale;
        }

        if (attacking)
        {
            if (attackTimer > 0)
            {
                attackTimer -= Time.deltaTime;
            }
            else
            {
                attacking = false;
            }
        }

    }
}
