/*
 * Drives the object along local negative Z at 5 units per second and destroys it after 10 seconds.
 */
using UnityEngine;

public class CarMove : MonoBehaviour
{
    UnityEngine.AudioSource audio;
    void Start()
    {
        Destroy(gameObject, 10);
    }

    void Update()
    {
        
        transform.Translate(0, 0, -5 * Time.deltaTime);
    }
}
