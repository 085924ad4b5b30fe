using UnityEngine;

/// <summary>
/// Moves the player along x on the arrow keys and turns the current character the way it faces.
/// </summary>
public class PlayerBeta : MonoBehaviour
{
    public static bool mirandoDerecha;
    public float speed = 5f;

    private void Awake()
    {
        mirandoDerecha = true;
    }

    void Update()
    {
        bool izquierda = Input.GetKey(KeyCode.LeftArrow), derecha = Input.GetKey(KeyCode.RightArrow);
        if (izquierda != derecha) {
            mirandoDerecha = derecha;
            transform.position += new Vector3((derecha ? speed : -speed) * Time.deltaTime, 0, 0);
            NotifyChange();
        }
    }

    public void NotifyChange()
    {
        Transform t = GetComponent<Switcher>().Player.transform;
        if ((t.localScale.x > 0) != mirandoDerecha) {
            t.localScale = new Vector3(-t.localScale.x, t.localScale.y, t.localScale.z);
        }
    }
}
