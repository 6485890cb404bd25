/*
 * Hides its object DestroyTime seconds after Start, first disabling this component as well.
 */
using UnityEngine;

public class Destroy : MonoBehaviour
{
    public float DestroyTime = 1f;
    private Destroy script;
    void Start()
    {
        script = GetComponent<Destroy>();
        Invoke("DestroyObject", DestroyTime);
    }
    void DestroyObject()
    {
        script.enabled = false;
        gameObject.SetActive(false);
    }
}
