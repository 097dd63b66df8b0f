/*
 * Empty component whose Start and Update do nothing when attached.
 */
using UnityEngine;

public class test : MonoBehaviour {
	void Start () {
	}
	
	void Update () {
	
	}
}
