/*
 * Moves a market-goer sprite left at a set speed, bobs it between two heights and destroys it
 * after its lifetime; while the player has no control it stops and its lifetime grows so the pause
 * doesn't count.
 */
using System;
using UnityEngine;

[Serializable]
public class AwarenessObstacle : MonoBehaviour
{
  public float speed;
  public float oldSpeed;
  public int type;
  public float lifetime = 5;
  float lifeStart;
  tk2dSprite sprite;
  object playerScript;
  float pos1;
  float pos2;
  float swapTime;
  float swapFreq;
  public virtual void Start()
  {
    type = 0;
    lifeStart = Time.time;
    sprite = (tk2dSprite)GetComponent(typeof(tk2dSprite));
    // Rerolls from 0 to 18 until the id is none of the four campaigner ids, so obstacles show a
    // bystander sprite.
    while (type == 0 || type == 9 || type == 13 || type == 15)
      type = UnityEngine.Random.Range(0, 19);
    sprite.spriteId = type;
    oldSpeed = speed;

    // The bob swaps between the spawn height and 0.075 units above it, at a random interval of
    // 0.15 to 0.3 seconds per obstacle.
    pos1 = transform.position.y;
    pos2 = transform.position.y + 0.075f;

    swapTime = Time.time;
    swapFreq = UnityEngine.Random.Range(0.15f, 0.3f);
  }

  public virtual void Update()
  {
    transform.Translate(new Vector3(-speed * Time.deltaTime, 0, 0));

    if (lifetime <= Time.time - lifeStart)
      UnityEngine.Object.Destroy(gameObject);

    if (!(GameObject.Find("Player").GetComponent("AwarenessPlayer") as AwarenessPlayer).canControl)
    {
      speed = 0;
      lifetime += Time.deltaTime;
    }
    else
    {
      speed = oldSpeed;
    }

    if ((Time.time - swapTime) > swapFreq)
    {
      swapTime = Time.time;
      if (transform.position.y == pos1)
      {
        transform.position = new Vector3(transform.position.x, pos2, transform.position.z);
      }
      else
      {
        transform.position = new Vector3(transform.position.x, pos1, transform.position.z);
      }
    }
  }
}
