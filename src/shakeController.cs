/*
 * Jitters the object around its start position each frame while StartControl.start is true, with
 * random offsets bounded by shakeX and SkakeY.
 */
using System;
using UnityEngine;

public class shakeController : MonoBehaviour
{
    public float shakeX;
    public float SkakeY;
    Vector2 startPosition;
    void Start()
    {
        // Fixed anchor, so the shake never drifts.
        startPosition = transform.position;
    }

    void Update()
    {
        if (StartControl.start)
        {
            float shakex = startPosition.x + UnityEngine.Random.Range(-shakeX, shakeX);
            float shakey = startPosition.y + UnityEngine.Random.Range(-SkakeY, SkakeY);

            if (this.name == "Main Camera")
            {
                // Keeps z at -10; a Vector2 would set it to 0.
                transform.position = new Vector3(shakex, shakey, -10);
            }
            else
            {
                transform.position = new Vector2(shakex, shakey);
            }
        }


    }
}
