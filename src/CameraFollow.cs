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
        transform.position = new Vector3(followedTransform.position.x, transform.position.y, transform.position.z);
        transform.position = new Vector3(transform.position.x, followedTransform.position.y, transform.position.z);
      }
  }
}
