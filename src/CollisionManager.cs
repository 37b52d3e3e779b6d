using UnityEngine;
using System.Collections.Generic;

public class CollisionManager : MonoBehaviour {
	public Dictionary<string, GameObject> collisionDict = new Dictionary<string, GameObject>();

	// Use this for initialization
	public void Start () {
		// The result stays empty if the scene has no objects on layer 8.
		GameObject[] objects = null;
		Vector3 sizeOfSprite;
		Vector3 centerOfSprite;

		//get all objects with layer 8 (should be all terrain colliders)
		objects = FindGameObjectsWithLayer(8);
		// No objects on layer 8 gives null, and nothing is mapped.
		if(objects == null){
			return;
		}
		
		//for each object collider
		foreach(GameObject go in objects){
			//get the size of the bounding box
			sizeOfSprite = go.GetComponent<Collider>().bounds.size;
			//gets the culculated center of the rectangle
			centerOfSprite = go.GetComponent<Collider>().bounds.center;

			//loop for width of the object, starting at the left bound of the collider to the right bound
				int xInc;
				int yInc;
				// Each loop runs for the ceiling of the size, so a width of 2.5 covers three
				// cells.
				for(xInc = 0; xInc < sizeOfSprite.x; xInc++){
					//loop for height of the object, starting at the bottom bound of the collider to the top bound
					for(yInc = 0; yInc < sizeOfSprite.y; yInc++){
						//for each sspace in the object, place it into the collisionDict, where
						//the x,y int location is the key, and the object at that x,y int location is the gameObject
						//start at the center and work outwards, subtracting .5 to highlight the block with 4 corners we will place the object in
						//the much collection
						//first, we are not going to track any DICT with characters, because the only time we track a character is in the
						//NPC case, in which we want to store the exact collider
						if(go.tag != "NPC" ){
							// Keys are whole grid cells counted from the collider's left and
							// bottom edges. For example, a center x of 2 with a width of 3 gives 2
							// - 1.5 + 0.5 = 1, so cells 1, 2 and 3. Overlapping colliders
							// overwrite each other's cells, and the last one processed wins.
							collisionDict[Mathf.RoundToInt(((centerOfSprite.x - (sizeOfSprite.x * .5f)) + .5f) + xInc).ToString() + ", " + Mathf.RoundToInt(((centerOfSprite.y - (sizeOfSprite.y * .5f)) + .5f) + yInc).ToString()] = go;
						}
						else{
							// NPCs are stored once under their exact float center. The loop
							// rewrites the same key each time.
							collisionDict[centerOfSprite.x.ToString() + ", " + centerOfSprite.y.ToString()] = go;
						}
					}
				}
		}
	
	}

	// Update is called once per frame
	public void Update () {

	}


	public GameObject[] FindGameObjectsWithLayer (int layer) {
	    // This scans every GameObject in the scene, so its cost grows with the scene's size.
	    var goArray = (GameObject[])FindObjectsOfType(typeof(GameObject));
	    var goList = new List<GameObject>();
	    for (var i = 0; i < goArray.Length; i++) {
	        if (goArray[i].layer == layer) {
	            goList.Add(goArray[i]);
	        }
	    }
	    // An empty result returns null rather than an empty array, which Start relies on.
	    if (goList.Count == 0) {
	        return null;
	    }
	    return goList.ToArray();
	}
}
