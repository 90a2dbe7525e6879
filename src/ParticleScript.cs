/*
 * Emits one particle burst on spawn, turns off further emission, and destroys its object on the
 * 101st fixed tick.
 */
using UnityEngine;

public class ParticleScript : MonoBehaviour
{
    int life = 100;
    // Use this for initialization
    void Start()
    {
        particleEmitter.Emit();
        particleEmitter.minEmission = 0;
        particleEmitter.maxEmission = 0;
    }
    void FixedUpdate()
    {
        life--;
        if (life < 0)
        {
            Destroy(gameObject);
        }
    }
}
