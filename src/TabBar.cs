using UnityEngine;

public class TabBar : MonoBehaviour 
{
	void Start()
	{

	}
}
