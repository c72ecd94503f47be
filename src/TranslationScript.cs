/*
 * Swings an object back and forth along a tilted straight line centred on its starting local
 * position, reversing at a set distance each way, and can hide its renderer on most legs.
 */
using UnityEngine;

public class TranslationScript : MonoBehaviour
{
	public float speed = 3.0f;
	public float distance = 1.0f;
	public int direction = -1;
	public bool translate = false;
	public float angle = 0;
    public bool randomDirection = true;

    private float radius = 0;
    private Vector2 initialPoint;
    private Transform myTransform;
    public bool startFromBeginning;
    private int counter = 0;

	void Start ()
	{
        myTransform = transform;
        if (randomDirection && Random.value < 0.5f) {
            direction = -direction;
        }
        initialPoint = transform.localPosition;
        // Converted to radians and negated, so a positive angle tilts the line clockwise.
        angle = -1* Mathf.Deg2Rad * angle;
	}
	
	Vector2 TranslatePoint (Vector2 point)
	{
        Vector2 newPos;
        newPos.x = radius * Mathf.Cos(angle);
        newPos.y = radius * Mathf.Sin(angle);
        return newPos;
	}

	void FixedUpdate ()
	{
        if (translate)
        {
            // At speed 3 the radius changes by 0.01 each fixed step, so with distance 1 a turn
            // comes after about 100 steps from the centre.
            radius += direction * speed / 300.0f;

            if (Mathf.Abs(radius) >= distance)
            {

                ++counter;
                if (startFromBeginning)
                {
                    // A shown renderer hides at the next reversal and reappears only on reversals
                    // 6, 12, 18 and so on, showing for one leg in six.
                    if (!gameObject.GetComponent<Renderer>().enabled && counter % 6 == 0)
                    {
                        gameObject.GetComponent<Renderer>().enabled = true;
                    }
                    else
                    {
                        gameObject.GetComponent<Renderer>().enabled = false;
                    }
                }
                
                    direction = -direction;
            }
            Vector2 toPoint = initialPoint + TranslatePoint(myTransform.localPosition);
            myTransform.localPosition = new Vector3(toPoint.x, toPoint.y, myTransform.localPosition.z);
        }
	}
	
}
