using System;
using UnityEngine;

/// <summary>
/// Moves the camera so that it tracks the followed object's position each frame while following
/// is set.
/// </summary>
[Serializable]
public class CameraFollow : MonoBehaviour
{
  public GameObject followedObject;
  public bool following = true;
  Transform followedTransform;
  public virtual void Start()
  {
    // followedObject must be set before Start, or this throws.
    followedTransform = followedObject.transform;
  }

  public virtual void Update()
  {
      if (following)
      {
        float x;
        Vector3 position;
        float z;
        Vector3 position1;
        transform.position = position = new Vector3(x = followedTransform.position.x, transform.position.y, transform.position.z);
        transform.position = position1 = new Vector3(position.x, z = followedTransform.position.y, position.z);
      }
  }
}
