using System;
using UnityEngine;

public class shakeController : MonoBehaviour
{
    public float shakeX;
    public float SkakeY;
    Vector2 tranformss;
    void Start()
    {
        tranformss = transform.position;
    }

    void Update()
    {
        if (StartControl.start)
        {
            // Each frame offsets from the start position, not the last one, so the jitter never
            // drifts.
            float shakex = tranformss.x + UnityEngine.Random.Range(-shakeX, shakeX);
            float shakey = tranformss.y + UnityEngine.Random.Range(-SkakeY, SkakeY);

            if (this.name == "Main Camera")
            {
                transform.position = new Vector3(shakex, shakey, -10);
            }
            else
            {
                // Assigning a Vector2 to position sets z to zero, so non-camera objects are moved
                // onto the z=0 plane.
                transform.position = new Vector2(shakex, shakey);
            }
        }


    }
}
