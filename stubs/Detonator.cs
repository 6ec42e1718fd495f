// Stand-in for the explosion-effect package the scripts name (Detonator). Nothing is drawn: it
// explodes when it starts and on each Explode(), logs each explosion with its size, and removes its
// object destroyTime seconds after its last explosion when destroyTime is above 0.
using UnityEngine;

public class Detonator : MonoBehaviour
{
    public float size = 10;
    public Color color = Color.white;
    public float duration = 3;
    public float destroyTime;
    float sinceExplosion;

    void Start()
    {
        Explode();
    }

    public void Explode()
    {
        sinceExplosion = 0;
        Debug.Log("Detonator " + name + " explodes, size " + size);
    }

    void Update()
    {
        sinceExplosion += Time.deltaTime;
        if (destroyTime > 0 && sinceExplosion > destroyTime) Destroy(gameObject);
    }
}
