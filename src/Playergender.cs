/*
 * A component whose Start and Update both do nothing.
 */
using UnityEngine;

[System.Serializable]
public class Playergender : MonoBehaviour {
	public void Start(){
	}
	
	public void Update () {
	}
}
