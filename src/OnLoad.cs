using UnityEngine;

[System.Serializable]
public class OnLoad : MonoBehaviour {
	private GLOBAL GLOBAL;
	// Use this for initialization
	public virtual void Start () {
		this.GLOBAL = (GLOBAL)GameObject.Find("GLOBAL").GetComponent("GLOBAL");
		// Loading a scene with this object counts as one quest step.
		this.GLOBAL.AdvanceQuest();
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
