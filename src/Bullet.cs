using UnityEngine;

/// <summary>
/// An arrow: keeps the scale it was fired with and flies along x the way the archer faced.
/// </summary>
public class Bullet : MonoBehaviour
{
    public bool mirandoDerecha;
    public Vector3 initialScale;
    public float speed = 10f;

    void Start()
    {
        transform.localScale = initialScale;
    }

    void Update()
    {
        transform.position += new Vector3((mirandoDerecha ? speed : -speed) * Time.deltaTime, 0, 0);
    }
}
