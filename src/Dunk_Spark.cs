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
			sprite.transform.localScale = new Vector3(sprite.scale.x * (1.0f + (Time.deltaTime * 2.0f)), sprite.scale.y * (1.0f + ( Time.deltaTime * 2.0f)), 0.0f);
		}
	}
}
