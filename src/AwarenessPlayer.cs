/*
 * Moves the campaigner up and down within fixed bounds and scores each bystander it touches.
 * OnTriggerEnter compares the player's current sprite with the bystander's: a match raises that
 * group's reputation and may win it, a mismatch lowers the bystander's group and may show its lose
 * message, and the bystander is destroyed either way. Win and lose texts go through
 * AwarenessGUI.DisplayMessage, which takes control away until space is pressed; the GUI reads the
 * win flags and reputations.
 */
using System;
using UnityEngine;

[Serializable]
public class AwarenessPlayer : MonoBehaviour
{
  public AudioClip grunt;
  public float speed;
  /// <summary>
  /// Cached sprite id used in scoring; refreshed only while canControl is true.
  /// </summary>
  int playerSprite;
  public bool canControl = true;
  public GameObject guiObject;
  AwarenessGUI guiScript;
  public bool farmerWin = false;
  public bool fisherWin = false;
  public bool studentWin = false;
  public bool artisanWin = false;
  public bool farmerLose = false;
  public bool fisherLose = false;
  public bool studentLose = false;
  public bool artisanLose = false;
  public float farmerRep = 5;
  public float fisherRep = 5;
  public float studentRep = 5;
  public float artisanRep = 5;
  public int scoreToWin = 8;
  public virtual void Start()
  {
    playerSprite = ((tk2dSprite)transform.GetComponent(typeof(tk2dSprite))).spriteId;
    guiScript = (AwarenessGUI)guiObject.GetComponent("AwarenessGUI");
  }

  public virtual void Update()
  {
    if (canControl)
    {
      if (Input.GetButton("Up"))
      {
        // Movement stops at y 7.5 going up and -7.75 going down; the check comes before the step,
        // so one frame may pass the bound by a step.
        if (transform.position.y < 7.5f)
            transform.Translate(new Vector3(0, speed * Time.deltaTime, 0));
      }
      if (Input.GetButton("Down"))
      {
        if (transform.position.y > -7.75f)
            transform.Translate(new Vector3(0, -speed * Time.deltaTime, 0));
      }
      playerSprite = ((tk2dSprite)transform.GetComponent(typeof(tk2dSprite))).spriteId;
    }
  }

  /// <summary>
  /// Maps a campaigner id to its bystander ids: 0 to 0–4, 9 to 5–9, 13 to 10–14, 15 to 15 and up;
  /// for example player 13 and other 12 match, and any other player id matches nothing.
  /// </summary>
  public virtual bool sameSprite(int player, int other)
  {
    return (player == 0 && other < 5) || (player == 9 && (other >= 5 && other < 10)) || (player == 13 && (other >= 10 && other < 15)) || (player == 15 && (other >= 15));
  }

  public virtual void OnTriggerEnter(Collider other)
  {
    int otherSprite = ((tk2dSprite)other.GetComponent(typeof(tk2dSprite))).spriteId;
    if (sameSprite(playerSprite, otherSprite))
    {
      if (playerSprite == 9)
      {
          // Reputation is capped at scoreToWin and the win fires once, when it first equals it;
          // from the starting 5 and default 8 that takes three matches.
          if (farmerRep < scoreToWin)
              farmerRep = farmerRep + 1;

          if (!farmerWin && farmerRep == scoreToWin)
          {
            farmerWin = true;
            // The all-win check follows setting this flag, so the last group won shows allWin
            // instead of its own message.
            if (farmerWin && studentWin && fisherWin && artisanWin)
            {
              guiScript.DisplayMessage("allWin");
            }
            else
            {
              guiScript.DisplayMessage("farmerWin");
            }
          }
      }
      else if (playerSprite == 15)
      {
          if (studentRep < scoreToWin)
              studentRep = studentRep + 1;

          if (!studentWin && studentRep == scoreToWin)
          {
            studentWin = true;
            if (farmerWin && studentWin && fisherWin && artisanWin)
            {
              guiScript.DisplayMessage("allWin");
            }
            else
            {
              guiScript.DisplayMessage("studentWin");
            }
          }
      }
      else if (playerSprite == 13)
      {
          if (fisherRep < scoreToWin)
              fisherRep = fisherRep + 1;

          if (!fisherWin && fisherRep == scoreToWin)
          {
            fisherWin = true;
            if (farmerWin && studentWin && fisherWin && artisanWin)
            {
              guiScript.DisplayMessage("allWin");
            }
            else
            {
              guiScript.DisplayMessage("fisherWin");
            }
          }
      }
      else if (playerSprite == 0)
      {
          if (artisanRep < scoreToWin)
              artisanRep = artisanRep + 1;

          if (!artisanWin && artisanRep == scoreToWin)
          {
            artisanWin = true;
            if (farmerWin && studentWin && fisherWin && artisanWin)
            {
              guiScript.DisplayMessage("allWin");
            }
            else
            {
              guiScript.DisplayMessage("artisanWin");
            }
          }
      }
    }
    else if (otherSprite >= 5 && otherSprite < 10)
    {
      if (farmerRep < scoreToWin && farmerRep > 0)
      {
          GetComponent<AudioSource>().PlayOneShot(grunt);
          farmerRep = farmerRep - 1;
      }
      // The lose text shows only on the first mismatch with this group and never after the group
      // is won.
      if (!farmerWin && !farmerLose)
      {
        guiScript.DisplayMessage("farmerLose");
        farmerLose = true;
      }
    }
    else if (otherSprite >= 15)
    {
      if (studentRep < scoreToWin && studentRep > 0)
      {
          GetComponent<AudioSource>().PlayOneShot(grunt);
          studentRep = studentRep - 1;
      }
      if (!studentWin && !studentLose)
      {
        guiScript.DisplayMessage("studentLose");
        studentLose = true;
      }
    }
    else if (otherSprite >= 10 && otherSprite < 15)
    {
      if (fisherRep < scoreToWin && fisherRep > 0)
      {
          GetComponent<AudioSource>().PlayOneShot(grunt);
          fisherRep = fisherRep - 1;
      }
      if (!fisherWin && !fisherLose)
      {
        guiScript.DisplayMessage("fisherLose");
        fisherLose = true;
      }
    }
    else if (otherSprite < 5)
    {
      if (artisanRep < scoreToWin && artisanRep > 0)
      {
          GetComponent<AudioSource>().PlayOneShot(grunt);
          artisanRep = artisanRep - 1;
      }
      if (!artisanWin && !artisanLose)
      {
        guiScript.DisplayMessage("artisanLose");
        artisanLose = true;
      }
    }
    UnityEngine.Object.Destroy(other.gameObject);
  }
}
