/*
 * Each frame raises the sprite's bottom clip by speed times frame time until it reaches 1, sliding
 * the object down ever slower as it fills.
 */
using UnityEngine;

public class DrinkEmpty : MonoBehaviour 
{
    public float speed = 0.5f;

    private tk2dClippedSprite sprite;
    private Transform thisTransform;
    private Vector3 pos;

    void Start()
    {
        thisTransform = GetComponent<Transform>();
        sprite = GetComponent<tk2dClippedSprite>();
        pos = thisTransform.position;
        StartCoroutine(Init());
        StartCoroutine(EmptyBeer());
    }

    private System.Collections.IEnumerator Init()
    {
        yield return null;
    }

    private System.Collections.IEnumerator EmptyBeer()
    {
        float per = 0.0f;

        while (per < 1.0f)
        {
            per += speed * Time.deltaTime;
            sprite.clipBottomLeft = new Vector2(0.0f, per);
            // The fall rate is 342 per second at per 0, 171 at per 0.5, and zero at 1.
            pos.y -= (342.0f - per * 342.0f) * Time.deltaTime;
            thisTransform.position = pos;
            yield return null;
        }
    }
}
