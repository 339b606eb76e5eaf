/*
 * At start, logs each list value 1, 2 and 3 with a running index; Update does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class ListTest : MonoBehaviour {
	// Use this for initialization
	void Start () {
		List<int> list = new List<int>();
		list.Add (1);
		list.Add (2);
		list.Add (3);

		int i = 0;
		foreach(int t in list){
			FunSDK.VPLog("List index " + i+" int val "+t);
			i++;
		}
	}

	void Update(){
		
	}
}
