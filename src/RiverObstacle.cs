/*
 * Moves the object sideways at speed per second, destroys it once lifetime seconds pass, and bobs
 * it by swapping its height between two levels at a random interval.
 */
using UnityEngine;

[System.Serializable]
public class RiverObstacle : MonoBehaviour {
	public float speed;
	public float lifetime = 5;
	private float lifeStart;
	
	private float pos1;
	private float pos2;
	private float swapTime;
	private float swapFreq;
	
	public void Start () {
		lifeStart = Time.time;
		
		pos1 = transform.position.y;
		pos2 = transform.position.y + 0.075f;
		
		swapTime = Time.time;
		// Each obstacle draws its own interval, such as 0.2 seconds, so neighbours bob out of
		// step.
		swapFreq = Random.Range(0.15f, 0.3f);
	}

	public void Update () {
		transform.Translate(new Vector3 (speed * Time.deltaTime, 0, 0));
		
		if(Time.time - lifeStart >= lifetime) Destroy(this.gameObject);
		
		if(Time.time - swapTime > swapFreq){
			swapTime = Time.time;
			
			if(transform.position.y == pos1) {
				Vector3 position = transform.position;
				position.y = pos2;
				transform.position = position;
			} else {
				Vector3 position = transform.position;
				position.y = pos1;
				transform.position = position;
			}
		}
	}
}
