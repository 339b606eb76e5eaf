/*
 * A sprite that, while moving is true, multiplies its x and y scale by 1 plus twice the frame time
 * each frame, roughly doubling every 0.35 seconds.
 */
using UnityEngine;

public class Dunk_Spark : MonoBehaviour 
{
	public bool moving = false;
	public tk2dSprite sprite;
	
	void Start()
	{
		
	}

	void Update()
	{
		if (moving)
		{
			sprite.transform.localScale = new Vector3(sprite.transform.localScale.x * (1.0f + (Time.deltaTime * 2.0f)), sprite.transform.localScale.y * (1.0f + ( Time.deltaTime * 2.0f)), sprite.transform.localScale.z);
		}
	}
}
